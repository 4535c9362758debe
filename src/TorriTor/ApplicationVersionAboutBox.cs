/*
 * Fills four labels from stored captions and assembly data, shows the box, then asks the version
 * service, so the caller sets every property before calling StartVersionCheck. The setters are
 * write-only and store their value in fields; only the title goes straight to the form. OK hides
 * and disposes the box, so each instance is shown once.
 */
namespace TorriTor
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Shows the program's current version beside the one the version web service answers for
    /// the product name; NotConnectServer stands in when the service gives no answer.
    /// </summary>
    internal class ApplicationVersionAboutBox : Form
    {
        private IContainer components;
        public Label label_ProductName;
        public Label label_CompanyName;
        public Label label_CurrentVersion;
        public Label label_NewVersion;
        public Button button_OK;

        /// <summary>
        /// These values are kept until StartVersionCheck reads them. Each starts empty, so an unset
        /// caption shows only the space that follows it.
        /// </summary>
        private string gLabelProductNameString = "";
        private string gLabelCompanyNameString = "";
        private string gLabelCurrentVersionString = "";
        private string gCurrentVersionString = "";
        private string gLabelNewVersionString = "";
        private string gVersionServiceURL = "";
        private string gNotConnectServer = "";

        public ApplicationVersionAboutBox()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Unlike the other setters, this one changes the form at once instead of storing a value.
        /// </summary>
        public string AboutBoxTitleString
        {
            set { this.Text = value; }
        }

        public string LabelProductNameString
        {
            set { this.gLabelProductNameString = value; }
        }

        public string LabelCompanyNameString
        {
            set { this.gLabelCompanyNameString = value; }
        }

        public string LabelCurrentVersionString
        {
            set { this.gLabelCurrentVersionString = value; }
        }

        public string CurrentVersionString
        {
            set { this.gCurrentVersionString = value; }
        }

        public string LabelNewVersionString
        {
            set { this.gLabelNewVersionString = value; }
        }

        public string VersionServiceURL
        {
            set { this.gVersionServiceURL = value; }
        }

        public string NotConnectServer
        {
            set { this.gNotConnectServer = value; }
        }

        /// <summary>
        /// Shows the box, then asks the service at VersionServiceURL; the call blocks until the
        /// service answers or fails.
        /// </summary>
        public void StartVersionCheck()
        {
            // The program's own name, also when another program hosts this assembly.
            string productName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            this.label_ProductName.Text = this.gLabelProductNameString + " " + productName;
            object[] company = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
            // With no AssemblyCompany attribute on the assembly, the label shows the caption and a
            // trailing space only.
            this.label_CompanyName.Text = this.gLabelCompanyNameString + " " + (company.Length == 0 ? "" : ((System.Reflection.AssemblyCompanyAttribute)company[0]).Company);
            this.label_CurrentVersion.Text = this.gLabelCurrentVersionString + " " + this.gCurrentVersionString;
            // Until the service answers, this label holds just its caption.
            this.label_NewVersion.Text = this.gLabelNewVersionString;
            this.Show();
            // Refresh paints the labels now, because the service call below holds the thread and
            // no paint runs until it returns.
            this.Refresh();

            VersionService.AppVersionClient client = new VersionService.AppVersionClient(this.gVersionServiceURL);
            string newVersion = client.getAppVersionInformation(productName);
            // Only an empty string counts as no answer; the NotConnectServer text then follows the
            // caption instead.
            if (newVersion == "")
            {
                newVersion = this.gNotConnectServer;
            }
            this.label_NewVersion.Text = this.gLabelNewVersionString + " " + newVersion;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            this.Hide();
            // Dispose() runs the Dispose(bool) override below with true, so the form cannot be
            // shown again after OK.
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
            this.label_ProductName = new Label();
            this.label_CompanyName = new Label();
            this.label_CurrentVersion = new Label();
            this.label_NewVersion = new Label();
            this.button_OK = new Button();
            base.SuspendLayout();
            this.label_ProductName.Location = new Point(12, 12);
            this.label_ProductName.Name = "label_ProductName";
            this.label_ProductName.Size = new Size(300, 20);
            this.label_CompanyName.Location = new Point(12, 36);
            this.label_CompanyName.Name = "label_CompanyName";
            this.label_CompanyName.Size = new Size(300, 20);
            this.label_CurrentVersion.Location = new Point(12, 60);
            this.label_CurrentVersion.Name = "label_CurrentVersion";
            this.label_CurrentVersion.Size = new Size(300, 20);
            this.label_NewVersion.Location = new Point(12, 84);
            this.label_NewVersion.Name = "label_NewVersion";
            this.label_NewVersion.Size = new Size(300, 20);
            this.button_OK.Location = new Point(232, 112);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new Size(80, 0x15);
            this.button_OK.TabIndex = 0;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(324, 145);
            base.Controls.Add(this.label_ProductName);
            base.Controls.Add(this.label_CompanyName);
            base.Controls.Add(this.label_CurrentVersion);
            base.Controls.Add(this.label_NewVersion);
            base.Controls.Add(this.button_OK);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ApplicationVersionAboutBox";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ApplicationVersionAboutBox";
            base.ResumeLayout(false);
        }
    }
}
