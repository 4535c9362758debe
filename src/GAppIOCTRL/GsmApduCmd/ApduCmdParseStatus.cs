using System;
using GAppSys;
namespace GAppIOCTRL.GsmApduCmd
{
    /// <summary>
    /// 解釋 CMD Status (狀態回報值).
    /// </summary>
    internal class ApduCmdParseStatus
    {
        /// <summary>
        /// 狀態回報值
        /// </summary>
        private byte[] gCmdStatus;

        /// <summary>
        /// 狀態型態
        /// CmdStatusType = -1 收到的值不符合域ApduCmd 回應 CMD Status定義的範圍
        /// CmdStatusType = 0 傳送卡機傳送成功, 接收回應值 CMD Status 表示錯誤訊息.
        /// CmdStatusType = 1 傳送卡機傳送成功, 接收回應值 CMD Status 要求繼續執行.
        /// CmdStatusType = 2 傳送卡機傳送成功, 接收回應值 CMD Status 成功.
        /// CmdStatusType = 3 傳送卡機傳送成功, 接收回應值 CMD Status 表示錯誤訊息.
        /// </summary>
        private int CmdStatusType;

        public ApduCmdParseStatus()
        {
            gCmdStatus = new byte[2];
            CmdStatusType = -1;
        }


        /// <summary>
        /// 解釋 CMD Status (狀態回報值).
        /// </summary>
        /// <param name="bCmdStatus">Receive buffer data.</param>
        /// <param name="StartIndex">Start index in receive buffer.</param>
        /// <returns>CMD Status Type.</returns>
        public int ParseCMdStatus(byte[] bCmdStatus, int StartIndex)
        {
            int ByteCount = 0;

            if (bCmdStatus != null)
            {
                ByteCount = bCmdStatus.Length;
            }

            // The stored status is cleared on every call, but CmdStatusType is not reset, so a
            // reply with no full status pair returns the type from the previous parse.
            gCmdStatus[0] = 0;
            gCmdStatus[1] = 0;

            if (ByteCount > StartIndex)
            {
                

                int i;

                for (i = StartIndex; i < ByteCount; i++)
                {
                    // Leading 0x60 bytes are skipped, as in ACK parsing.
                    if (bCmdStatus[i] == 0x60)
                    {
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }

                // A status type is set only when two bytes remain; a lone trailing byte is stored
                // as SW1 with SW2 left at zero.
                if ((i + 1) < ByteCount)
                {
                    switch (bCmdStatus[i])
                    {
                        case 0x90:
                            // Mapping used here: 0x90 gives 2 (success), 0x9F gives 1 (more data
                            // to get), 0x94 gives 3, any other SW1 gives 0.
                            CmdStatusType = 2;
                            break;
                        case 0x9F:
                            CmdStatusType = 1;
                            break;
                        case 0x94:
                            CmdStatusType = 3;
                            break;
                        default:
                            CmdStatusType = 0;
                            break;
                    }


                    gCmdStatus[0] = bCmdStatus[i];
                    gCmdStatus[1] = bCmdStatus[i + 1];
                }
                else if (i < ByteCount)
                {
                    gCmdStatus[0] = bCmdStatus[i];
                }
            }

            return CmdStatusType;
        }

        /// <summary>
        /// 解釋 CMD Status (狀態回報值).
        /// </summary>
        /// <param name="bCmdStatus">Receive buffer data.</param>
        /// <returns>CMD Status Type.</returns>
        public int ParseCMdStatus(byte[] bCmdStatus)
        {
            return ParseCMdStatus(bCmdStatus, 0);
        }
        public byte[] CmdStatus
        {
            get
            {
                // A copy is handed out so callers cannot change the parser's buffer.
                return (byte[])gCmdStatus.Clone();
            }
        }
    }
}
