/*
 * Keeps the in-memory list of card records and moves it between the card, a DataTable view and
 * files. ReadPhoneCardData and WritePhoneCardData go through the PhoneCardProxy. LoadPhoneCardData
 * and SavePhoneCardData choose XML, TXT or Excel by the static FILE_TYPE and hand parsing and
 * writing to PhoneInfoDataBaseFlowControl. The PhoneDataTable getter builds a fresh table from the
 * list on every call, and its setter writes an edited table back into the same list, so that list
 * is the state every method reads and changes. The TXT and Excel loaders need sColumnsOrder or
 * sColumnsCount set before a load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GAppDataCTRL.CardRecordDataProxy;

namespace GAppDataCTRL.PhoneCardDataBaseManage
{
    internal class PhoneDataBaseManage
    {
        public PhoneDataBaseManage()
        {
            // An XML table is loaded only when its namespace and table name equal these two
            // values, and PhoneDataTable stamps both on every table it builds.
            gXmlFileNamespace = "www.phonecard.example";
            gDataTableName = "ADN";

            gPhoneCardInfoDataList = new List<PhoneCardRecordInfoData>();
            gPhoneCardProxy = new PhoneCardProxy();

        }

        private string gXmlFileNamespace;
        private string gDataTableName;
        //*** Phone Card dataBase & management class. ***//
        static public string FILE_TYPE = "XML"; //XML, TXT, EXCEL

        /// <summary>
        /// Each entry is one card record whose component 0 holds the 1-based record number and
        /// whose later components hold the field values.
        /// </summary>
        private List<PhoneCardRecordInfoData> gPhoneCardInfoDataList;
        private PhoneCardProxy gPhoneCardProxy;

        public PhoneCardProxy PhoneCardDataProxy
        {
            get
            {
                return gPhoneCardProxy;
            }
        }

        public void ClearDataBaseInfoData()
        {
            gPhoneCardInfoDataList.Clear();
        }

        public bool ReadPhoneCardData()
        {
            // Clearing first also empties the old list object, so a caller still holding it from
            // getPhoneCardInfoDataList sees it empty; the proxy's list then takes its place.
            gPhoneCardInfoDataList.Clear();

            gPhoneCardInfoDataList = gPhoneCardProxy.CardReadInfo();

            if (gPhoneCardInfoDataList.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The caller's list itself is kept, not a copy, so later loads, edits and deletes change
        /// that list; it must not be null, since other methods read its Count directly.
        /// </summary>
        public void setPhoneCardInfoDataList(List<PhoneCardRecordInfoData> phoneCardInfoDataList)
        {
            this.gPhoneCardInfoDataList = phoneCardInfoDataList;
        }

        public bool WritePhoneCardData()
        {
            // An empty list returns false without calling the proxy.
            if (gPhoneCardInfoDataList.Count > 0)
            {
                return gPhoneCardProxy.CardWriteInfo(gPhoneCardInfoDataList);
            }

            return false;
        }

        /// <summary>
        /// Passed to the Excel loader, which builds rows only for 4 or 6 columns.
        /// </summary>
        int ColumnsCount;
        /// <summary>
        /// For each table column after the record number, the 1-based field position in a text
        /// line, or 0 to leave that column unset; the TXT loader sizes its table from this array's
        /// length.
        /// </summary>
        int[] ColumnsOrder = new int[0];

        public int[] sColumnsOrder
        {
            set
            {
                ColumnsOrder = value;
            }
        }

        public int sColumnsCount
        {
            set
            {
                ColumnsCount = value;
            }
        }

        public bool LoadPhoneCardData(string filename)
        {
            bool LoadResult = true;

            bool IsTxtFile = false;

            //* load file and load to display data .
            DataTable LoadTable = null;

            // Any other FILE_TYPE value leaves LoadTable null, so the load ends in the final else
            // and returns false.
            switch (FILE_TYPE)
            {
                case "XML":
                    LoadResult = PhoneInfoDataBaseFlowControl.XmlFileLoadToInfoDataTable(filename, ref LoadTable);
                    break;
                case "TXT":
                    LoadResult = PhoneInfoDataBaseFlowControl.TxtFileLoadToInfoDataTable(filename, ref LoadTable, ref ColumnsOrder);
                    if (LoadResult == false)
                    {
                        break;
                    }

                    IsTxtFile = true;
                    break;
                case "EXCEL":
                    LoadResult = PhoneInfoDataBaseFlowControl.ExcelFileLoadToInfoDataTable(filename, ref LoadTable, this.ColumnsCount);
                    if (LoadResult == true)
                    {
                        IsTxtFile = true;
                    }
                    break;
            }

            // Text and Excel tables have generic column names and no matching namespace, so they
            // skip the namespace and name check that XML tables must pass.
            if ((LoadResult == true) && (LoadTable != null) && (IsTxtFile != false))
            {
                int ColumnCountBuffer = this.PhoneCardDataProxy.DataComponentCount;

                // With the list cleared, ModifedInfoDataBase appends every row as a new record
                // numbered 1, 2, 3 by position.
                gPhoneCardInfoDataList.Clear();

                PhoneInfoDataBaseFlowControl.ModifedInfoDataBase(ColumnCountBuffer, this.gPhoneCardInfoDataList, LoadTable);

                LoadResult = true;
            }
            else if ((LoadResult == true) && (LoadTable != null))
            {
                // An XML file whose table has another name or namespace is rejected, and the
                // current list stays untouched.
                if ((LoadTable.Namespace == this.gXmlFileNamespace) && (LoadTable.TableName == gDataTableName))
                {
                    int ColumnCountBuffer = this.PhoneCardDataProxy.DataComponentCount;

                    gPhoneCardInfoDataList.Clear();

                    PhoneInfoDataBaseFlowControl.ModifedInfoDataBase(ColumnCountBuffer, this.gPhoneCardInfoDataList, LoadTable);

                    LoadResult = true;
                }
                else
                {
                    LoadResult = false;
                }
            }
            else
            {
                LoadResult = false;
            }

            return LoadResult;
        }

        public bool SavePhoneCardData(string filename)
        {
            bool SaveResult = true;

            //* save display data to file.
            DataTable ADNTable = PhoneDataTable;

            switch (FILE_TYPE)
            {
                case "XML":
                    SaveResult = PhoneInfoDataBaseFlowControl.InfoDataTableSaveToXmlFile(filename, ADNTable);
                    break;
                case "TXT":
                    SaveResult = PhoneInfoDataBaseFlowControl.InfoDataTableSaveToTxtFile(filename, ADNTable);
                    break;
                case "EXCEL":
                    SaveResult = PhoneInfoDataBaseFlowControl.InfoDataTableSaveToExcelFile(filename, ADNTable);
                    break;
            }
            return SaveResult;
        }


        /// <summary>
        /// A row counts as empty when every field after component 0 is an empty string; the record
        /// number is ignored. Example: fields {5, "", ""} puts that index in the result, {6, "",
        /// "x"} does not. With a component count of 1 or less, the inner loop never runs and every
        /// row is listed.
        /// </summary>
        public int[] GetEmptyRowIndexList()
        {
            List<int> EmptyIndexList = new List<int>();

            int DataComponentNumber = this.PhoneCardDataProxy.DataComponentCount;

            int RecordCount = this.gPhoneCardInfoDataList.Count;

            //* search empty row id.
            for (int index = 0; index < RecordCount; index++)
            {
                bool IsEmptyData = true;

                for (int index1 = 1; index1 < DataComponentNumber; index1++)
                {
                    // The cast expects each field to hold a string, as the loaders and
                    // ModifedInfoDataBase store.
                    if (((String)this.gPhoneCardInfoDataList[index][index1].InfoData) == "")
                    {
                        IsEmptyData = true;
                    }
                    else
                    {
                        IsEmptyData = false;
                        break;
                    }
                }

                if (IsEmptyData == true)
                {
                    EmptyIndexList.Add(index);
                }
            }
            //* search empty row id.

            return EmptyIndexList.ToArray();
        }

        public List<PhoneCardRecordInfoData> getPhoneCardInfoDataList()
        {
            if (gPhoneCardInfoDataList == null)
            {
                return new List<PhoneCardRecordInfoData>();
            }
            else
            {
                return gPhoneCardInfoDataList;
            }
        }

        /// <summary>
        /// indexList must be in ascending order: removing from the last index to the first keeps
        /// the lower indexes pointing at the same records. Example: {1, 3} on five records removes
        /// 3 and then 1, leaving the records first at 0, 2 and 4.
        /// </summary>
        public void DeleteSelectRecordData(int[] indexList)
        {
            int selLength = 0;

            int ListCount = 0;

            if (indexList == null)
            {
                indexList = new int[0];
            }

            selLength = indexList.Length;

            // An out-of-range index ends the removal, and earlier removals stay done.
            try
            {
                for (int RecIndex = (selLength - 1); RecIndex > -1; RecIndex--)
                {
                    //* delete record
                    this.gPhoneCardInfoDataList.RemoveAt(indexList[RecIndex]);
                }
            }
            catch
            {
            }

            ListCount = this.gPhoneCardInfoDataList.Count;

            // The survivors are renumbered 1, 2, 3 so the record numbers stay contiguous after
            // gaps from deletion.
            for (int RecordIndex = 0; RecordIndex < ListCount; RecordIndex++)
            {
                //* reset record id number.
                this.gPhoneCardInfoDataList[RecordIndex][0].InfoData = (RecordIndex + 1);
            }

        }

        /// <summary>
        /// Each get builds a new table, so edits made to a returned table reach the list only when
        /// that table is assigned back through the setter.
        /// </summary>
        public DataTable PhoneDataTable
        {
            get
            {
                DataTable PhoneInfoDataTable = null;

                int DataComponentNumber = this.gPhoneCardProxy.DataComponentCount;

                if (this.gPhoneCardInfoDataList.Count > 0)
                {
                    PhoneInfoDataTable = PhoneInfoDataBaseFlowControl.PhoneCardRecordInfoDataToDataTable(
                                            DataComponentNumber,
                                            this.gXmlFileNamespace,
                                            this.gDataTableName,
                                            this.gPhoneCardInfoDataList);
                }
                else
                {
                    PhoneInfoDataTable = PhoneInfoDataBaseFlowControl.PhoneCardRecordInfoDataToDataTable(
                                            DataComponentNumber,
                                            this.gXmlFileNamespace,
                                            this.gDataTableName,
                                            this.gPhoneCardInfoDataList);
                }

                // Column names and read-only flags come from the record encoding, whose arrays
                // need at least DataComponentNumber entries; when the table is null because the
                // count is 0, the loop does not run and null is returned.
                for (int i = 0; i < DataComponentNumber; i++)
                {
                    PhoneInfoDataTable.Columns[i].ColumnName = this.gPhoneCardProxy.RecordEncoding.DataCompoentsName[i];

                    PhoneInfoDataTable.Columns[i].ReadOnly = this.PhoneCardDataProxy.RecordEncoding.DataComponentReadOnlyProperty[i];

                }

                return PhoneInfoDataTable;
            }
            set
            {
                // Rows are matched to records by position, and the list is trimmed or extended to
                // the table's row count.
                int DataComponentNumber = this.PhoneCardDataProxy.DataComponentCount;

                PhoneInfoDataBaseFlowControl.ModifedInfoDataBase(
                                    DataComponentNumber,
                                    this.gPhoneCardInfoDataList,
                                    value);
            }
        }

        /// <summary>
        /// Null or empty input is replaced by a fixed placeholder, so the namespace is never empty.
        /// </summary>
        public string XmlFileNamesapce
        {
            get
            {
                return this.gXmlFileNamespace;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }

                if (value == "")
                {
                    this.gXmlFileNamespace = "NonNamesapce";
                }
                else
                {
                    this.gXmlFileNamespace = value;
                }
            }
        }

        /// <summary>
        /// Same rule as the namespace: null or empty becomes a fixed placeholder name.
        /// </summary>
        public string DataTableName
        {
            get
            {
                return this.gDataTableName;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }

                if (value == "")
                {
                    this.gDataTableName = "NonTableName";
                }
                else
                {
                    this.gDataTableName = value;
                }
            }
        }
    }


}
