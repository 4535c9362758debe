/*
 * A dialog that maps the columns of a comma-separated text file onto a caller-given list of
 * destination fields before import. The constructor reads the file's first row as source column
 * names and fills a two-column grid that pairs each destination with the source name at the same
 * position. The user may change a pairing through an AlterForm popup opened on the selected row.
 * Finish turns the grid into one 1-based source column number per destination, passes it with the
 * file path to _gLoadTxtEvent, then closes; Cancel just closes.
 */
using GAppMultiLanguage;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;

namespace TorriTor
{
    public class InwardForm : Form
    {
        #region 
        /// <summary>
        /// Holds the header names from the file's first row. It stays empty if the file cannot be
        /// read or its first row fails to parse.
        /// </summary>
        private string[] _soruce = new string[0];
        private string[] _destination = new string[0];
        private string[] _colName = new string[0];
        private string _filePath = "";
        private string[] _mappingRS = new string[0];
        /// <summary>
        /// Finish replaces this with a new array, so the array the caller passed by ref is not
        /// written; the mapping reaches the caller through _gLoadTxtEvent.
        /// </summary>
        private int[] _order = new int[0];

        private AlterForm _alterForn;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView InwardDGV;
        public System.Windows.Forms.Label labInwardInfo;
        public System.Windows.Forms.Button btnChangeMapping;
        public System.Windows.Forms.Button btnFinish;
        public System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox logoPictureBox;
        #endregion

        #region Language Parameters
        private XmlTagList _MLanXmlTagDB;

        #region delegate
        public delegate void LoadTxtDelegateFunction(string aFilePath, int[] _order);
        public event LoadTxtDelegateFunction _gLoadTxtEvent;
        #endregion
        #endregion

        #region initialize

        public InwardForm(string aFilePath,
                          string[] aDestination,
                          string[] aColName,
                          XmlTagList aMLanXmlTagDB,
                          ref int[] aOrder)
        {
            _destination = aDestination;
            _colName = aColName;
            _filePath = aFilePath;
            _MLanXmlTagDB = aMLanXmlTagDB;

            _order = aOrder;

            InitializeComponent();
            // The header must be read before the grid table is built, since setMappingContext
            // pairs rows with _soruce.
            setSourceFileds(aFilePath);
            InwardDGV.DataSource = setMappingContext();
        }

        /// <summary>
        /// 初始化mapping的欄位到來源檔案
        /// </summary>
        /// <param name="aFileName"></param>
        private void setSourceFileds(string aFileName)
        {
            _soruce = new string[0];
            try
            {
                using (TextFieldParser aTextFieldParser = new TextFieldParser(aFileName))
                {
                    aTextFieldParser.TextFieldType = FieldType.Delimited;
                    aTextFieldParser.Delimiters = new string[] { "," };

                    // row is counted even for a line whose parse throws, so if the first line
                    // fails, no later line is taken as the header.
                    int row = 1;
                    int i = 0;

                    while (!aTextFieldParser.EndOfData)
                    {
                        string[] aStringRow;
                        try
                        {
                            aStringRow = aTextFieldParser.ReadFields();
                            if (row == 1)
                            {
                                _soruce = new string[aStringRow.Length];
                                foreach (string field in aStringRow)
                                {
                                    _soruce[i] = field;
                                    i++;
                                }
                            }
                        }
                        catch
                        {
                        }
                        row++;
                    }
                }
            }
            catch
            { 
            }
        }

        private DataTable setMappingContext()
        {
            DataTable aDataTable = new DataTable();
            // _colName must hold at least two entries, which become the headers of the source and
            // destination columns.
            for (int i = 0; i < 2; i++)
            {
                aDataTable.Columns.Add(_colName[i]);
            }

            for (int i = 0; i < _destination.Length; i++)
            {
                try
                {
                    // There is one row per destination, in destination order. When the file has
                    // fewer columns, indexing _soruce throws and the row gets an empty source
                    // name: with 3 header names and 5 destinations, rows 3 and 4 start blank.
                    aDataTable.Rows.Add(new string[] { _soruce[i], _destination[i] });
                }
                catch
                {
                    aDataTable.Rows.Add(new string[] { "", _destination[i] });
                }
            }
            return aDataTable;
        }
        #endregion

        #region Events

