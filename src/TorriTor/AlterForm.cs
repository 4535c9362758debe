/*
 * Lets the user pick one of the given strings for a grid row: the row's second cell supplies the
 * displayed name, and OK writes the chosen string into the row's first cell before the form
 * disposes itself.
 */
using System;
using System.Windows.Forms;

namespace TorriTor
{
    public partial class AlterForm : Form
    {
        
        String[] _source = { };
        DataGridViewRow _mappingContext;


        public AlterForm(String[] aSource, DataGridViewRow aMappingContext)
        {
            _source = aSource;
            _mappingContext = aMappingContext;
            
            InitializeComponent();
            // This must come after InitializeComponent, because comboBox1 and labPhoneCardName
            // exist only once it has run.
            setSelectedBox(_source);
            labPhoneCardName.Text = (string)_mappingContext.Cells[1].Value;
        }

        private void setSelectedBox(String[] context) 
        {
            for (int i = 0; i < context.Length; i++) { 
                comboBox1.Items.Add(context[i]);              
            }            
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing anything to the row.
            Dispose();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {            
            // Without a chosen entry the mapping stays as it is.
            if (comboBox1.SelectedItem != null)
                _mappingContext.Cells[0].Value = (string)comboBox1.SelectedItem;

            Dispose();
        }
    }


}
