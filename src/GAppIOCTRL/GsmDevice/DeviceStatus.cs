/*
 * Static properties that read or write reader registers by name through GDevRegister and turn
 * their bits into card and I/O states. GsmCardReady also needs the reset flag in GsmIOStatus,
 * which is separate from the GsmCardResetStatus field kept here.
 */
using System;

namespace GAppIOCTRL.GsmDevice
{
    /// <summary>
    /// Status of Gsm device.
    /// </summary>
    class DeviceStatus
    {
        private static Boolean gCardResetStatus = false;
        /// <summary>
        /// GsmCardResetStatus of card system.
        /// </summary>
        public static Boolean GsmCardResetStatus
        {
            get
            {
                return gCardResetStatus;
            }
            set
            {
                gCardResetStatus = value;
            }
        }

        /// <summary>
        /// 透過讀取暫存器取得時間間隔(ETU)
        /// </summary>
        public static UInt16 DeviceETUSetValue
        {
            get
            {
                UInt16 tReadVal = 0;

                // ETU is a 2-byte register, read and written as one UInt16, high byte first. A
                // failed read returns 0, and the setter drops the write result.
                GDevRegister.Read("ETU",ref tReadVal);

                return tReadVal;
            }
            set
            {
                GDevRegister.Write("ETU", value);
            }
        }

        /// <summary>
        /// 透過讀取暫存器判斷卡片是否插入.
        /// </summary>
        public static Boolean GsmCardInsert
        {
            get
            {
                // GDevRegister.Read sets the value to 0 before looking up the register, so this
                // initial 0xFF never reaches the test.
                UInt16 tReadVal = 0xFF;
                Boolean rResult;
                
                rResult = GDevRegister.Read("CardDetect", ref tReadVal);
                
                // Bit 7 set means no card; otherwise the result is whether the read succeeded.
                if ((tReadVal & 0x80) != 0)
                {
                    rResult = false;
                }

                return rResult;
            }
        }

        /// <summary>
        /// 透過讀取暫存器判斷Gsm卡片與卡機是否有溝通正常.
        /// </summary>
        public static Boolean GsmIOTimeOutError
        {
            get
            {
                Boolean rResult;
                UInt16 tReadVal = 0;

                rResult = GDevRegister.Read("SATUS", ref tReadVal);

                // Bit 4 of the status register reports a time-out; when it is clear, a failed read
                // also counts as an error.
                if ((tReadVal & 0x10) > 0)
                {
                    rResult = true;
                }
                else
                {
                    rResult = !rResult;
                }

                return rResult;
            }
        }


        /// <summary>
        /// 透過讀取暫存器 及 GsmCardResetSuccess 判斷 Gsm 卡機是否正常
        /// </summary>
        public static Boolean GsmCardReady
        {
            get
            {
                Boolean rResult;
                UInt16 tReadVal = 0xFF;

                rResult = GDevRegister.Read("CardDetect", ref tReadVal);

                // Unlike GsmCardInsert, any non-zero bit in CardDetect makes the card not ready.
                if (tReadVal != 0)
                {
                    rResult = false;
                }

                rResult &= GAppIOCTRL.GSMIO.GsmIOStatus.GsmCardResetSuccess;

                return rResult;
            }
        }
    }
}
