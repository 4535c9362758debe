/*
 * A borderless popup of five buttons that acts on a phone-record DataGridView handed in by its
 * caller. Four buttons sort the grid by a fixed column index, and one blanks repeated records in
 * the grid's bound DataTable. Each click handler does its one action and then disposes the form,
 * so the popup closes after a single use. The grid is shared, not owned: the form changes its sort
 * and data but never disposes it, and each action does nothing when the grid is null.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace TorriTor
{
    public class AdnRecordDataActionForm : System.Windows.Forms.Form
    {
        #region Class Member Declarations
        private System.Windows.Forms.DataGridView _dataGridView;
        private System.ComponentModel.IContainer components;
        public Button btnOrder_name;
        public Button btn_Order_pn;
        public Button btn_Order_mail;
        public Button btn_auto_merge;
        public Button btn_order_number;
        #endregion  //Class Member Declarations

        #region Constructor&Destructor
        /// <summary>
        /// The grid is only kept here and the caller still owns it. The caller must also place and
        /// show the form, since StartPosition is Manual.
        /// </summary>
        public AdnRecordDataActionForm(System.Windows.Forms.DataGridView aDataGridView)
        {
            _dataGridView = aDataGridView;
            InitializeComponent();
        }
        #endregion  //Constructor&Destructor

        #region Events
        #region Button Events
        private void btnOrder_name_Click(object sender, EventArgs e)
        {
            Order(1);
            // Disposing after the action closes the popup, so a new instance is needed for the
            // next use.
            Dispose();
        }

        private void btn_Order_pn_Click(object sender, EventArgs e)
        {
            Order(2);
            Dispose();
        }

        private void btn_Order_mail_Click(object sender, EventArgs e)
        {
            Order(3);
            Dispose();
        }

        private void btn_order_number_Click(object sender, EventArgs e)
        {
            Order(0);
            Dispose();
        }

        private void btn_auto_merge_Click(object sender, EventArgs e)
        {
            if (_dataGridView != null)
            {
                CombineSameRecordData((DataTable)_dataGridView.DataSource);
            }
            Dispose();
        }
        #endregion  //Button Events

        #region Member Function
        /// <summary>
        /// 將整個DataTable掃一遍，清空後面與目前Row相同的Data
        /// </summary>
        /// <param name="table"></param>
        private void CombineSameRecordData(DataTable table)
        {
            DataRow tempDataRow = null;
            DataRow nextDataRow = null;
            // rows is read once, but the inner loop reads Rows.Count on each pass; neither loop
            // adds or removes rows, so both stay equal.
            var rows = table.Rows.Count;

            // Any exception stops the scan where it is, keeps the blanking done so far and reports
            // nothing.
            try
            {
                for (int i = 0; i < rows; i++)
                {
                    tempDataRow = table.Rows[i];

                    // A row whose columns 1 and 2 are both empty is not used as a key. This also
                    // skips rows blanked by an earlier pass, so each group of equal rows is
                    // cleared by its first member only.
                    if ((tempDataRow[1].ToString() == "") && (tempDataRow[2].ToString() == ""))
                    {
                        continue;
                    }
                    else
                    {
                        // Only rows after i in the DataTable's own order are compared, and a grid
                        // sort does not change that order, so the copy kept is the first in the
                        // table, not the topmost on screen. Example: rows (Ann,123), (Bob,9),
                        // (Ann,123) leave the third with blank columns 1 and 2.
                        for (int j = i; j < table.Rows.Count; j++)
                        {
                            nextDataRow = table.Rows[j];

                            if (j != i)
                            {
                                if ((nextDataRow[1].ToString() == tempDataRow[1].ToString()) && (nextDataRow[2].ToString() == tempDataRow[2].ToString()))
                                {
                                    nextDataRow[1] = "";
                                    nextDataRow[2] = "";
                                    // A card's read-only E-Mail column is always blank already.
                                    if (!table.Columns[3].ReadOnly)
                                        nextDataRow[3] = "";
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 排序
        /// 0: order_by number,1: order_by name, 2: order_by pn, 3: order_by mail
        /// </summary>
        /// <param name="ColIdx"></param>
        private void Order(int ColIdx)
        {
            if (_dataGridView != null)
            {
                _dataGridView.ClearSelection();
                ListSortDirection nDirection;
                System.Windows.Forms.DataGridViewColumn myDataGridViewColumn = this._dataGridView.Columns[ColIdx]; ;
                if (myDataGridViewColumn != null)
                {
                    // The direction flips from the grid's last sort, whatever column that was.
                    // After an ascending sort by name, ordering by phone number gives descending;
                    // with no sort yet it gives ascending.
                    if (_dataGridView.SortOrder == SortOrder.Ascending)
                    {
                        nDirection = ListSortDirection.Descending;
                    }
                    else
                    {
                        nDirection = ListSortDirection.Ascending;
                    }
                    _dataGridView.Sort(myDataGridViewColumn, nDirection);
                    myDataGridViewColumn.HeaderCell.SortGlyphDirection = (nDirection == ListSortDirection.Ascending) ? SortOrder.Ascending : SortOrder.Descending;
                }
            }
        }
        #endregion  //Member Function
        #endregion  //Events

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion  //Windows Form Designer generated code

        #region  Designer

        private void InitializeComponent()
        {
            this.btnOrder_name = new System.Windows.Forms.Button();
            this.btn_Order_pn = new System.Windows.Forms.Button();
            this.btn_Order_mail = new System.Windows.Forms.Button();
            this.btn_auto_merge = new System.Windows.Forms.Button();
            this.btn_order_number = new System.Windows.Forms.Button();

            this.SuspendLayout();
            //
            // btnOrder_name
            // 
            this.btnOrder_name.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOrder_name.Location = new System.Drawing.Point(0, 1);
            this.btnOrder_name.Name = "btnOrder_name";
            this.btnOrder_name.Size = new System.Drawing.Size(172, 23);
            this.btnOrder_name.TabIndex = 0;
            this.btnOrder_name.Text = "Order by name";
            this.btnOrder_name.UseVisualStyleBackColor = true;
            this.btnOrder_name.Click += new System.EventHandler(this.btnOrder_name_Click);
            // 
            // btn_Order_pn
            // 
            this.btn_Order_pn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_Order_pn.Location = new System.Drawing.Point(0, 23);
            this.btn_Order_pn.Name = "btn_Order_pn";
            this.btn_Order_pn.Size = new System.Drawing.Size(172, 23);
            this.btn_Order_pn.TabIndex = 1;
            this.btn_Order_pn.Text = "Order by phone number";
            this.btn_Order_pn.UseVisualStyleBackColor = true;
            this.btn_Order_pn.Click += new System.EventHandler(this.btn_Order_pn_Click);
            // 
            // btn_Order_mail
            // 
            this.btn_Order_mail.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_Order_mail.Location = new System.Drawing.Point(0, 45);
            this.btn_Order_mail.Name = "btn_Order_mail";
            this.btn_Order_mail.Size = new System.Drawing.Size(172, 23);
            this.btn_Order_mail.TabIndex = 2;
            this.btn_Order_mail.Text = "Order by mail";
            this.btn_Order_mail.UseVisualStyleBackColor = true;
            this.btn_Order_mail.Click += new System.EventHandler(this.btn_Order_mail_Click);
            // 
            // btn_auto_merge
            // 
            this.btn_auto_merge.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_auto_merge.Location = new System.Drawing.Point(0, 88);
            this.btn_auto_merge.Name = "btn_auto_merge";
            this.btn_auto_merge.Size = new System.Drawing.Size(172, 23);
            this.btn_auto_merge.TabIndex = 3;
            this.btn_auto_merge.Text = "Merge";
            this.btn_auto_merge.UseVisualStyleBackColor = true;
            this.btn_auto_merge.Click += new System.EventHandler(this.btn_auto_merge_Click);

            this.btn_order_number.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_order_number.Location = new System.Drawing.Point(0, 67);
            this.btn_order_number.Name = "btn_order_number";
            this.btn_order_number.Size = new System.Drawing.Size(172, 23);
            this.btn_order_number.TabIndex = 4;
            this.btn_order_number.Text = "Order by number";
            this.btn_order_number.UseVisualStyleBackColor = true;
            this.btn_order_number.Click += new System.EventHandler(this.btn_order_number_Click);
            //
            //AdnRecordDataActionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(172, 113);
            this.Controls.Add(this.btn_order_number);
            this.Controls.Add(this.btn_auto_merge);
            this.Controls.Add(this.btn_Order_mail);
            this.Controls.Add(this.btn_Order_pn);
            this.Controls.Add(this.btnOrder_name);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AdnRecordDataActionForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
        }
        #endregion  //Designer
    }
}
