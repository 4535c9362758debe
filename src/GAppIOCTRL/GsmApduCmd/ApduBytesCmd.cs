using GAppSys;
using GAppIOCTRL.GsmDevice;
using GAppIOCTRL.GSMIO;

using GAppIOCTRL.GAppInfoLog;

namespace GAppIOCTRL.GsmApduCmd
{
    /// <summary>
    /// 發送ApduCMD類別.
    /// </summary>
    internal class ApduBytesCmd
    {
        private const int ApduCmdHeaderLength = 5;

        private IApduCmdRunMethod gRunCmdMethod;

        /// <summary>
        /// 解釋 APDU CMD TYPE
        /// </summary>
        /// <param name="INS">APDU命令的INS byte.</param>
        /// <returns>
        /// 1: 不具有接收回應資料的 APDU命令
        /// 2: 具有接收回應資料的 APDU命令     
        /// 0: 錯誤的INS。
        /// APDU CMD 的型態定義請參考Iso7816 規格</returns>
        private int CheckApduCmdType(byte INS)
        {
            // 0 for an unknown INS makes RunApduCmd return false without sending anything.
            int cmdType = 0;

            switch (INS)
            {
                case 0x20://不具有接收回應資料的 APDU命令
                    cmdType = 1;
                    break;
                case 0x24://不具有接收回應資料的 APDU命令
                    cmdType = 1;
                    break;
                case 0x26://不具有接收回應資料的 APDU命令
                    cmdType = 1;
                    break;
                case 0x28://不具有接收回應資料的 APDU命令
                    cmdType = 1;
                    break;
                case 0x8E://不具有接收回應資料的 APDU命令
                    cmdType = 1;
                    break;
                case 0xA4://不具有接收回應資料的 APDU命令
                    cmdType = 1;
                    break;
                case 0xD6://不具有接收回應資料的 APDU命令
                    cmdType = 1;
                    break;
                case 0xDC://不具有接收回應資料的 APDU命令
                    cmdType = 1;
                    break;

                case 0x88://具有接收回應資料的 APDU命令
                    cmdType = 2;
                    break;
                case 0xB0://具有接收回應資料的 APDU命令
                    cmdType = 2;
                    break;
                case 0xB2://具有接收回應資料的 APDU命令
                    cmdType = 2;
                    break;
                case 0xC0://具有接收回應資料的 APDU命令
                    cmdType = 2;
                    break;
                case 0xF2://具有接收回應資料的 APDU命令
                    cmdType = 2;
                    break;
                default:
                    cmdType = 0;
                    break;
            }

            return cmdType;
        }

        public ApduBytesCmd()
        {
            gRunCmdMethod = null;
        }

        /// <summary>
        /// 發送Apdu CMD
        /// </summary>
        /// <param name="bCmd">APDU命令.範圍在5~260 Bytes</param>
        /// <returns></returns>
        public bool RunApduCmd(byte[] bCmd)
        {
            bool bExecStatus = false;
            int TypeNumber = 0;

            // Logging runs before validation, so null or rejected commands get a log entry too.
            GAppLogFile.GsmCardResetAftreRunApduCmdNumber++;
            GAppLogFile.gApduLogFile.AddLog();
            GAppLogFile.gApduLogFile.APDUCMD = bCmd;


            GsmLogicAnalysisIO.GsmLATrigget();

            // Cleared first so that after a rejected command ACK, Data and the status getters show
            // their defaults rather than the previous command.
            gRunCmdMethod = null;

            if ((bCmd != null) && (bCmd.Length >= ApduCmdHeaderLength))
            {
                bExecStatus = true;
            }

            if (bExecStatus)
            {
                // The command type comes only from the INS byte, so an APDU whose length does not
                // fit its type is rejected by that type's own length check.
                TypeNumber = CheckApduCmdType(bCmd[1]);
                switch (TypeNumber)
                {
                    case 1:
                        gRunCmdMethod = new ApduCmdTypeA();
                        break;
                    case 2:
                        gRunCmdMethod = new ApduCmdTypeB();
                        break;
                    default:
                        bExecStatus = false;
                        break;
                }

            }

            if (bExecStatus)
            {
                bExecStatus = gRunCmdMethod.RunCmd(bCmd);
            }

            // Results are logged even on failure, going through the getters so the null-method
            // defaults apply.
            GAppLogFile.gApduLogFile.ResponseACK = ACK;
            GAppLogFile.gApduLogFile.ResponseStatus = ResponseStatus;
            GAppLogFile.gApduLogFile.ResponseData = Data;

            return bExecStatus;
        }

        /// <summary>
        /// APDU CMD 的 ACK.
        /// </summary>
        public byte ACK
        {
            get
            {
                if (gRunCmdMethod == null)
                {
                    return 0;
                }

                return gRunCmdMethod.ACK;
            }
        }

        /// <summary>
        /// APDU CMD 的ACK 型態.
        /// </summary>
        public int AckType
        {
            get
            {
                if (gRunCmdMethod == null)
                {
                    return -1;
                }

                return gRunCmdMethod.AckType;
            }
        }

        /// <summary>
        /// 回應的數值.
        /// </summary>
        public byte[] Data
        {
            get
            {
                if (gRunCmdMethod == null)
                {
                    return null;
                }

                return gRunCmdMethod.Data;
            }
        }

        /// <summary>
        /// 回應的 Status.
        /// </summary>
        public byte[] ResponseStatus
        {
            get
            {
                if (gRunCmdMethod == null)
                {
                    // With no command run, the status reads as two zero bytes.
                    byte[] responseStatus = new byte[2];
                    return responseStatus;
                }

                return gRunCmdMethod.ResponseStatus;
            }
        }

        /// <summary>
        /// 回應的 Status 型態.
        /// ResponseStatusType = -1 收到的值不符合域ApduCmd 回應 CMD Status定義的範圍
        /// ResponseStatusType = 0  傳送卡機傳送成功, 接收回應值 CMD Status 表示錯誤訊息.
        /// ResponseStatusType = 1 傳送卡機傳送成功, 接收回應值 CMD Status 要求繼續執行.
        /// ResponseStatusType = 2 傳送卡機傳送成功, 接收回應值 CMD Status 成功.
        /// ResponseStatusType = 3 傳送卡機傳送成功, 接收回應值 CMD Status 表示錯誤訊息.
        /// </summary>
        public int ResponseStatusType
        {
            get
            {
                if (gRunCmdMethod == null)
                {
                    return -1;
                }

                return gRunCmdMethod.ResponseStatusType;
            }
        }
    }
}
