/*
 * Sorts a DataGridView handed in by the caller from a borderless popup of four stacked buttons.
 * Each button calls Order with a fixed column index and then disposes the form, so one popup
 * serves one choice. Order flips the direction against the grid's current sort, sorts, marks the
 * header glyph and, while the grid is not null, raises gClassifyEvent with that grid.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TorriTor
{
    /// <summary>
    /// Popup of sort actions for an SMS grid owned by the caller. After a sort gClassifyEvent
    /// hands the grid back so its rows are coloured again, then this form is disposed.
    /// </summary>
    public class SMSRecordDataActionForm : System.Windows.Forms.Form
    {
        #region Class Member Declarations
        /// <summary>
        /// Held only for sorting and never added to Controls, so disposing the popup leaves the
        /// caller's grid alive.
        /// </summary>
        private System.Windows.Forms.DataGridView _dataGridView;
        private System.ComponentModel.IContainer components;
        public Button btn_order_pn;
        public Button btn_order_context;
        public Button btn_order_time;
        public Button btn_order_number;
        public event ClassifyEventProgressFunction gClassifyEvent;
        #endregion  //Class Member Declarations

        #region Constructor&Destructor
        public SMSRecordDataActionForm(System.Windows.Forms.DataGridView aDataGridView)
        {
            _dataGridView = aDataGridView;
            InitializeComponent();
        }
        #endregion  //Constructor&Destructor

        #region Events
        #region Button Events
        private void btn_order_pn_Click(object sender, EventArgs e)
        {
            Order(1);
            Dispose();
        }

        private void btn_order_context_Click(object sender, EventArgs e)
        {
            Order(2);
            Dispose();
        }

        private void btn_order_time_Click(object sender, EventArgs e)
        {
            Order(3);
            Dispose();
        }

        private void btn_order_number_Click(object sender, EventArgs e)
        {
            Order(0);
            Dispose();
        }
        #endregion  //Button Events

        #region Member Function
        /// <summary>
        /// 排序
        /// 0: order_by number,1: order_by pn, 2: order_by context, 3: order_by time
        /// </summary>
        /// <param name="ColIdx"></param>
        private void Order(int ColIdx)
        {
            if (_dataGridView != null)
            {
                _dataGridView.ClearSelection();
                ListSortDirection nDirection;
                // The index is a position in Columns, not a display position, and an index past
                // the last column makes this indexer throw.
                System.Windows.Forms.DataGridViewColumn myDataGridViewColumn = this._dataGridView.Columns[ColIdx];
                if (myDataGridViewColumn != null)
                {
                    // Direction follows the grid's whole sort state, not this column's: a grid
                    // sorted ascending by time gets a descending sort on whichever column is
                    // picked next, and an unsorted grid (None) gets ascending.
                    if (_dataGridView.SortOrder == SortOrder.Ascending)
                    {
                        nDirection = ListSortDirection.Descending;
                    }
                    else
                    {
                        nDirection = ListSortDirection.Ascending;
                    }
                    _dataGridView.Sort(myDataGridViewColumn, nDirection);
                    // The glyph is set from the direction just applied, so the header shows the
                    // new order.
                    myDataGridViewColumn.HeaderCell.SortGlyphDirection = (nDirection == ListSortDirection.Ascending) ? SortOrder.Ascending : SortOrder.Descending;
                }
                // Sorting rebuilds the rows, so their colours are set again.
                if (gClassifyEvent != null)
                {
                    // Handlers get the grid after the rows have moved, so anything they recolour
                    // matches the new order.
                    gClassifyEvent(_dataGridView);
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
            this.btn_order_pn = new System.Windows.Forms.Button();
            this.btn_order_context = new System.Windows.Forms.Button();
            this.btn_order_time = new System.Windows.Forms.Button();
            this.btn_order_number = new System.Windows.Forms.Button();

            this.SuspendLayout();
            //
            // btn_order_pn
            // 
            this.btn_order_pn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_order_pn.Location = new System.Drawing.Point(0, 1);
            this.btn_order_pn.Name = "btn_order_pn";
            this.btn_order_pn.Size = new System.Drawing.Size(172, 23);
            this.btn_order_pn.TabIndex = 0;
            this.btn_order_pn.Text = "Order by phone number";
            this.btn_order_pn.UseVisualStyleBackColor = true;
            this.btn_order_pn.Click += new System.EventHandler(this.btn_order_pn_Click);
            // 
            // btn_order_context
            // 
            this.btn_order_context.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_order_context.Location = new System.Drawing.Point(0, 23);
            this.btn_order_context.Name = "btn_order_context";
            this.btn_order_context.Size = new System.Drawing.Size(172, 23);
            this.btn_order_context.TabIndex = 1;
            this.btn_order_context.Text = "Order by context";
            this.btn_order_context.UseVisualStyleBackColor = true;
            this.btn_order_context.Click += new System.EventHandler(this.btn_order_context_Click);
            // 
            // btn_order_time
            // 
            this.btn_order_time.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_order_time.Location = new System.Drawing.Point(0, 45);
            this.btn_order_time.Name = "btn_order_time";
            this.btn_order_time.Size = new System.Drawing.Size(172, 23);
            this.btn_order_time.TabIndex = 2;
            this.btn_order_time.Text = "Order by time";
            this.btn_order_time.UseVisualStyleBackColor = true;
            this.btn_order_time.Click += new System.EventHandler(this.btn_order_time_Click);
            // 
            // btn_order_number
            // 
            this.btn_order_number.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_order_number.Location = new System.Drawing.Point(0, 67);
            this.btn_order_number.Name = "btn_order_number";
            this.btn_order_number.Size = new System.Drawing.Size(172, 23);
            this.btn_order_number.TabIndex = 3;
            this.btn_order_number.Text = "Order by number";
            this.btn_order_number.UseVisualStyleBackColor = true;
            this.btn_order_number.Click += new System.EventHandler(this.btn_order_number_Click);
            //
            //SMSRecordDataActionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(172, 91);
            this.Controls.Add(this.btn_order_number);
            this.Controls.Add(this.btn_order_time);
            this.Controls.Add(this.btn_order_context);
            this.Controls.Add(this.btn_order_pn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SMSRecordDataActionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
        }
        #endregion  //Designer
    }
}
