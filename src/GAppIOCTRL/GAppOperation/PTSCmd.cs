using GAppIOCTRL.GAppInfoLog;
using GAppIOCTRL.GsmDevice;
using GAppIOCTRL.GSMIO;

namespace GAppIOCTRL.GAppOperation
{
    /// <summary>
    /// Negotiates the reader's transfer speed with the card. The chosen ETU and the next start
    /// index stay in static fields, so calls depend on earlier ones.
    /// </summary>
    internal class PTSCmd
    {
        private static int PTS_CMD_SelectStartIndex = 0;
        public static int CardETU;
        public static bool isSpecificReset;
        /// <summary>
        /// Entries are tried in order from PTS_CMD_SelectStartIndex. The third byte of the matched
        /// entry is the key that SetGsmCardReaderETU turns into an ETU.
        /// </summary>
        private static byte[][] PTSCMDData = new byte[][]
            {
                new byte[] {0xff, 0x10, 0x96, 0x79},
                new byte[] {0xff, 0x10, 0x95, 0x7a},
                new byte[] {0xff, 0x10, 0x94, 0x7b},
                new byte[] {0xff, 0x10, 0x11, 0xfe},
                new byte[] {0xff, 0x00, 0xff},
            };

        /// <summary>
        /// Returns the third byte of the first entry whose response is as long as the command, or
        /// -1. Stops early if the exchange itself fails.
        /// </summary>
        private static int AutoSelectPTSCmd()
        {
            int PTSIndex = PTS_CMD_SelectStartIndex;
            bool PTSCmdOK = true;
            int retValue = 0;

            GSMCMDIO GsmCMDIO = new GSMCMDIO();
            for (; PTSCmdOK && (retValue == 0) && (PTSIndex < PTSCMDData.Length); PTSIndex++)
            {
                PTSCmdOK = GsmCMDIO.GsmCmdIO(PTSCMDData[PTSIndex], PTSCMDData[PTSIndex].Length);
                byte[] RecvBuff = GsmCMDIO.CardResponse;
                //if RecvBuff is NULL compair failed
                //if PTSCmdOK == false which means regedit over time.
                bool ok = true;
                if (RecvBuff != null)
                {
                    if (PTSCMDData[PTSIndex].Length != RecvBuff.Length)
                        ok = false;
                }
                else
                    ok = false;

                if (ok)
                {
                    retValue = PTSCMDData[PTSIndex][2];
                    GAppApduCmdExecuteInfo.SetPTSCmdType = PTSIndex;
                }
            }

            // The loop increments PTSIndex once more after a match, so it points one past the
            // matched entry. No match, or a failed exchange, gives -1 here.
            if (retValue == 0)
            {
                //retValue must be -1;
                retValue = -1;
            }
            else
            {
                // Stored as the entry just used; a retry starts one entry further on.
                PTS_CMD_SelectStartIndex = PTSIndex - 1;
            }
            return retValue;
        }

