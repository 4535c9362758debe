namespace GAppIOCTRL.GSMIO
{
    class GsmLogicAnalysisIO
    {
        /// <summary>
        /// 開啟 MOIA-SIM 上 Logic Analysis 的 Trigget 訊號
        /// </summary>
        /// <param name="MsgNum"></param>
        public static bool SetGsmLATrigget(ushort MsgNum)
        {
            bool r = false;
            byte[] gpio = new byte[3];
            // The message number is sent high byte first: 0x1234 is sent as 12 34, then the port
            // byte.
            gpio[0] = (byte)((MsgNum >> 8) & 0xff);
            gpio[1] = (byte)(MsgNum & 0xff);
            gpio[2] = IoPort0;
            GsmUsbIoDriver.GsmMsgIo mmio = new GsmUsbIoDriver.GsmMsgIo();
            // A receive length of 0 means only a Bulk OUT is made.
            r = mmio.MsgIO(GsmUsbIoDriver.GsmPrivateScsiCMDNo.GsmPOTrigget, gpio, 0, 0);

            return r;
        }
        /// <summary>
        /// Updated only by the two-argument overload.
        /// </summary>
        public static ushort MessageNumber = 0;
        public static byte IoPort0 = 0xf1;
        /// <summary>
        /// 開啟 MOIA-SIM 上 Logic Analysis 的 Trigget 訊號
        /// 會一併設定 MessageNumber
        /// </summary>
        /// <param name="MsgNum"></param>
        /// <param name="IOPO"></param>
        public static bool SetGsmLATrigget(ushort MsgNum, byte IOPO)
        {
            bool r = false;
            byte[] gpio = new byte[3];
            MessageNumber = MsgNum;  // 記錄目前是 MessageID 編號 Number
            gpio[0] = (byte)((MsgNum >> 8) & 0xff);
            gpio[1] = (byte)(MsgNum & 0xff);
            // The caller's port byte replaces IoPort0 for this call only; IoPort0 itself is not
            // changed.
            gpio[2] = IOPO;
            GsmUsbIoDriver.GsmMsgIo mmio = new GsmUsbIoDriver.GsmMsgIo();
            r = mmio.MsgIO(GsmUsbIoDriver.GsmPrivateScsiCMDNo.GsmPOTrigget, gpio, 0, 0);

            return r;
        }

        public static void GsmLATrigget()
        {

        }

    }
}
