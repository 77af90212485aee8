/*
 * Builds one passenger entry panel and returns it without adding it to any container, so the
 * caller places it. The method creates labels, text and masked boxes, combo boxes and a delete
 * picture, sets each one up, and puts them in fixed cells of a TableLayoutPanel grid. It attaches
 * form handlers for row removal, select-all on focus, drop-down opening, passenger type changes,
 * name capitalization and key filtering. Arguments fill the name, family, title and one combo's
 * text. Both country lists are rebuilt from the runtime's culture data on every call. Layout is
 * suspended on the panel and on the form while this runs, and resumed before the panel is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Drawing.Imaging;
using System.Globalization;

namespace IxvoTro
{
    public partial class TicketPrinterForm : Form
    {
        /// <summary>
        /// Builds one passenger row as a 9-column, 4-row panel. rowNumber is stored on the delete
        /// button and the panel so the row can be found again. Its parity sets the shading, and
        /// with infantCount it gives the number shown. Only name, family, title and Year are read
        /// here.
        /// </summary>
        private TableLayoutPanel BuildTicketRow(int rowNumber ,string name = "", string family = "", string title = "", string airline = "", string Month = "", string Day = "", string Year = "")
        {
            System.Windows.Forms.ComboBox cmbIssuerCountry = new ComboBox();
            TableLayoutPanel tbl = new TableLayoutPanel();
            Label lblRow = new Label();
            Label lblLName = new Label();
            Label lblTName = new Label();
            Label lblCapPas = new Label();
            Label lblTitle = new Label();
            Label lblBirthday = new Label();
            Label lblNotProposed = new Label();
            Label lblNationality = new Label();
            Label lblFlight = new Label();
            Label lblPasNo = new Label();
            Label lblContryPas = new Label();
            System.Windows.Forms.ComboBox cmbNativeCountry = new ComboBox();
            ComboBox cmbTitle = new ComboBox();
            TextBox txtFamily = new TextBox();
            TextBox txtName = new TextBox();
            TextBox txtPassportNo = new TextBox();
            MaskedTextBox txtMonth = new MaskedTextBox();
            MaskedTextBox txtDay = new MaskedTextBox();
            ComboBox cmbNationality = new ComboBox();
            PictureBox picbDelete = new PictureBox();
            TextBox txtParent = new TextBox();
            Label lblParent = new Label();
            // Both suspensions are lifted at the end: the panel resumes and lays out once, and the
            // form resumes without a layout pass.
            tbl.SuspendLayout();
            this.SuspendLayout();
            // This label and txtParent start hidden. They take column 7 of the header row and the
            // input row.
            lblParent.Text = AA.AddCustomerForm.PassengerErrorMustNumber;
            // The last Font argument is the GDI character set: 178, the Arabic set. It is passed
            // to every font here except the row label's.
            lblParent.Font = new System.Drawing.Font("Arial Unicode MS", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            lblParent.Dock = DockStyle.Fill;
            lblParent.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblParent.Visible = false;
            txtParent.Dock = DockStyle.Fill;
            txtParent.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            txtParent.Visible = false;
            // Wrapping the resource in a new Bitmap gives each row its own image object for the
            // delete picture.
            System.Drawing.Bitmap picSel = new System.Drawing.Bitmap(IxvoTro.Properties.Resources.delete);
            picbDelete.Image = picSel;
            // Location and Size values inside the grid are overridden by the TableLayoutPanel,
            // which positions each child by its cell, Dock and Anchor.
            picbDelete.Location = new System.Drawing.Point(158 , 124);
            picbDelete.Name = "picbDelete";
            picbDelete.Size = new System.Drawing.Size(20, 20);
            picbDelete.SizeMode = PictureBoxSizeMode.StretchImage;
            picbDelete.TabIndex = 0;
            picbDelete.TabStop = false;
            // This Tag holds rowNumber as an int, but the panel's Tag holds it as a string. Code
            // comparing the two must convert one side first.
            picbDelete.Tag = rowNumber;
            // RemovePassengerRow receives picbDelete as the sender, so its Tag is the value
            // available to find the row.
            picbDelete.Click += new EventHandler(RemovePassengerRow);
            txtMonth.Dock = DockStyle.Fill;
            txtMonth.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            // The "##" mask takes at most two digits. The month starts empty, while the day below
            // is prefilled.
            txtMonth.Mask = "##";
            txtMonth.Text = "";
            txtMonth.GotFocus += new EventHandler(SelectAllText);
            txtMonth.TabIndex = 15;
            txtDay.Dock = DockStyle.Fill;
            txtDay.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            txtDay.Mask = "##";
            // The day is formatted as two digits under the fa-IR culture's default calendar, so it
            // can differ from the Gregorian day of month. The seventh of a month gives "07", which
            // fits the "##" mask.
            txtDay.Text = DateTime.Now.ToString("dd", CultureInfo.CreateSpecificCulture("fa-IR"));
            txtDay.GotFocus += new EventHandler(SelectAllText);
            txtDay.TabIndex = 21;
            // Append auto-completion over ListItems completes typed text from the country entries
            // added later. IntegralHeight false with MaxDropDownItems 10 limits the open list to
            // about ten rows.
            cmbIssuerCountry.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            cmbIssuerCountry.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cmbIssuerCountry.Dock = DockStyle.Fill;
            cmbIssuerCountry.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            cmbIssuerCountry.FormattingEnabled = true;
            cmbIssuerCountry.Location = new System.Drawing.Point(862, 35);
            cmbIssuerCountry.Margin = new System.Windows.Forms.Padding(4);
            cmbIssuerCountry.Name = "cmbNationality";
            cmbIssuerCountry.Size = new System.Drawing.Size(159, 40);
            cmbIssuerCountry.TabIndex = 19;
            cmbIssuerCountry.IntegralHeight = false;
            cmbIssuerCountry.MaxDropDownItems = 10;
            cmbIssuerCountry.KeyDown += new KeyEventHandler(this.OpenDropDownOnKeyDown);

            // Only even rowNumbers get the Gainsboro background, and odd ones keep the default.
            // Rows 1, 2, 3 give shading on row 2 only, and 0 or -2 are shaded too.
            if (rowNumber % 2 == 0)
            {
                tbl.BackColor = Color.Gainsboro;
            }
            // Nine fixed-width columns. Column 0 holds the delete icon and the row label, and
            // column 8 gets no control.
            tbl.ColumnCount = 9;
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 45F));
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 65F));
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 245F));
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 230F));
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 53F));
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25F));
            // Each header sits directly above its input. Columns 1 to 6 of row 0 head title,
            // family, name, passport number, the four-item combo and the month. Row 2 heads the
            // issuer combo, the native-country combo and the day in row 3. lblCapPas goes in
            // column 3 although it is added before lblTitle in column 2; the cell arguments, not
            // the Add order, decide placement.
            tbl.Controls.Add(picbDelete, 0, 0);
            tbl.Controls.Add(lblLName, 1, 0);
            tbl.Controls.Add(lblCapPas, 3, 0);
            tbl.Controls.Add(lblTitle, 2, 0);
            tbl.Controls.Add(lblBirthday, 4, 0);
            tbl.Controls.Add(lblNationality, 5, 0);
            tbl.Controls.Add(lblNotProposed, 6, 0);
            tbl.Controls.Add(lblRow, 0, 1);
            tbl.Controls.Add(cmbTitle, 1, 1);
            tbl.Controls.Add(txtName, 3, 1);
            tbl.Controls.Add(txtFamily, 2, 1);
            tbl.Controls.Add(txtPassportNo, 4, 1);
            tbl.Controls.Add(cmbNationality, 5, 1);
            tbl.Controls.Add(txtMonth, 6, 1);
            tbl.Controls.Add(lblPasNo, 1, 2);
            tbl.Controls.Add(cmbIssuerCountry, 1, 3);
            tbl.Controls.Add(lblContryPas, 3, 2);
            tbl.Controls.Add(cmbNativeCountry, 3, 3);
            tbl.Controls.Add(lblFlight, 4, 2);
            tbl.Controls.Add(txtDay, 4, 3);
            tbl.Controls.Add(lblParent, 7, 0);
            tbl.Controls.Add(txtParent, 7, 1);
            // Spanning two columns makes the issuer combo and its header each fill columns 1 and
            // 2, giving that combo roughly 310 pixels instead of 65.
            tbl.SetColumnSpan(cmbIssuerCountry, 2);
            tbl.SetColumnSpan(lblPasNo, 2);
            tbl.Location = new System.Drawing.Point(2, 103);
            tbl.Margin = new System.Windows.Forms.Padding(4);
            tbl.Name = "tableLayoutPanel1";
            // The two absolute rows take 32 + 45 = 77 pixels. The two percentage rows split what
            // is left of the 155-pixel height: with about 78 left, that is roughly 31 and 47
            // pixels.
            tbl.RowCount = 4;
            tbl.RowStyles.Add(new RowStyle(SizeType.Percent, 40.25974F));
            tbl.RowStyles.Add(new RowStyle(SizeType.Percent, 59.74026F));
            tbl.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            tbl.RowStyles.Add(new RowStyle(SizeType.Absolute, 45F));
            tbl.Size = new System.Drawing.Size(870, 155);
            tbl.TabIndex = 2;
            tbl.Tag = rowNumber.ToString();

            lblTName.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblTName.AutoSize = true;
            lblTName.Font = new System.Drawing.Font("Arial Unicode MS", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            lblTName.Location = new System.Drawing.Point(51, 0);
            lblTName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblTName.Name = "label2";
            lblTName.Size = new System.Drawing.Size(58, 31);
            lblTName.TabIndex = 1;
            lblTName.Text = "نام";

            // Anchor None with AutoSize centers each header label in its cell rather than
            // stretching it.
            lblLName.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblLName.AutoSize = true;
            lblLName.Font = new System.Drawing.Font("Arial Unicode MS", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            lblLName.Location = new System.Drawing.Point(135, 0);
            lblLName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblLName.Name = "label1";
            lblLName.Size = new System.Drawing.Size(37, 31);
            lblLName.TabIndex = 2;
            lblLName.Text = "نام";

            lblCapPas.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblCapPas.AutoSize = true;
            lblCapPas.Font = new System.Drawing.Font("Arial Unicode MS", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            lblCapPas.Location = new System.Drawing.Point(247, 0);
            lblCapPas.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblCapPas.Name = "label4";
            lblCapPas.Size = new System.Drawing.Size(32, 31);
            lblCapPas.TabIndex = 3;
            lblCapPas.Text = "نوع";

            lblTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblTitle.AutoSize = true;
            lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            lblTitle.Location = new System.Drawing.Point(379, 0);
            lblTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblTitle.Name = "label3";
            lblTitle.Size = new System.Drawing.Size(99, 31);
            lblTitle.TabIndex = 4;
            lblTitle.Text = "عنوان";

            lblBirthday.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblBirthday.AutoSize = true;
            lblBirthday.Font = new System.Drawing.Font("Arial Unicode MS", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            lblBirthday.Location = new System.Drawing.Point(525, 0);
            lblBirthday.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblBirthday.Name = "label6";
            lblBirthday.Size = new System.Drawing.Size(118, 31);
            lblBirthday.TabIndex = 5;
            lblBirthday.Text = "پذيرايي ";

            lblNationality.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblNationality.AutoSize = true;
            lblNationality.Font = new System.Drawing.Font("Arial Unicode MS", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            lblNationality.Location = new System.Drawing.Point(656, 0);
            lblNationality.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblNationality.Name = "label7";
            lblNationality.Size = new System.Drawing.Size(64, 31);
            lblNationality.TabIndex = 6;
            lblNationality.Text = "شماره";

            lblNotProposed.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblNotProposed.AutoSize = true;
            lblNotProposed.Font = new System.Drawing.Font("Arial Unicode MS", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            lblNotProposed.Location = new System.Drawing.Point(751, 0);
            lblNotProposed.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblNotProposed.Name = "label5";
            lblNotProposed.Size = new System.Drawing.Size(83, 31);
            lblNotProposed.TabIndex = 7;
            lblNotProposed.Text = "تخفيف";

            lblFlight.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblFlight.AutoSize = true;
            lblFlight.Font = new System.Drawing.Font("Arial Unicode MS", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            lblFlight.Location = new System.Drawing.Point(747, 77);
            lblFlight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblFlight.Name = "la";
            lblFlight.Size = new System.Drawing.Size(92, 32);
            lblFlight.TabIndex = 16;
            lblFlight.Text = "پرواز";

            lblPasNo.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblPasNo.AutoSize = true;
            lblPasNo.Font = new System.Drawing.Font("Arial Unicode MS", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            lblPasNo.Location = new System.Drawing.Point(877, 0);
            lblPasNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblPasNo.Name = "label1";
            lblPasNo.Size = new System.Drawing.Size(130, 31);
            lblPasNo.TabIndex = 18;
            lblPasNo.Text = "شماره پاسپورت";

            lblContryPas.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblContryPas.AutoSize = true;
            lblContryPas.Font = new System.Drawing.Font("Arial Unicode MS", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            lblContryPas.Location = new System.Drawing.Point(918, 77);
            lblContryPas.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblContryPas.Name = "label17";
            lblContryPas.Size = new System.Drawing.Size(48, 32);
            lblContryPas.TabIndex = 20;
            lblContryPas.Text = "ملیت ";

            // The row label fills its cell under the delete icon, so the passenger number lines up
            // with the inputs of row 1.
            lblRow.Dock = DockStyle.Fill;
            lblRow.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblRow.Location = new System.Drawing.Point(195, 46);
            lblRow.Margin = new System.Windows.Forms.Padding(4);
            lblRow.Size = new System.Drawing.Size(137, 39);
            lblRow.TabIndex = 8;
            // The number shown is rowNumber minus infantCount, so it can differ from the number in
            // the Tags. For example, rowNumber 5 with infantCount 1 shows 4.
            lblRow.Text = "مسافر شماره " + (rowNumber - infantCount);
            // A non-empty name disables the row label.
            if (!string.IsNullOrEmpty(name))
            {
                lblRow.Enabled = false;
            }
            // The title combo keeps left-to-right layout and the light yellow background shared
            // with the name and family boxes; the passport box below is white.
            cmbTitle.Dock = DockStyle.Fill;
            cmbTitle.DropDownWidth = 60;
            cmbTitle.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            cmbTitle.FormattingEnabled = true;
            // Item order matters: index 0 is the default title when title is empty.
            cmbTitle.Items.AddRange(new object[] { "آقای", "خانم", "کودک" });
            cmbTitle.BackColor = Color.LightGoldenrodYellow;
            cmbTitle.Location = new System.Drawing.Point(121, 35);
            cmbTitle.Margin = new System.Windows.Forms.Padding(4);
            cmbTitle.Name = "comboBox3";
            cmbTitle.RightToLeft = System.Windows.Forms.RightToLeft.No;
            cmbTitle.Size = new System.Drawing.Size(66, 40);
            cmbTitle.TabIndex = 10;
            // The handler is attached before the default title is set below, so
            // OnPassengerTypeChanged can run while this panel has no parent yet.
            cmbTitle.SelectedIndexChanged += new EventHandler(this.OnPassengerTypeChanged);
            // OpenDropDownOnEnter runs when the title combo gains focus. The country combos
            // instead use OpenDropDownOnKeyDown on a key press.
            cmbTitle.GotFocus += new EventHandler(this.OpenDropDownOnEnter);

            // An empty title selects the first item. "Mr" is mapped to the first item's text. Any
            // other value is written as text whether or not it matches an item.
            if (string.IsNullOrEmpty(title))
                cmbTitle.SelectedIndex = 0;
            else if (title == "آقای" || title=="Mr")
                cmbTitle.SelectedText = "آقای";
            else
                cmbTitle.SelectedText = title;
            
            // Within the panel, tab order follows TabIndex: title 10, family 11, name 12, passport
            // 13, the four-item combo 14, month 15, issuer 19, native country 20, day 21. The
            // delete picture has TabStop off.
            txtName.Dock = DockStyle.Fill;
            txtName.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            txtName.Location = new System.Drawing.Point(195, 35);
            txtName.Margin = new System.Windows.Forms.Padding(4);
            txtName.Name = "textBox1";
            txtName.Size = new System.Drawing.Size(137, 39);
            txtName.TabIndex = 12;
            txtName.Focus();
            txtName.BackColor = Color.LightGoldenrodYellow;

            // txtName and txtFamily share the NameBoxKeyPress filter. Only txtName also
            // gets CapitalizeFirstLetter on every text change.
            txtName.TextChanged +=new EventHandler(this.CapitalizeFirstLetter);
            txtName.KeyPress +=new KeyPressEventHandler(this.NameBoxKeyPress);
            txtName.Text = name;

            txtFamily.Dock = DockStyle.Fill;
            txtFamily.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            txtFamily.Location = new System.Drawing.Point(340, 35);
            txtFamily.Margin = new System.Windows.Forms.Padding(4);
            txtFamily.Name = "textBox2";
            txtFamily.Size = new System.Drawing.Size(177, 39);
            txtFamily.TabIndex = 11;
            // Family text is assigned before its KeyPress filter is attached, which has no effect
            // because programmatic text never raises KeyPress.
            txtFamily.Text = family;
            txtFamily.BackColor = Color.LightGoldenrodYellow;
            txtFamily.KeyPress += new KeyPressEventHandler(this.NameBoxKeyPress);

            txtPassportNo.Dock = DockStyle.Fill;
            txtPassportNo.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            txtPassportNo.Location = new System.Drawing.Point(525, 35);
            txtPassportNo.Margin = new System.Windows.Forms.Padding(4);
            txtPassportNo.Name = "textBox4";
            txtPassportNo.Size = new System.Drawing.Size(119, 39);
            txtPassportNo.TabIndex = 13;
            txtPassportNo.BackColor = System.Drawing.Color.White;
            
            cmbNationality.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            cmbNationality.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cmbNationality.Dock = DockStyle.Fill;
            cmbNationality.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            cmbNationality.FormattingEnabled = true;
            // Index 0 is selected first, so the combo shows the first item unless Year replaces
            // its text below.
            cmbNationality.Items.AddRange(new object[] {
                    "شخصی",
                    "ملی",
                    "گذرنامه",
                    "ژوه"});
            cmbNationality.Location = new System.Drawing.Point(652, 35);
            cmbNationality.Margin = new System.Windows.Forms.Padding(4);
            cmbNationality.Name = "cmbNationality";
            cmbNationality.Size = new System.Drawing.Size(72, 40);
            cmbNationality.TabIndex = 14;
            cmbNationality.SelectedIndex = 0;

            // Year is trimmed before use. " X " becomes "X". A Year of only spaces passes the
            // check but trims to "" and so clears the combo's text. A value matching none of the
            // four items still appears as free text.
            if (!string.IsNullOrEmpty(Year))
            {
                cmbNationality.Text = Year.Trim();
            }

            cmbNativeCountry.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            cmbNativeCountry.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cmbNativeCountry.Dock = DockStyle.Fill;
            cmbNativeCountry.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            cmbNativeCountry.FormattingEnabled = true;
            cmbNativeCountry.Location = new System.Drawing.Point(862, 113);
            cmbNativeCountry.Margin = new System.Windows.Forms.Padding(4);
            cmbNativeCountry.Name = "cmbCapPass";
            cmbNativeCountry.Size = new System.Drawing.Size(159, 40);
            cmbNativeCountry.TabIndex = 20;
            cmbNativeCountry.IntegralHeight = false;
            cmbNativeCountry.MaxDropDownItems = 10;
            // Every specific culture is mapped to its region, and entries are written as
            // three-letter code, a dot, three spaces and the English name, for example "USA.
            // United States" for en-US. Many cultures share one region, so the Contains check
            // keeps a single entry for each region.
            List<string> allCountries = new List<string>();

            foreach (CultureInfo cultureInfo in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
            {
                RegionInfo region = new RegionInfo(cultureInfo.Name);
                string entry = region.ThreeLetterISORegionName + ".   " + region.EnglishName;
                if (!allCountries.Contains(entry))
                {
                    allCountries.Add(entry);
                }
            }
            // Sorting whole entries orders the list by the three-letter code, since each entry
            // starts with it.
            allCountries.Sort();
            // Each combo gets its own array from a separate ToArray call, so adding to one list
            // does not change the other.
            cmbIssuerCountry.Items.AddRange(allCountries.ToArray());
            cmbNativeCountry.Items.AddRange(allCountries.ToArray());
            // "None" cannot equal any entry, since every entry holds the code, dot and spaces
            // form. It therefore starts as placeholder text, not as a chosen country.
            cmbIssuerCountry.SelectedText = "None";
            cmbNativeCountry.SelectedText = "None";
            cmbIssuerCountry.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            cmbNativeCountry.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            // The native-country combo gets the KeyDown handler only here, while the issuer combo
            // got the same handler during its first setup.
            cmbNativeCountry.KeyDown += new KeyEventHandler(this.OpenDropDownOnKeyDown);
            cmbIssuerCountry.TabIndex = 19;
            // ResumeLayout(false) followed by PerformLayout lays out all children of the panel in
            // one pass, after every control and cell has been set.
            tbl.ResumeLayout(false);
            tbl.PerformLayout();
            this.ResumeLayout(false);
            // The returned panel has no parent yet. Its Tag string and the delete picture's int
            // Tag both carry rowNumber for whoever adds and later removes it.
            return tbl;
        }

    }

}
