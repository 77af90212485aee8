/*
 * Collects a mobile number and checks its format. It then stores the number in the shared
 * FrmMain.CellPhone value and in a Telegram.xml file beside the program. Finally it closes and
 * calls FrmMain.runTelegramPrint. The text box starts from FrmMain.CellPhone, accepts only digits
 * and control keys, and turns pink when left holding an invalid number. Enter in the box takes the
 * same confirm path as the image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace IxvoTro
{
    public partial class telegramTell : Form
    {
        public telegramTell()
        {
            InitializeComponent();

            // The number comes from the static FrmMain.CellPhone, so a number saved earlier
            // reappears when the form opens again.
            txtCell.Text = FrmMain.CellPhone;
        }
        /// <summary>
        /// The confirm image and Enter in txtCell arrive here.
        /// </summary>
        private void pbOK_Click(object sender, EventArgs e)
        {
            // A valid number has exactly 11 characters and begins with "09". For example, a
            // 10-character entry shows the message and keeps the form open.
            if (!txtCell.Text.StartsWith("09") || (txtCell.Text.Length != 11))
            {
                MessageBox.Show("لطفا موبایل معتبر وارد فرمایید", "توجه : خطا");
            }
            else
            {

                string path = AppDomain.CurrentDomain.BaseDirectory;
                // Adds a trailing backslash when needed, so appending "Telegram.xml" gives a path
                // inside the program folder.
                if (path.EndsWith(@"\"))
                {

                }
                else
                    path += @"\";
                XmlDocument xml = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities.
                xml.XmlResolver = null;


                string cellPhone = txtCell.Text.Trim();
                try
                {
                    // When Telegram.xml is absent nothing is written and FrmMain.CellPhone keeps
                    // its old value, but the form still closes.
                    if (File.Exists(path + "Telegram.xml"))
                    {
                        xml.Load(path + "Telegram.xml");
                        // The XPath is relative to the document node, so it matches only a root
                        // element named CELL.
                        XmlNode node = xml.SelectSingleNode("CELL");
                        node.InnerText = cellPhone;
                        FrmMain.CellPhone = cellPhone;
                        xml.Save(path + "Telegram.xml");

                    }

                    this.Close();

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                // This call sits after the try/catch, so it runs after Close and also when loading
                // or saving threw.
                FrmMain.runTelegramPrint();

            }


        }

        private void txtCell_Leave(object sender, EventArgs e)
        {
            // Uses the same rule as pbOK_Click, so the pink color warns before the confirm is
            // refused.
            if (!txtCell.Text.StartsWith("09") || (txtCell.Text.Length != 11))
            {
                txtCell.BackColor = Color.FromArgb(255, 192, 192);
            }
            else
            {
                txtCell.BackColor = Color.White;
            }

        }

        private void txtCell_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true drops the character, while digits and control keys such as
            // Backspace still reach the box.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar); ;
        }

        /// <summary>
        /// Same steps as pbOK_Click but with no format check.
        /// </summary>
        private void checkCellTell_Click(object sender, EventArgs e)
        {
            string path = AppDomain.CurrentDomain.BaseDirectory;
            if (path.EndsWith(@"\"))
            {

            }
            else
                path += @"\";
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;


            string cellPhone = txtCell.Text.Trim();
            try
            {
                if (File.Exists(path + "Telegram.xml"))
                {
                    xml.Load(path + "Telegram.xml");
                    XmlNode node = xml.SelectSingleNode("CELL");
                    node.InnerText = cellPhone;
                    FrmMain.CellPhone = cellPhone;
                    xml.Save(path + "Telegram.xml");

                }

                this.Close();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            FrmMain.runTelegramPrint();
        }

        private void checkCellTell_MouseDown(object sender, MouseEventArgs e)
        {
            // MouseUp and MouseLeave both restore b1___Copy, so the pressed and hover pictures
            // last only while pressed or hovering.
            checkCellTell.Image = IxvoTro.Properties.Resources.BitmapB2;
        }

        private void checkCellTell_MouseUp(object sender, MouseEventArgs e)
        {
            checkCellTell.Image = IxvoTro.Properties.Resources.b1___Copy;
        }

        private void checkCellTell_MouseHover(object sender, EventArgs e)
        {
            checkCellTell.Image = IxvoTro.Properties.Resources.b3___Copy;
        }

        private void checkCellTell_MouseLeave(object sender, EventArgs e)
        {
            checkCellTell.Image = IxvoTro.Properties.Resources.b1___Copy;
        }

        private void txtCell_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter reuses pbOK_Click, so confirming from the keyboard gets the same format check.
            if (e.KeyCode == Keys.Enter)
            {
                pbOK_Click(sender, e);
            }
        }
        private void txtCell_TextChanged(object sender, EventArgs e)
        {
           
        }

        private void label1_Click(object sender, EventArgs e)
        {
            
        }

        private void pbOK_MouseEnter(object sender, EventArgs e)
        {
            
        }
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The label's visible text is what Process.Start opens, so editing that text changes
            // the target.
            System.Diagnostics.Process.Start(linkLabel1.Text);
        }

    }
}
