/*
 * Event handlers that set the keyboard input language to a culture named in the string table and
 * preset the airline combo box's text selection.
 */
#pragma warning disable 1591

namespace IxvoTro
{
    public partial class TicketPrinterForm : System.Windows.Forms.Form
    {
        private void ApplyInputLanguage(object sender, System.EventArgs e)
        {
            System.Windows.Forms.InputLanguage.CurrentInputLanguage = System.Windows.Forms.InputLanguage.FromCulture(new System.Globalization.CultureInfo(JalbevikTicketParsing.StringTable.GetString(24051)));
        }
        
        private void SelectDefaultInput(object sender, System.EventArgs e)
        {
            // An empty box falls back to the first list item, so the list must hold at least one
            // item.
            if (string.IsNullOrEmpty(airlineComboBox.Text))
            {
                airlineComboBox.SelectedIndex = 0;
            }
            // Selecting the leading ten characters lets typing overwrite them.
            airlineComboBox.SelectionStart = 0;
            airlineComboBox.SelectionLength = 10;
        }
    }
}

#pragma warning restore 1591
