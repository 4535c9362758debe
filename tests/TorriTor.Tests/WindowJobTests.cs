/*
 * Drives the main window's card and grid jobs end to end through the Window helper. Each test
 * starts the window on a fresh copy of a sample card image and clicks controls by their field
 * names while Window answers any modal box and keeps its text. It then checks the status label,
 * the grids, the kept texts or the card image file. The tests share AppConfig.xml, the
 * TORRITOR_CARD_IMAGE variable and static settings such as the GAppParamater timings, so they run
 * one at a time, and tests that touch those timings set them at their end.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TorriTor.Tests
{
    /// <summary>
    /// The window's card and grid jobs, clicked as a user does on the reader stand-in.
    /// </summary>
    public class WindowJobTests
    {
        /// <summary>
        /// Forwards to Window.Column: the values of one column in the first rows, in displayed
        /// order; a grid with fewer rows makes the row lookup throw.
        /// </summary>
        static object[] Column(DataGridView grid, int column, int rows)
        {
            return Window.Column(grid, column, rows);
        }

        [Fact]
        public void FirstStartLoadsConfigLanguageAndAsksForTheLanguage()
        {
            // Keeps the boxes the first start opens, with no card inserted, so the language box
            // can be looked at.
            using (Window w = Window.StartWithBoxes(null))
            {
                Assert.Equal("TorriTor Card Reader", w.Form.Text);
                Assert.Equal("Phone Book (ADN)", w.Get<ToolStripMenuItem>("MenuItem_ADN").Text);
                Assert.NotNull(w.Get<Button>("button_TableCopySelectTypeA").BackgroundImage);
                MultiLanguageBox box = Window.Box<MultiLanguageBox>();
                Assert.Equal("Select Language", box.Text);
                Assert.Contains("US-ASCII", box.listBox_LanguageList.Items.Cast<object>());
                // The config is written in UTF-16, hence Encoding.Unicode to read it.
                Assert.Contains("<text>1</text>", File.ReadAllText("AppConfig.xml", System.Text.Encoding.Unicode));
            }
        }

        [Fact]
        public void ResetAsksForThePinAndReadFillsTheCardGrid()
        {
            using (Window w = Window.Start("gsm-sim.card"))
            {
                w.Click("button_CM_CardReset");
                Assert.Equal("GSM SIM Card", w.Get<Label>("label_CardTypeName").Text);
                Assert.StartsWith("Card reset succeeded.", w.Status);
                PinCodeVerifyAboutBox pin = Window.Box<PinCodeVerifyAboutBox>();
                // Typing goes straight into the PIN box.
                Assert.Same(pin.textBox_PinCodeString, pin.ActiveControl);
                pin.textBox_PinCodeString.Text = "1234";
                w.WhileClosingModals(() => pin.button_RunPinCodeVerifyEvent.PerformClick());
                // Index 0 holds the verify result because the reset opened no modal box; the PIN
                // box is modeless and is found through Box instead.
                Assert.Contains("PIN verified.", w.ClosedBoxes[0]);

                w.Click("button_CM_CardRead");
                Assert.StartsWith("Card read succeeded.", w.Status);
                Assert.Equal(new[] { "#", "Name", "PhoneNumber", "E-Mail" }, new[] { w.CardGrid.Columns[0].HeaderText, w.CardGrid.Columns[1].HeaderText, w.CardGrid.Columns[2].HeaderText, w.CardGrid.Columns[3].HeaderText });
                Assert.Equal(new object[] { "Alice", "Bob", "Carol", "Dave" }, Column(w.CardGrid, 1, 4));
                // A phone book record has no room for a mail address.
                Assert.True(w.CardGrid.Columns[3].ReadOnly);
                // The periodic tick is called by hand, and after it the Write button is enabled.
                w.Call("timer1_Tick", null, EventArgs.Empty);
                Assert.True(w.Get<Button>("button_CM_CardWrite").Enabled);
            }
        }

        [Fact]
        public void FailedResetShowsTheFailureInRed()
        {
            using (Window w = Window.Start(null))
            {
                // Set after the start, so the reset looks for a card image that does not exist.
                Environment.SetEnvironmentVariable("TORRITOR_CARD_IMAGE", "/nonexistent/card");
                w.Click("button_CM_CardReset");
                Assert.StartsWith("Card reset failed.", w.Status);
                Assert.Equal(Color.Red, w.Get<Label>("label_AppState").ForeColor);
                Assert.Null(Window.Box<PinCodeVerifyAboutBox>());
                // These statics outlive the window, so they are set to 4500 and 16 before the next
                // test starts.
                GAppSys.GAppParamater.DefaultTimeOut = 4500;
                GAppSys.GAppParamater.DefaultIOGapTime = 16;
            }
        }

        [Fact]
        public void SmsOfGsmAndCdmaCards()
        {
            using (Window w = Window.ReadPhoneBook())
            {
                w.Click("button_SMS");
                Assert.Equal("GSM SMS", w.Get<Label>("label_FunctionSelect").Text);
                Assert.Equal(new object[] { "Hello", "See you soon", "Got it", "Call me" }, Column(w.CardGrid, 2, 4));
                Assert.False(w.CardGrid.Columns[5].Visible);
                // Rows get background colours per record; here the first and fourth rows differ.
                Assert.Equal(Color.FromArgb(246, 234, 200), w.CardGrid.Rows[0].DefaultCellStyle.BackColor);
                Assert.Equal(Color.FromArgb(218, 238, 154), w.CardGrid.Rows[3].DefaultCellStyle.BackColor);
            }
            // A second window in the same test, on the CDMA card, reaches SMS from the menu with
            // no reset or PIN step.
            using (Window w = Window.Start("cdma-ruim.card"))
            {
                w.Click("MenuItem_SMS");
                Assert.Equal("CDMA SMS", w.Get<Label>("label_FunctionSelect").Text);
                Assert.Equal(new object[] { "Hello CDMA", "Draft note", "Unread one" }, Column(w.CardGrid, 2, 3));
                Assert.False(w.CardGrid.Columns[5].Visible);
                Assert.Equal(Color.FromArgb(245, 240, 242), w.CardGrid.Rows[1].DefaultCellStyle.BackColor);
            }
        }

        [Fact]
        public void SpecReadAppliesTheSlowTiming()
        {
            using (Window w = Window.Start("cdma-ruim.card"))
            {
                // One click sets the slower timing, identifies the card and fills the phone book,
                // with no separate reset.
                w.Click("button_SpecRead");
                Assert.Equal(5000, GAppSys.GAppParamater.DefaultTimeOut);
                Assert.Equal(32, GAppSys.GAppParamater.DefaultIOGapTime);
                Assert.Equal("CDMA R-UIM Card", w.Get<Label>("label_CardTypeName").Text);
                Assert.Equal(new object[] { "Alice", "Bob", "Carol" }, Column(w.CardGrid, 1, 3));
                // The three timing statics are set back for the tests that follow.
                GAppSys.GAppParamater.DefaultTimeOut = 4500;
                GAppSys.GAppParamater.DefaultIOGapTime = 16;
                GAppSys.GAppParamater.DefaultIOSendByteGapTime = 20;
            }
        }

        [Fact]
        public void CellChecksRefuseOverlongAndBadValues()
        {
            using (Window w = Window.ReadPhoneBook())
            {
                DataGridViewCellValidatingEventArgs name = Edit(w, 1, "A name far too long for it");
                Assert.True(name.Cancel);
                Assert.Equal("Too long, the limit is15", w.Status);
                Assert.Contains("Too long, the limit is 15", w.ClosedBoxes[w.ClosedBoxes.Count - 1]);

                // A letter in the number is refused, while a number led by a plus passes.
                Assert.True(Edit(w, 2, "09x2").Cancel);
                Assert.Contains("Wrong format.", w.ClosedBoxes[w.ClosedBoxes.Count - 1]);
                Assert.False(Edit(w, 2, "+886912345678").Cancel);
            }
        }

        static DataGridViewCellValidatingEventArgs Edit(Window w, int column, string value)
        {
            // DataGridViewCellValidatingEventArgs has no public constructor, so it is built
            // through reflection with the column, row 0 and the new value. The handler is then
            // called directly while the modal closer keeps the refusal message.
            DataGridViewCellValidatingEventArgs e = (DataGridViewCellValidatingEventArgs)Activator.CreateInstance(
                typeof(DataGridViewCellValidatingEventArgs), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null,
                new object[] { column, 0, value }, null);
            w.WhileClosingModals(() => w.Call("DataTable_CellValidating", w.CardGrid, e));
            return e;
        }

        [Fact]
        public void WrittenCellIsOnTheCard()
        {
            using (Window w = Window.ReadPhoneBook())
            {
                // The value goes straight into the cell, and the tick runs so that Write can be
                // clicked; grid row 1 appears as record 2 in the image file.
                w.CardGrid.Rows[1].Cells[1].Value = "Bobby";
                w.Call("timer1_Tick", null, EventArgs.Empty);
                w.Click("button_CM_CardWrite");
                Assert.StartsWith("Card write succeeded.", w.Status);
                Assert.Contains("R 2 426F626279", File.ReadAllText(w.Image));
            }
        }

        [Fact]
        public void CopySwapAppendAndDeleteBetweenTheGrids()
        {
            using (Window w = Window.ReadPhoneBook())
            {
                Window.Select(w.CardGrid, 0, 1, 2);
                // The label shows the selected rows over the 200 records of the phone book.
                Assert.Equal("3/200", w.Get<Label>("label_CM_Info").Text);
                // Type D copies the selected card rows into the buffer.
                w.Click("button_TableCopySelectTypeD");
                Assert.Equal(new object[] { "Alice", "Bob", "Carol" }, Column(w.BufferGrid, 1, 3));

                Window.Select(w.CardGrid, 3);
                Window.Select(w.BufferGrid, 0);
                // Type A overwrites the selected buffer row with the selected card row.
                w.Click("button_TableCopySelectTypeA");
                Assert.Equal("Dave", w.BufferGrid.Rows[0].Cells[1].Value);

                Window.Select(w.CardGrid, 5);
                Window.Select(w.BufferGrid, 1);
                // Type B goes the other way, buffer row 1 into card row 5.
                w.Click("button_TableCopySelectTypeB");
                Assert.Equal("Bob", w.CardGrid.Rows[5].Cells[1].Value);

                // One buffer row and no card row go to the card's first empty row.
                w.CardGrid.ClearSelection();
                Window.Select(w.BufferGrid, 0);
                w.Click("button_TableCopySelectTypeB");
                Assert.Equal("Dave", w.CardGrid.Rows[6].Cells[1].Value);

                Window.Select(w.CardGrid, 0);
                Window.Select(w.BufferGrid, 2);
                // Type C swaps card row 0 and buffer row 2.
                w.Click("button_TableCopySelectTypeC");
                Assert.Equal("Carol", w.CardGrid.Rows[0].Cells[1].Value);
                Assert.Equal("Alice", w.BufferGrid.Rows[2].Cells[1].Value);

                Window.Select(w.BufferGrid, 1);
                w.Click("button_BM_DeleteRecordData");
                Assert.Equal(new object[] { "Dave", "Alice" }, Column(w.BufferGrid, 1, 2));
                // After the delete, the index column is renumbered from 1.
                Assert.Equal(new object[] { 1, 2 }, Column(w.BufferGrid, 0, 2));
            }
        }

        [Fact]
        public void CellsSelectedInASortedGridGoByTheirRows()
        {
            using (Window w = Window.ReadPhoneBook())
            {
                w.CardGrid.Sort(w.CardGrid.Columns[1], System.ComponentModel.ListSortDirection.Descending);
                // The header click handler is called by hand after the sort, as a user's sort
                // would come from that click. The two selected cells lie in different columns of
                // displayed rows 0 and 1, and Type D copies those two rows in displayed order.
                w.Call("DGrid_CardMapping_ColumnHeaderMouseClick", w.CardGrid, new DataGridViewCellMouseEventArgs(1, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                w.CardGrid.ClearSelection();
                w.CardGrid.Rows[0].Cells[1].Selected = true;
                w.CardGrid.Rows[1].Cells[2].Selected = true;
                w.Click("button_TableCopySelectTypeD");
                Assert.Equal(new object[] { "Carol", "Dave" }, Column(w.BufferGrid, 1, 2));
            }
        }

        [Fact]
        public void SortAndMergeFromTheRightClick()
        {
            using (Window w = Window.ReadPhoneBook())
            {
                w.RightClick(w.CardGrid);
                Window.Box<AdnRecordDataActionForm>().btn_auto_merge.PerformClick();
                // Auto merge moves the filled names up so they sit together, with a blank row
                // after them.
                Assert.Equal(new object[] { "Alice", "Bob", "Carol", "Dave", "" }, Column(w.CardGrid, 1, 5));

                w.RightClick(w.CardGrid);
                // Sorting by name runs ascending over all 200 rows, so the last five are one blank
                // row and the four names.
                Window.Box<AdnRecordDataActionForm>().btnOrder_name.PerformClick();
                // Blank names sort first.
                Assert.Equal(new object[] { "", "Alice", "Bob", "Carol", "Dave" }, Column(w.CardGrid, 1, 200).Skip(195).ToArray());

                w.Click("button_SMS");
                w.RightClick(w.CardGrid);
                Window.Box<SMSRecordDataActionForm>().btn_order_context.PerformClick();
                // The grid keeps the direction of its last sort, so this one runs descending.
                Assert.Equal(new object[] { "\u4f60\u597d", "See you soon", "Hello", "Got it", "Call me" }, Column(w.CardGrid, 2, 5));
                Assert.Equal(Color.FromArgb(246, 234, 200), w.CardGrid.Rows[0].DefaultCellStyle.BackColor);
                Assert.Equal(Color.FromArgb(218, 238, 154), w.CardGrid.Rows[4].DefaultCellStyle.BackColor);
            }
        }

        [Fact]
        public void ApplicationEndClosesTheWindow()
        {
            using (Window w = Window.Start("gsm-sim.card"))
            {
                w.Form.Activate();
                // Pumps messages for up to 20 × 50 ms, one second, until the window becomes the
                // active form.
                for (int i = 0; i < 20 && Form.ActiveForm == null; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                w.Click("MenuItem_AppEnd");
                Assert.True(w.Form.IsDisposed);
                ushort register = 1;
                // The register starts at 1, so a 0 shows that Read of register 13 wrote it after
                // the window ended.
                Assert.True(GAppIOCTRL.GsmDevice.GDevRegister.Read(13, ref register));
                Assert.Equal(0, register);
            }
        }
    }
}
