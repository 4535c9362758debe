using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TorriTor.Tests
{
    /// <summary>
    /// The main window as a user runs it: the first start's config, a card in the reader stand-in,
    /// the init timer's tick, then clicks. Modal boxes a job opens are answered OK by a timer of
    /// the test, which keeps their texts.
    /// </summary>
    sealed class Window : IDisposable
    {
        public readonly NorteViaCardReaderForm Form;
        public readonly List<string> ClosedBoxes = new List<string>();
        public string Image;

        Window()
        {
            Form = new NorteViaCardReaderForm();
            Form.Show();
            Call("timer_AppInit_Tick", null, EventArgs.Empty);
        }

        public static Window Start(string card)
        {
            Window w = StartWithBoxes(card);
            CloseOpenBoxes();
            return w;
        }

        /// <summary>Keeps the boxes that the start opens.</summary>
        public static Window StartWithBoxes(string card)
        {
            return StartWithBoxes(card, true);
        }

        /// <summary>A new start keeps what the last one saved in AppConfig.xml.</summary>
        public static Window StartAgain()
        {
            Window w = StartWithBoxes(null, false);
            CloseOpenBoxes();
            return w;
        }

        static Window StartWithBoxes(string card, bool firstStart)
        {
            if (firstStart) File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pristine", "AppConfig.xml"), "AppConfig.xml", true);
            GAppDataCTRL.IndentifyCardInformation.CardInformationManage.CardType = 0;
            string image = card == null ? null : TestCard.Insert(card);
            Window w = new Window();
            w.Image = image;
            return w;
        }

        /// <summary>Card Reset, the PIN box answered, then Card Read.</summary>
        public static Window ReadPhoneBook()
        {
            Window w = Start("gsm-sim.card");
            w.Click("button_CM_CardReset");
            PinCodeVerifyAboutBox pin = Box<PinCodeVerifyAboutBox>();
            pin.textBox_PinCodeString.Text = "1234";
            w.WhileClosingModals(() => pin.button_RunPinCodeVerifyEvent.PerformClick());
            w.Click("button_CM_CardRead");
            return w;
        }

        public static object[] Column(DataGridView grid, int column, int rows)
        {
            object[] values = new object[rows];
            for (int i = 0; i < rows; i++) values[i] = grid.Rows[i].Cells[column].Value;
            return values;
        }

        public static object[] Column(System.Data.DataTable table, int column, int rows)
        {
            object[] values = new object[rows];
            for (int i = 0; i < rows; i++) values[i] = table.Rows[i][column];
            return values;
        }

        public T Get<T>(string field)
        {
            return (T)typeof(NorteViaCardReaderForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Form);
        }

        public object Call(string method, params object[] args)
        {
            return typeof(NorteViaCardReaderForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Form, args);
        }

        public void RightClick(DataGridView grid)
        {
            Call(grid == CardGrid ? "DGrid_CardMapping_CellMouseClick" : "DGrid_BufferMapping_CellMouseClick",
                 grid, new DataGridViewCellMouseEventArgs(1, 0, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
        }

        public DataGridView CardGrid { get { return Get<DataGridView>("DGrid_CardMapping"); } }
        public DataGridView BufferGrid { get { return Get<DataGridView>("DGrid_BufferMapping"); } }
        public string Status { get { return Get<Label>("label_AppState").Text; } }

        /// <summary>Clicks a button or menu item of the window, closing the modal boxes it opens.</summary>
        public void Click(string control)
        {
            Click(control, DialogResult.OK);
        }

        public void Click(string control, DialogResult answer)
        {
            object c = typeof(NorteViaCardReaderForm).GetField(control, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Form);
            WhileClosingModals(() =>
            {
                if (c is Button) ((Button)c).PerformClick();
                else ((ToolStripItem)c).PerformClick();
            }, answer);
        }

        /// <summary>Clicks a button whose job opens a file dialog, and answers it with a file and a file type.</summary>
        public void ClickFileDialog(string control, string file, int filterIndex)
        {
            Timer filler = new Timer();
            filler.Interval = 50;
            filler.Tick += (s, e) =>
            {
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                {
                    FieldInfo owner = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
                    FileDialog dialog = owner == null ? null : owner.GetValue(f) as FileDialog;
                    if (dialog == null || !f.Visible) continue;
                    Func<string, object> field = name => typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    ((ComboBox)field("fileTypeComboBox")).SelectedIndex = filterIndex - 1;
                    ((ComboBox)field("fileNameComboBox")).Text = file;
                    ((Button)field("openSaveButton")).PerformClick();
                }
            };
            filler.Start();
            // No closer here: it would answer the file dialog OK before the filler has named the file.
            try { Get<Button>(control).PerformClick(); }
            finally { filler.Stop(); filler.Dispose(); }
        }

        /// <summary>As a click on the first row does: it becomes the current row, then the selection.</summary>
        public static void Select(DataGridView grid, params int[] rows)
        {
            grid.CurrentCell = grid.Rows[rows[0]].Cells[1];
            grid.ClearSelection();
            foreach (int r in rows) grid.Rows[r].Selected = true;
        }

        public void WhileClosingModals(Action action)
        {
            WhileClosingModals(action, DialogResult.OK);
        }

        public void WhileClosingModals(Action action, DialogResult answer)
        {
            Timer closer = new Timer();
            closer.Interval = 50;
            closer.Tick += (s, e) =>
            {
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                {
                    if (f.Modal)
                    {
                        ClosedBoxes.Add(BoxText(f));
                        // A message box is closed; a dialog gets the answer.
                        if (answer == DialogResult.Cancel || f.GetType().Name.Contains("MessageBox")) f.Close();
                        else f.DialogResult = answer;
                    }
                }
            };
            closer.Start();
            try { action(); }
            finally { closer.Stop(); closer.Dispose(); }
        }

        /// <summary>A message box's caption and texts.</summary>
        static string BoxText(Form f)
        {
            string text = f.Text;
            foreach (FieldInfo field in f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (field.FieldType == typeof(string)) text += "|" + field.GetValue(f);
            }
            return text;
        }

        /// <summary>The open modeless box of that type, if any.</summary>
        public static T Box<T>() where T : Form
        {
            foreach (Form f in Application.OpenForms.Cast())
            {
                if (f is T && f.Visible) return (T)f;
            }
            return null;
        }

        public static void CloseOpenBoxes()
        {
            foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
            {
                if (!(f is NorteViaCardReaderForm)) f.Dispose();
            }
        }

        public void Dispose()
        {
            CloseOpenBoxes();
            Form.Dispose();
        }
    }

    static class FormCollectionExtensions
    {
        public static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }
    }
}
