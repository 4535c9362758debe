using System;

using GAppSys;
namespace GAppIOCTRL.GsmApduCmd
{
    /// <summary>
    /// 解釋ACK(INS 或 INS的補數).
    /// </summary>
    internal class ApduCmdParseACK
    {
        //卡片回應 0x60 時略過, 繼續尋找 ACK.

        

        /// <summary>
        /// ApduAckType = -1 卡機收到的值 並非 INS 或 INS的補數 或 0x60.
        /// ApduAckType = 1 卡片回應值與 INS INS的補數相同(要求一次傳送APDU資料).
        /// ApduAckType = 2 卡片回應值與 INS INS的補數並不相同(要求一個byte一個byte傳送APDU資料)
        /// APDU CMD的型態 請參考 GAppIOCTRL.GsmApduCmd.ApduBytesCmd
        /// </summary>
        private int gApduAckType;

        /// <summary>
        /// 卡片回應的 ACK 值.
        /// </summary>
        private byte gACK;

        /// <summary>
        /// APDU 命令的 INS byte
        /// </summary>
        private byte gINS;

        /// <summary>
        /// 接收的ACK 開始的位置.
        /// </summary>
        private int ACKIndex;

        private ApduCmdParseACK()
        {
            gApduAckType = -1;
            gACK = 0;
            gINS = 0;
            ACKIndex = -1;
        }

        /// <summary>
        /// Run Constructor.
        /// </summary>
        /// <param name="INS">Instruction.</param>
        public ApduCmdParseACK(byte INS)
        {
            gApduAckType = -1;
            gACK = 0;
            gINS = INS;
            ACKIndex = -1;
        }

        /// <summary>
        /// 解釋ACK.
        /// </summary>
        /// <param name="bACK">Receive bytes in the StartIndex.</param>
        /// <param name="StartIndex">Start index in receive buffer.</param>
        /// <returns>ACK Type. APDU CMD的型態可參考 GAppIOCTRL.GsmApduCmd.ApduBytesCmd</returns>
        public int ParseACK(byte[] bACK, int StartIndex)
        {
            int ByteCount = 0;

            if (bACK != null)
            {
                ByteCount = bACK.Length;
            }

            gApduAckType = -1;
            ACKIndex = -1;

            // If StartIndex is at or past the end, including for null input, the result is -1.
            if (ByteCount > StartIndex)//判斷回應Byte個數有無超過開始解釋的Index
            {
                for (int i = StartIndex; i < ByteCount; i++)
                {
                    // INS is checked before its complement and before 0x60, so an INS of 0x60 or
                    // 0xFF would match here first.
                    if (bACK[i] == gINS)
                    {
                        gACK = gINS;
                        ACKIndex = i;
                        gApduAckType = 1;
                        break;
                    }
                    else if (bACK[i] == (0xFF - gINS))
                    {
                        gACK = (byte)(0xFF - gINS);
                        ACKIndex = i;
                        gApduAckType = 2;
                        break;
                    }
                    else if (bACK[i] == 0x60)
                    {
                        // 0x60 bytes are skipped while the scan goes on looking for an ACK.
                        continue;
                    }
                    else
                    {
                        // The first byte that is not INS, its complement or 0x60 ends the scan.
                        // ACKIndex stays -1, but gACK is cleared here only; when every byte is
                        // 0x60 the last ACK is kept.
                        gACK = 0;
                        gApduAckType = -1;
                        break;
                    }
                }
            }

            return gApduAckType;
        }

        /// <summary>
        /// 解釋ACK.
        /// </summary>
        /// <param name="bACK">Receive bytes.</param>
        /// <returns>ACK Type. APDU CMD的型態可參考 GAppIOCTRL.GsmApduCmd.ApduBytesCmd</returns>
        public int ParseACK(byte[] bACK)
        {
            return ParseACK(bACK, 0);
        }

        /// <summary>
        /// 卡片回應的 ACK.
        /// </summary>
        public byte ACK
        {
            get
            {
                return gACK;
            }
        }

        /// <summary>
        /// 回應 ACK 開始的位置. 若回報值為 -1 代表沒有收到正確的 ACK.
        /// </summary>
        public int ACKAtIndex
        {
            get
            {
                return ACKIndex;
            }
        }
    }
}
