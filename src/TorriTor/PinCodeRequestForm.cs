/*
 * The opener sets the radio buttons through CheckPinState. The user then picks ON or OFF and types
 * the PIN, and OK raises at most one of the two events with that PIN. Both buttons close and
 * dispose the form, so an instance serves one request.
 */
namespace TorriTor
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Shows whether the card asks for its PIN (CheckPinState) and lets the user switch it: OK
    /// passes the typed PIN to enableEvent when ON is chosen, to disableEvent when OFF is chosen.
    /// </summary>
    internal class PinCodeRequestForm : Form
    {
        private IContainer components;
        public GroupBox groupBox1;
        public Label Pin_status_Lab;
        public RadioButton radioButton_PinEnable;
        public RadioButton radioButton_PinDisable;
        public Label org_PINCode_Lab;
        public TextBox textBox_PinCodeString;
        public Button PINCodeRequestAction;
        public Button button2;

        public event EbableRequestStatusDelegateFunction enableEvent;
        public event DisableRequestStatusDelegateFunction disableEvent;

        public PinCodeRequestForm(GAppMultiLanguage.XmlTagList aConfigXmlTagList)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// true: the card asks for its PIN (CHV1 enabled).
        /// </summary>
        public void CheckPinState(bool aPinEnabled)
        {
            this.radioButton_PinEnable.Checked = aPinEnabled;
            // Both buttons are set so the form matches the card, even though checking one radio
            // button already clears the other.
            this.radioButton_PinDisable.Checked = !aPinEnabled;
        }

        private void PINCodeRequestAction_Click(object sender, EventArgs e)
        {
            string pinCodeString = this.textBox_PinCodeString.Text;
            // The PIN is copied and the box emptied before any handler runs, so the typed digits
            // do not stay in the control.
            this.textBox_PinCodeString.Text = "";
            this.Hide();
            // Neither button is checked until CheckPinState or the user sets one; with none
            // checked, OK raises no event.
            if (this.radioButton_PinEnable.Checked && (this.enableEvent != null))
            {
                this.enableEvent(pinCodeString);
            }
            if (this.radioButton_PinDisable.Checked && (this.disableEvent != null))
            {
                this.disableEvent(pinCodeString);
            }
            // Disposal waits until the handler has returned.
            base.Dispose();
        }

        private void button2_Click(object sender, EventArgs e)
        {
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
            this.groupBox1 = new GroupBox();
            this.Pin_status_Lab = new Label();
            this.radioButton_PinEnable = new RadioButton();
            this.radioButton_PinDisable = new RadioButton();
            this.org_PINCode_Lab = new Label();
            this.textBox_PinCodeString = new TextBox();
            this.PINCodeRequestAction = new Button();
            this.button2 = new Button();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.Pin_status_Lab.Location = new Point(12, 24);
            this.Pin_status_Lab.Name = "Pin_status_Lab";
            this.Pin_status_Lab.Size = new Size(130, 20);
            this.Pin_status_Lab.Text = "PIN Status";
            this.radioButton_PinEnable.Location = new Point(150, 22);
            this.radioButton_PinEnable.Name = "radioButton_PinEnable";
            this.radioButton_PinEnable.Size = new Size(55, 20);
            this.radioButton_PinEnable.TabIndex = 0;
            this.radioButton_PinEnable.Text = "ON";
            this.radioButton_PinDisable.Location = new Point(210, 22);
            this.radioButton_PinDisable.Name = "radioButton_PinDisable";
            this.radioButton_PinDisable.Size = new Size(55, 20);
            this.radioButton_PinDisable.TabIndex = 1;
            this.radioButton_PinDisable.Text = "OFF";
            this.org_PINCode_Lab.Location = new Point(12, 54);
            this.org_PINCode_Lab.Name = "org_PINCode_Lab";
            this.org_PINCode_Lab.Size = new Size(130, 20);
            this.org_PINCode_Lab.Text = "PIN";
            this.textBox_PinCodeString.Location = new Point(150, 52);
            this.textBox_PinCodeString.Name = "textBox_PinCodeString";
            this.textBox_PinCodeString.PasswordChar = '*';
            this.textBox_PinCodeString.Size = new Size(120, 22);
            this.textBox_PinCodeString.TabIndex = 2;
            this.groupBox1.Controls.Add(this.Pin_status_Lab);
            this.groupBox1.Controls.Add(this.radioButton_PinEnable);
            this.groupBox1.Controls.Add(this.radioButton_PinDisable);
            this.groupBox1.Controls.Add(this.org_PINCode_Lab);
            this.groupBox1.Controls.Add(this.textBox_PinCodeString);
            this.groupBox1.Location = new Point(12, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(290, 88);
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "PIN Request";
            this.PINCodeRequestAction.ImageAlign = ContentAlignment.MiddleLeft;
            this.PINCodeRequestAction.Location = new Point(130, 104);
            this.PINCodeRequestAction.Name = "PINCodeRequestAction";
            this.PINCodeRequestAction.Size = new Size(80, 0x15);
            this.PINCodeRequestAction.TabIndex = 3;
            this.PINCodeRequestAction.Text = "OK";
            this.PINCodeRequestAction.UseVisualStyleBackColor = true;
            this.PINCodeRequestAction.Click += new EventHandler(this.PINCodeRequestAction_Click);
            this.button2.ImageAlign = ContentAlignment.MiddleLeft;
            this.button2.Location = new Point(222, 104);
            this.button2.Name = "button2";
            this.button2.Size = new Size(80, 0x15);
            this.button2.TabIndex = 4;
            this.button2.Text = "Cencel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(314, 136);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.PINCodeRequestAction);
            base.Controls.Add(this.button2);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "PinCodeRequestForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "PinCodeRequestForm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
