/*
 * Lets the user pick one entry from listBox_LanguageList and hands its ToString text to
 * gChangeLanguageEvent. This class adds no items to that list. Both buttons hide and dispose the
 * box, so each instance is used once.
 */
namespace TorriTor
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Lists the language files; OK (or a double click) passes the chosen entry to the
    /// subscribers of gChangeLanguageEvent.
    /// </summary>
    internal class MultiLanguageBox : Form
    {
        private IContainer components;
        public Label label_SelectLanguage;
        public ListBox listBox_LanguageList;
        public Button button_ChangeLanguage;
        public Button button1;

        /// <summary>
        /// Raised once per OK or double click when an entry is chosen; with no subscriber, nothing
        /// is raised.
        /// </summary>
        public event ChangeLanguageDelegateProcessFunction gChangeLanguageEvent;

        public MultiLanguageBox()
        {
            this.InitializeComponent();
        }

        private void button_ChangeLanguage_Click(object sender, EventArgs e)
        {
            // Nothing chosen closes the box without a change.
            if ((this.listBox_LanguageList.SelectedItem != null) && (this.gChangeLanguageEvent != null))
            {
                // The subscriber runs while the box is still shown; the box is hidden only after
                // the handler returns.
                this.gChangeLanguageEvent(this.listBox_LanguageList.SelectedItem.ToString());
            }
            this.Hide();
            base.Dispose();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Cancel closes the box without raising the event.
            this.Hide();
            base.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label_SelectLanguage = new Label();
            this.listBox_LanguageList = new ListBox();
            this.button_ChangeLanguage = new Button();
            this.button1 = new Button();
            base.SuspendLayout();
            this.label_SelectLanguage.Location = new Point(12, 9);
            this.label_SelectLanguage.Name = "label_SelectLanguage";
            this.label_SelectLanguage.Size = new Size(260, 20);
            this.label_SelectLanguage.TabIndex = 0;
            this.listBox_LanguageList.Location = new Point(12, 32);
            this.listBox_LanguageList.Name = "listBox_LanguageList";
            this.listBox_LanguageList.Size = new Size(260, 112);
            this.listBox_LanguageList.TabIndex = 1;
            this.listBox_LanguageList.DoubleClick += new EventHandler(this.button_ChangeLanguage_Click);
            this.button_ChangeLanguage.ImageAlign = ContentAlignment.MiddleLeft;
            this.button_ChangeLanguage.Location = new Point(0x6d, 0x9a);
            this.button_ChangeLanguage.Name = "button_ChangeLanguage";
            this.button_ChangeLanguage.Size = new Size(80, 0x15);
            this.button_ChangeLanguage.TabIndex = 2;
            this.button_ChangeLanguage.Text = "OK";
            this.button_ChangeLanguage.UseVisualStyleBackColor = true;
            this.button_ChangeLanguage.Click += new EventHandler(this.button_ChangeLanguage_Click);
            this.button1.ImageAlign = ContentAlignment.MiddleLeft;
            this.button1.Location = new Point(0xc1, 0x9a);
            this.button1.Name = "button1";
            this.button1.Size = new Size(80, 0x15);
            this.button1.TabIndex = 3;
            this.button1.Text = "Cencel";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x11d, 0xb8);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.button_ChangeLanguage);
            base.Controls.Add(this.listBox_LanguageList);
            base.Controls.Add(this.label_SelectLanguage);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "MultiLanguageBox";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MultiLanguageBox";
            base.ResumeLayout(false);
        }
    }
}
