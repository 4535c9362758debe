using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace TorriTor
{
    /// <summary>
    /// Prints a grid's visible columns and rows, page by page, after the print dialog.
    /// </summary>
    internal class PrintGridDocument
    {
        private static DataGridView gPrintDataGridView;
        private static int gPrintRowIndex;

        public static void Print_DataGridView(DataGridView aDataGridView, GAppMultiLanguage.XmlTagList aMLanXmlTagDB)
        {
            PrintDocument printDocument = new PrintDocument();
            printDocument.DocumentName = aMLanXmlTagDB.FindXmlTag("Print");
            printDocument.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);

            PrintDialog printDialog = new PrintDialog();
            printDialog.Document = printDocument;
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                gPrintDataGridView = aDataGridView;
                gPrintRowIndex = 0;
                printDocument.Print();
            }
        }

        /// <summary>
        /// Each page starts with the header row; column widths are the grid's own.
        /// </summary>
        private static void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Font font = gPrintDataGridView.Font;
            int rowHeight = font.Height + 6;
            int y = e.MarginBounds.Top;

            PrintRow(e.Graphics, font, y, rowHeight, -1);
            y += rowHeight;
            while (gPrintRowIndex < gPrintDataGridView.Rows.Count && y + rowHeight <= e.MarginBounds.Bottom)
            {
                if (gPrintDataGridView.Rows[gPrintRowIndex].Visible && !gPrintDataGridView.Rows[gPrintRowIndex].IsNewRow)
                {
                    PrintRow(e.Graphics, font, y, rowHeight, gPrintRowIndex);
                    y += rowHeight;
                }
                gPrintRowIndex++;
            }
            e.HasMorePages = gPrintRowIndex < gPrintDataGridView.Rows.Count;
        }

        /// <summary>
        /// rowIndex -1 prints the column headers.
        /// </summary>
        private static void PrintRow(Graphics g, Font font, int y, int rowHeight, int rowIndex)
        {
            int x = 50;
            foreach (DataGridViewColumn column in gPrintDataGridView.Columns)
            {
                if (!column.Visible)
                {
                    continue;
                }
                Rectangle cell = new Rectangle(x, y, column.Width, rowHeight);
                object value = (rowIndex == -1) ? column.HeaderText : gPrintDataGridView.Rows[rowIndex].Cells[column.Index].FormattedValue;
                g.DrawRectangle(Pens.Black, cell);
                g.DrawString(Convert.ToString(value), font, Brushes.Black, x + 2, y + 3);
                x += column.Width;
            }
        }
    }
}
