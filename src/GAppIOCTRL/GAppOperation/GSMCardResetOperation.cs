/*
 * Resets a GSM card through the device and keeps its answer-to-reset (ATR) in static fields that
 * every caller shares. RunReset and RunInvertReset differ only in which GSMCardResetIO call they
 * make and which APDU info flag they set. Each one clears the APDU counters, writes default timing
 * registers, resets an inserted card, copies its ATR, parses it into interface-byte groups and
 * historical bytes, and then writes IO gap and port registers. GsmCardETU reads the first parsed
 * group, so it reflects the latest ParseATR call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GAppSys;

namespace GAppIOCTRL.GAppOperation
{
    class GsmCardResetOperation
    {
        /// <summary>
        /// Writes six timing registers in a fixed order. Each write runs only if every earlier one
        /// returned true, so the first failure skips the rest and the method returns false.
        /// </summary>
        private static Boolean ResetOperationSetReg()
        {
            Boolean Check = true;

            //reset , reset invert 하기전 갯수 초기화.
            GAppInfoLog.GAppLogFile.GsmCardResetAftreRunApduCmdNumber = 0;
            GAppInfoLog.GAppApduCmdExecuteInfo.ClearInfo();

            if (Check)
            {
                Check = GAppIOCTRL.GsmDevice.GDevRegister.Write("ETU", (UInt16)GAppParamater.DefaultETU);
            }
            if (Check)
            {
                Check &= GAppIOCTRL.GsmDevice.GDevRegister.Write("CardClk", (UInt16)GAppParamater.DefaultCardClock);
            }
            if (Check)
            {
                Check &= GAppIOCTRL.GsmDevice.GDevRegister.Write("ErrorTime", (UInt16)GAppParamater.DefaultErrorTime);
            }
            if (Check)
            {
                Check &= GAppIOCTRL.GsmDevice.GDevRegister.Write("TimeOut", (UInt16)GAppParamater.DefaultTimeOut);
            }
            if (Check)
            {
                Check &= GAppIOCTRL.GsmDevice.GDevRegister.Write("ATRTime", (UInt16)GAppParamater.DefaultAtrTime);
            }
            if (Check)
            {
                Check &= GAppIOCTRL.GsmDevice.GDevRegister.Write("GapTime", (UInt16)GAppParamater.DefaultByteGapTime);
            }

            return Check;
        }

        /// <summary>
        /// Returns false if a register write fails, the card is not inserted, the ATR is missing or
        /// shorter than three bytes, or ParseATR fails. gCardATRData is cleared first, so a failed
        /// reset never shows the previous card's ATR.
        /// </summary>
        public static Boolean RunReset()
        {
            Boolean Check = false;

            gCardATRData = null;

            Check = ResetOperationSetReg();
            // With no card inserted, Check still holds the register result. ParseATR then gets a
            // null ATR and returns false, so the reset is reported as failed.
            if (GAppIOCTRL.GsmDevice.DeviceStatus.GsmCardInsert)
            {
                if (Check)
                {
                    GAppIOCTRL.GSMIO.GSMCardResetIO oGsmCardReset = new GAppIOCTRL.GSMIO.GSMCardResetIO();
                    Check = oGsmCardReset.RunCardReset();

                    if (oGsmCardReset.GsmCardATRData == null)
                    {
                        gCardATRData = null;
                        Check = false;
                    }
                    else
                    {
                        // A copy is kept, so later changes to the IO object's array do not reach
                        // gCardATRData.
                        gCardATRData = (Byte[])oGsmCardReset.GsmCardATRData.Clone();

                        // This replaces the result of RunCardReset: any ATR of three or more bytes
                        // counts as success at this point.
                        if (gCardATRData.Length > 2)
                            Check = true;
                        else
                            Check = false;
                    }
                }
            }

            if (Check)
            {
                // ParseATR's result replaces Check, and each register write is then ANDed in. The
                // writes still run after a parse failure, because &= evaluates its right side
                // every time.
                Check = ParseATR(gCardATRData);

                Check &= GAppIOCTRL.GsmDevice.GDevRegister.Write("IOGapTIME", (UInt16)GAppParamater.DefaultIOGapTime);
                Check &= GAppIOCTRL.GsmDevice.GDevRegister.Write("IOSendByteGapTIME", (UInt16)GAppParamater.DefaultIOSendByteGapTime);
                Check &= GAppIOCTRL.GsmDevice.GDevRegister.Write("80515Port0", (UInt16)GAppParamater.Default80515Port0);

            }

            GAppIOCTRL.GsmDevice.DeviceStatus.GsmCardResetStatus = Check;

            GAppIOCTRL.GAppInfoLog.GAppApduCmdExecuteInfo.SetPositveCardReset = Check;

            return Check;
        }

        /// <summary>
        /// Same sequence as RunReset, but it uses RunCardInvertReset and records the result in
        /// SetInvertCardReset.
        /// </summary>
        public static Boolean RunInvertReset()
        {
            Boolean Check = false;

            gCardATRData = null;

            Check = ResetOperationSetReg();
            if (GAppIOCTRL.GsmDevice.DeviceStatus.GsmCardInsert)
            {
                if (Check)
                {
                    GAppIOCTRL.GSMIO.GSMCardResetIO oGsmCardReset = new GAppIOCTRL.GSMIO.GSMCardResetIO();
                    Check = oGsmCardReset.RunCardInvertReset();

                    if (oGsmCardReset.GsmCardATRData == null)
                    {
                        gCardATRData = null;
                        Check = false;
                    }
                    else
                    {
                        gCardATRData = (Byte[])oGsmCardReset.GsmCardATRData.Clone();

                        if (gCardATRData.Length > 2)
                            Check = true;
                        else
                            Check = false;
                    }
                }
            }

            if (Check)
            {
                Check = ParseATR(gCardATRData);

                Check &= GAppIOCTRL.GsmDevice.GDevRegister.Write("IOGapTIME", (UInt16)GAppParamater.DefaultIOGapTime);
                Check &= GAppIOCTRL.GsmDevice.GDevRegister.Write("IOSendByteGapTIME", (UInt16)GAppParamater.DefaultIOSendByteGapTime);
                Check &= GAppIOCTRL.GsmDevice.GDevRegister.Write("80515Port0", (UInt16)GAppParamater.Default80515Port0);
            }

            GAppIOCTRL.GsmDevice.DeviceStatus.GsmCardResetStatus = Check;

            GAppIOCTRL.GAppInfoLog.GAppApduCmdExecuteInfo.SetInvertCardReset = Check;
            return Check;
        }

        /// <summary>
        /// Byte 0 is TS and byte 1 is T0. Returns false for fewer than two bytes, for an indicated
        /// interface byte that lies past the data, or for historical bytes that do not fit. Bytes
        /// after the historical bytes are ignored.
        /// </summary>
        static Boolean ParseATR(Byte[] bATRData)
        {
            #region Option.

            Int32 Index = 0;
            Byte TS = 0;      ///not used.
            Byte T0 = 0;            ///Byte 2.
            /// TA1 ~ TD4
            ///TA1, TB1, TC1, TD1
            ///TA2, TB2, TC2, TD2
            ///TA3, TB3, TC3, TD3
            ///TA4, TB4, TC4, TD4
            /// T1 ~ TK

            Boolean Check = false;
            Byte? IndicatorByte = null;
            TBlock.Clear();
            #endregion

            if (bATRData == null)
                return Check;
            else if (bATRData.Length < 2)
                return Check;

            TS = bATRData[0];
            T0 = bATRData[1];
            // The low nibble of T0 is the count of historical bytes, 0 to 15. For example, T0 =
            // 0x95 gives five historical bytes, and its high nibble 0x9 announces TA1 and TD1.
            TK = new Byte[T0 & 0x0f];
            Index += 2;

            IndicatorByte = T0;
            Check = true;

            // Each pass reads one group of interface bytes. IndicatorByte holds the byte whose high
            // nibble says which of TAi, TBi, TCi and TDi follow: T0 on the first pass, then each
            // TDi. The loop ends when a group has no TDi, or when the data runs out.
            while (IndicatorByte != null && Check)
            {
                // Slot 0 holds the indicator, and slots 1 to 4 hold TAi, TBi, TCi and TDi, or null
                // when a byte is absent.
                Byte?[] tBlock = { IndicatorByte, null, null, null, null };

                // c takes the masks 0x10, 0x20, 0x40 and 0x80 in turn, matching TA, TB, TC and TD.
                // With indicator 0x95, only b = 1 and b = 4 read a byte.
                for (int b = 1, c = 16; b <= 4; b++, c *= 2)
                {
                    if ((IndicatorByte & c) > 0)
                    {
                        if (Index < bATRData.Length)
                        {
                            tBlock[b] = bATRData[Index++];
                        }
                        else
                        {
                            // The group is still added with null slots, and the while loop stops
                            // after this pass.
                            Check = false;
                        }
                    }
                }
                // A null TDi ends the loop. A present TDi becomes the indicator for the next
                // group.
                IndicatorByte = tBlock[4];
                TBlock.Add(tBlock);
            }
            // Example: T0 = 0x02 with no interface bytes leaves Index at 2, so the ATR needs at
            // least four bytes.
            if (Index + TK.Length <= bATRData.Length && Check != false)
            {
                Array.Copy(bATRData, Index, TK, 0, TK.Length);
                Index += TK.Length;
            }
            else
            {
                Check = false;
            }


            return Check;
        }

        public static Byte[] GsmCardATRData
        {
            get { return GsmCardResetOperation.gCardATRData; }
        }

        public static UInt16 GsmCardETU
        {
            get
            {
                UInt16 ETU = 372;

                if (TBlock.Count > 0)
                {
                    // This is TA1, or null when TA1 is absent, which matches no case. For example,
                    // TA1 = 0x94 gives 64. Unlisted values, and the case with no parsed group,
                    // keep 372.
                    switch (TBlock[0][1])
                    {
                        case 0x11:
                            ETU = 372;
                            break;
                        case 0x94:
                            ETU = 64;
                            break;
                        case 0x95:
                            ETU = 32;
                            break;
                        case 0x96:
                            ETU = 16;
                            break;
                    }
                }

                return ETU;
            }
        }

        /// <summary>
        /// Reads the flag that RunReset and RunInvertReset set as their last status step.
        /// </summary>
        public static Boolean GsmCardResetOperationStatus
        {
            get
            {
                return GAppIOCTRL.GsmDevice.DeviceStatus.GsmCardResetStatus;
            }
        }

        /// <summary>
        /// Holds the ATR copied from the last reset that returned data. It is null during a reset
        /// and after a reset with no data.
        /// </summary>
        static Byte[] gCardATRData = null;
        /// <summary>
        /// Holds one entry per interface-byte group. ParseATR clears it at the start of every call.
        /// </summary>
        static List<Byte?[]> TBlock = new List<Byte?[]>();
        /// <summary>
        /// Holds the historical bytes, sized from T0's low nibble by ParseATR.
        /// </summary>
        static byte[] TK = null;
    }
}
