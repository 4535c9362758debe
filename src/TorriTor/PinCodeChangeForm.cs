/*
 * Either button hides and disposes the form, so each change needs a new instance; Cancel raises no
 * event. The PasswordChar set in InitializeComponent masks all three entries.
 */
namespace TorriTor
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Takes the old PIN, the new PIN and its repeat, and passes the three raw entries to the
    /// subscribers of changeCode; the checks are the handler's.
    /// </summary>
    internal class PinCodeChangeForm : Form
    {
        private IContainer components;
        public GroupBox groupBox1;
        public Label old_PIN_Lab;
        public Label new_PIN_Lab;
        public Label repeat_new_PIN_Lab;
        public TextBox old_PIN_Text;
        public TextBox new_PIN_Text;
        public TextBox repeat_new_PIN_Text;
        public Button btnOK;
        public Button btnCancel;

        /// <summary>
        /// Left unset when nobody subscribes; OK then only closes the form.
        /// </summary>
        public event ChangeStatusDelegateFunction changeCode;

        public PinCodeChangeForm()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.changeCode != null)
            {
                // The arguments go old, new, repeat. The text boxes are not cleared, and the
                // handler runs before the form hides.
                this.changeCode(this.old_PIN_Text.Text, this.new_PIN_Text.Text, this.repeat_new_PIN_Text.Text);
            }
            this.Hide();
            // Dispose() reaches the override below with disposing true, which releases the window
            // and its text boxes.
            base.Dispose();
        }

        private void btnCancel_Click(object sender, EventArgs e)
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
            this.old_PIN_Lab = new Label();
            this.new_PIN_Lab = new Label();
            this.repeat_new_PIN_Lab = new Label();
            this.old_PIN_Text = new TextBox();
            this.new_PIN_Text = new TextBox();
            this.repeat_new_PIN_Text = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.old_PIN_Lab.Location = new Point(12, 24);
            this.old_PIN_Lab.Name = "old_PIN_Lab";
            this.old_PIN_Lab.Size = new Size(130, 20);
            this.old_PIN_Lab.Text = "Old PIN";
            this.old_PIN_Text.Location = new Point(150, 22);
            this.old_PIN_Text.Name = "old_PIN_Text";
            this.old_PIN_Text.PasswordChar = '*';
            this.old_PIN_Text.Size = new Size(120, 22);
            this.old_PIN_Text.TabIndex = 0;
            this.new_PIN_Lab.Location = new Point(12, 54);
            this.new_PIN_Lab.Name = "new_PIN_Lab";
            this.new_PIN_Lab.Size = new Size(130, 20);
            this.new_PIN_Lab.Text = "New PIN";
            this.new_PIN_Text.Location = new Point(150, 52);
            this.new_PIN_Text.Name = "new_PIN_Text";
            this.new_PIN_Text.PasswordChar = '*';
            this.new_PIN_Text.Size = new Size(120, 22);
            this.new_PIN_Text.TabIndex = 1;
            this.repeat_new_PIN_Lab.Location = new Point(12, 84);
            this.repeat_new_PIN_Lab.Name = "repeat_new_PIN_Lab";
            this.repeat_new_PIN_Lab.Size = new Size(130, 20);
            this.repeat_new_PIN_Lab.Text = "Repeat new PIN";
            this.repeat_new_PIN_Text.Location = new Point(150, 82);
            this.repeat_new_PIN_Text.Name = "repeat_new_PIN_Text";
            this.repeat_new_PIN_Text.PasswordChar = '*';
            this.repeat_new_PIN_Text.Size = new Size(120, 22);
            this.repeat_new_PIN_Text.TabIndex = 2;
            this.groupBox1.Controls.Add(this.old_PIN_Lab);
            this.groupBox1.Controls.Add(this.old_PIN_Text);
            this.groupBox1.Controls.Add(this.new_PIN_Lab);
            this.groupBox1.Controls.Add(this.new_PIN_Text);
            this.groupBox1.Controls.Add(this.repeat_new_PIN_Lab);
            this.groupBox1.Controls.Add(this.repeat_new_PIN_Text);
            this.groupBox1.Location = new Point(12, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(290, 118);
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "PIN Change";
            this.btnOK.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnOK.Location = new Point(130, 134);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 0x15);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new Point(222, 134);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 0x15);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cencel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(314, 166);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "PinCodeChangeForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "PinCodeChangeForm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
