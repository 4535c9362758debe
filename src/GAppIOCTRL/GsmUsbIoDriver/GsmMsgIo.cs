namespace GAppIOCTRL.GsmUsbIoDriver
{
    class GsmMsgIo
    {
        byte[] MsgIO_ReceiveData;
        public GsmMsgIo()
        {
            MsgIO_ReceiveData = null;
        }

        /// <summary>
        /// 此方法是展現了 VEE 與 USB IO Bulk Transfer Proccess & Result
        /// 若成功則數據會送給 MsgIoReceiveData
        /// 否則 MsgIoReceiveData 為 NULL
        /// </summary>
        /// <returns></returns>
        public bool MsgIO(int send_sub_cmd, byte[] sned_byte_data,
            int receive_sub_cmd, int receive_byte_data_length)
        {
            bool r = false;
            // The 32 is added headroom in the timeout budget, not data.
            GALBENOR_GSM_IO.UsbIoByteLength = (sned_byte_data != null ? sned_byte_data.Length : 0) +
        receive_byte_data_length + 32;
            MsgIO_ReceiveData = null;

            // With no data to send, r stays false, so nothing is received either.
            if ((sned_byte_data != null) && (sned_byte_data.Length > 0))
            {
                r = GALBENOR_GSM_IO.BulkOUT(send_sub_cmd, sned_byte_data);
            }
            // A failed receive returns false with no data.
            if ((r) && (receive_byte_data_length > 0) && (receive_sub_cmd > 0))
            {
                if (receive_sub_cmd == GsmPrivateScsiCMDNo.ReceiveData)
                {
                    // Only the ReceiveData command gets 16 extra bytes, so callers must not assume
                    // the length equals the requested length.
                    MsgIO_ReceiveData = new byte[receive_byte_data_length + 16];   // 原本版 (為了修正DELL 219的讀取DATA 異常情形 加8 2014 09 20 改越大越好 修改為 8 to 16 )
                    
                }
                else
                {
                    MsgIO_ReceiveData = new byte[receive_byte_data_length];   // 原本版
                }
                if (!GALBENOR_GSM_IO.BulkIN(receive_sub_cmd, ref MsgIO_ReceiveData))
                {
                    r = false;
                    MsgIO_ReceiveData = null;
                }
            }

            return r;
        }
        public byte[] MsgIoReceiveData { get { return MsgIO_ReceiveData; } }

    }
}