        private void btnChangeMapping_Click(object sender, EventArgs e)
        {
            // Only one mapping popup is kept; an earlier one is disposed before the new one
            // replaces it.
            if (_alterForn != null)
            {
                _alterForn.Dispose();
            }

            // With no row selected the first row is made current and selected, so SelectedRows[0]
            // below exists.
            if (this.InwardDGV.SelectedRows.Count == 0)
            {
                this.SelectRow(0);
                this.InwardDGV.Rows[0].Selected = true;
            }
            _alterForn = new AlterForm(this._soruce, this.InwardDGV.SelectedRows[0]);
            // The popup opens at the mouse pointer, with label texts looked up by tag in the
            // language table.
            _alterForn.Location = Control.MousePosition;
            _alterForn.labInfo.Text = this._MLanXmlTagDB.FindXmlTag("SelectField");
            _alterForn.checkBox_ImportField.Text = this._MLanXmlTagDB.FindXmlTag("ImportField");
            _alterForn.Show();
        }

        private void SelectRow(int rowIdx)
        {
            // Moving the CurrencyManager of the bound table makes that row current in the grid.
            CurrencyManager cm = (CurrencyManager)this.BindingContext[this.InwardDGV.DataSource];
            cm.Position = rowIdx;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Dispose(); 
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            this._order = new int[this._destination.Length];
            for (int j = 1; j <= this._destination.Length; j++)
            {
                for (int j2 = 1; j2 <= this._soruce.Length; j2++)
                {
                    // The table's rows line up one-to-one with _destination, as setMappingContext
                    // builds them, also when the grid shows them sorted.
                    string value = ((DataTable)this.InwardDGV.DataSource).Rows[j - 1][0].ToString();
                    // A destination gets the 1-based number of the source column whose name equals
                    // its grid value, or 0 when none matches, since a new int array starts at 0.
                    // If two sources share a name, the later one wins. Example: sources {Name,
                    // Tel} and a row showing Tel give _order[j-1] = 2.
                    if (value == this._soruce[j2 - 1])
                    {
                        this._order[j - 1] = j2;
                    }
                }
            }

             _gLoadTxtEvent(_filePath,_order);

            Dispose();  
        }
        #endregion

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The mapping popup goes with the form.
            if (disposing && (_alterForn != null))
            {
                _alterForn.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InwardForm));
            this.InwardDGV = new System.Windows.Forms.DataGridView();
            this.labInwardInfo = new System.Windows.Forms.Label();
            this.btnChangeMapping = new System.Windows.Forms.Button();
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.InwardDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // InwardDGV
            // 
            this.InwardDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.InwardDGV.Location = new System.Drawing.Point(111, 35);
            this.InwardDGV.Name = "InwardDGV";
            this.InwardDGV.RowTemplate.Height = 24;
            this.InwardDGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.InwardDGV.Size = new System.Drawing.Size(271, 144);
            this.InwardDGV.TabIndex = 0;
            // 
            // labInwardInfo
            // 
            this.labInwardInfo.AutoSize = true;
            this.labInwardInfo.Location = new System.Drawing.Point(114, 17);
            this.labInwardInfo.Name = "labInwardInfo";
            this.labInwardInfo.Size = new System.Drawing.Size(128, 12);
            this.labInwardInfo.TabIndex = 2;
            this.labInwardInfo.Text = "請選擇您要匯入的欄位:";
            // 
            // btnChangeMapping
            // 
            this.btnChangeMapping.Location = new System.Drawing.Point(196, 186);
            this.btnChangeMapping.Name = "btnChangeMapping";
            this.btnChangeMapping.Size = new System.Drawing.Size(123, 20);
            this.btnChangeMapping.TabIndex = 3;
            this.btnChangeMapping.Text = "變更對應...";
            this.btnChangeMapping.UseVisualStyleBackColor = true;
            this.btnChangeMapping.Click += new System.EventHandler(this.btnChangeMapping_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFinish.Location = new System.Drawing.Point(176, 217);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(88, 21);
            this.btnFinish.TabIndex = 4;
            this.btnFinish.Text = "Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(281, 217);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 21);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("logoPictureBox.Image")));
            this.logoPictureBox.Location = new System.Drawing.Point(4, 17);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(101, 189);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.logoPictureBox.TabIndex = 14;
            this.logoPictureBox.TabStop = false;
            // 
            // InwardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(386, 245);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnChangeMapping);
            this.Controls.Add(this.labInwardInfo);
            this.Controls.Add(this.InwardDGV);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InwardForm";
            this.Text = "InwardForm";
            ((System.ComponentModel.ISupportInitialize)(this.InwardDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
