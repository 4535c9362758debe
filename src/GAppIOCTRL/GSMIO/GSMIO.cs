/*
 * Wraps three kinds of exchange with the card reader, each sent as private SCSI commands through a
 * GsmMsgIo that the instance creates for itself. Register I/O sends address/value triples or
 * address pairs. A card reset asks for an ATR of a fixed maximum length. General card commands are
 * framed with a six-byte header. The reset and command classes keep their last reply and result,
 * and their getters return data only after a successful call. A reset also sets the shared
 * GsmIOStatus.GsmCardResetSuccess flag.
 */
using System;
using GAppSys;

using GAppIOCTRL.GsmUsbIoDriver;

namespace GAppIOCTRL.GSMIO
{
    #region ---------------------------------- GSMDeviceRegister -----------------------------------
    
    /// <summary>
    /// 檢查暫存器內容，用途為重設卡機時使用.
    /// </summary>
    internal class GSMDeviceRegisterIO
    {
        /// <summary>
        /// Every read and write goes through this object and then takes its reply from
        /// MsgIoReceiveData.
        /// </summary>
        private GsmMsgIo gMsgIO;
        /// <summary>
        /// First register address; a multi-byte register spans consecutive addresses from here, one
        /// byte each.
        /// </summary>
        private UInt32 gDevRegAddress;
        /// <summary>
        /// Register size in bytes; it is also written as the single count byte at the head of each
        /// request, so only its low 8 bits are sent.
        /// </summary>
        private UInt32 gDevRegLength;

        /// <summary>
        /// 裝置暫存器位置及長度
        /// </summary>
        /// <param name="dev_reg_address">暫存器位置</param>
        /// <param name="dev_reg_len">暫存器長度</param>
        public GSMDeviceRegisterIO(UInt32 dev_reg_address, UInt32 dev_reg_len)
        {
            this.gDevRegAddress = dev_reg_address;
            this.gDevRegLength = dev_reg_len;
            gMsgIO = new GsmMsgIo();
        }

        /// <summary>
        /// 裝置暫存器位置及長度
        /// </summary>
        /// <param name="dev_reg_address">暫存器位置</param>
        /// <param name="dev_reg_len">暫存器長度</param>
        public GSMDeviceRegisterIO(int dev_reg_address, int dev_reg_len)
        {
            this.gDevRegAddress = (UInt32)dev_reg_address;
            this.gDevRegLength = (UInt32)dev_reg_len;

            gMsgIO = new GsmMsgIo();
        }

        /// <summary>
        /// 執行寫入裝置暫存器.暫存器長度與輸入值長度需相同.
        /// </summary>
        /// <param name="reg_value">暫存器寫入值</param>
        /// <returns></returns>
        public bool RegWrite(Byte[] reg_value)
        {
            bool IsExecRegWrite = false;

            // A write proceeds only for a non-null value whose length equals the register length,
            // so a zero-length register never writes.
            if ((reg_value != null) && (gDevRegLength > 0) && (gDevRegLength == reg_value.Length))
            {
                IsExecRegWrite = true;
            }

            if (IsExecRegWrite)
            {
                // The request is a count byte followed by one triple per register byte: address
                // high, address low, value. E.g. address 0xF434, length 2, value {0x12, 0x34}
                // gives {0x02, 0xF4, 0x34, 0x12, 0xF4, 0x35, 0x34}.
                byte[] write_reg_buf = new byte[((gDevRegLength) * 3) + 1];
                write_reg_buf[0] = (byte)(gDevRegLength);
                int i = 1;
                for (int j = 0; j < gDevRegLength; j++)
                {
                    write_reg_buf[i++] = (byte)(((gDevRegAddress + j) >> 8) & 0xFF);
                    write_reg_buf[i++] = (byte)((gDevRegAddress + j) & 0xFF);
                    write_reg_buf[i++] = reg_value[j];
                }

                // Passes 0 as both the reply command and the reply length; the MsgIO result
                // becomes the method's result.
                IsExecRegWrite = gMsgIO.MsgIO(GsmPrivateScsiCMDNo.WriteRegister, write_reg_buf, 0, 0);
            }

            return IsExecRegWrite;
        }

        /// <summary>
        /// 執行寫入裝置暫存器.暫存器長度為1或2,若輸入值大於暫存器長度時,高位會被刪除.
        /// </summary>
        /// <param name="reg_value">暫存器寫入值</param>
        /// <returns></returns>
        public bool RegWrite(UInt16 reg_value)
        {
            Byte[] WriteReg = null;

            // Two-byte registers take the value high byte first, e.g. 0x1234 becomes {0x12, 0x34}.
            if (gDevRegLength == 2)
            {
                WriteReg = new byte[2];
                WriteReg[0] = (Byte)((reg_value >> 8) & 0xFF);
                WriteReg[1] = (Byte)((reg_value) & 0xFF);
            }

            // One-byte registers keep only the low byte, so 0x1234 writes 0x34.
            if (gDevRegLength == 1)
            {
                WriteReg = new byte[1];
                WriteReg[0] = (Byte)((reg_value) & 0xFF);
            }

            // For any other length WriteReg stays null and the array overload refuses it. Writing
            // a UInt16 to the 0x80- or 0xA0-byte registers therefore returns false without device
            // I/O.
            return RegWrite(WriteReg);
        }

