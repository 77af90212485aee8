/*
 * A modal picker that shows four fixed table names in a grid and hands the chosen one back to the
 * caller through SelectedText. Pressing Enter on the grid copies the current row's name and sets
 * DialogResult to OK, which ends a ShowDialog call. Pressing Escape anywhere on the form clears
 * SelectedText and sets DialogResult to Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IxvoTro.Forms
{
    public class FrmSearch : Form
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _selectedtext;
        private DataGridView dataGridView1;
        private IContainer components = null;

        public string SelectedText
        {
            get { return _selectedtext; }
            set { _selectedtext = value; }
        }

        public FrmSearch()
        {
            InitializeComponent();
            loaddata();
        }

        private void loaddata()
        {
            List<string> lsttbl = new List<string>();
            lsttbl.Add("ReserveepaymentInBankOffice");
            lsttbl.Add("JourneyReport");
            lsttbl.Add("BoxPrintInfo");
            lsttbl.Add("ContainerPrintInfo");
            
            // Bound as objects with a Name column: a bound list of strings would show each string's Length.
            dataGridView1.DataSource = lsttbl.ConvertAll(name => new { Name = name });
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Selecting the current row first means a row the user only moved to with the
                // arrow keys still counts as chosen.
                dataGridView1.CurrentRow.Selected = true;
                try
                {
                    if (dataGridView1.SelectedRows.Count < 1)
                        throw new Exception("هیچ آیتمی انتخاب نشده است");
                    // Cell 0 is the Name column of the bound objects, so the value read here is
                    // the table name itself.
                    this.SelectedText = dataGridView1.SelectedRows[0].Cells[0].Value.ToString();
                    this.DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    // Any failure is shown in a message box, and the dialog stays open with no
                    // result set.
                    MessageBox.Show(ex.Message);
                }

                
            }
        }

        /// <summary>
        /// KeyPreview, which InitializeComponent turns on, lets this form-level handler see Escape
        /// even while the grid has focus.
        /// </summary>
        private void FrmSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.SelectedText = string.Empty;
                this.DialogResult = DialogResult.Cancel;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            this.SuspendLayout();
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(432, 322);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.KeyDown += new KeyEventHandler(this.dataGridView1_KeyDown);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(432, 322);
            this.Controls.Add(this.dataGridView1);
            this.KeyPreview = true;
            this.Name = "FrmSearch";
            this.Text = "FrmSearch";
            this.KeyDown += new KeyEventHandler(this.FrmSearch_KeyDown);
            ((ISupportInitialize)this.dataGridView1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
