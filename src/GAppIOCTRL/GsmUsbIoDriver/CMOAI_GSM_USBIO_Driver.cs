/*
 * Has the same init-and-retry logic as C64GALBENOR_GSM_USBIO_Driver but binds a different native
 * library, and it is the class that the Bulk IN and Bulk OUT wrappers in GALBENOR_GSM_IO call.
 * USBIO_Init runs SearchDrv on a worker thread and polls a completion flag for up to 4500 ms. The
 * transfer methods initialise on demand and retry once after a failed transfer. The static flags
 * are shared across every caller.
 */
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;

namespace GAppIOCTRL.GsmUsbIoDriver
{
    class CMOAI_GSM_USBIO_Driver
    {
        /// <summary>
        /// This flag is public, so outside code can read it or set it to false. Setting it false
        /// makes the next transfer run USBIO_Init before sending or receiving.
        /// </summary>
        public static bool USBIO_Status = false;
        private static bool USBIO_IoCompelet;

        [DllImport("usbsimdll.dll",
            CharSet = CharSet.Auto,
            EntryPoint = "SearchDrv")]
        static extern bool SearchDrv();
        [DllImport("usbsimdll.dll",
            CharSet = CharSet.Auto,
            EntryPoint = "ReceiveFromSim")]
        static extern bool ReceiveFromSim(byte subcmd, byte ctrcodelen, int datalen, byte[] databuf, byte timeout);
        [DllImport("usbsimdll.dll",
            CharSet = CharSet.Auto,
            EntryPoint = "SendToSim")]
        static extern bool SendToSim(byte subcmd, byte ctrcodelen, int datalen, byte[] databuf, byte timeout);
        [DllImport("usbsimdll.dll",
            CharSet = CharSet.Auto,
            EntryPoint = "MyTest")]
        public static extern void MyTest(int LUN);
        [DllImport("MyDLL02.dll",
            CharSet = CharSet.Auto,
            EntryPoint = "SetLun")]
        public static extern int SetLun(int LUN);

        /// <summary>
        /// USBIO_Init always clears the status before starting this thread, so SearchDrv runs on
        /// each init, whatever result the earlier transfer had.
        /// </summary>
        public static void USBIO_Init2()
        {
            if (!USBIO_Status)
            {
                USBIO_Status = SearchDrv();        // Init C# Driver Lib.
            }
            else { USBIO_Status = USBIO_Status; }  // for debug 
            USBIO_IoCompelet = true;
        }
        public static bool USBIO_Init()
        {
            Stopwatch sw = new Stopwatch();// ( 活化 STOP WATCH CLASS )
            Thread thread = new Thread(new ThreadStart(USBIO_Init2));
            int time_out = 4500;
            // If the search thread has not set the completion flag within 4500 ms, this false
            // value is what gets returned.
            USBIO_Status = false;
            USBIO_IoCompelet = false;
            sw.Reset();
            sw.Start();
            thread.Start();
            // The wait loop spins without sleeping and stops as soon as USBIO_Init2 reports
            // completion. For example, a search that finishes in 200 ms returns after about 200
            // ms.
            while (sw.ElapsedMilliseconds < time_out)
            {
                if (USBIO_IoCompelet) { break; }
            }
            if (!USBIO_IoCompelet) { sw.Stop(); }
            thread.Abort();
            sw.Stop();

            return USBIO_Status;
        }
        public static bool USB_OUT(int GALBENOR_SubCmd, byte[] baSend_Buf)
        {
            if (!USBIO_Status)
            {
                USBIO_Status = USBIO_Init();
                if (USBIO_Status)
                {
                    USBIO_Status = SendToSim((byte)(GALBENOR_SubCmd), 0x06, baSend_Buf.Length, baSend_Buf, 0xff); 
                }
            }
            else
            {
                USBIO_Status = SendToSim((byte)(GALBENOR_SubCmd), 0x06, baSend_Buf.Length, baSend_Buf, 0xff);  // 0xFF , 第五個參數，塞0 預設是 5秒的timeout，時間不夠
                // After a send fails on the initialised path, the driver is re-initialised and the
                // send is tried one more time. A second failure is returned as false, and the flag
                // stays false.
                if (!USBIO_Status)
                {
                    USBIO_Status = USBIO_Init();
                    if (USBIO_Status)
                    {
                        USBIO_Status = SendToSim((byte)(GALBENOR_SubCmd), 0x06, baSend_Buf.Length, baSend_Buf, 0xff);
                    }
                }
            }
            return USBIO_Status;
        }
        public static bool USBIO_IN(int GALBENOR_SubCmd, ref byte[] baReceive_Buf)
        {
            if (!USBIO_Status)
            {
                USBIO_Status = USBIO_Init();
                if (USBIO_Status)
                {
                    // The receive buffer must already exist at the size wanted, because its Length
                    // is what the native call is told to read.
                    USBIO_Status = ReceiveFromSim((byte)GALBENOR_SubCmd, 0x07, baReceive_Buf.Length, baReceive_Buf, 0xff);
                }
            }
            else
            {
                USBIO_Status = ReceiveFromSim((byte)GALBENOR_SubCmd, 0x07, baReceive_Buf.Length, baReceive_Buf, 0xff);
                if (!USBIO_Status)
                {
                    USBIO_Status = USBIO_Init();
                    if (USBIO_Status)
                    {
                        USBIO_Status = ReceiveFromSim((byte)GALBENOR_SubCmd, 0x07, baReceive_Buf.Length, baReceive_Buf, 0xff);
                    }
                }
            }

            return USBIO_Status;
        }
    }
}
