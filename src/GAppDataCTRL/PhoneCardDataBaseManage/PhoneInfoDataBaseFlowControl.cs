/*
 * Static helpers that convert between the card record list and a DataTable, and that move such a
 * table to and from XML, comma-separated text and Excel files. PhoneCardRecordInfoDataToDataTable
 * builds the table with the record number in column 0 and string fields after it.
 * ModifedInfoDataBase copies a table back into the list by row position. Each loader only fills a
 * table and each saver only writes one; the caller links them to the list. Every file method
 * catches its own errors and reports them as a false result.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.VisualBasic.FileIO;
using GAppDataCTRL.CardRecordDataProxy;


namespace GAppDataCTRL.PhoneCardDataBaseManage
{
    class PhoneInfoDataBaseFlowControl
    {
        /// <summary>
        /// Method PhoneCardRecordInfoDataToDataTable.
        /// </summary>
        /// <param name="ColumnCount">DataTable的欄位數</param>
        /// <param name="TableNamespace">DataTable的Namespace</param>
        /// <param name="TableName">DataTable的TableName</param>
        /// <param name="PhoneInfoDataList">DataTable的資料內容</param>
        public static DataTable PhoneCardRecordInfoDataToDataTable(
                                                     int ColumnCount, 
                                                     string TableNamespace, 
                                                     string TableName, 
                                                     List<PhoneCardRecordInfoData> PhoneInfoDataList)
        {
            // The name and namespace passed in are the ones LoadPhoneCardData later compares for
            // XML files.
            DataTable InfoDataTable = new DataTable(TableName, TableNamespace);

            // A column count of 0 or a null list returns null, not an empty table.
            if (ColumnCount > 0 && PhoneInfoDataList != null)
            {
                int RecordCount = PhoneInfoDataList.Count;

                //Initial DataTable Column
                InfoDataTable.Columns.Add("#", typeof(int));

                // Example: ColumnCount 3 gives columns "#", "Column 1" and "Column 2";
                // PhoneDataTable renames them afterwards.
                for (int index = 1; index < ColumnCount; index++)
                {
                    InfoDataTable.Columns.Add("Column " + index.ToString(), typeof(System.String));
                }

                for (int index = 0; index < RecordCount; index++)
                {
                    DataRow DataRecord = InfoDataTable.NewRow();
                    // Column 0 is typed int, so the record number must convert to an int.
                    DataRecord[0] = PhoneInfoDataList[index][0].InfoData;

                    for (int index1 = 1; index1 < ColumnCount; index1++)
                    {
                        // A null field becomes "" so every string cell holds a value.
                        if (PhoneInfoDataList[index][index1].InfoData == null)
                        {
                            DataRecord[index1] = "";
                        }
                        else
                        {
                            DataRecord[index1] = PhoneInfoDataList[index][index1].InfoData;
                        }
                    }
                    InfoDataTable.Rows.Add(DataRecord);
                }
            }
            else
            {
                InfoDataTable = null;
            }

            return InfoDataTable;
        }


        /// <summary>
        /// Copies table rows back into the list by position: rows that already have a list entry
        /// overwrite it, and extra rows are appended as new records. List entries beyond the row
        /// count are dropped, and the result is always true.
        /// </summary>
        public static bool ModifedInfoDataBase(int dbColumnCount,
                                               List<PhoneCardRecordInfoData> PhoneInfoDataList,
                                               DataTable InfoDataTable)
        {
            bool ModifyResult = true;

            int RecordCount = InfoDataTable.Rows.Count;
            int PhoneDataListCount = PhoneInfoDataList.Count;

            int TableColumnCount = InfoDataTable.Columns.Count;
            int DataComponentCount = dbColumnCount;

            // List entries past the table's last row are dropped, so the list holds exactly the
            // table's rows.
            int Count = RecordCount;
            if (Count < PhoneDataListCount)
            {
                PhoneInfoDataList.RemoveRange(Count, PhoneDataListCount - Count);
                PhoneDataListCount = Count;
            }
            // rCount rises once per row, so it equals index + 1 when a record is appended.
            // Example: 2 records and a 3-row table overwrite records 0 and 1 and append row 2 as
            // record number 3.
            int rCount = 0;

            for (int index = 0; index < Count; index++)
            {
                if (index < PhoneDataListCount)
                {
                    rCount++;

                    try
                    {

                        //Record Index
                        PhoneInfoDataList[index][0].InfoData = InfoDataTable.Rows[index][0];

                        // Components past the table's width keep their old values, so a narrower
                        // table leaves the fields it lacks unchanged.
                        for (int index1 = 1; index1 < DataComponentCount; index1++)
                        {
                            if (index1 < TableColumnCount)
                            {
                                // DBNull cells are stored as "" so the record fields stay strings.
                                if (InfoDataTable.Rows[index][index1] is System.DBNull || InfoDataTable.Rows[index][index1] is Nullable)
                                {
                                    PhoneInfoDataList[index][index1].InfoData = "";
                                }
                                else
                                {
                                    PhoneInfoDataList[index][index1].InfoData = InfoDataTable.Rows[index][index1];
                                }
                            }
                        }
                    }
                    catch
                    {
                        // A failure on one row ends the whole loop: later rows are neither copied
                        // nor appended.
                        break;
                    }
                }
                else
                {
                    rCount++;

                    PhoneCardRecordInfoData CardRecordInfoData = new PhoneCardRecordInfoData(DataComponentCount);

                    //Direct read here.
                    for (int index1 = 1; index1 < DataComponentCount; index1++)
                    {
                        if (index1 < TableColumnCount)
                        {
                            if (InfoDataTable.Rows[index][index1] is System.DBNull || InfoDataTable.Rows[index][index1] is Nullable)
                            {
                                CardRecordInfoData[index1].InfoData = "";
                            }
                            else
                            {
                                CardRecordInfoData[index1].InfoData = InfoDataTable.Rows[index][index1];
                            }
                        }

                    }

                    // New records are numbered by position, not by the row's column 0, so numbers
                    // in a loaded table are ignored for appended rows.
                    CardRecordInfoData[0].InfoData = rCount;
                    PhoneInfoDataList.Add(CardRecordInfoData);
                }

            }

            return ModifyResult;


        }

        public static bool InfoDataTableSaveToXmlFile(string filename, DataTable infoDataTable)
        {
            bool SaveResult = false;

            try
            {
                // Written as UTF-16, and FileMode.Create overwrites any existing file. The stream is
                // closed also when WriteXml throws.
                using (StreamWriter outTextStream = new StreamWriter(new FileStream(filename, FileMode.Create), System.Text.Encoding.Unicode))
                {
                    // The rename is made on the caller's table itself, so that table keeps the new
                    // column name after the save.
                    if (infoDataTable.Columns[0].ColumnName == "#")
                    {
                        infoDataTable.Columns[0].ColumnName = "RecordID";
                    }

                    // Only the data is written, with no schema, so on load the columns are rebuilt
                    // from the element names.
                    infoDataTable.WriteXml(outTextStream);

                    outTextStream.Close();
                }
                SaveResult = true;
            }
            catch
            {
                SaveResult = false;
            }

            return SaveResult;
        }

        /// <summary>
        /// When reading fails or the file holds no table, infoDataTable keeps the value the caller
        /// passed in.
        /// </summary>
        public static bool XmlFileLoadToInfoDataTable(string filename, ref DataTable infoDataTable)
        {
            DataSet TableDataSet = new DataSet();
            bool LoadResult = false;

            try
            {
                XmlReaderSettings ReaderSettings = new XmlReaderSettings();
                // A file containing a DTD makes the read throw, which returns false; with no
                // resolver, no external resource is fetched.
                ReaderSettings.DtdProcessing = DtdProcessing.Prohibit;
                ReaderSettings.XmlResolver = null;

                using (XmlReader TableReader = XmlReader.Create(filename, ReaderSettings))
                {
                    TableDataSet.ReadXml(TableReader);
                }

                // Only the first table is used, and any others in the file are ignored.
                if (TableDataSet.Tables != null && TableDataSet.Tables.Count > 0)
                {
                    infoDataTable = TableDataSet.Tables[0];
                    LoadResult = true;
                }
            }
            catch
            {
                LoadResult = false;
            }

            return LoadResult;

        }

        /// <summary>
        /// Save all columns except the record index column, 
        /// the first line holds the column names.
        /// </summary>
        public static bool InfoDataTableSaveToTxtFile(string filename, DataTable infoDataTable)
        {
            bool SaveResult = false;

            try
            {
                // Values are joined with commas; one that holds a comma or a quote is quoted, as the
                // loader's TextFieldParser reads it. The stream is closed also on an error.
                using (StreamWriter outTextStream = new StreamWriter(new FileStream(filename, FileMode.Create), System.Text.Encoding.Unicode))
                {
                    String SourceLine = "", CutStrLine = "";
                    int RowCount = 0;
                    int ColumnCount = 0;

                    //***  寫入每個欄位的標題  ***//
                				
                    RowCount = infoDataTable.Rows.Count; //parser all data line.
                    ColumnCount = infoDataTable.Columns.Count;

                    // The header takes column names from index 1 on, without quoting. Example:
                    // columns "#", "Name", "Number" give the line "Name,Number".
                    for (int index1 = 1; index1 < ColumnCount; index1++)
                    {
                        if (index1 == 1)
                            SourceLine += infoDataTable.Columns[index1].ColumnName;
                        else
                            SourceLine = SourceLine + "," + infoDataTable.Columns[index1].ColumnName;
                    }

                    outTextStream.WriteLine(SourceLine);
                    //Start to write all data into Text file.
                    for (int index1 = 0; index1 < RowCount; index1++)
                    {
                        CutStrLine = "";

                        for (int ColumnIndex = 1; ColumnIndex < ColumnCount; ColumnIndex++)
                        {
                            // Concatenating with "" turns a null or DBNull cell into an empty
                            // string. Example: the value a,"b" is written as "a,""b""".
                            string Field = "" + infoDataTable.Rows[index1].ItemArray[ColumnIndex];
                            if (Field.Contains(",") || Field.Contains("\""))
                                Field = "\"" + Field.Replace("\"", "\"\"") + "\"";
                            if (ColumnIndex == 1)
                                CutStrLine = CutStrLine + Field;
                            else
                                CutStrLine = CutStrLine + "," + Field;
                        }

                        outTextStream.WriteLine(CutStrLine);
                    }

                    outTextStream.Close();
                }
                SaveResult = true;

            }
            catch
            {
                SaveResult = false;
            }
            return SaveResult;

        }

        /// <summary>
        /// Load comma separated data, the first line is skipped.
        /// aColumnsOrder gives the file field (1-based, 0 = none) for each data column.
        /// </summary>
        public static bool TxtFileLoadToInfoDataTable(string filename, ref DataTable infoDataTable, ref int[] aColumnsOrder)
        {
            bool LoadResult = false;

            // The table is handed back even when loading fails, but LoadPhoneCardData ignores it
            // on a false result.
            DataTable LoadDataTable = new DataTable();

            try
            {
                // Set up the TextFieldParser.
                using (TextFieldParser Parser = new TextFieldParser(filename))
                {
                    Parser.TextFieldType = FieldType.Delimited;
                    Parser.Delimiters = new string[] { "," };

                    int ReadLineIndex = 1;

                    while (!Parser.EndOfData)
                    {
                        try
                        {
                            string[] Fields = Parser.ReadFields();

                            //***************************//
                            if (ReadLineIndex == 1)
                            {
                                // The header fields are not used; the column count comes only from
                                // aColumnsOrder, plus one column for the record number.
                                for (int index = 0; index < aColumnsOrder.Length + 1; index++)
                                {
                                    LoadDataTable.Columns.Add("");
                                }
                            }
                            else
                            {
                                int Index = 0;
                                string[] sArray = new string[aColumnsOrder.Length + 1];

                                sArray[Index] = "" + (ReadLineIndex - 1);

                                for (int index1 = 1; index1 < (aColumnsOrder.Length + 1); index1++)
                                {
                                    // Example: aColumnsOrder {2, 0, 1} puts the line's second
                                    // field in column 1, leaves column 2 unset, and puts the first
                                    // field in column 3. A position beyond the line's fields
                                    // throws an exception that this inner catch does not take, so
                                    // the whole load returns false.
                                    if (aColumnsOrder[(index1 - 1)] != 0)
                                    {
                                        sArray[index1] = Fields[aColumnsOrder[(index1 - 1)] - 1];
                                    }
                                }

                                LoadDataTable.Rows.Add(sArray);
                            }
                            // The header sets the result; a malformed line after it keeps it false.
                            LoadResult = (ReadLineIndex == 1) || LoadResult;
                        }
                        catch (Microsoft.VisualBasic.FileIO.MalformedLineException)
                        {
                            // The bad line adds no row and the loop continues with the next one.
                            LoadResult = false;
                        }

                        ReadLineIndex++;
                    }
                }
            }
            catch
            {
                LoadResult = false;
            }

            infoDataTable = LoadDataTable;

            return LoadResult;
        }

        /// <summary>
        /// aColCount must be 4 or 6; it sets both the table width and the cell range read from each
        /// row.
        /// </summary>
        public static bool ExcelFileLoadToInfoDataTable(string filename, ref DataTable infoDataTable, Int32 aColCount)
        {
            bool LoadResult = false;

            DataTable LoadDataTable = new DataTable();

            try
            {
                Microsoft.Office.Interop.Excel.Application m_objExcel = null;
                m_objExcel = new Microsoft.Office.Interop.Excel.Application();
                object m_objOpt = System.Reflection.Missing.Value;
                Microsoft.Office.Interop.Excel.Workbook m_objBook = m_objExcel.Workbooks.Open(filename, m_objOpt, m_objOpt,
                                                                                               m_objOpt, m_objOpt, m_objOpt,
                                                                                               m_objOpt, m_objOpt, m_objOpt,
                                                                                               m_objOpt, m_objOpt, m_objOpt,
                                                                                               m_objOpt, m_objOpt, m_objOpt);
                Microsoft.Office.Interop.Excel.Sheets sheets = m_objBook.Worksheets;

                if (sheets.Count > 0)
                { 
                    Microsoft.Office.Interop.Excel.Worksheet m_objSheet = (Microsoft.Office.Interop.Excel.Worksheet)sheets.get_Item(1);

                    // Rows are read from the first sheet, starting at row 1, until the first later
                    // row whose first cell is empty.
                    for (int index = 1; index <= m_objSheet.Rows.Count; index++)
                    {
                        Microsoft.Office.Interop.Excel.Range aRange = null;

                        if (aColCount == 4)
                        {
                            // Example: with 4 columns, row 3 is read from A3:D3.
                            aRange = (Microsoft.Office.Interop.Excel.Range)m_objSheet.get_Range("A" + index.ToString(), "D" + index.ToString());
                        }
                        else if (aColCount == 6)
                        {
                            aRange = (Microsoft.Office.Interop.Excel.Range)m_objSheet.get_Range("A" + index.ToString(), "F" + index.ToString());
                        }

                        System.Array values = (System.Array)aRange.Cells.Value;

                        string[] arrString = ConvertToStringArray(values);

                        // Row 1 is treated as the header: its values are dropped and only the
                        // columns are created.
                        if (index == 1)
                        {
                            for (int index1 = 0; index1 < aColCount; index1++)
                            {
                                LoadDataTable.Columns.Add("");
                            }

                        }
                        else
                        {
                            if (arrString[0] == "")
                            {
                                break;
                            }

                            LoadDataTable.Rows.Add(arrString);
                        }

                    }

                    LoadResult = true;

                }

                // The workbook is closed without saving and Excel is shut down.
                m_objBook.Close(false, m_objOpt, m_objOpt);
                m_objExcel.Quit();

                // Assigned only when no exception occurred, so on failure the caller's table stays
                // as it was.
                infoDataTable = LoadDataTable;

            }
            catch
            {
                LoadResult = false;
            }
            return LoadResult;
        }

        /// <summary>
        /// A one-row range returns a 1-based two-dimensional array indexed [row, column], so Length
        /// equals the column count. Example: cells "Tom", empty, 123 give {"Tom", "", "123"}.
        /// </summary>
        static string[] ConvertToStringArray(System.Array values)
        {
            string[] strArray = new string[values.Length];

            for (int index = 1; index <= values.Length; index++)
            {
                if (values.GetValue(1, index) == null)
                {
                    strArray[index - 1] = "";
                }
                else
                {
                    strArray[index - 1] = values.GetValue(1, index).ToString();
                }
            }

            return strArray;
        }
        /// <summary>
        /// Unlike the text save, this save writes every column, including the record number. Column
        /// names go in row 1 and data starts at row 2 of a new single-sheet workbook.
        /// </summary>
        public static bool InfoDataTableSaveToExcelFile(string filename, DataTable infoDataTable)
        {
            bool SaveResult = false;

            try
            {
                Microsoft.Office.Interop.Excel.Application m_objExcel = null;
                m_objExcel = new Microsoft.Office.Interop.Excel.Application();
                object m_objOpt = System.Reflection.Missing.Value;
                Microsoft.Office.Interop.Excel.Workbook m_objBook = m_objExcel.Workbooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet);

                Microsoft.Office.Interop.Excel.Worksheet m_objSheet = (Microsoft.Office.Interop.Excel.Worksheet)m_objBook.Worksheets[1];
                m_objSheet.Name = "Phone Card";

                int RowCount = 0;
                int ColumnCount = 0;

                RowCount = infoDataTable.Rows.Count; //parser all data line.
                ColumnCount = infoDataTable.Columns.Count;

                string sColumn;

                // Four columns use letters A to D and any other count uses A to F; a table with
                // more than six columns indexes past the letters and throws, which returns false.
                if (infoDataTable.Columns.Count == 4)
                {
                    sColumn = "ABCD";
                }
                else
                {
                    sColumn = "ABCDEF";
                }

                //***  寫入每個欄位的標題  ***//
                for (int index1 = 0; index1 < ColumnCount; index1++)
                {
                    SetCellValue(m_objSheet, sColumn.ToCharArray()[index1] + "1", infoDataTable.Columns[index1].ColumnName);
                }

                int RowIndex = 2;

                for (int index1 = 0; index1 < RowCount; index1++)
                {
                    for (int ColumnIndex = 0; ColumnIndex < ColumnCount; ColumnIndex++)
                    {
                        // Example: column index 2 of the second data row gets address "C" + "3" =
                        // "C3".
                        SetCellValue(m_objSheet, sColumn.ToCharArray()[ColumnIndex] + "" + RowIndex, infoDataTable.Rows[index1].ItemArray[ColumnIndex]);
                    }
                    RowIndex++;
                }

                // Only the file name, and the access mode as no change, are given; every other
                // SaveAs option is passed as missing.
                m_objBook.SaveAs(filename, m_objOpt, m_objOpt,
                                     m_objOpt, m_objOpt, m_objOpt,
                                     Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange,
                                     m_objOpt, m_objOpt, m_objOpt,
                                     m_objOpt, m_objOpt);
                SaveResult = true;

                m_objBook.Close(false, m_objOpt, m_objOpt);
                m_objExcel.Quit();

            }
            catch
            {
                SaveResult = false;
            }

            return SaveResult;
        }

        /// <summary>
        /// Writes one cell by using the same address as both corners of the range.
        /// </summary>
        static void SetCellValue(Microsoft.Office.Interop.Excel.Worksheet targetSheet, string Cell, object Value)
        {
            targetSheet.get_Range(Cell, Cell).set_Value(Microsoft.Office.Interop.Excel.XlRangeValueDataType.xlRangeValueDefault, Value);
        }
    }
}
