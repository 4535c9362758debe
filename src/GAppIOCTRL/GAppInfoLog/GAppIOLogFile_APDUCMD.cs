/*
 * Records one row per card command exchange in a DataTable. AddLog appends a row with a new id and
 * "NULL" placeholders, and the write-only properties then fill in columns of that newest row. The
 * setters index Rows by the id, which stays equal to the last row's position because LogFileClear
 * empties the rows and resets the id together.
 */
using System;
using System.Data;  // Use 其 System.Data.DataTable 類型

namespace GAppIOCTRL.GAppInfoLog
{
    class GAppIOLogFile_APDUCMD
    {
        // Information Data Table 
        int LogMsgID;
        DataTable ApduCmdLogFileTable;
        public GAppIOLogFile_APDUCMD()
        {
            ApduCmdLogFileTable = new DataTable();
            LogFileInit();
        }

        public DataTable LogFileTable { get { return ApduCmdLogFileTable; } }

        public void LogFileInit()
        {
            // Starting at -1 makes the first AddLog produce id 0. A setter used before any AddLog
            // indexes row -1 and throws.
            LogMsgID = -1;
            ApduCmdLogFileTable.Columns.Add("Log Msg ID", typeof(int));
            ApduCmdLogFileTable.Columns.Add("APDU CMD", typeof(string));
            ApduCmdLogFileTable.Columns.Add("Response ACK", typeof(string));
            ApduCmdLogFileTable.Columns.Add("Response Status", typeof(string));
            ApduCmdLogFileTable.Columns.Add("Response Data", typeof(string));
        }
        public void LogFileClear()
        {
            ApduCmdLogFileTable.Rows.Clear();
            LogMsgID = -1;
        }
        public void AddLog()
        {
            DataRow dr = ApduCmdLogFileTable.NewRow();
            dr[0] = ++LogMsgID;
            dr[1] = "NULL";
            dr[2] = "NULL";
            dr[3] = "NULL";
            dr[4] = "NULL";
            ApduCmdLogFileTable.Rows.Add(dr);
        }

        public byte[] APDUCMD
        {
            set
            {
                // BitConverter writes bytes as dash-separated hex, so {0x00,0xA4} becomes "00-A4".
                // A null array leaves "NULL" in place.
                if (value != null) { ApduCmdLogFileTable.Rows[LogMsgID][1] = BitConverter.ToString(value); }
            }
        }
        public byte ResponseACK
        {
            set
            {
                // Always two upper-case hex digits, so 0x6 is stored as "06".
                ApduCmdLogFileTable.Rows[LogMsgID][2] = string.Format("{0:X2}", value);
            }
        }
        public byte[] ResponseData
        {
            set
            {
                if (value != null) { ApduCmdLogFileTable.Rows[LogMsgID][4] = BitConverter.ToString(value); }
            }
        }
        public byte[] ResponseStatus
        {
            set
            {
                if (value != null) { ApduCmdLogFileTable.Rows[LogMsgID][3] = BitConverter.ToString(value); }
            }
        }
    }
}
