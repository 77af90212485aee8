/*
 * Lets the user choose where tickets print and stores the choice as the printer element of
 * ticket.xml in the application's base folder. Load reads the current value from FrmMain.Printer
 * and checks the matching radio button. Checking the third button shows a name box and a browse
 * button, and may open the print dialog. Save turns the checked button back into a string, writes
 * it to the file and to FrmMain.Printer, closes the form, and then calls FrmMain.runTelegramPrint.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using JalbevikTicketParsing;

namespace IxvoTro.Forms
{
    public class FrmPrinterSettings : Form
    {
        private RadioButton rad_pos80;
        private RadioButton rad_salaam;
        private RadioButton rad_custom;
        private Button btnSave;
        private Button btnChoosePrinter;
        private TextBox printerText;
        private IContainer components = null;

        public FrmPrinterSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Overwrites the name box with the printer chosen in the system print dialog; cancelling
        /// the dialog keeps the current text.
        /// </summary>
        private void btnChoosePrinter_Click(object sender, EventArgs e)
        {
            PrintDialog dlg = new PrintDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                printerText.Text = dlg.PrinterSettings.PrinterName;
            }
        }

        /// <summary>
        /// One CheckedChanged event covers both checking and unchecking the third button, so this
        /// handler either shows or hides the custom-name controls.
        /// </summary>
        private void rad_custom_CheckedChanged(object sender, EventArgs e)
        {
            if (rad_custom.Checked)
            {
                printerText.Visible = true;
                btnChoosePrinter.Visible = true;
                btnSave.Visible = true;
                // Prompt only when no printer name is set yet.
                if (printerText.Text == "")
                {
                    PrintDialog dlg = new PrintDialog();
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        printerText.Text = dlg.PrinterSettings.PrinterName;
                    }
                }
            }
            else
            {
                printerText.Visible = false;
                btnChoosePrinter.Visible = false;
                // The other choices are saved with the same button.
                btnSave.Visible = true;
            }

        }

        private void FrmPrinterSettings_Load(object sender, EventArgs e)
        {
            // The stored printer value works like this: an empty string means the default receipt
            // printer, "SLK" means the special device, and any other value is an installed
            // printer's name.
            string printer = FrmMain.Printer;

            if (printer == "")
            {
                rad_pos80.Checked = true;
            }
            else if (printer == "SLK")
            {
                rad_salaam.Checked = true;
            }
            else
            {
                // Set the text before checking the radio button, so the CheckedChanged handler
                // sees a name and does not open the print dialog.
                printerText.Text = printer;
                rad_custom.Checked = true;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Adds a trailing backslash if needed, so appending ticket.xml gives a full path; for
            // example C:\App becomes C:\App\ticket.xml.
            string path = System.AppDomain.CurrentDomain.BaseDirectory;
            if (path.EndsWith("\\"))
            {

            }
            else
            {
                path += "\\";
            }
            XmlDocument ticketXml = new XmlDocument();
            // Keeps loading from resolving external DTDs or entities.
            ticketXml.XmlResolver = null;
            string printer = "";

            // If no radio button is checked, the empty string (default printer) is saved.
            if (rad_pos80.Checked)
                printer = "";
            else if (rad_salaam.Checked)
                printer = "SLK";
            else if (rad_custom.Checked)
            {
                // The text box value is saved as it stands, so an empty box stores the empty
                // string, which Load later reads as the default printer.
                printer = printerText.Text;
            }
            try
            {
                
                // The file is only updated when ticket.xml already exists. If it is missing,
                // nothing is written, FrmMain.Printer is unchanged, and the form still closes.
                if (System.IO.File.Exists(path + "ticket.xml"))
                {
                    ticketXml.Load(path + "ticket.xml");
                    // If the file has no /settings/printer node, this returns null and the next
                    // line throws; the catch shows the message and the form stays open.
                    XmlNode printerNode = ticketXml.SelectSingleNode("/settings/printer");
                    printerNode.InnerText = printer;
                    // The in-memory setting changes before Save. If Save throws, the running app
                    // uses the new printer while the file keeps the old one.
                    FrmMain.Printer = printer;

                    ticketXml.Save(path + "ticket.xml");
                }
                this.Close();
            }
            catch (Exception err)
            {
                // On failure the form is not closed, so the user can change the choice and save
                // again.
                MessageBox.Show(err.Message);
            }

            // Runs whether the save succeeded or failed.
            FrmMain.runTelegramPrint();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// rad_pos80 starts disabled, so the user cannot click it, but Load can still check it when
        /// the stored value is empty.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmPrinterSettings));
            this.rad_pos80 = new RadioButton();
            this.rad_salaam = new RadioButton();
            this.rad_custom = new RadioButton();
            this.btnChoosePrinter = new Button();
            this.printerText = new TextBox();
            this.btnSave = new Button();
            this.SuspendLayout();
            // 
            // rad_pos80
            // 
            this.rad_pos80.AutoSize = true;
            this.rad_pos80.Enabled = false;
            this.rad_pos80.Location = new Point(113, 36);
            this.rad_pos80.Name = "rad_pos80";
            this.rad_pos80.Size = new Size(91, 17);
            this.rad_pos80.TabIndex = 0;
            this.rad_pos80.Text = StringTable.GetString(57462);
            this.rad_pos80.UseVisualStyleBackColor = true;
            // 
            // rad_salaam
            // 
            this.rad_salaam.AutoSize = true;
            this.rad_salaam.Location = new Point(112, 70);
            this.rad_salaam.Name = "rad_salaam";
            this.rad_salaam.Size = new Size(114, 17);
            this.rad_salaam.TabIndex = 1;
            this.rad_salaam.Text = StringTable.GetString(57514);
            this.rad_salaam.UseVisualStyleBackColor = true;
            // 
            // rad_custom
            // 
            this.rad_custom.AutoSize = true;
            this.rad_custom.Location = new Point(112, 102);
            this.rad_custom.Name = "rad_custompe";
            this.rad_custom.Size = new Size(74, 17);
            this.rad_custom.TabIndex = 2;
            this.rad_custom.Text = StringTable.GetString(57578);
            this.rad_custom.UseVisualStyleBackColor = true;
            this.rad_custom.CheckedChanged += new EventHandler(this.rad_custom_CheckedChanged);
            // 
            // btnChoosePrinter
            // 
            this.btnChoosePrinter.Location = new Point(72, 124);
            this.btnChoosePrinter.Name = "btnClearPrinter";
            this.btnChoosePrinter.Size = new Size(29, 23);
            this.btnChoosePrinter.TabIndex = 15;
            this.btnChoosePrinter.Text = StringTable.GetString(57601);
            this.btnChoosePrinter.UseVisualStyleBackColor = true;
            this.btnChoosePrinter.Visible = false;
            this.btnChoosePrinter.Click += new EventHandler(this.btnChoosePrinter_Click);
            // 
            // printerText
            // 
            this.printerText.Location = new Point(103, 126);
            this.printerText.Name = "printerText";
            this.printerText.Size = new Size(139, 20);
            this.printerText.TabIndex = 16;
            this.printerText.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Font = new Font(StringTable.GetString(80), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Image = (Image)resources.GetObject(StringTable.GetString(56303));
            this.btnSave.Location = new Point(113, 153);
            this.btnSave.Margin = new Padding(4);
            this.btnSave.Name = "btnsavefingolden";
            this.btnSave.Size = new Size(97, 28);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = StringTable.GetString(55504);
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // FrmPrinterSettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(342, 202);
            this.Controls.Add(this.printerText);
            this.Controls.Add(this.btnChoosePrinter);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.rad_custom);
            this.Controls.Add(this.rad_salaam);
            this.Controls.Add(this.rad_pos80);
            this.Icon = (Icon)resources.GetObject(StringTable.GetString(2758));
            this.Name = "FrmPrinterSettings";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = StringTable.GetString(57645);
            this.Load += new EventHandler(this.FrmPrinterSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
