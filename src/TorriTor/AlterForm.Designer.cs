namespace TorriTor
{
    partial class AlterForm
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
            this.labInfo = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.labPhoneCardName = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.checkBox_ImportField = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labInfo
            // 
            this.labInfo.AutoSize = true;
            this.labInfo.Location = new System.Drawing.Point(10, 12);
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(192, 12);
            this.labInfo.TabIndex = 0;
            this.labInfo.Text = "從Phone Card欄位中選擇文字欄位：";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(10, 47);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(208, 20);
            this.comboBox1.TabIndex = 1;
            // 
            // labPhoneCardName
            // 
            this.labPhoneCardName.AutoSize = true;
            this.labPhoneCardName.Location = new System.Drawing.Point(11, 29);
            this.labPhoneCardName.Name = "labPhoneCardName";
            this.labPhoneCardName.Size = new System.Drawing.Size(32, 12);
            this.labPhoneCardName.TabIndex = 2;
            this.labPhoneCardName.Text = "Name";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(57, 85);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(71, 20);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(141, 85);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 20);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // checkBox_ImportField
            // 
            this.checkBox_ImportField.AutoSize = true;
            this.checkBox_ImportField.Location = new System.Drawing.Point(14, 85);
            this.checkBox_ImportField.Name = "checkBox_ImportField";
            this.checkBox_ImportField.Size = new System.Drawing.Size(96, 16);
            this.checkBox_ImportField.TabIndex = 5;
            this.checkBox_ImportField.Text = "匯入這個欄位";
            this.checkBox_ImportField.UseVisualStyleBackColor = true;
            this.checkBox_ImportField.Visible = false;
            // 
            // AlterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(225, 112);
            this.Controls.Add(this.checkBox_ImportField);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.labPhoneCardName);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.labInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlterForm";
            this.Text = "變更對應";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Label labInfo;
        public System.Windows.Forms.ComboBox comboBox1;
        public System.Windows.Forms.Label labPhoneCardName;
        public System.Windows.Forms.Button btnOk;
        public System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.CheckBox checkBox_ImportField;
    }
}
