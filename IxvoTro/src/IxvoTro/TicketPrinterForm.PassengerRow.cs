/*
 * Builds the passenger rows of the ticket printer form and handles two of their events. CreateRow
 * builds one TableLayoutPanel with a caption row and an input row, hooks its inputs to shared form
 * handlers, and stores the row number in the Tag of several controls. ValidateDateLeave and
 * ShowRowStatus cast their sender, read that Tag, subtract one to pick the row out of
 * passengerPanel.Controls, and then read sibling inputs by their index in the row's Controls. The
 * Add order in CreateRow and the position of each row in passengerPanel must therefore stay in
 * step with these lookups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using JalbevikTicketParsing;
namespace IxvoTro
{
    public partial class TicketPrinterForm : Form
    {
        /// <summary>
        /// Builds one passenger row as a two-row TableLayoutPanel: captions on top, inputs below. i
        /// is the row number and goes into the Tag values used to find this row again. Each
        /// optional argument, when not empty, pre-fills the control of the same name.
        /// </summary>
        private TableLayoutPanel CreateRow(int i, string name = "", string family = "", string ageType = "", string airline = "", string nationalCode = "", string birthdate = "", string sex = "")
        {
            TableLayoutPanel rowPanel = new TableLayoutPanel() { };
            TextBox familyBox = new TextBox();
            Label nameLabel = new Label() { };
            Label familyLabel = new Label() { };
            Label nationalCodeLabel = new Label() { };
            TextBox nationalCodeBox = new TextBox() { };
            Label rowLabel = new Label() { };
            ComboBox ageTypeBox = new ComboBox() { };
            TextBox nameBox = new TextBox() { };
            TextBox timeT = new TextBox() { };
            Label birthdateLabel = new Label() { };
            Label airlineLabel = new Label() { };
            ComboBox airlineBox = new ComboBox();
            Label sexLabel = new Label();
            ComboBox sexBox = new ComboBox();
            Label ageTypeLabel = new Label() { };
            DateTimePicker dateTimePickerT = new DateTimePicker();
            PictureBox deleteIcon = new PictureBox() { };
            MaskedTextBox birthdateBox = new MaskedTextBox() { };
            TextBox parentBox = new TextBox();
            Label parentLabel = new Label();
            // Layout is suspended on both the row and the form while dozens of properties are set.
            // The matching ResumeLayout calls at the end let layout run once instead of after
            // every change.
            rowPanel.SuspendLayout();
            this.SuspendLayout();
            //
            //rowPanel
            //
            if (i % 2 == 0)
            {
                // Rows alternate colours by parity. With i = 2 the row is grey, and with i = 3 it
                // keeps the default background.
                rowPanel.BackColor = Color.Gainsboro;
            }
            // The eight absolute widths add up to 858 pixels (45+65+245+230+100+53+90+30), which
            // leaves 12 pixels inside the 870-pixel-wide panel set below.
            rowPanel.ColumnCount = 8;
            rowPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 45F));
            rowPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 65F));
            rowPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 245F));
            rowPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 230F));
            rowPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            rowPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 53F));
            rowPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            rowPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            // The order of these Add calls fixes each control's index in Controls, and the
            // handlers read controls back by that index. Controls[8] is ageTypeBox, Controls[9] is
            // nameBox and Controls[10] is familyBox. Inserting or reordering an Add shifts those
            // indices.
            rowPanel.Controls.Add(deleteIcon, 0, 0);
            rowPanel.Controls.Add(ageTypeLabel, 1, 0);
            // nameLabel is placed in column 3 and familyLabel in column 2, and the boxes below
            // follow the same placement. Grid position and Controls index are therefore
            // independent: nameBox sits in column 3 but is Controls[9].
            rowPanel.Controls.Add(nameLabel, 3, 0);
            rowPanel.Controls.Add(familyLabel, 2, 0);
            rowPanel.Controls.Add(nationalCodeLabel, 4, 0);
            rowPanel.Controls.Add(sexLabel, 5, 0);
            rowPanel.Controls.Add(birthdateLabel, 6, 0);
            // The second grid row starts here, so rowLabel sits under deleteIcon in column 0.
            // Counting from deleteIcon as Controls[0], this Add makes rowLabel Controls[7].
            rowPanel.Controls.Add(rowLabel, 0, 1);
            rowPanel.Controls.Add(ageTypeBox, 1, 1);
            rowPanel.Controls.Add(nameBox, 3, 1);
            rowPanel.Controls.Add(familyBox, 2, 1);
            rowPanel.Controls.Add(nationalCodeBox, 4, 1);
            rowPanel.Controls.Add(sexBox, 5, 1);
            rowPanel.Controls.Add(birthdateBox, 6, 1);
            // parentLabel and parentBox are added last as Controls[14] and Controls[15]. Because
            // of that, the indices 8 to 10 that the handlers rely on stay unchanged.
            rowPanel.Controls.Add(parentLabel, 7, 0);
            rowPanel.Controls.Add(parentBox, 7, 1);
            // Every row gets the same Location and Name whatever i is, so neither tells rows
            // apart. The Tag values set in this method are what identify a row.
            rowPanel.Location = new System.Drawing.Point(2, 104);
            rowPanel.Margin = new Padding(4);
            rowPanel.Name = "tableLayoutPanel1";
            rowPanel.RowCount = 2;
            // The two percentages add up to 100. Of the 95-pixel height, the caption row gets
            // about 42.6 pixels and the input row about 52.4 pixels, before margins.
            rowPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 44.87179F));
            rowPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 55.12821F));
            rowPanel.Size = new System.Drawing.Size(870, 95);
            rowPanel.TabIndex = 6;
            // The panel Tag holds the row number as a string, while deleteIcon and rowLabel hold it
            // as an int.
            rowPanel.Tag = i.ToString();

            // parentLabel and parentBox are created hidden, but column 7 still reserves its 30
            // pixels for them.
            parentLabel.Text = "ملاحظات";
            parentLabel.Size = new Size(32, 36);
            parentLabel.Font = new System.Drawing.Font("b Mitra", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            parentLabel.Dock = DockStyle.Fill;
            parentLabel.Anchor = AnchorStyles.None;
            parentLabel.Visible = false;
            //
            //parentBox
            //
            parentBox.Dock = System.Windows.Forms.DockStyle.Fill;
            parentBox.Font = new System.Drawing.Font("b Mitra", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            parentBox.Visible = false;
            // parentBox uses the same digit-only key filter as nationalCodeBox.
            parentBox.KeyPress += new KeyPressEventHandler(BlockNonDigitKeys);
            //
            //deleteIcon
            //
            Bitmap imgDelete = new Bitmap(IxvoTro.Properties.Resources.delete);
            // deleteIcon is not docked. It keeps its fixed 20 by 20 size, and the image is
            // stretched to fit.
            deleteIcon.Dock = DockStyle.None;
            deleteIcon.Image = imgDelete;
            deleteIcon.Location = new System.Drawing.Point(158, 124);
            deleteIcon.Name = "PicBoxMinus";
            deleteIcon.Size = new System.Drawing.Size(20, 20);
            deleteIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            deleteIcon.TabIndex = 1;
            deleteIcon.TabStop = false;
            deleteIcon.Tag = i;
            // Clicking the icon raises RemovePassengerRow with deleteIcon as the sender, and its
            // int Tag carries this row's number.
            deleteIcon.Click += new EventHandler(RemovePassengerRow);
            //
            //birthdateBox
            //
            birthdateBox.Dock = System.Windows.Forms.DockStyle.Fill;
            birthdateBox.Font = new System.Drawing.Font("b Mitra", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            // Each 0 in the mask is a required digit and the colon is a literal. Assigning "0000"
            // at the next lines fills all four digit positions, so the box shows 00:00.
            birthdateBox.Mask = "00:00";
            birthdateBox.Name = "maskedTextBox1";
            birthdateBox.Size = new System.Drawing.Size(55, 20);
            birthdateBox.TabIndex = 15;
            birthdateBox.Text = "0000";
            // Entering the box by mouse and entering it by keyboard both run the same
            // SelectAllText handler.
            birthdateBox.Click += new EventHandler(SelectAllText);
            birthdateBox.GotFocus += new EventHandler(SelectAllText);
            // On Leave, ValidateDateLeave may recolour this box, using the row found through the
            // Tag set just below.
            birthdateBox.Leave += new EventHandler(ValidateDateLeave);
            birthdateBox.Enabled = true;
            // ValidateDateLeave finds the row by this Tag.
            birthdateBox.Tag = i;
            if (!string.IsNullOrEmpty(birthdate))
            {
                // A supplied birthdate value replaces the 0000 default in the masked box.
                birthdateBox.Text = birthdate;
            }
            //
            //timeT
            //
            timeT.Dock = System.Windows.Forms.DockStyle.Fill;
            timeT.Font = new System.Drawing.Font("b Mitra", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            // The "hh" format uses a 12-hour clock. At 14:05 the box therefore reads "0205", not
            // "1405".
            timeT.Text = DateTime.Now.ToString("hhmm");
            timeT.Click += new EventHandler(SelectAllText);
            timeT.KeyDown += new KeyEventHandler(PickEnglishDate);
            timeT.TabIndex = 15;
            //
            //nameBox
            //
            nameBox.Dock = System.Windows.Forms.DockStyle.Fill;
            nameBox.Font = new System.Drawing.Font("b Mitra", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            nameBox.Location = new System.Drawing.Point(195, 46);
            nameBox.Margin = new System.Windows.Forms.Padding(4);
            nameBox.Name = StringTable.GetString(3137);
            nameBox.Size = new System.Drawing.Size(137, 39);
            nameBox.TabIndex = 13;
            nameBox.Focus();
            nameBox.BackColor = Color.LightGoldenrodYellow;
            nameBox.KeyPress += new KeyPressEventHandler(NameBoxKeyPress);
            nameBox.GotFocus += new EventHandler(OnRowBoxGotFocus);
            // A supplied name locks nameBox only when isAutoLoad is set. The Text assignment after
            // this check runs in every case, so an empty name leaves the box empty and editable.
            if (!string.IsNullOrEmpty(name) && isAutoLoad)
            {
                nameBox.Enabled = false;
            }
            nameBox.Text = name;
            //
            //ageTypeBox
            //
            ageTypeBox.BackColor = Color.LightGoldenrodYellow;
            ageTypeBox.Dock = System.Windows.Forms.DockStyle.Fill;
            ageTypeBox.Font = new System.Drawing.Font("b Mitra", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            ageTypeBox.FormattingEnabled = true;
            // ValidateDateLeave compares the passenger type's text against GetString(1000) and
            // GetString(1007), which are the second and third items here. The literal first item
            // matches neither check there, so it falls through to the white branch.
            ageTypeBox.Items.AddRange(new object[] {
                "ازهمراه سوار شده",
                StringTable.GetString(1000),
                StringTable.GetString(1007)});
            ageTypeBox.Location = new System.Drawing.Point(121, 46);
            ageTypeBox.Margin = new System.Windows.Forms.Padding(4);
            ageTypeBox.Name = "combobox1";
            ageTypeBox.Size = new System.Drawing.Size(66, 40);
            ageTypeBox.TabIndex = 11;
            // OnPassengerTypeChanged runs both when the box gains focus and when its selection
            // changes. Gaining focus alone is enough to run it.
            ageTypeBox.GotFocus += new EventHandler(OnPassengerTypeChanged);
            ageTypeBox.LostFocus += new EventHandler(CloseRowDropDown);
            ageTypeBox.SelectedIndexChanged += new EventHandler(OnPassengerTypeChanged);
            // With no ageType, the first item is selected. A value starting with "از" is
            // mapped to that first item's full text; any other value is applied as the selected
            // text.
            if (string.IsNullOrEmpty(ageType))
            {
                ageTypeBox.SelectedIndex = 0;
            }
            else
            {
                if (ageType.StartsWith("از"))
                    ageTypeBox.SelectedText = "ازهمراه سوار شده";
                else
                    ageTypeBox.SelectedText = ageType;
                // The lock applies only inside the else branch, so a row built with an empty
                // ageType is never disabled, even under auto-load.
                if (isAutoLoad)
                    ageTypeBox.Enabled = false;
            }
            //
            //familyBox
            //
            familyBox.BackColor = Color.LightGoldenrodYellow;
            familyBox.Dock = System.Windows.Forms.DockStyle.Fill;
            familyBox.Font = new System.Drawing.Font("b Mitra", 11.25F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            familyBox.Location = new System.Drawing.Point(340, 46);
            familyBox.Margin = new System.Windows.Forms.Padding(4);
            familyBox.Name = "Num";
            familyBox.Size = new System.Drawing.Size(177, 39);
            familyBox.TabIndex = 12;
            nameBox.BackColor = Color.LightGoldenrodYellow;
            // familyBox shares NameBoxKeyPress and OnRowBoxGotFocus with nameBox, so key filtering
            // and focus handling are the same for both boxes.
            familyBox.KeyPress += new KeyPressEventHandler(NameBoxKeyPress);
            familyBox.GotFocus += new EventHandler(OnRowBoxGotFocus);
            // Same rule as nameBox: a pre-filled family field is locked only under auto-load.
            if (!string.IsNullOrEmpty(family) && isAutoLoad)
            {
                familyBox.Enabled = false;
            }
            familyBox.Text = family;
            //
            //nameLabel
            //
            nameLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            // With AutoSize on and Anchor set to None, each caption is sized to its text and
            // centred in its table cell. The Size values assigned afterwards are then recomputed
            // from the text.
            nameLabel.AutoSize = true;
            nameLabel.Font = new System.Drawing.Font("b Mitra", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            nameLabel.Location = new System.Drawing.Point(247, 3);
            nameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            nameLabel.Name = "label8";
            nameLabel.Size = new System.Drawing.Size(32, 36);
            nameLabel.TabIndex = 3;
            nameLabel.Text = "ش.همراه";
            //
            //familyLabel
            //
            familyLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            familyLabel.AutoSize = true;
            familyLabel.Font = new System.Drawing.Font("b Mitra", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            familyLabel.Location = new System.Drawing.Point(379, 3);
            familyLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            familyLabel.Name = "label7";
            familyLabel.Size = new System.Drawing.Size(99, 36);
            familyLabel.TabIndex = 4;
            familyLabel.Text = "بارکدکارت";
            //
            //nationalCodeLabel
            //
            nationalCodeLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            nationalCodeLabel.AutoSize = true;
            nationalCodeLabel.Font = new System.Drawing.Font("b Mitra", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            nationalCodeLabel.Location = new System.Drawing.Point(543, 3);
            nationalCodeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            nationalCodeLabel.Name = "label6";
            nationalCodeLabel.Size = new System.Drawing.Size(83, 36);
            nationalCodeLabel.TabIndex = 6;
            nationalCodeLabel.Text = "ساعت تردد";
            //
            //nationalCodeBox
            //
            nationalCodeBox.Dock = System.Windows.Forms.DockStyle.Fill;
            nationalCodeBox.Font = new System.Drawing.Font("b Mitra", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            nationalCodeBox.Location = new System.Drawing.Point(525, 46);
            nationalCodeBox.Margin = new System.Windows.Forms.Padding(4);
            nationalCodeBox.Name = "num";
            nationalCodeBox.Size = new System.Drawing.Size(119, 39);
            nationalCodeBox.TabIndex = 14;
            // MaxLength caps what the user types at 10 characters. With BlockNonDigitKeys wired
            // below, that allows at most ten typed digits. The Text assignment further down is not
            // cut by MaxLength.
            nationalCodeBox.MaxLength = 10;
            // Leaving the box runs ValidateNationalCode, and gaining focus runs ShowRowStatus.
            // ShowRowStatus needs the Tag assigned on the next line to locate the row.
            nationalCodeBox.Leave += new EventHandler(ValidateNationalCode);
            nationalCodeBox.GotFocus += new EventHandler(ShowRowStatus);
            nationalCodeBox.Tag = i;
            nationalCodeBox.KeyPress += new KeyPressEventHandler(BlockNonDigitKeys);
            if (!string.IsNullOrEmpty(nationalCode))
            {
                // The nationalCode argument fills nationalCodeBox, trimmed of surrounding spaces.
                nationalCodeBox.Text = nationalCode.Trim();
            }
            //
            //rowLabel
            //
            rowLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            rowLabel.Font = new System.Drawing.Font("b Mitra", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowLabel.Location = new System.Drawing.Point(195, 46);
            rowLabel.Margin = new System.Windows.Forms.Padding(4);
            rowLabel.Size = new System.Drawing.Size(137, 39);
            rowLabel.TabIndex = 9;
            // The caption number subtracts infantCount from i. With i = 5 and infantCount = 2, the
            // label shows 3 after the prefix.
            rowLabel.Text = "تردد " + (i - infantCount);
            rowLabel.Tag = i;
            // A row that arrived with a name value has its caption label disabled.
            if (!string.IsNullOrEmpty(name))
            {
                rowLabel.Enabled = false;
            }
            //
            //ageTypeLabel
            //
            ageTypeLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            ageTypeLabel.AutoSize = true;
            ageTypeLabel.Font = new System.Drawing.Font("b Mitra", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            ageTypeLabel.Location = new System.Drawing.Point(135, 3);
            ageTypeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            ageTypeLabel.Name = StringTable.GetString(4436);
            ageTypeLabel.Size = new System.Drawing.Size(37, 36);
            ageTypeLabel.TabIndex = 2;
            ageTypeLabel.Text = StringTable.GetString(20562);
            //
            //airlineLabel
            //
            airlineLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            airlineLabel.AutoSize = true;
            airlineLabel.Font = new System.Drawing.Font("b Mitra", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            airlineLabel.Location = new System.Drawing.Point(51, 3);
            airlineLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            airlineLabel.Name = StringTable.GetString(3885);
            airlineLabel.Size = new System.Drawing.Size(58, 36);
            airlineLabel.TabIndex = 1;
            airlineLabel.Text = StringTable.GetString(20569);
            //
            //airlineBox
            //
            airlineBox.Dock = System.Windows.Forms.DockStyle.Left;
            airlineBox.Font = new System.Drawing.Font("b Mitra", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            airlineBox.FormattingEnabled = true;
            airlineBox.Items.AddRange(new object[] {
                StringTable.GetString(4536),
                StringTable.GetString(4541),
                StringTable.GetString(4566),
                StringTable.GetString(4546),
                StringTable.GetString(4551),
                StringTable.GetString(4556),
                StringTable.GetString(4561)});
            airlineBox.Location = new System.Drawing.Point(48, 46);
            airlineBox.Margin = new System.Windows.Forms.Padding(4);
            airlineBox.Name = "type";
            airlineBox.Size = new System.Drawing.Size(40, 40);
            airlineBox.TabIndex = 10;
            airlineBox.SelectedIndexChanged += new EventHandler(OnAirlineSelected);
            // The default and lock pattern here is the same as for ageTypeBox: index 0 when
            // airline is empty, otherwise the value goes into SelectedText. The box is disabled
            // only when isAutoLoad is set.
            if (string.IsNullOrEmpty(airline))
            {
                airlineBox.SelectedIndex = 0;
            }
            else
            {
                airlineBox.SelectedText = airline;
                if (isAutoLoad) airlineBox.Enabled = false;
            }
            //
            //sexLabel
            //
            sexLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            sexLabel.AutoSize = true;
            sexLabel.Font = new System.Drawing.Font("b Mitra", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            sexLabel.Location = new System.Drawing.Point(656, 3);
            sexLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            sexLabel.Name = "label5";
            sexLabel.Size = new System.Drawing.Size(64, 36);
            sexLabel.TabIndex = 7;
            sexLabel.Text = "ترانسير";
            //
            //sexBox
            //
            sexBox.AutoCompleteMode = AutoCompleteMode.Append;
            sexBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            sexBox.Font = new System.Drawing.Font("b Mitra", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            sexBox.FormattingEnabled = true;
            sexBox.Items.AddRange(new object[] {
                StringTable.GetString(20614),
                StringTable.GetString(20617),
                StringTable.GetString(20620),
                StringTable.GetString(20625)});
            sexBox.Location = new System.Drawing.Point(652, 46);
            sexBox.Margin = new System.Windows.Forms.Padding(4);
            sexBox.Name = "fortransinout";
            sexBox.Size = new System.Drawing.Size(72, 40);
            sexBox.TabIndex = 14;
            // The first item is the default. A non-empty sex argument then overrides it with its
            // trimmed text.
            sexBox.SelectedIndex = 0;
            if (!string.IsNullOrEmpty(sex))
            {
                sexBox.Text = sex.Trim();
            }
            //
            //birthdateLabel
            //
            birthdateLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            birthdateLabel.AutoSize = true;
            birthdateLabel.Font = new System.Drawing.Font("b Mitra", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            birthdateLabel.Location = new System.Drawing.Point(752, 3);
            birthdateLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            birthdateLabel.Name = "label4";
            birthdateLabel.Size = new System.Drawing.Size(83, 36);
            birthdateLabel.TabIndex = 8;
            birthdateLabel.Text = "شماره تردد";
            birthdateLabel.Enabled = true;
            //
            //dateTimePickerT
            //
            dateTimePickerT.Font = new System.Drawing.Font("b Mitra", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            dateTimePickerT.Format = DateTimePickerFormat.Short;
            dateTimePickerT.Location = new System.Drawing.Point(732, 46);
            dateTimePickerT.Margin = new System.Windows.Forms.Padding(4);
            dateTimePickerT.Name = "dateTimePicker1";
            dateTimePickerT.Size = new System.Drawing.Size(121, 39);
            dateTimePickerT.TabIndex = 3;
            // The row is resumed without an immediate layout, and PerformLayout then lays it out
            // once. The form is resumed without forcing a layout pass.
            rowPanel.ResumeLayout(false);
            rowPanel.PerformLayout();
            this.ResumeLayout(false);
            // The panel is returned without a parent. The handlers look a row up at
            // passengerPanel.Controls[Tag - 1], so a row built with i must end up at index i - 1
            // there to be found.
            return rowPanel;

        }

        /// <summary>
        /// Recolours a row's date box on Leave. It does this only when the form-level airline and
        /// date inputs allow an age check, and then it compares the months between the two dates
        /// with the limits for the row's passenger type.
        /// </summary>
        private void ValidateDateLeave(object sender, EventArgs e)
        {
            // months stays 0 and the box colour is left as it was unless every condition in the
            // check below holds.
            int months = 0;
            MaskedTextBox dateBox = (MaskedTextBox)sender;
            // The box's Tag is the 1-based row number, so the row sits at Tag - 1 in
            // passengerPanel. Controls[8] within the row is ageTypeBox, the passenger type.
            ComboBox passengerType = (ComboBox)passengerPanel.Controls[int.Parse(dateBox.Tag.ToString()) - 1].Controls[8];
            // The conditions are checked left to right and stop at the first false one. They read
            // the form's airlineComboBox, not this row's airlineBox. dateMaskBox must have exactly
            // eight characters once "_" placeholders are removed and the text is trimmed, and it
            // must be visible.
            if (airlineComboBox.Text.StartsWith(StringTable.GetString(4536)) && dateMaskBox.Text.Trim().Replace("_", "").Length == 8 && dateMaskBox.Visible)
            {
                // The row's date is converted from the slash-separated form to YYYYMMDD. The
                // form's date is converted from YYYYMMDD to the Shamsi form, and both are passed
                // to MonthsBetween.
                months = MonthsBetween(FPSLibrary.Date.DateFormater(dateBox.Text.Trim(), FPSLibrary.Date.DateFormat.SLASHSEPERATED, FPSLibrary.Date.DateFormat.YYYYMMDD),
                    FPSLibrary.Date.DateFormater(dateMaskBox.Text.Replace("_", "").Trim(), FPSLibrary.Date.DateFormat.YYYYMMDD, FPSLibrary.Date.DateFormat.Shamsi));
                // A type starting with GetString(1007) is flagged above 23 months. A type starting
                // with GetString(1000) is flagged outside 24 to 143 months. For example, 30 months
                // under the 1000 type turns white, while 150 months under it turns pink.
                if (passengerType.Text.StartsWith(StringTable.GetString(1007)) && months > 23)
                {
                    dateBox.BackColor = Color.FromArgb(255, 192, 192);
                }
                else if (passengerType.Text.StartsWith(StringTable.GetString(1000)) && (months < 24 || months > 143))
                {
                    dateBox.BackColor = Color.FromArgb(255, 192, 192);
                }
                else
                {
                    // White is also the result for any other passenger type text, such as the
                    // literal first item. It also restores the colour of a box flagged on an
                    // earlier Leave.
                    dateBox.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Puts "family_name" for the focused row into the status bar, with both values
        /// passed through ToValidName.
        /// </summary>
        private void ShowRowStatus(object sender, EventArgs e)
        {
            // Any exception, such as a Tag that does not parse, an index out of range or a failed
            // cast, is swallowed here, and the status bar keeps its previous text.
            try
            {
                TextBox codeBox = (TextBox)sender;
                // The sender's Tag minus one gives the row's index, so a Tag of 3 reads
                // passengerPanel.Controls[2]. The status text is the family text, then an
                // underscore, then the name text, each trimmed before it goes through ToValidName.
                TableLayoutPanel row = (TableLayoutPanel)passengerPanel.Controls[int.Parse(codeBox.Tag.ToString()) - 1];

                // Controls[10] is familyBox and Controls[9] is nameBox, following the order in
                // which CreateRow added them.
                statusBar.Text = ToValidName(row.Controls[10].Text.Trim()) + "_" + ToValidName(((TextBox)row.Controls[9]).Text.Trim());
            }
            catch { }
        }
    }
}
