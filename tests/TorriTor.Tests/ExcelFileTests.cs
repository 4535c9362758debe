/*
 * Saves string-column tables to fresh temporary .xls files through PhoneInfoDataBaseFlowControl,
 * loads each one back given its column count, deletes the file and compares every row.
 */
using System;
using System.Data;
using System.IO;
using GAppDataCTRL.PhoneCardDataBaseManage;
using Xunit;

namespace TorriTor.Tests
{
    /// <summary>
    /// .xls files written and read back through the Excel stand-in.
    /// </summary>
    public class ExcelFileTests
    {
        static DataTable Table(params string[] columns)
        {
            DataTable table = new DataTable();
            // Columns.Add with a name alone makes string columns, so loaded values compare as
            // strings.
            foreach (string c in columns) table.Columns.Add(c);
            return table;
        }

        static DataTable RoundTrip(DataTable table)
        {
            // A GUID name keeps runs from sharing a file.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
            Assert.True(PhoneInfoDataBaseFlowControl.InfoDataTableSaveToExcelFile(file, table));
            DataTable loaded = null;
            // loaded starts null and is filled through ref; the column count tells the loader how
            // many columns to read.
            Assert.True(PhoneInfoDataBaseFlowControl.ExcelFileLoadToInfoDataTable(file, ref loaded, table.Columns.Count));
            File.Delete(file);
            return loaded;
        }

        [Fact]
        public void PhoneBookTableSavedAndLoaded()
        {
            DataTable table = Table("#", "Name", "PhoneNumber", "E-Mail");
            table.Rows.Add("1", "Alice", "0912345678", "");
            table.Rows.Add("2", "Bob", "+886223456789", "bob@example.org");

            DataTable loaded = RoundTrip(table);
            Assert.Equal(2, loaded.Rows.Count);
            // An empty E-Mail comes back as an empty string, and the leading 0 and + of the
            // numbers survive.
            Assert.Equal(new object[] { "1", "Alice", "0912345678", "" }, loaded.Rows[0].ItemArray);
            Assert.Equal(new object[] { "2", "Bob", "+886223456789", "bob@example.org" }, loaded.Rows[1].ItemArray);
        }

        [Fact]
        public void SmsTableSavedAndLoaded()
        {
            DataTable table = Table("#", "PhoneNumber", "SMSContext", "Time", "ServiceCenter", "Classify");
            table.Rows.Add("1", "0912345678", "Hello", "250102030405", "886932000000", "1");

            DataTable loaded = RoundTrip(table);
            // Exactly one row loads back, so no rows are added beyond what was written.
            Assert.Single(loaded.Rows);
            Assert.Equal(table.Rows[0].ItemArray, loaded.Rows[0].ItemArray);
        }
    }
}
