// Stand-in for Microsoft Excel (Microsoft.Office.Interop.Excel): only the members that
// PhoneInfoDataBaseFlowControl calls, reading and writing real .xls files through NPOI.
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate { xlWBATWorksheet = -4167 }

    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public enum XlRangeValueDataType { xlRangeValueDefault = 10 }

    public class Application
    {
        public Workbooks Workbooks = new Workbooks();

        /// <summary>
        /// Does nothing in this stub, unlike Excel, where Quit ends the Excel application.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        /// <summary>
        /// Only Filename is used here and the file must be an .xls workbook, whereas Excel honours
        /// arguments such as ReadOnly and Password.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
                             object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter,
                             object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            using (FileStream stream = new FileStream(Filename, FileMode.Open, FileAccess.Read))
            {
                return new Workbook(new HSSFWorkbook(stream));
            }
        }

        public Workbook Add(object Template)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            book.CreateSheet("Sheet1");
            return new Workbook(book);
        }
    }

    public class Workbook
    {
        private readonly HSSFWorkbook book;

        internal Workbook(HSSFWorkbook book)
        {
            this.book = book;
        }

        public Sheets Worksheets
        {
            get { return new Sheets(book); }
        }

        /// <summary>
        /// Writes the .xls format whatever FileFormat says and ignores the other arguments, unlike
        /// Excel.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
                           object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode,
                           object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            using (FileStream stream = new FileStream((string)Filename, FileMode.Create, FileAccess.Write))
            {
                book.Write(stream);
            }
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            // Closes without saving whatever SaveChanges holds, while Excel saves first when it is
            // true.
            book.Close();
        }
    }

    public class Sheets
    {
        private readonly HSSFWorkbook book;

        internal Sheets(HSSFWorkbook book)
        {
            this.book = book;
        }

        public int Count
        {
            get { return book.NumberOfSheets; }
        }

        /// <summary>Sheets are numbered from 1, as in Excel.</summary>
        public object get_Item(object Index)
        {
            // Index must be a number here; Excel also accepts a sheet name.
            return new Worksheet(book.GetSheetAt((int)Index - 1));
        }

        [System.Runtime.CompilerServices.IndexerName("Sheet")]
        public object this[object Index]
        {
            get { return get_Item(Index); }
        }
    }

    public class Worksheet
    {
        private readonly ISheet sheet;

        internal Worksheet(ISheet sheet)
        {
            this.sheet = sheet;
        }

        public string Name
        {
            get { return sheet.SheetName; }
            set { sheet.Workbook.SetSheetName(sheet.Workbook.GetSheetIndex(sheet), value); }
        }

        /// <summary>Every row of the sheet, as Excel counts them.</summary>
        public Range Rows
        {
            get { return new Range(sheet, new CellRangeAddress(0, NPOI.SS.SpreadsheetVersion.EXCEL97.LastRowIndex, 0, 0)); }
        }

        public Range get_Range(object Cell1, object Cell2)
        {
            CellReference first = new CellReference((string)Cell1);
            CellReference last = new CellReference((string)Cell2);
            return new Range(sheet, new CellRangeAddress(first.Row, last.Row, first.Col, last.Col));
        }
    }

    public class Range
    {
        private readonly ISheet sheet;
        private readonly CellRangeAddress area;

        internal Range(ISheet sheet, CellRangeAddress area)
        {
            this.sheet = sheet;
            this.area = area;
        }

        public Range Cells
        {
            get { return this; }
        }

        public int Count
        {
            get { return area.LastRow - area.FirstRow + 1; }
        }

        /// <summary>
        /// One cell gives its value; more give a 1-based two-dimensional array, empty cells null.
        /// </summary>
        public object Value
        {
            get
            {
                int rows = area.LastRow - area.FirstRow + 1;
                int cols = area.LastColumn - area.FirstColumn + 1;
                object[,] values = (object[,])System.Array.CreateInstance(typeof(object), new int[] { rows, cols }, new int[] { 1, 1 });
                for (int r = 0; r < rows; r++)
                {
                    IRow row = sheet.GetRow(area.FirstRow + r);
                    for (int c = 0; c < cols; c++)
                    {
                        values[r + 1, c + 1] = CellValue(row == null ? null : row.GetCell(area.FirstColumn + c));
                    }
                }
                return (rows == 1 && cols == 1) ? values[1, 1] : values;
            }
        }

        public void set_Value(object RangeValueDataType, object value)
        {
            for (int r = area.FirstRow; r <= area.LastRow; r++)
            {
                IRow row = sheet.GetRow(r) ?? sheet.CreateRow(r);
                for (int c = area.FirstColumn; c <= area.LastColumn; c++)
                {
                    ICell cell = row.GetCell(c) ?? row.CreateCell(c);
                    if (value is double || value is int)
                    {
                        cell.SetCellValue(System.Convert.ToDouble(value));
                    }
                    else
                    {
                        cell.SetCellValue(value == null ? null : value.ToString());
                    }
                }
            }
        }

        private static object CellValue(ICell cell)
        {
            if (cell == null || cell.CellType == CellType.Blank)
            {
                return null;
            }
            if (cell.CellType == CellType.Numeric)
            {
                return cell.NumericCellValue;
            }
            return cell.StringCellValue;
        }
    }
}
