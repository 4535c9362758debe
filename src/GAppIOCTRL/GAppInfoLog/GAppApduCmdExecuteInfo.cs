/*
 * Keeps settings for executing card commands as static fields: a reset-method bit mask, a PTS
 * command type, an ETU value, an ACK-type bit mask and a NULL-character bit mask. The bool setters
 * can only add bits, so ClearInfo is the only way to drop flags, and it has to run before a new
 * set of flags is built up. InfoReport turns all five values into six text lines for logging.
 */
using System;

namespace GAppIOCTRL.GAppInfoLog
{
    class GAppApduCmdExecuteInfo
    {
        /// <summary>
        /// 清除內容
        /// </summary>
        public static void ClearInfo()
        {
            gsmCardResetMethod = 0x00;    // Use 其 Positive Card Reset Method
            gsmPTSCmdType = 0x00;         // Use CMD Select Type 0
            gsmETU = GAppSys.GAppParamater.DefaultETU;   // Don't Use ETU Function 
            gsmResponseCmdAckType = 0x00;      // Don't Check ACK INS Output
            gsmResponseNullChar = 0x00;      // No ACK NULL Charactor 
        }

        #region Gsm Card RESET 方式
        /// <summary>
        /// Bit 0x01 means the positive reset was requested and bit 0x02 the invert reset, so
        /// setting both gives 3.
        /// </summary>
        static int gsmCardResetMethod = 0;
        /// <summary>
        /// 當送出 PTS ACK 使用 各種方法後仍失敗時 
        /// EF2.0 會重新進行 Positive Method Reset 
        /// </summary>
        public static bool SetPositveCardReset
        {
            set
            {
                // Assigning false does nothing here, so a bit that is already set stays set until
                // ClearInfo runs.
                if (value) { gsmCardResetMethod |= 0x01; }
            }
        }
        /// <summary>
        /// 當送出 PTS ACK 使用 各種方法後仍失敗時 
        /// EF2.0 會重新進行 Invert Method Reset 
        /// </summary>
        public static bool SetInvertCardReset
        {
            set
            {
                if (value) { gsmCardResetMethod |= 0x02; }
            }
        }
        /// <summary>
        /// 取得哪種方式進行 Reset
        /// </summary>
        public static int CardResetMethod
        {
            get { return gsmCardResetMethod; }
        }
        #endregion

        #region ENTER PTS COMMAND TYPE 規範
        /// <summary>
        /// The value is stored exactly as given, with no range check.
        /// </summary>
        static int gsmPTSCmdType;
        /// <summary>
        /// 設定 32 Byte PTS CMD 時的 Type 以回應不同 SIM 卡
        /// </summary>
        public static int SetPTSCmdType
        {
            get { return gsmPTSCmdType; }
            set { gsmPTSCmdType = value; }
        }
        #endregion

        #region ETU 規範應用
        static int gsmETU = GAppSys.GAppParamater.DefaultETU;
        public static int SetETU
        {
            get { return gsmETU; }
            set { gsmETU = value; }
        }
        #endregion

        #region ACK 是否包含 INS INS1 params 規範
        /// <summary>
        /// Bits are 0x01 INS, 0x02 INS1, 0x04 inverted INS, 0x08 inverted INS1 and 0x10 NULL, so
        /// INS plus NULL gives 0x11.
        /// </summary>
        static int gsmResponseCmdAckType = 0;
        public static bool SetCmdAckType_INS
        {
            set { if (value) { gsmResponseCmdAckType |= 0x01; } }
        }
        public static bool SetCmdAckType_INS1
        {
            set { if (value) { gsmResponseCmdAckType |= 0x02; } }
        }
        public static bool SetCmdAckType_InvertINS
        {
            set { if (value) { gsmResponseCmdAckType |= 0x04; } }
        }
        public static bool SetCmdAckType_InvertINS1
        {
            set { if (value) { gsmResponseCmdAckType |= 0x08; } }
        }
        public static bool SetCmdAckType_NULL
        {
            set { if (value) { gsmResponseCmdAckType |= 0x10; } }
        }
        #endregion

        #region ACK 是否有 IDLE 前後的 NULL 特徵符號 
        /// <summary>
        /// Bits 0x01 and 0x02 record the first and second NULL-character flags separately, and both
        /// can be set at once.
        /// </summary>
        static int gsmResponseNullChar;
        public static bool SetResponseNullCharNum1
        {
            set { if (value) { gsmResponseNullChar |= 0x01; } }
        }
        public static bool SetResponseNullCharNum2
        {
            set { if (value) { gsmResponseNullChar |= 0x02; } }
        }
        #endregion

        #region Report Information
        public static string[] InfoReport
        {
            get
            {
                string[] info = new string[6];
                info[0] = "Gsm Card Cmd Execute Infomation ...";
                // The masks are printed in decimal, so a reset method of 0x03 shows as 3 and an
                // ACK mask of 0x11 shows as 17.
                info[1] = "Gsm Card Reset Method : " + gsmCardResetMethod.ToString();
                info[2] = "Gsm Card PTS Cmd Type : " + gsmPTSCmdType.ToString();
                info[3] = "Gsm Card Use ETU : " + gsmETU.ToString();
                info[4] = "Gsm Card Ack Type : " + gsmResponseCmdAckType.ToString();
                info[5] = "Gsm Card Null Char Type : " + gsmResponseNullChar.ToString();
                return info;
            }
        }
        #endregion
    }
}
