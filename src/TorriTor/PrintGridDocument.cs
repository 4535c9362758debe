/*
 * Keeps the grid and the next row index in static fields, which Print_DataGridView sets and the
 * PrintPage handler advances from page to page. The handler is called once per page. It prints the
 * header row, then rows while they fit above the bottom margin, and asks for another page while
 * rows remain.
 */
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
                // These fields are set only after the dialog returns OK, so a cancelled dialog
                // leaves them unchanged; the index restarts at 0 for each print.
                gPrintDataGridView = aDataGridView;
                gPrintRowIndex = 0;
                printDocument.Print();
            }
        }

        /// <summary>
        /// Each page starts with the header row. The page is laid out in points: Mono places text
        /// in points whatever the page unit; margins come in 1/100 inch, column widths in pixels.
        /// </summary>
        private static void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Font font = gPrintDataGridView.Font;
            e.Graphics.PageUnit = GraphicsUnit.Point;
            float rowHeight = font.GetHeight(e.Graphics) + 4;
            // Margins are in hundredths of an inch and a point is 1/72 inch, so a left margin of
            // 100 becomes 72 points.
            float left = e.MarginBounds.Left * 0.72f;
            float y = e.MarginBounds.Top * 0.72f;

            PrintRow(e.Graphics, font, left, y, rowHeight, -1);
            y += rowHeight;
            // A row is added only when its bottom edge stays inside the bottom margin; with a
            // margin bottom of 1000, that limit is 720 points.
            while (gPrintRowIndex < gPrintDataGridView.Rows.Count && y + rowHeight <= e.MarginBounds.Bottom * 0.72f)
            {
                if (gPrintDataGridView.Rows[gPrintRowIndex].Visible && !gPrintDataGridView.Rows[gPrintRowIndex].IsNewRow)
                {
                    PrintRow(e.Graphics, font, left, y, rowHeight, gPrintRowIndex);
                    y += rowHeight;
                }
                // Hidden rows and the new-row placeholder are skipped but still advance the index,
                // so they never appear on a later page.
                gPrintRowIndex++;
            }
            e.HasMorePages = gPrintRowIndex < gPrintDataGridView.Rows.Count;
        }

        /// <summary>
        /// rowIndex -1 prints the column headers.
        /// </summary>
        private static void PrintRow(Graphics g, Font font, float x, float y, float rowHeight, int rowIndex)
        {
            foreach (DataGridViewColumn column in gPrintDataGridView.Columns)
            {
                if (!column.Visible)
                {
                    continue;
                }
                // Pixels become points at 96 per inch, so a 100-pixel column is 75 points wide.
                float width = column.Width * 0.75f;
                object value = (rowIndex == -1) ? column.HeaderText : gPrintDataGridView.Rows[rowIndex].Cells[column.Index].FormattedValue;
                g.DrawRectangle(Pens.Black, x, y, width, rowHeight);
                // Text starts 2 points inside each box and is not clipped to the cell width.
                g.DrawString(Convert.ToString(value), font, Brushes.Black, x + 2, y + 2);
                x += width;
            }
        }
    }
}