        /// <summary>
        /// 執行讀取裝置暫存器.暫存器長度大於1.
        /// </summary>
        /// <param name="reg_value">暫存器值</param>
        /// <returns></returns>
        public bool RegRead(ref Byte[] reg_value)
        {
            bool IsExecRegWrite = false;

            //讀取裝置暫存器為兩個指令搭配,分別為寫入設定與讀取值
            if (gDevRegLength > 0)
            {
                // The address request is a count byte, then one high/low address pair per register
                // byte; e.g. 0xF434 with length 2 gives {0x02, 0xF4, 0x34, 0xF4, 0x35}.
                byte[] read_set_reg_buf = new byte[(gDevRegLength * 2) + 1];
                read_set_reg_buf[0] = (byte)(gDevRegLength);
                int i = 1;
                for (int j = 0; j < gDevRegLength; j++)
                {
                    read_set_reg_buf[i++] = (byte)(((gDevRegAddress + j) >> 8) & 0xFF);
                    read_set_reg_buf[i++] = (byte)((gDevRegAddress + j) & 0xFF);
                }

                // One MsgIO call first sets the addresses and then fetches length + 1 bytes.
                IsExecRegWrite = gMsgIO.MsgIO(GsmPrivateScsiCMDNo.ReadRegisterSetAddress, read_set_reg_buf,
                                                GsmPrivateScsiCMDNo.ReadRegisterGetValue, (int)(gDevRegLength + 1));

                if (IsExecRegWrite && gMsgIO.MsgIoReceiveData != null)
                {
                    reg_value = new byte[gDevRegLength];
                    // The reply must be exactly one leading byte plus the register bytes, and
                    // copying from offset 1 drops that leading byte. Any other length fails the
                    // read, although reg_value has already been replaced by a zeroed array.
                    if (gMsgIO.MsgIoReceiveData.Length == (gDevRegLength + 1))
                    {
                        Array.Copy(gMsgIO.MsgIoReceiveData, 1, reg_value, 0, reg_value.Length);
                    }
                    else
                    {
                        IsExecRegWrite = false;
                    }
                }
            }

            return IsExecRegWrite;
        }

        /// <summary>
        /// 執行讀取裝置暫存器.暫存器長度為1或2
        /// </summary>
        /// <param name="reg_value">暫存器值</param>
        /// <returns></returns>
        public bool RegRead(ref UInt16 reg_value)
        {
            bool RunRead;
            Byte[] ReadReg = null;

            // Reads through the byte-array overload, then packs the bytes into one value.
            RunRead = RegRead(ref ReadReg);

            if (RunRead)
            {
                // Registers of any length other than 1 or 2 leave the value at 0 even when the
                // read succeeds.
                reg_value = 0;
                if (gDevRegLength == 2)
                {
                    // Bytes are combined high byte first: {0x12, 0x34} gives 0x1234.
                    reg_value = (UInt16)(ReadReg[0] * 0x100 + ReadReg[1]);
                }

                if (gDevRegLength == 1)
                {
                    reg_value = ReadReg[0];
                }
            }
            else
            {
                reg_value = 0;
            }

            return RunRead;
        }
    }

    #endregion

    #region ---------------------------------- GSMCardReset -----------------------------------
    
    /// <summary>
    /// GSM卡機重設 I/O 功能
    /// </summary>
    internal class GSMCardResetIO
    {
        private GsmMsgIo gMsgIO;

        /// <summary>
        /// Taken from GsmMsgNumCTRL at each reset and written into the control block.
        /// </summary>
        private UInt16 gMessageNumber;
        /// <summary>
        /// Requested ATR reply length; it is reloaded from GAppGsmCardParamater.GsmCardATRMaxLength
        /// before every reset.
        /// </summary>
        private Int32 ATRLength;
        
        /// <summary>
        /// Raw reply of the last successful reset, header included; null after a failed reset.
        /// </summary>
        private byte[] bCardATRData;
        /// <summary>
        /// Result of the last reset; GsmCardATRData gives null until a reset has succeeded.
        /// </summary>
        private bool CardResetStatus;

