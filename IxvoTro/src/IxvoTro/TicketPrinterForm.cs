/*
 * Windows Forms screen that gathers passenger rows for a ticket and fills them from one of three
 * sources: a single blank row at startup, ticket text parsed by TicketParser, or a stored
 * TicketRecord handed to LoadLastReserve. Each path sets the airline code AL, selects the matching
 * combo item through SelectFlight, and appends rows to passengerPanel, using CreateRow for
 * non-foreign passengers and BuildTicketRow for foreign ones. Each appended row is numbered one
 * past the last row's Tag, or 1 on an empty panel, so tags must stay numeric and in panel order.
 * CopyToClipboard places text on the clipboard only when a file under Program Files exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Data;

using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using JalbevikTicketParsing;


namespace IxvoTro
{
    public partial class TicketPrinterForm : Form
    {          
        private FlowLayoutPanel passengerPanel;
        private TextBox pnrTextBox;
        private TextBox flightNumberTextBox;
        private SplitContainer mainSplitContainer;
        private Label emailLabel;
        private Label cellPhoneLabel;
        private TextBox cellPhoneTextBox;
        private Label flightDateLabel;
        private TextBox emailTextBox;
        private ComboBox airlineComboBox;
        private Label flightLabel;
        private ToolStrip toolStrip;
        private ToolStripButton addAdultToolStripButton;
        private ToolStripButton addChildToolStripButton;
        private Button printButton;
        private Button addChildButton;
        private Button addAdultButton;
        private IComponent designerComponent;
        private SplitContainer detailSplitContainer;
        private ToolStripButton calendarToolStripButton;
        private CheckBox autoFillCheckBox;
        private ToolStripButton addTicketRowToolStripButton;
        private Label dateLabel;
        private MaskedTextBox dateMaskBox;
        private Button loadLastReservationButton;
        /// <summary>
        /// Airline code that picks the combo item by prefix and is passed to every row that is
        /// built.
        /// </summary>
        public string AL = "";
        CultureInfo culture = CultureInfo.CreateSpecificCulture("fa-Ir");
        
        /// <summary>
        /// Flight date shown in dateMaskBox; filled from parsed ticket text, or converted from a
        /// stored reservation's five-character date.
        /// </summary>
        public string Flight_Date = "";
        /// <summary>
        /// Number of the most recently added row, matching that row's Tag; reset to 0 by
        /// ClearReservation.
        /// </summary>
        private int rowCounter = 0;
        bool isAutoLoad = false;
        bool allowEditing = true;
        bool hasDomesticPassenger = false;
        bool invalidEmail = false;
        bool invalidMobile = false;
        bool isValid = false;
        private string invalidNationalCodes = string.Empty;
        private string extraText = string.Empty;
        private int infantCount = 0;
        private string errorMessages = string.Empty;
        StatusBar statusBar = new StatusBar();
        private int infantCount2 = 0;
        private IContainer components = null;
        
        public TicketPrinterForm()
        {
            // The status bar is added after the designer controls exist.
            InitializeComponent();
            this.Controls.Add(statusBar);
            // An empty code skips SelectFlight further down, leaving the combo selection as the
            // designer set it.
            AL = FrmMain.GetALFromProductname();
            // These four codes replace the airline list with four fixed options; EP also hides
            // the last-reservation and ticket-row buttons.
            if (AL == "W5" || AL == "IV" || AL == "W2" || AL == "EP")
            {
                // Clearing first makes these four entries replace the designer list, so
                // SelectFlight below matches against them instead.
                airlineComboBox.Items.Clear();
                airlineComboBox.Items.AddRange(new object[] { "پیاده و واگذار", "قطعی و واگذار", "قطعی و عدم واگذار", "پیاده و عدم واگذار" });
                
                if (AL == "EP")
                {
                    loadLastReservationButton.Visible = false;
                    addTicketRowToolStripButton.Visible = false;
                }
            }



            if (!string.IsNullOrEmpty(AL))
            {
                SelectFlight(AL);
            }
            // The increment is replaced by either branch below; the number always comes from the
            // panel's last row.
            rowCounter++;
            if (passengerPanel.Controls.Count > 0)
            {
                // Example: if the last row's Tag is "3", the new row gets 4; a Tag that is not an
                // integer makes int.Parse throw here.
                rowCounter = int.Parse(passengerPanel.Controls[passengerPanel.Controls.Count - 1].Tag.ToString()) + 1;
            }
            else
            {
                rowCounter = 1;
            }
            // Starts with one blank row; only the airline code is filled in.
            TableLayoutPanel grpItem = CreateRow(rowCounter,"","","", AL, "","","");
            passengerPanel.Controls.Add(grpItem);
            // Fetches the row by index rowCounter - 1, which is the row just added when numbering
            // started at 1 on an empty panel.
            grpItem = (TableLayoutPanel)passengerPanel.Controls[rowCounter - 1];
            // RetagPanel receives the row number as text, the same form that the numbering code
            // reads back from Tag.
            grpItem = RetagPanel(grpItem, rowCounter.ToString());
        }
      
        /// <summary>
        /// Builds the form from raw ticket text: isAutoLoad is set and the calling thread pauses
        /// half a second before the controls are created.
        /// </summary>
        public TicketPrinterForm(string input)
        {
            
            isAutoLoad = true;
            Thread.Sleep(500);
            InitializeComponent();
            this.Controls.Add(statusBar);
            // The parsed record supplies the airline code, the date text and the passenger list.
            TicketRecord rt = TicketParser.ParseTicketText(input);
            AL = rt.AirlineCode;
            Flight_Date = rt.DateString;
            dateMaskBox.Text=Flight_Date;
            SelectFlight(AL);
            foreach (Passenger pass in rt.Passengers)
            {
                // Rows built from ticket text leave national code, birthdate and sex blank for
                // both domestic and foreign passengers.
                if (pass.IsForeign == false)
                {
                    rowCounter++;
                    if (passengerPanel.Controls.Count > 0)
                    {
                        rowCounter = int.Parse(passengerPanel.Controls[passengerPanel.Controls.Count - 1].Tag.ToString()) + 1;
                    }
                    else
                    {
                        rowCounter = 1;
                    }
                    passengerPanel.Controls.Add(CreateRow(rowCounter, pass.Name, pass.Family, pass.AgeType.ToString(), AL, "", "", ""));
                }
                else
                {
                    rowCounter++;
                    if (passengerPanel.Controls.Count > 0)
                    {
                        rowCounter = int.Parse(passengerPanel.Controls[passengerPanel.Controls.Count - 1].Tag.ToString()) + 1;
                    }
                    else
                    {
                        rowCounter = 1;
                    }



                    passengerPanel.Controls.Add(BuildTicketRow(rowCounter, pass.Name, pass.Family, pass.AgeType.ToString(), AL, "", "", ""));
                }
            }
        }
        /// <summary>
        /// Replaces the whole form with a stored reservation: contact fields, date, airline, then
        /// passengers followed by infants, so infant rows are numbered after all the passenger
        /// rows.
        /// </summary>
        public void LoadLastReserve(TicketRecord rt)
        {
            
            try
            {
                ClearReservation();
                AL = rt.AirlineCode;
                emailTextBox.Text = rt.Email;
                cellPhoneTextBox.Text = rt.CellPhone;
                 
                // Only a five-character date is converted from short YYMMDD to short YYYYMMDD; any
                // other length leaves Flight_Date at its previous value, which is still written to
                // the box.
                if (!string.IsNullOrEmpty(rt.FlightDateString) && ((rt.FlightDateString.Length == 5) ))
                {
                    Flight_Date =FPSLibrary.Date.DateFormater(rt.FlightDateString, FPSLibrary.Date. DateFormat.YYMMDD_Short, FPSLibrary.Date.DateFormat.YYYYMMDD_Short);
                }
                dateMaskBox.Text = Flight_Date;
                SelectFlight(AL);
                foreach (Passenger pass in rt.Passengers)
                {
                    if (pass.IsForeign == false)
                    {
                        rowCounter++;
                        if (passengerPanel.Controls.Count > 0)
                        {
                            rowCounter = int.Parse(passengerPanel.Controls[passengerPanel.Controls.Count - 1].Tag.ToString()) + 1;
                        }
                        else
                        {
                            rowCounter = 1;
                        }
                        // Domestic passengers keep their stored national code, birthdate and sex.
                        passengerPanel.Controls.Add(CreateRow(rowCounter, pass.Name, pass.Family, pass.AgeType.ToString(), AL, pass.NationalCode, pass.Birthdate, pass.Sex.ToString()));
                    }
                    else
                    {
                        rowCounter++;
                        if (passengerPanel.Controls.Count > 0)
                        {
                            rowCounter = int.Parse(passengerPanel.Controls[passengerPanel.Controls.Count - 1].Tag.ToString()) + 1;
                        }
                        else
                        {
                            rowCounter = 1;
                        }
                        
                        // Foreign passengers are rebuilt without national code, birthdate or sex,
                        // even when the record holds them.
                        passengerPanel.Controls.Add(BuildTicketRow(rowCounter, pass.Name, pass.Family, pass.AgeType.ToString(), AL, "", "", ""));
                    }
                }
                foreach (Passenger pass in rt.Infants)
                {
                    if (pass.IsForeign == false)
                    {
                        rowCounter++;
                        if (passengerPanel.Controls.Count > 0)
                        {
                            rowCounter = int.Parse(passengerPanel.Controls[passengerPanel.Controls.Count - 1].Tag.ToString()) + 1;
                        }
                        else
                        {
                            rowCounter = 1;
                        }
                        passengerPanel.Controls.Add(CreateRow(rowCounter, pass.Name, pass.Family, pass.AgeType.ToString(), AL, pass.NationalCode, pass.Birthdate, pass.Sex.ToString()));
                    }
                    else
                    {
                        rowCounter++;
                        if (passengerPanel.Controls.Count > 0)
                        {
                            rowCounter = int.Parse(passengerPanel.Controls[passengerPanel.Controls.Count - 1].Tag.ToString()) + 1;
                        }
                        else
                        {
                            rowCounter = 1;
                        }
                        passengerPanel.Controls.Add(BuildTicketRow(rowCounter, pass.Name, pass.Family, pass.AgeType.ToString(), AL, "", "", ""));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is only shown in a message box; rows added before the error stay on
                // the panel.
                MessageBox.Show(ex.Message);
            }
           
        }

        /// <summary>
        /// Empties the passenger rows and contact fields and restarts numbering; the date box,
        /// Flight_Date and the combo selection are left as they are.
        /// </summary>
        private void ClearReservation()
        {
            passengerPanel.Controls.Clear();
            cellPhoneTextBox.Clear();
            emailTextBox.Clear();
            rowCounter = 0;
        }

        /// <summary>
        /// Selects the first combo item whose text begins with the code; when nothing matches, the
        /// current selection is kept.
        /// </summary>
        private void SelectFlight(string airline)
        {
            // Each item is read as a string, so every entry in the list has to be a string for
            // this loop to run.
            foreach (string item in airlineComboBox.Items)
            {
                // StartsWith uses the current culture for the comparison.
                if (item.StartsWith(airline))
                {
                    airlineComboBox.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Copies text to the clipboard only if a file built from the Program Files folder and a
        /// string-table entry exists; otherwise it returns without any message.
        /// </summary>
        private void CopyToClipboard(string text)
        {
            try
            {
                string programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                string toolPath = "";
                if (File.Exists(programFiles + StringTable.GetString(20295)))
                {
                    toolPath = programFiles + StringTable.GetString(20295);
                }
                // Checking that the text is not empty matters because Clipboard.SetText throws on
                // null or empty text.
                if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(toolPath))
                {
                    Clipboard.SetText(text);
                }
            }
            catch (Exception ex)
            {
                // Clipboard errors, for example from a thread that is not single-threaded
                // apartment, end up in this message box.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
