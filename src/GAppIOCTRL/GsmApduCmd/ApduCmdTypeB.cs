/*
 * Runs an APDU that is only a 5-byte header and expects data back. It sends the header in one
 * GSMCMDIO exchange sized for a procedure byte, P3 data bytes and two status bytes, then walks
 * that single reply. ApduCmdParseACK finds the ACK, the P3 bytes after it become the data, and
 * ApduCmdParseStatus reads the status bytes that follow. Each run first resets the stored ACK,
 * data and status. When a step fails, the raw or partial reply is left in Data.
 */
using System;

using GAppSys;

namespace GAppIOCTRL.GsmApduCmd
{
    /// <summary>
    /// APDU command - 具有資料交換.
    /// </summary>
    internal class ApduCmdTypeB : IApduCmdRunMethod
    {
        private const int ApduCmdHeaderLength = 5;

        /// <summary>
        /// ACK Instruction code.
        /// </summary>
        private byte bACK;
        /// <summary>
        /// 回應命令的 Status.
        /// </summary>
        private byte[] bCmdStatus;
        /// <summary>
        /// 接收資料緩衝區.
        /// </summary>
        private byte[] bData;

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
        public ApduCmdTypeB()
        {
            bCmdStatus = null;
            bData = null;
            bACK = 0;
            gCmdAckType = -1;
            gCmdStatusType = -1;
            gRunCmdResult = false;
        }

        /// <summary>
        /// 發送Apdu Transmit CMD
        /// </summary>
        /// <param name="bCMD">APDU命令.範圍在5~260 Bytes</param>
        /// <returns></returns>
        public bool RunCmd(byte[] bCMD)
        {
            byte[] CMD = null;
            int LeLen = 0;
            bool IsExecCmd = false;

            //解釋回應的ByteArray
            byte[] buffer = null;
            int bufferIndex = 0;

            GSMIO.GSMCMDIO GMsg = null;
            ApduCmdParseACK ApduCmdAck =null;
            ApduCmdParseStatus ApduCmdStatus = null;

            // A fresh zero status and an empty reply replace the last ones, so an early failure
            // reports 00 00 and no data.
            bCmdStatus = new byte[2];
            bData = null;
            bACK = 0;
            gCmdAckType = -1;

            gCmdStatusType = -1;

            // Exactly five bytes are accepted; a header followed by data is rejected here.
            if ((bCMD != null) && (bCMD.Length == ApduCmdHeaderLength))
            {
                IsExecCmd = true;
            }

            //準備APDU Command與執行 
            if (IsExecCmd)
            {
                CMD = new byte[ApduCmdHeaderLength];
                Array.Copy(bCMD, 0, CMD, 0, ApduCmdHeaderLength);

                GMsg = new GSMIO.GSMCMDIO();
                ApduCmdAck = new ApduCmdParseACK(CMD[1]);
                ApduCmdStatus = new ApduCmdParseStatus();

                // P3 sets the expected data length, 0 to 255; with P3 = 0 the exchange asks for 3
                // bytes.
                LeLen = CMD[4];
            }

            if (IsExecCmd)
            {
                // E.g. P3 = 0x0A asks for 1 + 10 + 2 = 13 bytes.
                IsExecCmd = GMsg.GsmCmdIO(CMD, 1 + LeLen + 2);
            }

            if (IsExecCmd)
            {
                IsExecCmd = false;
                bData = null;

                if (GMsg.CardResponse != null)
                {
                    // A reply shorter than the full expected size fails, and any bytes that did
                    // arrive are kept in bData.
                    if (GMsg.CardResponse.Length >= (1 + LeLen + 2))
                    {
                        IsExecCmd = true;
                    }
                }

                if (IsExecCmd)
                {
                    buffer = (byte[])GMsg.CardResponse.Clone();
                    bufferIndex = 0;
                }
                else
                {
                    bACK = 0;

                    if (GMsg.CardResponse != null)
                    {
                        if (GMsg.CardResponse.Length > 0)
                        {
                            bData = (byte[])GMsg.CardResponse.Clone();
                        }
                    }
                }
            }

            if (IsExecCmd)
            {
                // The ACK search starts at index 0 and skips 0x60 bytes. Both ACK types are
                // treated alike, and the data is read right after the ACK. If no ACK is found, the
                // whole reply becomes Data.
                gCmdAckType = ApduCmdAck.ParseACK(buffer, bufferIndex);

                if (gCmdAckType == -1)
                {
                    bData = (byte[])buffer.Clone();
                    IsExecCmd = false;
                }
                else
                {
                    bACK = ApduCmdAck.ACK;

                    bufferIndex = ApduCmdAck.ACKAtIndex + 1;
                }
            }

            if (IsExecCmd)
            {
                // E.g. P3 = 10 and reply {0x60, 0xB0, ten data bytes, 0x90, 0x00}: the ACK is at
                // index 1, the data runs from 2 to 11, and the status at 12-13 gives status type
                // 2.
                if ((bufferIndex + LeLen) <= buffer.Length)
                {
                    bData = new byte[LeLen];
                    Array.Copy(buffer, bufferIndex, bData, 0, LeLen);

                    bufferIndex += LeLen;
                }
                else
                {
                    // When fewer than P3 bytes follow the ACK (a leading 0x60 shifts everything by
                    // one), the bytes available are returned and the run fails.
                    bData = new byte[buffer.Length - bufferIndex];
                    Array.Copy(buffer, bufferIndex, bData, 0, bData.Length);
                    IsExecCmd = false;
                }
            }

            if (IsExecCmd)
            {
                // Two bytes must remain for the status; ParseCMdStatus also skips any 0x60 before
                // SW1.
                if ((bufferIndex + 2) <= buffer.Length)
                {
                    gCmdStatusType = ApduCmdStatus.ParseCMdStatus(buffer, bufferIndex);
                    bCmdStatus = ApduCmdStatus.CmdStatus;
                }
                else
                {
                    IsExecCmd = false;
                }
            }

            gRunCmdResult = IsExecCmd;

            return gRunCmdResult;
        }

        /// <summary>
        /// ACK Instruction.
        /// </summary>
        public byte ACK
        {
            get
            {
                return bACK;
            }
        }

        /// <summary>
        /// ACK 型態
        /// </summary>
        public int AckType
        {
            get
            {
                return gCmdAckType;
            }
        }

        /// <summary>
        /// 回應命令的數值
        /// </summary>
        public byte[] Data
        {
            get
            {
                return bData;
            }
        }

        /// <summary>
        /// 回應命令的 CMD Status.
        /// </summary>
        public byte[] ResponseStatus
        {
            get
            {
                return bCmdStatus;
            }
        }

        /// <summary>
        /// 解釋回應的 CMD Satus  型態
        /// </summary>
        public int ResponseStatusType
        {
            get
            {
                return gCmdStatusType;
            }
        }
    }
}
