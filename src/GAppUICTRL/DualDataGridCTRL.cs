/*
 * Links two DataGridViews bound to DataTables so that selected rows can be copied, swapped,
 * appended or blanked between them. Each grid's selection is turned into a sorted list of 0-based
 * table row indices and stored per grid; each index is the 1-based line number kept in column 0,
 * minus one. Copy, swap and clear read those stored lists, so the lists are refreshed first. These
 * three never write column 0, and they lift ReadOnly on columns 1 onward only while writing.
 * Pressing Delete in either grid blanks its selection after a confirmation, and selection changes
 * are reported through gTableChangeSelectedEnvent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace GAppUICTRL
{
    /// <summary>
    /// The two grids are addressed by index 0 or 1 everywhere. An index outside that range makes
    /// IsDataTableValid fail, but it throws in GetDataTableSelectIndexList(int).
    /// </summary>
    class DualDataGridCTRL
    {
        /// <summary>
        /// 兩DataGrid物件
        /// </summary>
        private DataGridView[] gDataGrid = new DataGridView[2];
        /// <summary>
        /// 兩DataGrid選擇的索引表
        /// </summary>
        private List<int>[] gDataGrid_SelectIndexList = new List<int>[2];
        /// <summary>
        /// DataTable選擇行回叫函數委員
        /// </summary>
        public event DataTableChangeSelectDelegate gTableChangeSelectedEnvent;
        /// <summary>
        /// 默認類別的建構函數，讓無建構參數的默認建構提供者靜態禁止使用
        /// </summary>
        private DualDataGridCTRL()
        {
        }
        /// <summary>
        /// 組合DataGrid物件的建構方法
        /// </summary>
        /// <param name="DataGridA"></param>
        /// <param name="DataGridB"></param>
        public DualDataGridCTRL(DataGridView DataGridA, DataGridView DataGridB)
        {
            this.gDataGrid[0] = DataGridA;
            this.gDataGrid[1] = DataGridB;

            // Both lists start empty, so IsDualDataGridSeletCountEquals is true (0 == 0) until a
            // refresh fills them.
            this.gDataGrid_SelectIndexList[0] = new List<int>();
            this.gDataGrid_SelectIndexList[1] = new List<int>();

            // Both grids share the same two handlers, and each handler tells the grids apart by
            // looking up the sender with FindDataGridViewIndex.
            this.gDataGrid[0].KeyDown += new KeyEventHandler(DGrid_KeyDown_ClearSelectRowProcessFunction);
            this.gDataGrid[1].KeyDown += new KeyEventHandler(DGrid_KeyDown_ClearSelectRowProcessFunction);

            this.gDataGrid[0].SelectionChanged += new EventHandler(DGrid_SelectionChangedProcessFunction);
            this.gDataGrid[1].SelectionChanged += new EventHandler(DGrid_SelectionChangedProcessFunction);
        }
        /// <summary>
        /// 尋找DataGrid的所以值
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <returns></returns>
        private int FindDataGridViewIndex(DataGridView dataGridView)
        {
            // The result stays -1 when dataGridView is in neither slot. If the same grid were
            // stored in both slots, the later slot would win.
            int i = -1; // 0 與 1
            int length = this.gDataGrid.Length;
            for (int index = 0; index < length; index++)
            {
                if (Object.Equals(dataGridView, this.gDataGrid[index]))
                {
                    i = index;
                }
            }
            if (i >= length)
            {
                i = -1;
            }
            return i;
        }
        /// <summary>
        /// 驗證指定DataGrid是否有關連的DataTable
        /// </summary>
        /// <param name="DataGridIndex"></param>
        /// <returns></returns>
        private bool IsDataTableValid(int DataGridIndex)
        {
            bool state = false;

            // Valid means index 0 or 1, a grid in that slot, and a non-null DataSource; the kind
            // of source is not checked here.
            if ((DataGridIndex >= 0) && (DataGridIndex < this.gDataGrid.Length))
            {
                if (this.gDataGrid[DataGridIndex] != null)
                {
                    if (this.gDataGrid[DataGridIndex].DataSource != null)
                    {
                        state = true;
                    }
                }
            }

            return state;
        }
        /// <summary>
        /// 用於對稱性的DataGrid資料複製的驗證
        /// </summary>
        /// <param name="SourceDataGridIndex"></param>
        /// <param name="DestinationIndex"></param>
        /// <returns></returns>
        private bool IsSymmetricSelectedDataTabRowCount(int SourceDataGridIndex, int DestinationIndex)
        {
            // Both grids must be bound; both selection lists are then refreshed and their counts
            // must match. Two empty selections count as matching, so a caller can succeed while
            // moving no data.
            bool state = true;
            if (!this.IsDataTableValid(SourceDataGridIndex))
            {
                state = false;
            }
            if (!this.IsDataTableValid(DestinationIndex))
            {
                state = false;
            }
            if (state)
            {
                // Refreshes both grids whatever the two indices are, because the count comparison
                // always reads slots 0 and 1.
                this.GetDataTableSelectIndexList();
                if (!this.IsDualDataGridSeletCountEquals)
                {
                    state = false;
                }
            }

            return state;
        }
        /// <summary>
        /// 用於非對稱性的DataGrid資料複製的驗證
        /// </summary>
        /// <param name="SourceDataGridIndex"></param>
        /// <param name="DestinationIndex"></param>
        /// <returns></returns>
        private bool IsAsymmetricSelectedDataTabRowCount(int SourceDataGridIndex, int DestinationIndex)
        {
            // Runs the same checks as the symmetric version, but the count test is reversed: the
            // counts must differ. For example, 2 source rows against 0 destination rows passes,
            // while 2 against 2 fails.
            bool state = true;
            if (!this.IsDataTableValid(SourceDataGridIndex))
            {
                state = false;
            }
            if (!this.IsDataTableValid(DestinationIndex))
            {
                state = false;
            }
            if (state)
            {
                this.GetDataTableSelectIndexList();
                if (this.IsDualDataGridSeletCountEquals)
                {
                    state = false; // 非對稱性是兩個選擇的個數須不相等
                }
            }

            return state;
        }
        /// <summary>
        /// 對稱性指定複製兩DataGrid數據涉及
        /// </summary>
        /// <param name="SourceDataGridIndex"></param>
        /// <param name="DestinationIndex"></param>
        /// <returns></returns>
        public bool SymmetricCopySelectedRowData(int SourceDataGridIndex, int DestinationIndex)
        {
            // Pairs the selections by position: the ii-th selected source row is copied into the
            // ii-th selected destination row, columns 1 onward. Source rows [0, 2] and destination
            // rows [4, 5] give 0→4 and 2→5. When the check fails, it returns false and writes
            // nothing.
            bool state = this.IsSymmetricSelectedDataTabRowCount(SourceDataGridIndex, DestinationIndex);
            if (state)
            {
                DataTable SourceDataTable = (DataTable)this.gDataGrid[SourceDataGridIndex].DataSource;
                DataTable DestinationDataTable = (DataTable)this.gDataGrid[DestinationIndex].DataSource;
                // The column count is taken from the source table, so the destination needs at
                // least as many columns.
                int ColumnCount = SourceDataTable.Columns.Count;
                int indexCount = this.gDataGrid_SelectIndexList[SourceDataGridIndex].Count;
                // Source和Destination的數據表的ColumnCount是對稱的
                // 處理完成後Destination回復唯獨屬性

                bool[] BooleanArray = new bool[ColumnCount];
                // The loop starts at 1 because column 0 holds the line number and is never
                // written, so slot 0 of BooleanArray stays unused. ReadOnly is lifted so that the
                // assignments below are accepted.
                for (int i = 1; i < ColumnCount; i++)
                {
                    BooleanArray[i] = DestinationDataTable.Columns[i].ReadOnly;
                    DestinationDataTable.Columns[i].ReadOnly = false;
                }

                // These are snapshots of the lists refreshed during the check; both are sorted
                // ascending, and that order defines the pairing.
                int[] DesIndexList = this.gDataGrid_SelectIndexList[DestinationIndex].ToArray();
                int[] SourceIndexList = this.gDataGrid_SelectIndexList[SourceDataGridIndex].ToArray();
                for (int ii = 0; ii < indexCount; ii++)
                {
                    DataRow DataRow_Source_InfoData = SourceDataTable.Rows[SourceIndexList[ii]];
                    for (int jj = 1; jj < ColumnCount; jj++) // index 0為標示
                    {
                        DestinationDataTable.Rows[DesIndexList[ii]][jj] = DataRow_Source_InfoData[jj];
                    }
                }

                for (int ii = 1; ii < ColumnCount; ii++)
                {
                    DestinationDataTable.Columns[ii].ReadOnly = BooleanArray[ii];
                }
            }

            return state;
        }
        /// <summary>
        /// 對稱性指定交換兩DataGrid數據涉及
        /// </summary>
        /// <param name="SourceDataGridIndex"></param>
        /// <param name="DestinationIndex"></param>
        /// <returns></returns>
        public bool SymmetricExchangeSelectedDataRow(int SourceDataGridIndex, int DestinationIndex)
        {
            // Swaps values column by column between paired rows, the ii-th source selection with
            // the ii-th destination selection. Each destination value is held in obj while the
            // source value is written into its place. Source row 1 holding A and destination row 3
            // holding B end up holding B and A. Both tables have ReadOnly lifted on columns 1
            // onward and restored at the end.
            bool state = this.IsSymmetricSelectedDataTabRowCount(SourceDataGridIndex, DestinationIndex);
            if (state)
            {
                DataTable SourceDataTable = (DataTable)this.gDataGrid[SourceDataGridIndex].DataSource;
                DataTable DestinationDataTable = (DataTable)this.gDataGrid[DestinationIndex].DataSource;
                int ColumnCount = SourceDataTable.Columns.Count;
                int indexCount = this.gDataGrid_SelectIndexList[SourceDataGridIndex].Count;

                if (this.IsDataTableValid(DestinationIndex))
                {
                    // Source和Destination的數據表的ColumnCount是對稱的
                    // 處理完成後 Source Destination回復唯獨屬性

                    bool[] BooleanArray_Source = new bool[ColumnCount];
                    bool[] BooleanArray_Destination = new bool[ColumnCount];
                    for (int i = 1; i < ColumnCount; i++)
                    {
                        BooleanArray_Source[i] = SourceDataTable.Columns[i].ReadOnly;
                        SourceDataTable.Columns[i].ReadOnly = false;

                        BooleanArray_Destination[i] = DestinationDataTable.Columns[i].ReadOnly;
                        DestinationDataTable.Columns[i].ReadOnly = false;
                    }

                    int[] DesIndexList = this.gDataGrid_SelectIndexList[DestinationIndex].ToArray();
                    int[] SourceIndexList = this.gDataGrid_SelectIndexList[SourceDataGridIndex].ToArray();
                    for (int ii = 0; ii < indexCount; ii++)
                    {
                        // The source row is fetched once per pair, and writing into
                        // DataRow_Source_InfoData changes the source table itself.
                        DataRow DataRow_Source_InfoData = SourceDataTable.Rows[SourceIndexList[ii]];
                        for (int jj = 1; jj < ColumnCount; jj++)// index 0為標註 
                        {
                            object obj = DestinationDataTable.Rows[DesIndexList[ii]][jj];
                            DestinationDataTable.Rows[DesIndexList[ii]][jj] = DataRow_Source_InfoData[jj];
                            DataRow_Source_InfoData[jj] = obj;
                        }
                    }

                    for (int ii = 1; ii < ColumnCount; ii++)
                    {
                        SourceDataTable.Columns[ii].ReadOnly = BooleanArray_Source[ii];
                        DestinationDataTable.Columns[ii].ReadOnly = BooleanArray_Destination[ii];
                    }
                }
            }

            return state;
        }
        /// <summary>
        /// 非對稱性指定複製兩DataGrid數據涉及
        /// </summary>
        /// <param name="SourceDataGridIndex"></param>
        /// <param name="DestinationIndex"></param>
        /// <param name="DestinationEmptyRowIndexList"></param>
        /// <returns></returns>
        public bool AsymmetricCopySelectedRowData(int SourceDataGridIndex, int DestinationIndex, int[] DestinationEmptyRowIndexList)
        {
            // Copies into chosen destination rows rather than into the destination selection: the
            // ii-th selected source row goes into row DestinationEmptyRowIndexList[ii]. It returns
            // false and writes nothing in four cases: the list is null, the asymmetric check
            // fails, no source rows are selected, or there are more selected rows than list
            // entries.
            bool state = this.IsAsymmetricSelectedDataTabRowCount(SourceDataGridIndex, DestinationIndex);
            if (DestinationEmptyRowIndexList == null)
            {
                state = false;
            }
            if (state)
            {
                DataTable SourceDataTable = (DataTable)this.gDataGrid[SourceDataGridIndex].DataSource;
                DataTable DestinationDataTable = (DataTable)this.gDataGrid[DestinationIndex].DataSource;
                int ColumnCount = SourceDataTable.Columns.Count;
                int indexCount = this.gDataGrid_SelectIndexList[SourceDataGridIndex].Count;

                // With 2 selected source rows and the list [3, 7, 9], the rows are copied into 3
                // and 7, and row 9 is left alone. With 4 selected rows, the same list fails here.
                if ((indexCount <= DestinationEmptyRowIndexList.Length) && indexCount > 0)
                {
                    // 處理完成後DestinationDataTable回復唯獨屬性
                    bool[] BooleanArray = new bool[ColumnCount];
                    for (int i = 1; i < ColumnCount; i++)
                    {
                        BooleanArray[i] = DestinationDataTable.Columns[i].ReadOnly;
                        DestinationDataTable.Columns[i].ReadOnly = false;
                    }

                    for (int ii = 0; ii < indexCount; ii++)
                    {

                        for (int jj = 1; jj < ColumnCount; jj++) // index 0 為標示
                        {
                            DestinationDataTable.Rows[DestinationEmptyRowIndexList[ii]][jj] = SourceDataTable.Rows[this.gDataGrid_SelectIndexList[SourceDataGridIndex][ii]][jj];
                        }
                    }

                    for (int ii = 1; ii < ColumnCount; ii++)
                    {
                        DestinationDataTable.Columns[ii].ReadOnly = BooleanArray[ii];
                    }
                }
                else
                {
                    // Nothing was copied.
                    state = false;
                }
            }

            return state;
        }
        /// <summary>
        /// DestinationDataGrid的數據添加行管理
        /// 規劃兩種情況
        /// 1 - DestinationDataGrid無數據則重新設定DataTable
        /// 2 - DestinationDataGrid有數據則在其數據的末行加入
        /// </summary>
        /// <param name="SourceDataGridIndex"></param>
        /// <param name="DestinationIndex"></param>
        public void AppendSelectedRowData(int SourceDataGridIndex, int DestinationIndex)
        {
            // Adds one new destination row per selected source row, copies columns 1 onward and
            // numbers column 0 consecutively. If the destination grid has no DataSource, a new
            // table is built with the source's column names, types and ReadOnly flags and bound
            // first. Nothing happens when the source grid is unbound.
            if (this.IsDataTableValid(SourceDataGridIndex))
            {
                this.GetDataTableSelectIndexList(SourceDataGridIndex);
                if (this.IsDataTableValid(DestinationIndex))
                {
                    this.GetDataTableSelectIndexList(DestinationIndex);

                    DataTable SourceDataTable = (DataTable)this.gDataGrid[SourceDataGridIndex].DataSource;
                    DataTable DestinationDataTable = (DataTable)this.gDataGrid[DestinationIndex].DataSource;
                    int ColumnCount = SourceDataTable.Columns.Count;
                    int indexCount = this.gDataGrid_SelectIndexList[SourceDataGridIndex].Count;
                    // Numbering continues after the existing rows. A destination with 5 rows and 2
                    // selected source rows gets rows numbered 6 and 7, which keeps the row index
                    // equal to the line number minus one.
                    int lineNumber = DestinationDataTable.Rows.Count + 1;

                    for (int ii = 0; ii < indexCount; ii++)
                    {
                        DataRow DestinationDataTableNewRow = DestinationDataTable.NewRow();
                        DestinationDataTableNewRow[0] = lineNumber++;
                        for (int jj = 1; jj < ColumnCount; jj++) // index 0 為標示
                        {
                            DestinationDataTableNewRow[jj] = SourceDataTable.Rows[this.gDataGrid_SelectIndexList[SourceDataGridIndex][ii]][jj];
                        }

                        DestinationDataTable.Rows.Add(DestinationDataTableNewRow);
                    }
                }
                else
                {
                    DataTable SourceDataTable = (DataTable)this.gDataGrid[SourceDataGridIndex].DataSource;
                    DataTable NewDataTable = new DataTable();
                    int SourceColumnCount = SourceDataTable.Columns.Count;
                    int SourceRowCount = this.gDataGrid_SelectIndexList[SourceDataGridIndex].Count;
                    int lineNumber = 1;

                    for (int ii = 0; ii < SourceColumnCount; ii++)
                    {
                        // The schema is copied column by column, so column indices match those of
                        // the source.
                        NewDataTable.Columns.Add(SourceDataTable.Columns[ii].ColumnName, SourceDataTable.Columns[ii].DataType);
                        NewDataTable.Columns[ii].ReadOnly = SourceDataTable.Columns[ii].ReadOnly;
                    }

                    try
                    {
                        // The table is bound before it is filled. An exception while filling is
                        // caught and ignored, and any rows added before it stay in the bound
                        // table.
                        this.gDataGrid[DestinationIndex].DataSource = NewDataTable;
                        for (int ii = 0; ii < SourceRowCount; ii++)
                        {
                            DataRow newRow = NewDataTable.NewRow();
                            newRow[0] = lineNumber++;
                            for (int jj = 1; jj < SourceColumnCount; jj++) // index 0 為標示
                            {
                                newRow[jj] = SourceDataTable.Rows[this.gDataGrid_SelectIndexList[SourceDataGridIndex][ii]][jj];
                            }
                            NewDataTable.Rows.Add(newRow);
                        }

                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }
        /// <summary>
        /// DestinationDataGrid的數據清除
        /// </summary>
        /// <param name="DataGridIndex"></param>
        public void ClearSelecteRowData(int DataGridIndex)
        {
            // Blanks one grid's stored selection by writing empty strings, skipping column 0. The
            // stored list is read without a refresh, so callers refresh it first, as the
            // Delete-key handler does. An empty list changes nothing.
            if (this.IsDataTableValid(DataGridIndex))
            {
                int SelectRowCount = this.gDataGrid_SelectIndexList[DataGridIndex].Count;
                if (SelectRowCount > 0)
                {
                    DataGridView DataGrid = this.gDataGrid[DataGridIndex];
                    DataTable DataTable = (DataTable)DataGrid.DataSource;
                    int ColumnCount = DataTable.Columns.Count;

                    // 處理完成後DestinationDataTable回復唯獨屬性
                    bool isSelectAllColumn = false;
                    bool isSelectAllRow = false;
                    // The grid's current selection mode decides what is blanked. The modes are
                    // checked in order: selected full rows, then any selected columns, then single
                    // cells.
                    DataGridViewSelectedRowCollection SelectedRows = DataGrid.SelectedRows; // 列集合
                    DataGridViewSelectedColumnCollection SelectedColumns = DataGrid.SelectedColumns; // 行集合
                    DataGridViewSelectedCellCollection SelectedCells = DataGrid.SelectedCells; // 單元格儀集合

                    // 整行更改值無效;所以只能逐個更改單元值
                    if (SelectedRows.Count > 0)
                    {
                        isSelectAllRow = true;
                    }
                    else if (DataGrid.ColumnCount == SelectedColumns.Count) // 選擇的不只一列
                    {
                        isSelectAllColumn = true;
                    }
                    else if (SelectedColumns.Count > 0) // 選擇的不只一列
                    {
                        isSelectAllColumn = true;
                    }
                    else if (SelectedCells.Count > 0)
                    {
                        // A plain cell selection blanks whole rows: the stored list holds each
                        // touched row once, so every data column of those rows is cleared, not
                        // only the chosen cells.
                        isSelectAllRow = true;
                    }

                    // 讓行唯獨属性關閉才能使修改有效
                    bool[] BooleanArray = new bool[ColumnCount];
                    for (int i = 1; i < ColumnCount; i++)
                    {
                        BooleanArray[i] = DataTable.Columns[i].ReadOnly;
                        DataTable.Columns[i].ReadOnly = false;
                    }

                    int[] DesIndexList = this.gDataGrid_SelectIndexList[DataGridIndex].ToArray();
                    if (isSelectAllRow)
                    {
                        for (int ii = 0; ii < SelectRowCount; ii++)
                        {
                            for (int jj = 1; jj < ColumnCount; jj++) // index 0 為標示
                            {
                                int DataGridSelectRowIndex = DesIndexList[ii];
                                DataTable.Rows[DataGridSelectRowIndex][jj] = "";
                            }
                        }
                    }
                    else if (isSelectAllColumn)
                    {
                        // Column mode ignores the stored row list and blanks the selected columns
                        // in every table row. Each selected grid column's index is used as the
                        // table column index, and column 0 is skipped.
                        for (int ii = 0; ii < SelectedColumns.Count; ii++)
                        {
                            if (SelectedColumns[ii].Index != 0) // 行序號行不處理
                            {
                                for (int jj = 0; jj < DataTable.Rows.Count; jj++)
                                {
                                    DataTable.Rows[jj][SelectedColumns[ii].Index] = ""; // 行序號行不處理
                                }
                            }
                        }
                    }

                    for (int ii = 1; ii < ColumnCount; ii++)
                    {
                        DataTable.Columns[ii].ReadOnly = BooleanArray[ii];
                    }
                }
            }
        }
        /// <summary>
        /// 指定Datagrid更新所謂有選定行集合
        /// </summary>
        /// <param name="gDataGrid"></param>
        /// <param name="SelectedIndexList"></param>
        private void GetDataTableSelectIndexList(DataGridView gDataGrid, List<int> SelectedIndexList)
        {
            // Rebuilds SelectedIndexList from the grid's current selection. Each chosen grid row
            // becomes a table row index: its column 0 line number minus one, so a row showing 3
            // gives index 2. Full-row selection takes precedence over column selection, which
            // takes precedence over cell selection. The list ends sorted ascending, and it stays
            // empty when the grid is null or unbound.
            if (SelectedIndexList == null)
            {
                SelectedIndexList = new List<int>();
            }
            else
            {
                // The list is cleared in place because the stored list object is the one the other
                // methods read.
                SelectedIndexList.Clear();
            }

            if (gDataGrid != null)
            {
                if (gDataGrid.DataSource != null)
                {
                    DataGridViewSelectedRowCollection SelectedRows = gDataGrid.SelectedRows; // 列集合
                    DataGridViewSelectedColumnCollection SelectedColumns = gDataGrid.SelectedColumns; // 行集合
                    DataGridViewSelectedCellCollection SelectedCells = gDataGrid.SelectedCells; // 單元格儀集合
                    if (SelectedRows.Count > 0) // 先選定行的功能再選定整行的功能
                    {
                        for (int ii = 0; ii < SelectedRows.Count; ii++)
                        {
                            // Column 0 is unboxed with (int), so that column must hold int values.
                            SelectedIndexList.Add((int)SelectedRows[ii].Cells[0].Value - 1); // 行序號行不處理
                        }
                    }
                    else if (((gDataGrid.ColumnCount == 4) && (SelectedColumns.Count == 4)) ||
                        ((gDataGrid.ColumnCount == 6) && (SelectedColumns.Count == 5))) // 選擇的不只一列
                    {
                        // This branch is reached only when exactly 4 of 4 columns, or 5 of 6
                        // columns, are selected, and then every table row counts as selected. Any
                        // other column selection falls through to the cell case. The new-row
                        // placeholder is skipped because it is not a table row.
                        for (int ii = 0; ii < gDataGrid.RowCount; ii++)
                        {
                            if (!gDataGrid.Rows[ii].IsNewRow)
                                SelectedIndexList.Add((int)gDataGrid.Rows[ii].Cells[0].Value - 1); // 行序號行不處理
                        }
                    }
                    else if (SelectedCells.Count > 0) // 先選定行的功能再選定整行的功能
                    {
                        // For a cell selection each selected cell's row is used once, taken from
                        // the line number in column 0 as for whole rows.
                        for (int ii = 0; ii < SelectedCells.Count; ii++)
                        {
                            // Cells in the same row map to one index, and Contains drops the
                            // repeats. For example, three cells in the row numbered 4 add index 3
                            // only once.
                            int RowIndex = (int)gDataGrid.Rows[SelectedCells[ii].RowIndex].Cells[0].Value - 1;
                            if (!SelectedIndexList.Contains(RowIndex))
                                SelectedIndexList.Add(RowIndex); // 行序號行不處理
                        }
                    }
                }
            }
            // Sorting gives the ascending order by which the copy and swap methods pair rows.
            SelectedIndexList.Sort();
        }
        /// <summary>
        /// 指定索引DataGrid的GetDataTableSelectIndexList函數
        /// </summary>
        /// <param name="DataGridIndex"></param>
        /// <returns></returns>
        public int[] GetDataTableSelectIndexList(int DataGridIndex)
        {
            // Refreshes one grid's list and returns a copy of it as an array.
            this.GetDataTableSelectIndexList(this.gDataGrid[DataGridIndex], this.gDataGrid_SelectIndexList[DataGridIndex]);
            return this.gDataGrid_SelectIndexList[DataGridIndex].ToArray();
        }
        /// <summary>
        /// 無索引DataGrid的GetDataTableSelectIndexList函數
        /// </summary>
        public void GetDataTableSelectIndexList()
        {
            int length = 0;
            if (this.gDataGrid != null)
            {
                length = this.gDataGrid.Length;
                for (int index = 0; index < length; index++)
                {
                    this.GetDataTableSelectIndexList(this.gDataGrid[index], this.gDataGrid_SelectIndexList[index]);
                }
            }
        }
        /// <summary>
        /// 兩DataGrid的列集合是否等值
        /// </summary>
        public bool IsDualDataGridSeletCountEquals
        {
            get
            {
                bool state = false;
                // Compares only the counts of the stored lists and does not refresh them, so
                // callers refresh first, as both count checks do.
                if (this.gDataGrid_SelectIndexList[0] != null && this.gDataGrid_SelectIndexList[1] != null)
                {
                    if (this.gDataGrid_SelectIndexList[0].Count == this.gDataGrid_SelectIndexList[1].Count)
                    {
                        state = true;
                    }
                }

                return state;
            }
        }
        /// <summary>
        /// Delete鍵 DataGrid選定行刪除處理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DGrid_KeyDown_ClearSelectRowProcessFunction(
                                    object sender,
                                    KeyEventArgs e)
        {
            // The sender is looked up before the key is checked. A grid outside the pair gives -1,
            // which skips the clearing below even after a Yes.
            int dataGridIndex = this.FindDataGridViewIndex((DataGridView)sender);
            if (e.KeyValue == (int)Keys.Delete)
            {
                // Only a Yes answer continues; No and any other result leave the data unchanged.
                DialogResult dr = MessageBox.Show("Are you sure to delete?", "Warnning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                switch (dr)
                {
                    case DialogResult.Yes:
                        break;
                    case DialogResult.No:
                        return;
                    default:
                        return;
                }

                if (dataGridIndex != -1)
                {
                    // Both lists are refreshed, although only the pressed grid's list is used for
                    // clearing.
                    this.GetDataTableSelectIndexList(0);
                    this.GetDataTableSelectIndexList(1);
                    this.ClearSelecteRowData(dataGridIndex);
                }
            }
        }
        /// <summary>
        /// DataGrid選定行改變處理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DGrid_SelectionChangedProcessFunction(object sender, EventArgs e)
        {
            // The handler does nothing while there is no subscriber, so this grid's stored list is
            // refreshed here only while someone is listening.
            if (this.gTableChangeSelectedEnvent != null)
            {
                int dataGridIndex = this.FindDataGridViewIndex((DataGridView)sender);
                this.GetDataTableSelectIndexList(dataGridIndex);

                // Despite its name, this is the number of distinct selected table rows from the
                // refreshed list, not the number of cells.
                int SelectedCellCount = this.gDataGrid_SelectIndexList[dataGridIndex].Count;
                if (((DataGridView)sender).DataSource != null)
                {
                    // Raised with the grid index, the selected row count and the total table row
                    // count; nothing is raised for an unbound grid.
                    int RowCount = ((DataTable)((DataGridView)sender).DataSource).Rows.Count;
                    this.gTableChangeSelectedEnvent(dataGridIndex, SelectedCellCount, RowCount);
                }
            }
        }
    }
}
