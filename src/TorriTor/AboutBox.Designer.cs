namespace TorriTor
{
    partial class AboutBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.aboutMsglab = new System.Windows.Forms.Label();
            this.regardLab = new System.Windows.Forms.Label();
            this.CopyrightLab = new System.Windows.Forms.Label();
            this.UpdateBut = new System.Windows.Forms.Button();
            this.UptonlinkLab = new System.Windows.Forms.LinkLabel();
            this.WebblinkLab = new System.Windows.Forms.LinkLabel();
            this.MoailinkLab = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(-2, -1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(146, 33);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // aboutMsglab
            // 
            this.aboutMsglab.AutoSize = true;
            this.aboutMsglab.Location = new System.Drawing.Point(150, 9);
            this.aboutMsglab.Name = "aboutMsglab";
            this.aboutMsglab.Size = new System.Drawing.Size(0, 12);
            this.aboutMsglab.TabIndex = 1;
            // 
            // regardLab
            // 
            this.regardLab.Location = new System.Drawing.Point(12, 99);
            this.regardLab.Name = "regardLab";
            this.regardLab.Size = new System.Drawing.Size(353, 25);
            this.regardLab.TabIndex = 2;
            this.regardLab.Text = "Thank you for using Galbenor SimCard Application.";
            this.regardLab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CopyrightLab
            // 
            this.CopyrightLab.AutoSize = true;
            this.CopyrightLab.Location = new System.Drawing.Point(99, 133);
            this.CopyrightLab.Name = "CopyrightLab";
            this.CopyrightLab.Size = new System.Drawing.Size(175, 12);
            this.CopyrightLab.TabIndex = 3;
            this.CopyrightLab.Text = "Copyright(C) 2006-2007 Galbenor, Inc.";
            // 
            // UpdateBut
            // 
            this.UpdateBut.Location = new System.Drawing.Point(118, 194);
            this.UpdateBut.Name = "UpdateBut";
            this.UpdateBut.Size = new System.Drawing.Size(144, 23);
            this.UpdateBut.TabIndex = 4;
            this.UpdateBut.Text = "Check for Updates";
            this.UpdateBut.UseVisualStyleBackColor = true;
            this.UpdateBut.Click += new System.EventHandler(this.UpdateBut_Click);
            // 
            // UptonlinkLab
            // 
            this.UptonlinkLab.Location = new System.Drawing.Point(50, 163);
            this.UptonlinkLab.Name = "UptonlinkLab";
            this.UptonlinkLab.Size = new System.Drawing.Size(100, 23);
            this.UptonlinkLab.TabIndex = 11;
            // 
            // WebblinkLab
            // 
            this.WebblinkLab.Location = new System.Drawing.Point(12, 163);
            this.WebblinkLab.Name = "WebblinkLab";
            this.WebblinkLab.Size = new System.Drawing.Size(100, 23);
            this.WebblinkLab.TabIndex = 10;
            // 
            // MoailinkLab
            // 
            this.MoailinkLab.AutoSize = true;
            this.MoailinkLab.Location = new System.Drawing.Point(144, 151);
            this.MoailinkLab.Name = "MoailinkLab";
            this.MoailinkLab.Size = new System.Drawing.Size(0, 12);
            this.MoailinkLab.TabIndex = 8;
            this.MoailinkLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.MoailinkLab_LinkClicked);
            // 
            // AboutBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(377, 229);
            this.Controls.Add(this.MoailinkLab);
            this.Controls.Add(this.WebblinkLab);
            this.Controls.Add(this.UptonlinkLab);
            this.Controls.Add(this.UpdateBut);
            this.Controls.Add(this.CopyrightLab);
            this.Controls.Add(this.regardLab);
            this.Controls.Add(this.aboutMsglab);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "AboutBox";
            this.Load += new System.EventHandler(this.AboutBox_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label aboutMsglab;
        private System.Windows.Forms.Label regardLab;
        private System.Windows.Forms.Label CopyrightLab;
        private System.Windows.Forms.Button UpdateBut;
        private System.Windows.Forms.LinkLabel UptonlinkLab;
        private System.Windows.Forms.LinkLabel WebblinkLab;
        private System.Windows.Forms.LinkLabel MoailinkLab;
    }
}
