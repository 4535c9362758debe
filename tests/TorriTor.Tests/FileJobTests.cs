/*
 * Exercises the window's file jobs through the Window helper and the buffer builder
 * gBufferDBBuilder. One test saves the card grid as text, .xls and XML, edits and saves the
 * buffer, then loads each file back. The others cover InwardForm's field mapping for a text
 * import, a quoted text field across a TXT then XML save, and an XML file of the SMS table being
 * refused by the phone book buffer. Inward builds and shows the import form as the window would,
 * with loadTxt as the target of its finish event.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GAppUICTRL;
using Xunit;

namespace TorriTor.Tests
{
    /// <summary>
    /// Loading and saving the grids, from the builder calls the window makes once its file
    /// dialog has answered.
    /// </summary>
    public class FileJobTests
    {
        static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
        }

        /// <summary>As OpenFile does for a text file: InwardForm, then Finish into loadTxt.</summary>
        static InwardForm Inward(Window w, string file)
        {
            PhoneCardDataBaseBuilder buffer = w.Get<PhoneCardDataBaseBuilder>("gBufferDBBuilder");
            string[] names = buffer.getPhoneDataBaseManage().PhoneCardDataProxy.RecordEncoding.DataCompoentsName;
            // The first component name is left out, so only fields from column 1 on can be mapped.
            string[] rest = new string[names.Length - 1];
            Array.Copy(names, 1, rest, 0, rest.Length);
            // An empty mapping order, passed by ref as InwardForm's constructor requires.
            int[] order = new int[0];
            InwardForm inward = new InwardForm(file, rest, new[] { "TextField", "PhoneCardField" }, w.Get<GAppMultiLanguage.XmlTagList>("gMLanXmlTagDB"), ref order);
            // loadTxt is found by name on the window's form and bound as the handler, so btnFinish
            // sends its rows into the buffer.
            inward._gLoadTxtEvent += (InwardForm.LoadTxtDelegateFunction)Delegate.CreateDelegate(typeof(InwardForm.LoadTxtDelegateFunction), w.Form, "loadTxt");
            inward.Show();
            return inward;
        }

        [Fact]
        public void PhoneBookSavedAsTxtXlsXmlLoadsBackIntoTheBuffer()
        {
            using (Window w = Window.ReadPhoneBook())
            {
                PhoneCardDataBaseBuilder buffer = w.Get<PhoneCardDataBaseBuilder>("gBufferDBBuilder");
                string txt = TempFile(".txt"), xls = TempFile(".xls"), xml = TempFile(".xml"), bufferXml = TempFile(".xml");
                Window.Select(w.CardGrid, 0, 1, 2);
                w.Click("button_TableCopySelectTypeD");

                // The last argument pairs with the file type throughout: 1 for .txt, 2 for .xls
                // and 3 for .xml.
                w.ClickFileDialog("button_CM_SaveInfoData", txt, 1);
                w.ClickFileDialog("button_CM_SaveInfoData", xls, 2);
                w.ClickFileDialog("button_CM_SaveInfoData", xml, 3);

                // After the card saves the buffer's actions see the buffer's rows alone: it has no
                // empty rows to copy into, and a delete and a save keep its other rows.
                Window.Select(w.CardGrid, 1, 2);
                Window.Select(w.BufferGrid, 0);
                w.Click("button_TableCopySelectTypeA");
                Window.Select(w.BufferGrid, 1);
                w.Click("button_BM_DeleteRecordData");
                w.ClickFileDialog("button_BM_SaveInfoData", bufferXml, 3);
                Assert.True(buffer.LoadXMLInfo(bufferXml));
                // The buffer XML reloads with exactly two rows, Alice and Carol, and its own row
                // count bounds the column read.
                Assert.Equal(new object[] { "Alice", "Carol" }, Window.Column(buffer.InfoDataTable, 1, buffer.InfoDataTable.Rows.Count));

                Inward(w, txt).btnFinish.PerformClick();
                // The text import fills the buffer grid with the card's four entries in their
                // order.
                Assert.Equal(new object[] { "Alice", "Bob", "Carol", "Dave" }, Window.Column(w.BufferGrid, 1, 4));
                Assert.Equal(new object[] { "0912345678", "0223456789", "0987654321", "0911222333" }, Window.Column(w.BufferGrid, 2, 4));

                // The .xls reload is given the four data columns and comes back with 200 rows,
                // though only the first four names are checked.
                Assert.True(buffer.LoadEXCELInfo(xls, 4));
                Assert.Equal(200, buffer.InfoDataTable.Rows.Count);
                Assert.Equal(new object[] { "Alice", "Bob", "Carol", "Dave" }, Window.Column(buffer.InfoDataTable, 1, 4));
                Assert.Equal("0223456789", buffer.InfoDataTable.Rows[1][2]);

                Assert.True(buffer.LoadXMLInfo(xml));
                Assert.Equal(new object[] { "Alice", "Bob", "Carol", "Dave" }, Window.Column(buffer.InfoDataTable, 1, 4));
                Assert.Equal("0911222333", buffer.InfoDataTable.Rows[3][2]);
            }
        }

        [Fact]
        public void TxtFieldsInAnotherOrderAreMapped()
        {
            string txt = TempFile(".txt");
            // The header lists the fields in an order unlike the buffer's Name, PhoneNumber,
            // E-Mail, and Ben has no e-mail.
            File.WriteAllLines(txt, new[] { "PhoneNumber,E-Mail,Name", "0912000111,amy@example.org,Amy", "0912000222,,Ben" });
            using (Window w = Window.Start(null))
            {
                InwardForm inward = Inward(w, txt);
                // The private mapping grid is read by reflection.
                DataGridView mapping = (DataGridView)typeof(InwardForm).GetField("InwardDGV", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(inward);
                // Ok with no entry chosen keeps the mapping.
                mapping.ClearSelection();
                inward.btnChangeMapping.PerformClick();
                Window.Box<AlterForm>().btnOk.PerformClick();
                // Row 0 still pairs the first text field, PhoneNumber, as it did before the empty
                // change.
                Assert.Equal("PhoneNumber", mapping.Rows[0].Cells[0].Value);

                string[] wanted = { "Name", "PhoneNumber", "E-Mail" };
                // For each of the three destination rows, the binding position and the selected
                // row are both moved to it before the dialog opens. The text field of the same
                // name is then chosen, replacing the pairing by position.
                for (int row = 0; row < 3; row++)
                {
                    ((CurrencyManager)inward.BindingContext[mapping.DataSource]).Position = row;
                    mapping.ClearSelection();
                    mapping.Rows[row].Selected = true;
                    inward.btnChangeMapping.PerformClick();
                    AlterForm alter = Window.Box<AlterForm>();
                    alter.comboBox1.SelectedItem = wanted[row];
                    alter.btnOk.PerformClick();
                }
                // A grid sorted by the user keeps each destination's field.
                mapping.Sort(mapping.Columns[1], System.ComponentModel.ListSortDirection.Descending);
                // Finish after the sort must still send Amy to Name, 0912000111 to PhoneNumber and
                // the address to E-Mail.
                inward.btnFinish.PerformClick();

                Assert.Equal(new object[] { "Amy", "0912000111", "amy@example.org" }, new[] { w.BufferGrid.Rows[0].Cells[1].Value, w.BufferGrid.Rows[0].Cells[2].Value, w.BufferGrid.Rows[0].Cells[3].Value });
                Assert.Equal(new object[] { "Ben", "0912000222" }, new[] { w.BufferGrid.Rows[1].Cells[1].Value, w.BufferGrid.Rows[1].Cells[2].Value });
                // A finished import enables Save As.
                Assert.True(w.Get<ToolStripMenuItem>("MenuItem_SaveAs").Enabled);
            }
        }

        [Fact]
        public void XmlSaveAfterTxtSaveIsStillXml()
        {
            using (Window w = Window.ReadPhoneBook())
            {
                PhoneCardDataBaseBuilder buffer = w.Get<PhoneCardDataBaseBuilder>("gBufferDBBuilder");
                string txt = TempFile(".txt"), xml = TempFile(".xml");
                ((DataTable)w.CardGrid.DataSource).Rows[1][1] = "Bob, \"Jr\"";
                // Bob's name now holds a comma and quotes, so the text save must quote it.
                buffer.InfoDataTable = (DataTable)w.CardGrid.DataSource;
                Assert.True(buffer.SaveTXTInfo(txt));
                Assert.True(buffer.SaveXMLInfo(xml));
                // The XML written right after a text save still starts with the namespaced
                // DocumentElement root.
                Assert.StartsWith("<DocumentElement xmlns=\"www.phonecard.example\">", File.ReadAllText(xml));
                Assert.True(buffer.LoadTXTInfo(txt, new[] { 1, 2 }));
                // A name with a comma and quotes stays one field.
                Assert.Equal(new object[] { "Bob, \"Jr\"", "0223456789" }, new[] { buffer.InfoDataTable.Rows[1][1], buffer.InfoDataTable.Rows[1][2] });
                Assert.True(buffer.LoadXMLInfo(xml));
                Assert.Equal("Carol", buffer.InfoDataTable.Rows[2][1]);
            }
        }

        [Fact]
        public void XmlOfAnotherTableIsRefused()
        {
            using (Window w = Window.ReadPhoneBook())
            {
                string xml = TempFile(".xml");
                PhoneCardDataBaseBuilder sms = new PhoneCardDataBaseBuilder();
                sms.SelectPhoneCardDataTye(PhoneCardDataBaseType.GsmSMS);
                DataTable table = sms.getPhoneDataBaseManage().PhoneDataTable;
                // One GSM SMS row, saved as XML from the SMS table's own schema.
                table.Rows.Add(1, "0912345678", "Hi", "", "", "7");
                sms.InfoDataTable = table;
                Assert.True(sms.SaveXMLInfo(xml));

                // The phone book buffer refuses that file, reports the failure in the status line
                // and colours the state label red.
                Assert.False(w.Get<PhoneCardDataBaseBuilder>("gBufferDBBuilder").LoadXMLInfo(xml));
                Assert.StartsWith("File load failed.", w.Status);
                Assert.Equal(System.Drawing.Color.Red, w.Get<Label>("label_AppState").ForeColor);
            }
        }
    }
}