        public GSMCardResetIO()
        {
            ATRLength = GAppGsmCardParamater.GsmCardATRMaxLength;
            gMessageNumber = 0;
            gMsgIO = new GsmMsgIo();
            bCardATRData = null;
            CardResetStatus = false;
        }

        /// <summary>
        /// 執行Ｇｓｍ卡機重設.
        /// </summary>
        /// <returns>True 執行卡機重設成功, False 執行卡機重設失敗</returns>
        public bool RunCardReset()
        {
            bool rIOStatus = true;
            // The control block is six bytes: ATR length high and low, message number high and
            // low, a mode byte (0 here, 255 in the invert reset), and a zero byte.
            byte[] CTRLCode = new byte[6];

            gMessageNumber = GsmMsgNumCTRL.MessageNumber;
            ATRLength = GAppGsmCardParamater.GsmCardATRMaxLength;

            CTRLCode[2] = (byte)((gMessageNumber >> 8) & 0xFF);
            CTRLCode[3] = (byte)(gMessageNumber & 0xFF);
            CTRLCode[0] = (byte)((ATRLength >> 8) & 0xFF);
            CTRLCode[1] = (byte)(ATRLength & 0xFF);
            CTRLCode[4] = 0;
            CTRLCode[5] = 0;

            if (rIOStatus)
            {
                // Sends the reset command, then receives up to ATRLength bytes as ReceiveData.
                rIOStatus = gMsgIO.MsgIO(GsmPrivateScsiCMDNo.GsmCardResetOperation, CTRLCode, GsmPrivateScsiCMDNo.ReceiveData, ATRLength);
            }

            if (rIOStatus)
            {
                // Cloned into an array of its own, so the stored ATR does not share storage with
                // gMsgIO.
                bCardATRData = (byte[])gMsgIO.MsgIoReceiveData.Clone();
            }
            else
            {
                bCardATRData = null;
            }

            CardResetStatus = rIOStatus;
            // Also published through GsmIOStatus.GsmCardResetSuccess, which
            // DeviceStatus.GsmCardReady combines with the card-detect register.
            GsmIOStatus.GsmCardResetSuccess = rIOStatus;

            return rIOStatus;
        }

        /// <summary>
        /// 執行Ｇｓｍ卡機重設(反向 Invert).
        /// </summary>
        /// <returns>True 執行卡機重設成功, False 執行卡機重設失敗</returns>
        public bool RunCardInvertReset()
        {
            bool rIOStatus = true;
            byte[] CTRLCode = new byte[6];

            gMessageNumber = GsmMsgNumCTRL.MessageNumber;
            ATRLength = GAppGsmCardParamater.GsmCardATRMaxLength;

            CTRLCode[2] = (byte)((gMessageNumber >> 8) & 0xFF);
            CTRLCode[3] = (byte)(gMessageNumber & 0xFF);
            CTRLCode[0] = (byte)((ATRLength >> 8) & 0xFF);
            CTRLCode[1] = (byte)(ATRLength & 0xFF);
            // The only difference from RunCardReset: a mode byte of 255 instead of 0.
            CTRLCode[4] = 255;
            CTRLCode[5] = 0;

            if (rIOStatus)
            {
                rIOStatus = gMsgIO.MsgIO(GsmPrivateScsiCMDNo.GsmCardResetOperation, CTRLCode, GsmPrivateScsiCMDNo.ReceiveData, ATRLength);
            }

            if (rIOStatus)
            {
                bCardATRData = (byte[])gMsgIO.MsgIoReceiveData.Clone();
            }
            else
            {
                bCardATRData = null;
            }

            CardResetStatus = rIOStatus;
            GsmIOStatus.GsmCardResetSuccess = rIOStatus;

            return rIOStatus;
        }

        /// <summary>
        /// GSM卡機重設回應ＡＴＲ值
        /// </summary>
        public byte[] GsmCardATRData
        {
            get
            {
                byte[] Buffer = null;
                int BufferLenght;

                if (CardResetStatus)
                {
                    if (bCardATRData != null)
                    {
                        // Reply bytes 1 and 2 hold the ATR length, high byte first, and the ATR
                        // starts at offset 7. E.g. with bytes 1-2 = {0x00, 0x0C}, a non-zero byte
                        // 7 copies 12 bytes from offset 7, while a zero byte 7 copies 11 bytes
                        // from offset 8. A length of 0 returns null.
                        BufferLenght = (bCardATRData[1] * 0x100) + bCardATRData[2];

                        if (BufferLenght != 0)
                        {
                            if (bCardATRData[7] == 0)//有些因暫存器設定問題會多一個零
                            {
                                Buffer = new byte[BufferLenght - 1]; // 略過多出的零
                                Array.Copy(bCardATRData, 8, Buffer, 0, Buffer.Length);
                            }
                            else
                            {
                                Buffer = new byte[BufferLenght];
                                Array.Copy(bCardATRData, 7, Buffer, 0, Buffer.Length);
                            }
                        }
                    }
                }

                return Buffer;
            }
        }

