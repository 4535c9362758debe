using System;
using System.Diagnostics;
using System.Threading;

namespace GAppIOCTRL.GsmUsbIoDriver
{
    /// <summary>
    /// Only the 32-bit driver class is called here.
    /// </summary>
    class GALBENOR_GSM_IO
    {
        /// <summary>
        /// Set by GsmMsgIo.MsgIO before each transfer. BulkOUT allows 150 ms per unit, so 3 sent +
        /// 0 received + 32 = 35 gives 5250 ms.
        /// </summary>
        public static int UsbIoByteLength = 0;
        // Bulk Out TryError Send 
        private static int UsbBulkOut_SubCmd;
        private static byte[] UsbBulkOut_OutData;
        private static bool UsbBultOut_Reseult;
        private static bool UsbBulkOut_IoCompelet;
        /// <summary>
        /// Runs on the worker thread. The transfer is logged before the completion flag is set, so
        /// the log row exists once the flag is seen.
        /// </summary>
        public static void BulkOUT2()
        {
            UsbBultOut_Reseult = CMOAI_GSM_USBIO_Driver.USB_OUT(UsbBulkOut_SubCmd, UsbBulkOut_OutData);
            GAppInfoLog.GAppLogFile.gUSBLogFile.AddLog();
            GAppInfoLog.GAppLogFile.gUSBLogFile.USBIOBulkDirect = 1;
            GAppInfoLog.GAppLogFile.gUSBLogFile.USBScsiPriveateCMD = UsbBulkOut_SubCmd;
            GAppInfoLog.GAppLogFile.gUSBLogFile.USBIOStatus = UsbBultOut_Reseult;
            GAppInfoLog.GAppLogFile.gUSBLogFile.USBIOData = UsbBulkOut_OutData;
            UsbBulkOut_IoCompelet = true;
        }

        /// <summary>
        /// 執行 Bulk IN 的 USB IO 動作
        /// </summary>
        /// <param name="sub_cmd">Bulk IN 的 結構中 Command Block Buffer [1]</param>
        /// <param name="in_data">取得來自 USB IN Bulk 的資料,length 要預先給</param>
        /// <returns>成功與否</returns>
        public static bool BulkIN(int sub_cmd, ref byte[] in_data)
        {
            // There is no time limit here, unlike BulkOUT. The call blocks for as long as the
            // driver does.
            bool r = CMOAI_GSM_USBIO_Driver.USBIO_IN(sub_cmd, ref in_data);
            GAppInfoLog.GAppLogFile.gUSBLogFile.AddLog();
            GAppInfoLog.GAppLogFile.gUSBLogFile.USBIOBulkDirect = 2;
            GAppInfoLog.GAppLogFile.gUSBLogFile.USBScsiPriveateCMD = sub_cmd;
            GAppInfoLog.GAppLogFile.gUSBLogFile.USBIOStatus = r;
            GAppInfoLog.GAppLogFile.gUSBLogFile.USBIOData = in_data;
            return r;
        }
        /// <summary>
        /// 執行 Bulk OUT 的 USB IO 動作
        /// </summary>
        /// <param name="sub_cmd">Bulk OUT 的 結構中 Command Block Buffer [1]</param>
        /// <param name="out_data">準備送進來自 USB OUT Bulk 的資料,length 表示 在後面要增加多少的 Send Data</param>
        /// <returns></returns>
        public static bool BulkOUT(int sub_cmd, byte[] out_data)
        {
            bool r;
            Stopwatch sw = new Stopwatch();// ( 活化 STOP WATCH CLASS )
            Thread thread = new Thread(new ThreadStart(BulkOUT2));

            // Parameters go through static fields to the thread, so two BulkOUT calls must not
            // overlap.
            UsbBulkOut_SubCmd = sub_cmd;
            UsbBulkOut_OutData = out_data;
            UsbBultOut_Reseult = false;
            UsbBulkOut_IoCompelet = false;
            thread.Start();
            sw.Reset();
            sw.Start();
            // If UsbIoByteLength is 0, the loop never runs and the result depends on whether the
            // thread has already finished.
            while (sw.ElapsedMilliseconds < ((UsbIoByteLength) * (150)))
            {
                if (UsbBulkOut_IoCompelet) { break; }
            }
            sw.Stop();
            thread.Abort();
            // A transfer that has not finished in time counts as failed, even if the driver would
            // later succeed.
            r = UsbBultOut_Reseult & UsbBulkOut_IoCompelet;
            return r;
        }
    }
}
