/*
 * Holds the two log tables as static instances so the I/O wrappers all write into the same rows.
 * LogFileClear empties both, and each restarts its ids at 0.
 */
using System.Data;  // Use 其 System.Data.DataTable 類型

namespace GAppIOCTRL.GAppInfoLog
{
    class GAppLogFile
    {
        public static GAppIOLogFile_APDUCMD gApduLogFile = new GAppIOLogFile_APDUCMD();  
        public static GAppIOLogFile_USB gUSBLogFile = new GAppIOLogFile_USB();

        public static int GsmCardResetAftreRunApduCmdNumber = 0 ;
        public static void LogFileClear()
        {
            gApduLogFile.LogFileClear();
            gUSBLogFile.LogFileClear();
        }
    }

}
