/*
 * Shows a dialog that takes a PIN in a masked text box and passes it to whatever handlers are
 * subscribed to gPinCodeVerifyEvent. Pressing Enter in the text box, on either button or on the
 * form itself goes through the OK click handler. That handler calls the subscribers only when the
 * text is non-empty, then clears the text, hides the form and disposes it. Escape and the cancel
 * button hide and dispose the form without calling anyone, so an instance handles a single entry
 * and a new one is needed for the next PIN. The Assembly* properties read attributes of the
 * executing assembly and take no part in the PIN flow.
 */
namespace TorriTor
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;
    using System.Drawing;
    using System.ComponentModel;

    internal class PinCodeVerifyAboutBox : Form
    {
        /// <summary>
        /// Backing multicast delegate for gPinCodeVerifyEvent; null until a subscriber is added,
        /// and the OK handler checks for null before invoking it.
        /// </summary>
        private CardVerifyPinCodeProcessDelegateFunction pinCodeVerifyHandler;
        private IContainer components;
        public Label label_PinCodeVerify;
        public TextBox textBox_PinCodeString;
        public Button button_RunPinCodeVerifyEvent;
        public Button button_Cencel;
        private PictureBox logoPictureBox;

        public PinCodeVerifyAboutBox()
        {
            this.InitializeComponent();
            this.pinCodeVerifyHandler = null;
        }

        private void button_Cencel_Click(object sender, EventArgs e)
        {
            this.Hide();
            // Dispose() runs the Dispose(bool) override below, so the designer components are
            // released and the form cannot be shown again.
            base.Dispose();
        }

        private void button_Cencel_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 13 is the carriage return sent by Enter and 0x1b is Escape; the same two checks are
            // repeated in each KeyPress handler in this class.
            if (Convert.ToUInt32(e.KeyChar) == 13)
            {
                this.button_RunPinCodeVerifyEvent_Click(null, null);
            }
            if (Convert.ToUInt32(e.KeyChar) == 0x1b)
            {
                this.Hide();
                base.Dispose();
            }
        }

        private bool CheckPinCodeString(string PinCodeString)
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // components can still be null here, so it is checked before the designer container is
            // disposed.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: both the label and the text box have TabIndex 0, and the logo image is
        /// loaded from this form's resources, so renaming the form or the picture box breaks that
        /// lookup.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PinCodeVerifyAboutBox));
            this.label_PinCodeVerify = new Label();
            this.textBox_PinCodeString = new TextBox();
            this.button_RunPinCodeVerifyEvent = new Button();
            this.button_Cencel = new Button();
            this.logoPictureBox = new PictureBox();
            ((ISupportInitialize) this.logoPictureBox).BeginInit();
            base.SuspendLayout();
            this.label_PinCodeVerify.BorderStyle = BorderStyle.Fixed3D;
            this.label_PinCodeVerify.Font = new Font("新細明體", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0x88);
            this.label_PinCodeVerify.Location = new Point(0x9c, 15);
            this.label_PinCodeVerify.Name = "label_PinCodeVerify";
            this.label_PinCodeVerify.Size = new Size(182, 30);
            this.label_PinCodeVerify.TabIndex = 0;
            this.label_PinCodeVerify.Text = "Pin Code Verify";
            this.label_PinCodeVerify.TextAlign = ContentAlignment.MiddleCenter;
            this.textBox_PinCodeString.Font = new Font("新細明體", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x88);
            this.textBox_PinCodeString.Location = new Point(0x9b, 0x41);
            this.textBox_PinCodeString.Name = "textBox_PinCodeString";
            this.textBox_PinCodeString.PasswordChar = '*';
            this.textBox_PinCodeString.Size = new Size(182, 0x1b);
            this.textBox_PinCodeString.TabIndex = 0;
            this.textBox_PinCodeString.TextAlign = HorizontalAlignment.Center;
            this.textBox_PinCodeString.KeyPress += new KeyPressEventHandler(this.textBox_PinCodeString_KeyPress);
            this.textBox_PinCodeString.TextChanged += new EventHandler(this.textBox_PinCodeString_TextChanged);
            this.button_RunPinCodeVerifyEvent.ImageAlign = ContentAlignment.MiddleLeft;
            this.button_RunPinCodeVerifyEvent.Location = new Point(0x9c, 0x73);
            this.button_RunPinCodeVerifyEvent.Name = "button_RunPinCodeVerifyEvent";
            this.button_RunPinCodeVerifyEvent.Size = new Size(80, 0x15);
            this.button_RunPinCodeVerifyEvent.TabIndex = 1;
            this.button_RunPinCodeVerifyEvent.Text = "OK";
            this.button_RunPinCodeVerifyEvent.UseVisualStyleBackColor = true;
            this.button_RunPinCodeVerifyEvent.Click += new EventHandler(this.button_RunPinCodeVerifyEvent_Click);
            this.button_RunPinCodeVerifyEvent.KeyPress += new KeyPressEventHandler(this.button_RunPinCodeVerifyEvent_KeyPress);
            this.button_Cencel.ImageAlign = ContentAlignment.MiddleLeft;
            this.button_Cencel.Location = new Point(0x107, 0x73);
            this.button_Cencel.Name = "button_Cencel";
            this.button_Cencel.Size = new Size(0x4b, 0x15);
            this.button_Cencel.TabIndex = 2;
            this.button_Cencel.Text = "Cencel";
            this.button_Cencel.UseVisualStyleBackColor = true;
            this.button_Cencel.Click += new EventHandler(this.button_Cencel_Click);
            this.button_Cencel.KeyPress += new KeyPressEventHandler(this.button_Cencel_KeyPress);
            this.logoPictureBox.Image = (Image) resources.GetObject("logoPictureBox.Image");
            this.logoPictureBox.Location = new Point(12, 11);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new Size(0x83, 0x7d);
            this.logoPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.logoPictureBox.TabIndex = 14;
            this.logoPictureBox.TabStop = false;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.AutoSize = true;
            base.ClientSize = new Size(0x15d, 0x92);
            base.Controls.Add(this.button_RunPinCodeVerifyEvent);
            base.Controls.Add(this.textBox_PinCodeString);
            base.Controls.Add(this.button_Cencel);
            base.Controls.Add(this.label_PinCodeVerify);
            base.Controls.Add(this.logoPictureBox);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "PinCodeVerifyAboutBox";
            base.Padding = new Padding(9, 8, 9, 8);
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "PinCodeVerifyAboutBox";
            base.Shown += new EventHandler(this.PinCodeVerifyAboutBox_Shown);
            base.KeyPress += new KeyPressEventHandler(this.PinCodeVerifyAboutBox_KeyPress);
            base.Load += new EventHandler(this.PinCodeVerifyAboutBox_Load);
            ((ISupportInitialize) this.logoPictureBox).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Gives the form the same Enter and Escape handling as its child controls.
        /// </summary>
        private void PinCodeVerifyAboutBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToUInt32(e.KeyChar) == 13)
            {
                this.button_RunPinCodeVerifyEvent_Click(null, null);
            }
            if (Convert.ToUInt32(e.KeyChar) == 0x1b)
            {
                this.Hide();
                base.Dispose();
            }
        }

        private void PinCodeVerifyAboutBox_Load(object sender, EventArgs e)
        {
        }

        private void PinCodeVerifyAboutBox_Shown(object sender, EventArgs e)
        {
            // Clears any text left from before each time the form is shown.
            this.textBox_PinCodeString.Text = "";
        }

        private void button_RunPinCodeVerifyEvent_Click(object sender, EventArgs e)
        {
            // An empty PIN or having no subscribers skips the callback, but the dialog still
            // closes, so a blank submit looks the same to the caller as a cancel.
            if ((this.textBox_PinCodeString.Text != "") && (this.pinCodeVerifyHandler != null))
            {
                this.pinCodeVerifyHandler(this.textBox_PinCodeString.Text);
            }
            // The entered PIN is wiped from the control before the form is hidden and disposed.
            this.textBox_PinCodeString.Text = "";
            this.Hide();
            base.Dispose();
        }

        private void button_RunPinCodeVerifyEvent_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToUInt32(e.KeyChar) == 13)
            {
                this.button_RunPinCodeVerifyEvent_Click(null, null);
            }
            if (Convert.ToUInt32(e.KeyChar) == 0x1b)
            {
                this.Hide();
                base.Dispose();
            }
        }

        private void textBox_PinCodeString_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToUInt32(e.KeyChar) == 13)
            {
                this.button_RunPinCodeVerifyEvent_Click(null, null);
            }
            if (Convert.ToUInt32(e.KeyChar) == 0x1b)
            {
                this.Hide();
                base.Dispose();
            }
        }

        private void textBox_PinCodeString_TextChanged(object sender, EventArgs e)
        {
        }

        public string AssemblyCompany
        {
            get
            {
                // Inherited attributes are ignored, and only the first match is read; with no
                // attribute the result is an empty string.
                object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (customAttributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCompanyAttribute) customAttributes[0]).Company;
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (customAttributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute) customAttributes[0]).Copyright;
            }
        }

        public string AssemblyDescription
        {
            get
            {
                object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (customAttributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyDescriptionAttribute) customAttributes[0]).Description;
            }
        }

        public string AssemblyProduct
        {
            get
            {
                object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (customAttributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute) customAttributes[0]).Product;
            }
        }

        public string AssemblyTitle
        {
            get
            {
                object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // Falls back to the file name taken from CodeBase, so a CodeBase ending in
                // "/App.exe" gives "App"; this fallback is also used when the title attribute is
                // present but empty.
                if (customAttributes.Length <= 0)
                {
                    return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
                }
                AssemblyTitleAttribute attribute = (AssemblyTitleAttribute) customAttributes[0];
                if (attribute.Title != "")
                {
                    return attribute.Title;
                }
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Each add and remove locks on the instance through the Synchronized attribute; adding to
        /// a null handler just stores the new delegate.
        /// </summary>
        public event CardVerifyPinCodeProcessDelegateFunction gPinCodeVerifyEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.pinCodeVerifyHandler = (CardVerifyPinCodeProcessDelegateFunction) Delegate.Combine(this.pinCodeVerifyHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removing the last subscriber sets the handler back to null, which disables the
                // callback in the OK handler.
                this.pinCodeVerifyHandler = (CardVerifyPinCodeProcessDelegateFunction) Delegate.Remove(this.pinCodeVerifyHandler, value);
            }
        }
    }
}