        /// <summary>
        /// Writes the ETU and a matching timeout to the reader. For example, 0x95 gives ETU 32 and
        /// DefaultTimeOut * 12, and 0x94 gives ETU 64 and * 6. Unknown keys write nothing and
        /// return -1.
        /// </summary>
        private static int SetGsmCardReaderETU(int EtuArg)
        {
            int returnvalue = 0;
            switch (EtuArg)
            {
                case 0xc7://199
                    returnvalue = 24;
                    GDevRegister.Write("ETU", (ushort) 24);
                    GDevRegister.Write("TimeOut", (ushort) 32766);
                    break;
                case 0x96://0x96 for clock 18M 150
                    returnvalue = 16;
                    GDevRegister.Write("ETU", (ushort) 16);
                    GDevRegister.Write("TimeOut", (ushort) 32766);
                    break;
                case 0x95://0x95 for clock18M 149
                    returnvalue = 32;
                    GDevRegister.Write("ETU", (ushort) 32);
                    GDevRegister.Write("TimeOut", (ushort) (GAppSys.GAppParamater.DefaultTimeOut * 12));
                    break;
                case 0x94://0x94 for clock 18M 148
                    returnvalue = 64;
                    GDevRegister.Write("ETU", (ushort) 64);
                    GDevRegister.Write("TimeOut", (ushort) (GAppSys.GAppParamater.DefaultTimeOut * 6));
                    break;
                case 0x11://0x11 for clock 18M 17
                    returnvalue = 372;
                    GDevRegister.Write("ETU", (ushort) 372);
                    GDevRegister.Write("TimeOut", (ushort) GAppSys.GAppParamater.DefaultTimeOut);
                    break;
                case 0xff:
                    returnvalue = 372;
                    GDevRegister.Write("ETU", (ushort) 372);
                    GDevRegister.Write("TimeOut", (ushort) GAppSys.GAppParamater.DefaultTimeOut);
                    break;
                default:
                    returnvalue = -1;
                    break;
            }
            return returnvalue;
        }

        /// <summary>
        /// Only methods 1 and 2 reset the card. Any other value does nothing and returns false.
        /// </summary>
        private static bool ReResetOperation()
        {
            bool returnvalue = false;
            if (GAppApduCmdExecuteInfo.CardResetMethod == 1)
                returnvalue = GsmCardResetOperation.RunReset();

            if (GAppApduCmdExecuteInfo.CardResetMethod == 2)
                returnvalue = GsmCardResetOperation.RunInvertReset();

            return returnvalue;
        }

        /// <summary>
        /// Returns -1 when negotiation failed or was skipped, after resetting the card again. If
        /// GetCardCategory returns 0, neither expected status came back, so this returns 0 to make
        /// the caller retry.
        /// </summary>
        private static int SpeedSelect()
        {
            int retValue = 0;
            if (isSpecificReset == false)
            {
                retValue = AutoSelectPTSCmd();
            }
            else
            {
                retValue = -1;
            }
            int retvalue = 0;
            if (retValue == -1)
            {
                ReResetOperation();
                retvalue = -1;
            }
            else
            {
                retvalue = SetGsmCardReaderETU(retValue);

                if (CardCategoryInfomation.GetCardCategory() == 0)
                    retvalue = 0;
            }
            return retvalue;
        }
        /// <summary>
        /// Makes up to three tries. Each retry resets the card and starts one entry further on. A
        /// -1 falls back to ETU 372 and sets the PTS type to -1.
        /// </summary>
        public static int AutoSpeedSelect(bool aSpecificCard)
        {
            int retValue = 0;
            PTS_CMD_SelectStartIndex = GAppSys.GAppParamater.DefaultPTSCmdStartIndex;
            isSpecificReset = aSpecificCard;
            retValue = SpeedSelect();
            if (retValue == -1)
            {
                retValue = GAppSys.GAppParamater.DefaultETU;
                GAppApduCmdExecuteInfo.SetPTSCmdType = -1;
            }
            if (retValue == 0)
            {
                ReResetOperation();
                PTS_CMD_SelectStartIndex = PTS_CMD_SelectStartIndex + 1;
                retValue = SpeedSelect();
                if (retValue == -1)
                {
                    retValue = GAppSys.GAppParamater.DefaultETU;
                    GAppApduCmdExecuteInfo.SetPTSCmdType = -1;
                }
                if (retValue == 0)
                {
                    ReResetOperation();
                    PTS_CMD_SelectStartIndex = PTS_CMD_SelectStartIndex + 1;
                    retValue = SpeedSelect();
                    if (retValue == -1)
                    {
                        retValue = GAppSys.GAppParamater.DefaultETU;
                        GAppApduCmdExecuteInfo.SetPTSCmdType = -1;
                    }
                }
            }
            GAppApduCmdExecuteInfo.SetETU = retValue;
            CardETU = retValue;
            return retValue;
        }
    }
}
