/*
 * Runs an APDU whose 5-byte header is followed by data for the card and which returns no data. It
 * sends the header through GSMCMDIO expecting one procedure byte and classifies that byte with
 * ApduCmdParseACK. It then sends the data all at once or byte by byte, as the card asks, and
 * parses the two status bytes with ApduCmdParseStatus. The getters report the ACK, ACK type,
 * status and status type of the last run.
 */
using System;
using GAppSys;
namespace GAppIOCTRL.GsmApduCmd
{
    /// <summary>
    /// APDU command - without data exchanges.
    /// </summary>
    internal class ApduCmdTypeA : IApduCmdRunMethod
    {
        private const int ApduCmdHeaderLength = 5;

        /// <summary>
        /// 回應命令 Instruction
        /// </summary>
        private byte bACK;

        /// <summary>
        /// 回應指令的 Status
        /// </summary>
        private byte[] bCmdStatus;

        /// <summary>
        /// 回應命令接收的型態               
        /// </summary>
        private int gCmdAckType;
        /// <summary>
        /// 回應命令狀態的型態
        /// </summary>
        private int gCmdStatusType;

        /// <summary>
        /// True 執行命令成功 False 執行命令失敗
        /// </summary>
        private bool gRunCmdResult;

        /// <summary>
        /// Run Constructor.
        /// </summary>
        public ApduCmdTypeA()
        {
            bCmdStatus = null;
            bACK = 0;
            gCmdAckType = -1;
            gCmdStatusType = -1;
            gRunCmdResult = false;
        }

        /// <summary>
        /// 發送Apdu CMD
        /// </summary>
        /// <param name="bCMD">APDU命令.範圍在5~260 Bytes</param>
        /// <returns></returns>
        public bool RunCmd(byte[] bCMD)
        {
            byte[] CMD = null;
            byte[] Data = null;
            bool IsExecCmd=false;

            GSMIO.GSMCMDIO GMsg = null;
            ApduCmdParseACK ApduCmdAck = null;
            ApduCmdParseStatus ApduCmdStatus = null;

            // Needs more than the 5 header bytes, so at least one data byte; a bare header is
            // rejected.
            if ((bCMD != null) && (bCMD.Length > ApduCmdHeaderLength))
            {
                IsExecCmd = true;
            }

            if (IsExecCmd)
            {
                CMD = new byte[ApduCmdHeaderLength];
                Array.Copy(bCMD, 0, CMD, 0, ApduCmdHeaderLength);

                Data = new byte[bCMD.Length - ApduCmdHeaderLength];
                Array.Copy(bCMD, ApduCmdHeaderLength, Data, 0, Data.Length);

                GMsg = new GSMIO.GSMCMDIO();
                // The ACK parser is keyed on the INS byte, CMD[1].
                ApduCmdAck = new ApduCmdParseACK(CMD[1]);
                ApduCmdStatus = new ApduCmdParseStatus();
            }

            if (IsExecCmd)
            {
                // The header goes first, with a reply length of 1 for the procedure byte.
                IsExecCmd = GMsg.GsmCmdIO(CMD, 1);
            }

            if (IsExecCmd && (GMsg.CardResponse != null))
            {
                // Type 1 means the card answered INS and the data goes in one send. Type 2 means
                // it answered 0xFF - INS and the data goes one byte at a time. -1 stops the
                // command.
                gCmdAckType = ApduCmdAck.ParseACK(GMsg.CardResponse);

                bACK = ApduCmdAck.ACK;

                if (gCmdAckType != -1)
                {
                    IsExecCmd = true;
                }
                else
                {
                    IsExecCmd = false;
                }
            }
            else
            {
                bACK = 0;
                gCmdAckType = -1;
                IsExecCmd = false;
            }


            if (IsExecCmd)
            {
                if (gCmdAckType == 2)
                {
                    // bACK holds the complement here, so bAckComp is INS again. An INS reply means
                    // the rest goes in one send, another complement means keep sending byte by
                    // byte, and anything else fails.
                    byte bAckComp = (byte)(0xFF - bACK);

                    int i;
                    int SendIndex = 0;

                    // At most Data.Length - 1 bytes go singly; the last byte is always left for
                    // the final send. E.g. with 4 data bytes and INS 0xD6, replies 0x29, 0x29,
                    // 0x29 send bytes 0-2 singly, SendIndex becomes 3, and byte 3 goes alone
                    // expecting the two status bytes. A reply of 0xD6 after byte 0 sends bytes 1-3
                    // together instead.
                    for (i = 0; (i < Data.Length - 1) && (IsExecCmd != false); i++)
                    {
                        IsExecCmd = GMsg.GsmCmdIO(new byte[1] { Data[i] }, 1);

                        if (GMsg.CardResponse != null)
                        {
                            if (GMsg.CardResponse[0] == bAckComp)
                            {
                                SendIndex = i + 1;
                                // Setting i past the end exits the loop; SendIndex already marks
                                // where the final send begins.
                                i = Data.Length;
                            }
                            else if (GMsg.CardResponse[0] != bACK)
                            {
                                IsExecCmd = false;
                            }
                        }
                    }

                    if (IsExecCmd)
                    {
                        // If the loop ran to the end without an INS reply, i is the index of the
                        // last byte. With a single data byte i is 0 and the whole data goes in one
                        // send.
                        if (SendIndex == 0)
                        {
                            SendIndex = i;
                        }

                        byte[] SendByte = new byte[Data.Length - SendIndex];
                        Array.Copy(Data, SendIndex, SendByte, 0, SendByte.Length);
                        IsExecCmd = GMsg.GsmCmdIO(SendByte, 2);
                    }
                }

                if (gCmdAckType == 1)
                {
                    // The whole data goes in one send, expecting only the two status bytes.
                    IsExecCmd = GMsg.GsmCmdIO(Data, 2);
                }

                if (IsExecCmd)
                {
                    if (GMsg.CardResponse != null)
                    {
                        // Status is parsed from the reply to the last send.
                        gCmdStatusType = ApduCmdStatus.ParseCMdStatus(GMsg.CardResponse);
                        bCmdStatus = ApduCmdStatus.CmdStatus;

                        if (gCmdAckType > 0)
                        {
                            IsExecCmd = true;
                        }
                        else
                        {
                            IsExecCmd = false;
                        }
                    }
                }
            }
            gRunCmdResult = IsExecCmd;

            return gRunCmdResult;
        }

        /// <summary>
        /// 回應命令Instruction
        /// </summary>
        public byte ACK
        {
            get
            {
                return bACK;
            }
        }

        /// <summary>
        /// 回應命令的型態
        /// </summary>
        public int AckType
        {
            get
            {
                return gCmdAckType;
            }
        }

        /// <summary>
        /// 回應命令的狀態
        /// </summary>
        public byte[] ResponseStatus
        {
            get
            {
                return bCmdStatus;
            }
        }

        /// <summary>
        /// 回應命令的狀態型態
        /// </summary>
        public int ResponseStatusType
        {
            get
            {
                return gCmdStatusType;
            }
        }

        /// <summary>
        /// 回應數值
        /// </summary>
        public byte[] Data
        {
            get
            {
                // Commands of this kind return no data, so this is always null.
                return null;
            }
        }
    }
}
