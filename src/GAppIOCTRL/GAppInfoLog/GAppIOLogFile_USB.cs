/*
 * Keeps a DataTable trace of USB bulk transfers, one row per transfer, in the same pattern as the
 * command log. AddLog opens a row whose id comes from LogMsgID, and the write-only properties turn
 * codes into text in that row. BulkIN and BulkOUT2 in GALBENOR_GSM_IO open a row and set every
 * column for each transfer. A code outside the mapped values leaves the placeholder text
 * unchanged.
 */
using System;
using System.Data;  // Use 其 System.Data.DataTable 類型


namespace GAppIOCTRL.GAppInfoLog
{
    class GAppIOLogFile_USB
    {
        // Information Data Table 
        int LogMsgID;
        DataTable UsbLogFileTable;
        public GAppIOLogFile_USB()
        {
            UsbLogFileTable = new DataTable();
            LogFileInit();
        }

        public DataTable LogFileTable { get { return UsbLogFileTable; } }

        public void LogFileInit()
        {
            // Starting at -1 makes the first row id 0 and keeps the id equal to the row index that
            // the setters write to.
            LogMsgID = -1;
            UsbLogFileTable.Columns.Add("LogUsbMsgID", typeof(int));        // 由 0 開始編號
            UsbLogFileTable.Columns.Add("USB Bulk Driect", typeof(string));        // 0 : NoBulkEnt     , 1 : Bulk OUT   ( send ) , 2 : Bulk IN  ( receive )
            UsbLogFileTable.Columns.Add("SCSI Private CMD", typeof(string));
            UsbLogFileTable.Columns.Add("USB IO Status", typeof(string));
            UsbLogFileTable.Columns.Add("USB IO Data", typeof(string));

        }
        public void LogFileClear()
        {
            UsbLogFileTable.Rows.Clear();
            LogMsgID = -1;
        }
        public void AddLog()
        {
            DataRow dr = UsbLogFileTable.NewRow();
            dr[0] = ++LogMsgID;
            dr[1] = "NULL";
            dr[2] = "NULL";
            // Status starts as "FALSE" because USBIOStatus only ever writes "TRUE". A failed
            // transfer therefore keeps this default.
            dr[3] = "FALSE";
            dr[4] = "NULL";
            UsbLogFileTable.Rows.Add(dr);
        }

        public int USBIOBulkDirect
        {
            set
            {
                // Only 1 and 2 are mapped. A value of 0 or anything else leaves "NULL".
                if (value == 1) { UsbLogFileTable.Rows[LogMsgID][1] = "Bulk OUT"; }
                if (value == 2) { UsbLogFileTable.Rows[LogMsgID][1] = "Bulk IN"; }
            }
        }
        public int USBScsiPriveateCMD
        {
            set
            {
                // For example, 0x07 gives "GsmCardResetOperationa" and 0x06 gives an empty string.
                // Any code outside 0x01 to 0x08 keeps "NULL".
                switch (value)
                {
                    case 0x01:
                        UsbLogFileTable.Rows[LogMsgID][2] = "SendData";
                        break;
                    case 0x02:
                        UsbLogFileTable.Rows[LogMsgID][2] = "ReceiveData";
                        break;
                    case 0x03:
                        UsbLogFileTable.Rows[LogMsgID][2] = "ReadRegisterSetAddress";
                        break;
                    case 0x04:
                        UsbLogFileTable.Rows[LogMsgID][2] = "ReadRegisterGetValue";
                        break;
                    case 0x05:
                        UsbLogFileTable.Rows[LogMsgID][2] = "WriteRegister";
                        break;
                    case 0x06:
                        UsbLogFileTable.Rows[LogMsgID][2] = "";
                        break;
                    case 0x07:
                        UsbLogFileTable.Rows[LogMsgID][2] = "GsmCardResetOperationa";
                        break;
                    case 0x08:
                        UsbLogFileTable.Rows[LogMsgID][2] = "GsmPOTrigget";
                        break;
                    default:
                        break;
                }
            }
        }
        public bool USBIOStatus
        {
            set
            {
                if (value) { UsbLogFileTable.Rows[LogMsgID][3] = "TRUE"; }
            }
        }
        public byte[] USBIOData
        {
            set
            {
                // The whole buffer is written out, including any extra bytes the caller allocated
                // beyond the expected length.
                if (value != null) { UsbLogFileTable.Rows[LogMsgID][4] = BitConverter.ToString(value); }
            }
        }

    }
}