        /// <summary>
        /// GSM卡機重設 I/O 結果
        /// </summary>
        public Boolean GsmCardResetStatus
        {
            get
            {
                return CardResetStatus;
            }
        }
    }

    #endregion

    #region ---------------------------------- GSMCMDIO -----------------------------------

    /// <summary>
    /// 一般存取 Gsm 模式 I/O 功能.
    /// </summary>
    internal class GSMCMDIO
    {
        //傳送指令格式
        //2Byte: 傳送資料長度
        //2Byte: 指令傳送回應長度
        //2Byte: 指令傳送代號  傳送端 與 接收端 的代號應該相同
        //指令

        private const int SendMsg_CTRLCode_Length = 6;
        /// <summary>
        /// Replies carry a 7-byte header before the card data; header bytes 1 and 2 give the data
        /// length, high byte first.
        /// </summary>
        private const int ReceiveMsg_CTRLCode_Length = 7;

        private GsmMsgIo gMsgIO;
        /// <summary>
        /// GSM I/O 存取回應資料
        /// </summary>
        private byte[] bResponseData;
        /// <summary>
        /// GSM I/O 存取Status
        /// </summary>
        private bool CMDIoStatus;

        public GSMCMDIO()
        {
            gMsgIO = new GsmMsgIo();
            bResponseData = null;
            CMDIoStatus = false;
        }

        /// <summary>
        /// 執行一般存取 Gsm 模式 I/O 功能.
        /// </summary>
        /// <param name="SendData">傳送的資料</param>
        /// <param name="ReceiveLen">接收資料的長度</param>
        /// <returns>True 執行 I/O 功能成功, False 執行 I/O 功能失敗</returns>
        public bool GsmCmdIO(byte[] SendData, int ReceiveLen)
        {
            bool rIOStatus = false;
            byte[] CTRLCode = null;

            // With no data the block is just the six-byte header, with a send length of 0.
            if (SendData == null)
            {
                CTRLCode = new byte[SendMsg_CTRLCode_Length];

                for (int i = 0; i < SendMsg_CTRLCode_Length; i++)
                {
                    CTRLCode[i] = 0;
                }
            }
            else
            {
                // Data follows the header at offset 6. E.g. a 5-byte APDU header with ReceiveLen 1
                // gives the 11-byte block {0x00, 0x05, 0x00, 0x01, msgHi, msgLo, then the 5
                // bytes}.
                CTRLCode = new byte[(SendData.Length + SendMsg_CTRLCode_Length)];

                CTRLCode[0] = (byte)((SendData.Length >> 8) & 0xFF);
                CTRLCode[1] = (byte)(SendData.Length & 0xFF);

                Array.Copy(SendData, 0, CTRLCode, SendMsg_CTRLCode_Length, SendData.Length);
            }

            // Every call takes a new message number.
            int MsgNum = GsmMsgNumCTRL.MessageNumber;

            CTRLCode[2] = (byte)((ReceiveLen >> 8) & 0xFF);
            CTRLCode[3] = (byte)(ReceiveLen & 0xFF);
            CTRLCode[4] = (byte)((MsgNum >> 8) & 0xFF);
            CTRLCode[5] = (byte)(MsgNum & 0xFF);

            // Asks for ReceiveLen plus the 7-byte reply header, e.g. 8 bytes for ReceiveLen 1.
            rIOStatus = gMsgIO.MsgIO(GsmPrivateScsiCMDNo.SendData, CTRLCode, GsmPrivateScsiCMDNo.ReceiveData, (ReceiveLen + ReceiveMsg_CTRLCode_Length));

            // Stored even when the I/O failed; CardResponse ignores it unless CMDIoStatus is true.
            bResponseData = gMsgIO.MsgIoReceiveData;

            CMDIoStatus = rIOStatus;

            return rIOStatus;
        }

        /// <summary>
        /// 執行Gsm模式回應值
        /// </summary>
        public byte[] CardResponse
        {
            get
            {
                byte[] Buffer = null;
                int BufferLenght;

                if (CMDIoStatus)
                {
                    if (bResponseData != null)
                    {
                        // Each read of CardResponse builds a new array, sized from reply bytes 1-2
                        // and copied from offset 7. A zero length or a failed last call gives
                        // null.
                        BufferLenght = (bResponseData[1] * 0x100) + bResponseData[2];

                        if (BufferLenght != 0)
                        {
                            Buffer = new byte[BufferLenght];

                            Array.Copy(bResponseData, ReceiveMsg_CTRLCode_Length, Buffer, 0, Buffer.Length);
                        }
                    }
                }

                return Buffer;
            }
        }
    }
    #endregion
}
