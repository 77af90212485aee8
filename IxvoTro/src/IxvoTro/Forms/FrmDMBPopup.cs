/*
 * Shows one airline ticket in a dialog and collects a Persian passenger name and an optional
 * mobile number before choosing what happens next. The constructor builds the controls, picks a
 * logo from tktType, clears placeholder labels, fills the header and up to four segment rows, and
 * sizes a white mask over the empty rows. Each closing path (Return key, OK, print, barcode print,
 * telegram) stores the chosen name in persianName, which is read through PaxNameFarsi. The print,
 * barcode print and telegram buttons also set the static TravelAgent.isPrint before Close. The
 * telegram path also writes the name and phone into the passed TicketDetails and hands it to
 * Print.Telegram.sendinfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Print;

namespace IxvoTro.Forms
{
    public partial class FrmDMBPopup : Form
    {
        public FrmDMBPopup(List<Coupon> coupons, string issueDate, string tktNbr, string paxName, string pnr, string input,
            bool isDom, bool isPNR = false, bool isAMADEUS = false, string tktType = "096", TicketDetails _ticket = null)
        {
            // InitializeComponent creates every control, so it must run before any line that
            // touches pictureBox1, the labels or the segment cells; otherwise those fields are
            // still null.
            InitializeComponent();
            // Kept only for btnSendTelegram_Click. It is null when the caller omits the argument.
            Ticket = _ticket;
            // Cases "987", "216" and "609" load the same file the default branch would. "890"
            // hides the logo instead of loading one.
            switch (tktType)
            {
                // tktType defaults to "096", so callers that leave it out reach the default branch
                // and load the "096.jpg" file. Only an explicit null or "" reaches the PNR_Amadeus
                // check.
                case "890":
                    pictureBox1.Visible = false;
                    break;
                case "987":
                    pictureBox1.Image = Image.FromFile(FrmMain.CURRENTDIR + Back_Ground_Images + tktType + ".jpg");
                    break;
                case "216":
                    pictureBox1.Image = Image.FromFile(FrmMain.CURRENTDIR + Back_Ground_Images + tktType + ".jpg");
                    break;
                case "609":
                    pictureBox1.Image = Image.FromFile(FrmMain.CURRENTDIR + Back_Ground_Images + tktType + ".jpg");
                    break;
                default:
                    // Image.FromFile throws if the file is missing, which aborts the constructor.
                    if (!string.IsNullOrEmpty(tktType))
                    {
                        // Example: tktType "096" loads FrmMain.CURRENTDIR + Back_Ground_Images +
                        // "096.jpg". If tktType is empty and input lacks PNR_Amadeus, pictureBox1
                        // keeps no image.
                        pictureBox1.Image = Image.FromFile(FrmMain.CURRENTDIR + Back_Ground_Images + tktType + ".jpg");
                    }
                    else if (input.Contains(PNR_Amadeus))
                    {
                        // The int 780 is concatenated as text into the file name.
                        pictureBox1.Image = Image.FromFile(FrmMain.CURRENTDIR + Back_Ground_Images + 780 + ".jpg");
                    }
                    break;
            }

            // pictureBox2 starts hidden and is shown for a domestic ticket.
            if (isDom)
            {
                pictureBox2.Visible = true;
            }

            // Clears only top-level controls of exact type Label whose Name starts with "label":
            // labelTicketNumber, labelPNR and labelMIR. Segment and "lbl" labels keep their text.
            // This must run before the assignments below, or it would wipe the ticket number, PNR
            // and input.
            foreach (Control c in Controls)
            {
                // Compares the runtime type name exactly, so subclasses of Label are skipped.
                // TextBoxes, buttons and picture boxes are skipped as well.
                if (c.GetType().Name == "Label")
                {
                    var l = (Label)c;
                    if (l.Name.StartsWith("label"))
                        l.Text = string.Empty;
                }
            }

            // lblPaxName keeps the name as passed in. Every closing handler falls back to it when
            // txtPaxName is empty.
            lblPaxName.Text = paxName;
            labelTicketNumber.Text = tktNbr;
            labelPNR.Text = pnr;
            lblIssueDate.Text = issueDate;
            // The whole input text goes into a 6-point, 397 by 160 label, which wraps it rather
            // than trimming it.
            labelMIR.Text = input;

            // Only the first four coupons are shown; any extras are ignored. Rows with no coupon
            // keep their empty designer text.
            if (coupons.Count > 0)
            {
                // The eight cells of a row run right to left: From at x 502, then To, airline,
                // flight number, weekday, Hejri date and date, with the time at x 15. Only From
                // and To pass through TravelAgent.IsCity with true; the other six cells are copied
                // from the coupon unchanged.
                Segment1Label_1.Text = TravelAgent.IsCity(coupons[0].From, true);
                Segment1Label_2.Text = TravelAgent.IsCity(coupons[0].To, true);
                Segment1Label_3.Text = coupons[0].AirlineName;
                Segment1Label_4.Text = coupons[0].FlightNumber;
                Segment1Label_5.Text = coupons[0].DayOfWeekPersian;
                Segment1Label_6.Text = coupons[0].FromHejriDate;
                Segment1Label_7.Text = coupons[0].FromDateString;
                Segment1Label_8.Text = coupons[0].FromTimeString;
            }

            if (coupons.Count > 1)
            {
                Segment2Label_1.Text = TravelAgent.IsCity(coupons[1].From, true);
                Segment2Label_2.Text = TravelAgent.IsCity(coupons[1].To, true);
                Segment2Label_3.Text = coupons[1].AirlineName;
                Segment2Label_4.Text = coupons[1].FlightNumber;
                Segment2Label_5.Text = coupons[1].DayOfWeekPersian;
                Segment2Label_6.Text = coupons[1].FromHejriDate;
                Segment2Label_7.Text = coupons[1].FromDateString;
                Segment2Label_8.Text = coupons[1].FromTimeString;
            }

            if (coupons.Count > 2)
            {
                Segment3Label_1.Text = TravelAgent.IsCity(coupons[2].From, true);
                Segment3Label_2.Text = TravelAgent.IsCity(coupons[2].To, true);
                Segment3Label_3.Text = coupons[2].AirlineName;
                Segment3Label_4.Text = coupons[2].FlightNumber;
                Segment3Label_5.Text = coupons[2].DayOfWeekPersian;
                Segment3Label_6.Text = coupons[2].FromHejriDate;
                Segment3Label_7.Text = coupons[2].FromDateString;
                Segment3Label_8.Text = coupons[2].FromTimeString;
            }

            if (coupons.Count > 3)
            {
                Segment4Label_1.Text = TravelAgent.IsCity(coupons[3].From, true);
                Segment4Label_2.Text = TravelAgent.IsCity(coupons[3].To, true);
                Segment4Label_3.Text = coupons[3].AirlineName;
                Segment4Label_4.Text = coupons[3].FlightNumber;
                Segment4Label_5.Text = coupons[3].DayOfWeekPersian;
                Segment4Label_6.Text = coupons[3].FromHejriDate;
                Segment4Label_7.Text = coupons[3].FromDateString;
                Segment4Label_8.Text = coupons[3].FromTimeString;
            }

            // pictureBox3 is a white mask over unused segment rows, which are 16 px apart (172,
            // 188, 204, 220). Its bottom edge stays at 241 in every branch: 204+37, 220+21 and
            // 236+5. With 0 or 1 coupon it keeps its designer bounds, Top 204 and Height 53.
            if (coupons.Count == 2)
            {
                // Example: with two coupons, rows 172 and 188 are filled, so the mask starts at
                // the third row (204). It covers rows 204 and 220 down to 241.
                pictureBox3.Top = 204;
                pictureBox3.Height = 37;
            }
            else if (coupons.Count == 3)
            {
                pictureBox3.Top = 220;
                pictureBox3.Height = 21;
            }
            else if (coupons.Count == 4)
            {
                pictureBox3.Top = 236;
                pictureBox3.Height = 5;
            }
        }

        /// <summary>
        /// Reference to the caller's ticket. Changes made in btnSendTelegram_Click are made on that
        /// same object.
        /// </summary>
        private TicketDetails Ticket;
        /// <summary>
        /// Set only by the closing handlers, just before Close.
        /// </summary>
        private string persianName;

        /// <summary>
        /// Stays null if the form is closed without OK, Enter or one of the action buttons.
        /// </summary>
        public string PaxNameFarsi => persianName;

        /// <summary>
        /// Uses the label's name and ignores anything typed. It does not set TravelAgent.isPrint,
        /// so the earlier value remains.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // btnOk is created with Visible false in InitializeComponent.
            persianName = lblPaxName.Text;
            Close();
        }

        private void btnBarcodePrint_Click(object sender, EventArgs e)
        {
            // An empty text box falls back to the label's name. The Return, print and telegram
            // paths use the same rule.
            if (string.IsNullOrEmpty(txtPaxName.Text))
                persianName = lblPaxName.Text;
            else
                persianName = txtPaxName.Text;

            // The caller reads isPrint after the dialog closes: 0 means print, 1 means barcode
            // print, 2 means messenger.
            TravelAgent.isPrint = 1;
            Close();
        }

        /// <summary>
        /// Also wired to txtMobileNumber.Enter, so that field switches layout too. If several
        /// layouts match, the last one wins. Any failure leaves the current layout unchanged.
        /// </summary>
        private void txtPaxName_Enter(object sender, EventArgs e)
        {
            try
            {
                // The loop does not stop at the first match, which is why the last matching layout
                // wins.
                InputLanguage farsiInputLanguage = null;
                foreach (InputLanguage inputLanguage in InputLanguage.InstalledInputLanguages)
                {
                    // ToLower lowercases with the current culture before comparing, so "Persian"
                    // in any letter case matches, as does the layout name written in Persian
                    // script.
                    if (inputLanguage.LayoutName.ToLower() == "persian" || inputLanguage.LayoutName.ToLower() == "فارسی")
                    {
                        farsiInputLanguage = inputLanguage;
                    }
                }

                if (farsiInputLanguage != null)
                    InputLanguage.CurrentInputLanguage = farsiInputLanguage;
            }
            catch
            {
            }
        }

        private void FrmDMBPopup_Load(object sender, EventArgs e)
        {
            // txtPaxName also has TabIndex 0, so it is first in the tab order. Gaining focus runs
            // txtPaxName_Enter.
            txtPaxName.Focus();
        }

        private void FrmDMBPopup_Shown(object sender, EventArgs e)
        {
            // Brings the dialog to the foreground once it is first displayed.
            Activate();
        }

        /// <summary>
        /// Also handles KeyDown for txtMobileNumber. Return closes the dialog without touching
        /// isPrint.
        /// </summary>
        private void txtPaxName_KeyDown(object sender, KeyEventArgs e)
        {
            // e.Handled is never set. Keys other than Return are left to the text box.
            if (e.KeyCode == Keys.Return)
            {
                // Even when Return is pressed in txtMobileNumber, the name is taken from
                // txtPaxName. The typed mobile number is not stored on this path.
                if (string.IsNullOrEmpty(txtPaxName.Text))
                    persianName = lblPaxName.Text;
                else
                    persianName = txtPaxName.Text;

                Close();
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtPaxName.Text))
                persianName = lblPaxName.Text;
            else
                persianName = txtPaxName.Text;

            // Set before Close so the value is already in place when the dialog closes.
            TravelAgent.isPrint = 0;
            Close();
        }

        private void btnSendTelegram_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtPaxName.Text))
                persianName = lblPaxName.Text;
            else
                persianName = txtPaxName.Text;
            // With no ticket nothing is sent, but isPrint is still set to 2.
            if (Ticket != null)
            {
                // A typed number replaces the stored one; an empty box keeps it.
                if (!string.IsNullOrEmpty(txtMobileNumber.Text))
                {
                    // The number is stored exactly as typed; it is not checked or reformatted
                    // here.
                    Ticket.PhoneNumber = txtMobileNumber.Text;
                }
                Ticket.PaxName = persianName;
                // If there is still no number, telegramTell is shown modally and FrmMain.CellPhone
                // is used afterwards, even if that is empty.
                if (string.IsNullOrEmpty(Ticket.PhoneNumber))
                {
                    using (telegramTell TelegramTell = new telegramTell())
                        TelegramTell.ShowDialog();
                    Ticket.PhoneNumber = FrmMain.CellPhone;
                }
                // The flag is set on the ticket before the ticket object is handed to sendinfo.
                Ticket.SendTelegram = true;
                // Runs synchronously on the UI thread. If it throws, isPrint is not set and the
                // dialog stays open.
                global::Print.Telegram.sendinfo(Ticket);
            }

            TravelAgent.isPrint = 2;
            Close();
        }

        private Button btnBarcodePrint;
        private OpenFileDialog openFileDialog1;
        private Label labelTicketNumber;
        private Label labelPNR;
        private Label lblIssueDate;
        private Label Segment1Label_1;
        private Label Segment1Label_2;
        private Label Segment1Label_3;
        private Label Segment1Label_4;
        private Label Segment1Label_5;
        private Label Segment1Label_6;
        private Label Segment1Label_7;
        private Label Segment1Label_8;
        private Label Segment2Label_1;
        private Label Segment2Label_2;
        private Label Segment2Label_3;
        private Label Segment2Label_4;
        private Label Segment2Label_5;
        private Label Segment2Label_6;
        private Label Segment2Label_7;
        private Label Segment2Label_8;
        private Label Segment3Label_1;
        private Label Segment3Label_2;
        private Label Segment3Label_3;
        private Label Segment3Label_4;
        private Label Segment3Label_5;
        private Label Segment3Label_6;
        private Label Segment3Label_7;
        private Label Segment3Label_8;
        private Label Segment4Label_1;
        private Label Segment4Label_2;
        private Label Segment4Label_3;
        private Label Segment4Label_4;
        private Label Segment4Label_5;
        private Label Segment4Label_6;
        private Label Segment4Label_7;
        private Label Segment4Label_8;
        /// <summary>
        /// The white mask whose Top and Height the constructor changes according to the coupon
        /// count.
        /// </summary>
        private PictureBox pictureBox3;
        private Button btnOk;
        /// <summary>
        /// Created hidden and never filled with items here.
        /// </summary>
        private ComboBox comboBox1;
        private TextBox txtPaxName;
        private PictureBox pictureBox2;
        private Label labelMIR;
        private Label lblPaxNameTitle;
        private Label lblPaxName;
        /// <summary>
        /// Logo box, 165 by 87, stretched to fit. The constructor loads its image or hides it.
        /// </summary>
        private PictureBox pictureBox1;
        private Button btnPrint;
        private Button btnSendTelegram;
        private Label lblMobileNumberTitle;
        private TextBox txtMobileNumber;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Disposes components, when set, before the base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// charSet is the GDI character set passed to Font. The mobile number fields pass 178.
        /// </summary>
        private static Font CreateFont(float size, byte charSet = 0)
        {
            // charSet 0 leaves the character set at its default. The size is in points because of
            // GraphicsUnit.Point.
            return new Font(FontFamily.GenericSansSerif, size, FontStyle.Regular, GraphicsUnit.Point, charSet);
        }

        /// <summary>
        /// Every segment cell is 13 px high and centred, so rows spaced 16 px apart never overlap.
        /// </summary>
        private static Label CreateSegmentLabel(string name, int x, int y, int width, int tabIndex)
        {
            // TabIndex runs 17 to 48, row by row and right to left within each row.
            return new Label
            {
                BackColor = Color.White,
                Font = CreateFont(8F),
                Location = new Point(x, y),
                Name = name,
                Size = new Size(width, 13),
                TabIndex = tabIndex,
                TextAlign = ContentAlignment.MiddleCenter
            };
        }

        /// <summary>
        /// Every action button is 97 by 28 with a 4 px margin. The click handler is attached here,
        /// so callers pass it instead of wiring it afterwards.
        /// </summary>
        private static Button CreateActionButton(string name, Image image, int x, int y, int tabIndex, EventHandler click)
        {
            var button = new Button
            {
                Font = CreateFont(9.75F),
                Image = image,
                Location = new Point(x, y),
                Margin = new Padding(4),
                Name = name,
                Size = new Size(97, 28),
                TabIndex = tabIndex,
                UseVisualStyleBackColor = true
            };
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Builds the segment cells and action buttons through the helper factories, then sets the
        /// remaining controls' properties between BeginInit/SuspendLayout and EndInit/ResumeLayout.
        /// Controls added earlier sit higher in the z-order, so pictureBox3, added before all 32
        /// segment labels, draws in front of them and can hide the unused rows.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmDMBPopup));
            btnBarcodePrint = CreateActionButton("btnBarcodePrint", (Image)resources.GetObject("btnBarcodePrint.Image"), 356, 403, 3, btnBarcodePrint_Click);
            openFileDialog1 = new OpenFileDialog();
            labelTicketNumber = new Label();
            labelPNR = new Label();
            lblIssueDate = new Label();

            Segment1Label_1 = CreateSegmentLabel("Segment1Label_1", 502, 172, 68, 17);
            Segment1Label_2 = CreateSegmentLabel("Segment1Label_2", 411, 172, 85, 18);
            Segment1Label_3 = CreateSegmentLabel("Segment1Label_3", 336, 172, 71, 19);
            Segment1Label_4 = CreateSegmentLabel("Segment1Label_4", 267, 172, 63, 20);
            Segment1Label_5 = CreateSegmentLabel("Segment1Label_5", 205, 172, 55, 21);
            Segment1Label_6 = CreateSegmentLabel("Segment1Label_6", 135, 172, 65, 22);
            Segment1Label_7 = CreateSegmentLabel("Segment1Label_7", 61, 172, 68, 23);
            Segment1Label_8 = CreateSegmentLabel("Segment1Label_8", 15, 172, 39, 24);

            Segment2Label_1 = CreateSegmentLabel("Segment2Label_1", 502, 188, 68, 25);
            Segment2Label_2 = CreateSegmentLabel("Segment2Label_2", 411, 188, 85, 26);
            Segment2Label_3 = CreateSegmentLabel("Segment2Label_3", 336, 188, 71, 27);
            Segment2Label_4 = CreateSegmentLabel("Segment2Label_4", 267, 188, 63, 28);
            Segment2Label_5 = CreateSegmentLabel("Segment2Label_5", 205, 188, 55, 29);
            Segment2Label_6 = CreateSegmentLabel("Segment2Label_6", 135, 188, 65, 30);
            Segment2Label_7 = CreateSegmentLabel("Segment2Label_7", 61, 188, 68, 31);
            Segment2Label_8 = CreateSegmentLabel("Segment2Label_8", 15, 188, 39, 32);

            Segment3Label_1 = CreateSegmentLabel("Segment3Label_1", 503, 204, 68, 33);
            Segment3Label_2 = CreateSegmentLabel("Segment3Label_2", 412, 204, 85, 34);
            Segment3Label_3 = CreateSegmentLabel("Segment3Label_3", 337, 204, 71, 35);
            Segment3Label_4 = CreateSegmentLabel("Segment3Label_4", 268, 204, 63, 36);
            Segment3Label_5 = CreateSegmentLabel("Segment3Label_5", 206, 204, 55, 37);
            Segment3Label_6 = CreateSegmentLabel("Segment3Label_6", 136, 204, 65, 38);
            Segment3Label_7 = CreateSegmentLabel("Segment3Label_7", 62, 204, 68, 39);
            Segment3Label_8 = CreateSegmentLabel("Segment3Label_8", 16, 204, 39, 40);

            Segment4Label_1 = CreateSegmentLabel("Segment4Label_1", 503, 220, 68, 41);
            Segment4Label_2 = CreateSegmentLabel("Segment4Label_2", 412, 220, 85, 42);
            Segment4Label_3 = CreateSegmentLabel("Segment4Label_3", 337, 220, 71, 43);
            Segment4Label_4 = CreateSegmentLabel("Segment4Label_4", 268, 220, 63, 44);
            Segment4Label_5 = CreateSegmentLabel("Segment4Label_5", 206, 220, 55, 45);
            Segment4Label_6 = CreateSegmentLabel("Segment4Label_6", 136, 220, 65, 46);
            Segment4Label_7 = CreateSegmentLabel("Segment4Label_7", 62, 220, 68, 47);
            Segment4Label_8 = CreateSegmentLabel("Segment4Label_8", 16, 220, 39, 48);

            pictureBox3 = new PictureBox();
            btnOk = CreateActionButton("btnOk", null, 459, 371, 50, btnOk_Click);
            comboBox1 = new ComboBox();
            txtPaxName = new TextBox();
            pictureBox2 = new PictureBox();
            labelMIR = new Label();
            lblPaxNameTitle = new Label();
            lblPaxName = new Label();
            pictureBox1 = new PictureBox();
            btnPrint = CreateActionButton("btnPrint", (Image)resources.GetObject("btnPrint.Image"), 459, 403, 2, btnPrint_Click);
            btnSendTelegram = CreateActionButton("btnSendTelegram", (Image)resources.GetObject("btnSendTelegram.Image"), 251, 403, 4, btnSendTelegram_Click);
            lblMobileNumberTitle = new Label();
            txtMobileNumber = new TextBox();
            ((ISupportInitialize)pictureBox3).BeginInit();
            ((ISupportInitialize)pictureBox2).BeginInit();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();

            // labelTicketNumber
            labelTicketNumber.AutoSize = true;
            labelTicketNumber.BackColor = Color.White;
            labelTicketNumber.Font = CreateFont(8F);
            labelTicketNumber.Location = new Point(439, 137);
            labelTicketNumber.Name = "labelTicketNumber";
            labelTicketNumber.Size = new Size(85, 13);
            labelTicketNumber.TabIndex = 14;

            // labelPNR
            labelPNR.AutoSize = true;
            labelPNR.BackColor = Color.White;
            labelPNR.Font = CreateFont(8F);
            labelPNR.Location = new Point(270, 138);
            labelPNR.Name = "labelPNR";
            labelPNR.Size = new Size(42, 13);
            labelPNR.TabIndex = 15;

            // lblIssueDate
            lblIssueDate.AutoSize = true;
            lblIssueDate.BackColor = Color.White;
            lblIssueDate.Font = CreateFont(8F);
            lblIssueDate.Location = new Point(119, 137);
            lblIssueDate.Name = "lblIssueDate";
            lblIssueDate.Size = new Size(53, 13);
            lblIssueDate.TabIndex = 16;

            // pictureBox3
            pictureBox3.BackColor = Color.White;
            pictureBox3.Location = new Point(12, 204);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new Size(563, 53);
            pictureBox3.TabIndex = 49;
            pictureBox3.TabStop = false;

            // btnOk
            btnOk.Visible = false;

            // comboBox1
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new Point(12, 372);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(300, 24);
            comboBox1.TabIndex = 1;
            comboBox1.Visible = false;

            // txtPaxName
            txtPaxName.BackColor = Color.FromArgb(255, 255, 192);
            txtPaxName.Font = CreateFont(8.25F);
            txtPaxName.Location = new Point(185, 81);
            txtPaxName.Name = "txtPaxName";
            txtPaxName.RightToLeft = RightToLeft.Yes;
            txtPaxName.Size = new Size(327, 20);
            txtPaxName.TabIndex = 0;
            txtPaxName.Enter += txtPaxName_Enter;
            txtPaxName.KeyDown += txtPaxName_KeyDown;

            // pictureBox2
            pictureBox2.BackColor = Color.White;
            pictureBox2.Location = new Point(415, 256);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(164, 81);
            pictureBox2.Visible = false;
            pictureBox2.TabIndex = 54;
            pictureBox2.TabStop = false;

            // labelMIR
            labelMIR.BackColor = Color.White;
            labelMIR.Font = CreateFont(6F);
            labelMIR.Location = new Point(10, 242);
            labelMIR.Name = "labelMIR";
            labelMIR.Size = new Size(397, 160);
            labelMIR.TabIndex = 55;

            // lblPaxNameTitle
            lblPaxNameTitle.BackColor = Color.White;
            lblPaxNameTitle.Font = CreateFont(8F);
            lblPaxNameTitle.Location = new Point(513, 83);
            lblPaxNameTitle.Name = "lblPaxNameTitle";
            lblPaxNameTitle.RightToLeft = RightToLeft.Yes;
            lblPaxNameTitle.Size = new Size(65, 19);
            lblPaxNameTitle.TabIndex = 56;
            lblPaxNameTitle.TextAlign = ContentAlignment.MiddleCenter;

            // lblPaxName
            lblPaxName.BackColor = Color.White;
            lblPaxName.Font = CreateFont(8F);
            lblPaxName.Location = new Point(185, 67);
            lblPaxName.Name = "lblPaxName";
            lblPaxName.Size = new Size(371, 13);
            lblPaxName.TabIndex = 57;
            lblPaxName.TextAlign = ContentAlignment.MiddleRight;

            // pictureBox1
            pictureBox1.BackColor = Color.White;
            pictureBox1.ErrorImage = null;
            pictureBox1.InitialImage = null;
            pictureBox1.Location = new Point(14, 13);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(165, 87);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 58;
            pictureBox1.TabStop = false;

            // lblMobileNumberTitle
            lblMobileNumberTitle.BackColor = Color.White;
            lblMobileNumberTitle.Font = CreateFont(8F, 178);
            lblMobileNumberTitle.Location = new Point(513, 106);
            lblMobileNumberTitle.Name = "lblMobileNumberTitle";
            lblMobileNumberTitle.RightToLeft = RightToLeft.Yes;
            lblMobileNumberTitle.Size = new Size(49, 19);
            lblMobileNumberTitle.TabIndex = 56;
            lblMobileNumberTitle.TextAlign = ContentAlignment.MiddleCenter;

            // txtMobileNumber
            txtMobileNumber.BackColor = Color.FromArgb(255, 255, 192);
            txtMobileNumber.Font = CreateFont(8.25F, 178);
            txtMobileNumber.Location = new Point(371, 105);
            txtMobileNumber.Name = "txtMobileNumber";
            txtMobileNumber.RightToLeft = RightToLeft.Yes;
            txtMobileNumber.Size = new Size(141, 20);
            txtMobileNumber.TabIndex = 1;
            txtMobileNumber.Enter += txtPaxName_Enter;
            txtMobileNumber.KeyDown += txtPaxName_KeyDown;

            // FrmDMBPopup
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = Properties.Resources.NewForm;
            ClientSize = new Size(587, 453);
            Controls.Add(lblPaxName);
            Controls.Add(lblMobileNumberTitle);
            Controls.Add(lblPaxNameTitle);
            Controls.Add(labelMIR);
            Controls.Add(pictureBox2);
            Controls.Add(txtMobileNumber);
            Controls.Add(txtPaxName);
            Controls.Add(comboBox1);
            Controls.Add(btnOk);
            Controls.Add(pictureBox3);
            Controls.Add(Segment4Label_8);
            Controls.Add(Segment4Label_7);
            Controls.Add(Segment4Label_6);
            Controls.Add(Segment4Label_5);
            Controls.Add(Segment4Label_4);
            Controls.Add(Segment4Label_3);
            Controls.Add(Segment4Label_2);
            Controls.Add(Segment4Label_1);
            Controls.Add(Segment3Label_8);
            Controls.Add(Segment3Label_7);
            Controls.Add(Segment3Label_6);
            Controls.Add(Segment3Label_5);
            Controls.Add(Segment3Label_4);
            Controls.Add(Segment3Label_3);
            Controls.Add(Segment3Label_2);
            Controls.Add(Segment3Label_1);
            Controls.Add(Segment2Label_8);
            Controls.Add(Segment2Label_7);
            Controls.Add(Segment2Label_6);
            Controls.Add(Segment2Label_5);
            Controls.Add(Segment2Label_4);
            Controls.Add(Segment2Label_3);
            Controls.Add(Segment2Label_2);
            Controls.Add(Segment2Label_1);
            Controls.Add(Segment1Label_8);
            Controls.Add(Segment1Label_7);
            Controls.Add(Segment1Label_6);
            Controls.Add(Segment1Label_5);
            Controls.Add(Segment1Label_4);
            Controls.Add(Segment1Label_3);
            Controls.Add(Segment1Label_2);
            Controls.Add(Segment1Label_1);
            Controls.Add(lblIssueDate);
            Controls.Add(labelPNR);
            Controls.Add(labelTicketNumber);
            Controls.Add(btnPrint);
            Controls.Add(btnSendTelegram);
            Controls.Add(btnBarcodePrint);
            Controls.Add(pictureBox1);
            Font = CreateFont(9.75F);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4);
            MaximizeBox = false;
            MaximumSize = new Size(800, 600);
            MinimizeBox = false;
            Name = "FrmDMBPopup";
            StartPosition = FormStartPosition.CenterScreen;
            Load += FrmDMBPopup_Load;
            Shown += FrmDMBPopup_Shown;
            ((ISupportInitialize)pictureBox3).EndInit();
            ((ISupportInitialize)pictureBox2).EndInit();
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
