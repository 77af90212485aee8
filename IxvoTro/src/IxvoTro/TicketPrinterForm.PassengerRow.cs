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
        /// optional argument, when not empty, pre-fills the control noted at its step, so the
        /// argument names do not match the fields they fill.
        /// </summary>
        private TableLayoutPanel CreateRow(int i, string num = "", string cartnum = "", string cartbarcode = "", string time = "", string type = "", string fortransinout = "", string date = "")
        {
            TableLayoutPanel tableLayoutPanel1 = new TableLayoutPanel() { };
            TextBox CartBarcodeT = new TextBox();
            Label label1 = new Label() { };
            Label label4 = new Label() { };
            Label label3 = new Label() { };
            TextBox CartNum = new TextBox() { };
            Label label2 = new Label() { };
            ComboBox comboBox1 = new ComboBox() { };
            TextBox numT = new TextBox() { };
            TextBox timeT = new TextBox() { };
            Label labelnum = new Label() { };
            Label labeltype = new Label() { };
            ComboBox typeCB = new ComboBox();
            Label labelfortransinout = new Label();
            ComboBox fortransinoutCB = new ComboBox();
            Label labelnumdesc = new Label() { };
            DateTimePicker dateTimePickerT = new DateTimePicker();
            PictureBox PicBoxMinus = new PictureBox() { };
            MaskedTextBox timeT2 = new MaskedTextBox() { };
            TextBox remarks = new TextBox();
            Label labelremark = new Label();
            // Layout is suspended on both the row panel and the form while the controls are
            // configured, so the grid is not re-laid out after every property change.
            tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            //
            //tableLayoutPanel1
            //
            if (i % 2 == 0)
            {
                // Even row numbers get a grey background, so neighbouring rows alternate in
                // colour.
                tableLayoutPanel1.BackColor = Color.Gainsboro;
            }
            // The eight absolute widths add up to 858 pixels, which fits inside the 870-pixel
            // panel width set below.
            tableLayoutPanel1.ColumnCount = 8;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 45F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 65F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 245F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 230F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 53F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            // The order of these Add calls fixes each control's index in Controls, and the
            // handlers read controls back by that index. Controls[8] is comboBox1, Controls[9] is
            // numT and Controls[10] is CartBarcodeT. Inserting or reordering an Add shifts those
            // indices.
            tableLayoutPanel1.Controls.Add(PicBoxMinus, 0, 0);
            tableLayoutPanel1.Controls.Add(labelnumdesc, 1, 0);
            tableLayoutPanel1.Controls.Add(label1, 3, 0);
            tableLayoutPanel1.Controls.Add(label4, 2, 0);
            tableLayoutPanel1.Controls.Add(label3, 4, 0);
            tableLayoutPanel1.Controls.Add(labelfortransinout, 5, 0);
            tableLayoutPanel1.Controls.Add(labelnum, 6, 0);
            tableLayoutPanel1.Controls.Add(label2, 0, 1);
            tableLayoutPanel1.Controls.Add(comboBox1, 1, 1);
            tableLayoutPanel1.Controls.Add(numT, 3, 1);
            tableLayoutPanel1.Controls.Add(CartBarcodeT, 2, 1);
            tableLayoutPanel1.Controls.Add(CartNum, 4, 1);
            tableLayoutPanel1.Controls.Add(fortransinoutCB, 5, 1);
            tableLayoutPanel1.Controls.Add(timeT2, 6, 1);
            tableLayoutPanel1.Controls.Add(labelremark, 7, 0);
            tableLayoutPanel1.Controls.Add(remarks, 7, 1);
            tableLayoutPanel1.Location = new System.Drawing.Point(2, 104);
            tableLayoutPanel1.Margin = new Padding(4);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            // The two percentages add up to 100, so the caption row gets about 45% of the 95-pixel
            // height and the input row gets the rest.
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 44.87179F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 55.12821F));
            tableLayoutPanel1.Size = new System.Drawing.Size(870, 95);
            tableLayoutPanel1.TabIndex = 6;
            // The panel Tag holds the row number as a string, while PicBoxMinus and label2 hold it
            // as an int.
            tableLayoutPanel1.Tag = i.ToString();

            labelremark.Text = "ملاحظات";
            labelremark.Size = new Size(32, 36);
            labelremark.Font = new System.Drawing.Font("b Mitra", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            labelremark.Dock = DockStyle.Fill;
            labelremark.Anchor = AnchorStyles.None;
            labelremark.Visible = false;
            //
            //remarks
            //
            remarks.Dock = System.Windows.Forms.DockStyle.Fill;
            remarks.Font = new System.Drawing.Font("b Mitra", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            remarks.Visible = false;
            // Remarks uses the same digit-only key filter as CartNum.
            remarks.KeyPress += new KeyPressEventHandler(BlockNonDigitKeys);
            //
            //PicBoxMinus
            //
            Bitmap imgDelete = new Bitmap(IxvoTro.Properties.Resources.delete);
            PicBoxMinus.Dock = DockStyle.None;
            PicBoxMinus.Image = imgDelete;
            PicBoxMinus.Location = new System.Drawing.Point(158, 124);
            PicBoxMinus.Name = "PicBoxMinus";
            PicBoxMinus.Size = new System.Drawing.Size(20, 20);
            PicBoxMinus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PicBoxMinus.TabIndex = 1;
            PicBoxMinus.TabStop = false;
            PicBoxMinus.Tag = i;
            PicBoxMinus.Click += new EventHandler(RemovePassengerRow);
            //
            //PicBoxMinus
            //
            PicBoxMinus.Dock = DockStyle.None;
            PicBoxMinus.Image = imgDelete;
            PicBoxMinus.Location = new System.Drawing.Point(158, 124);
            PicBoxMinus.Name = "PicBoxMinus";
            PicBoxMinus.Size = new System.Drawing.Size(20, 20);
            PicBoxMinus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PicBoxMinus.TabIndex = 1;
            PicBoxMinus.TabStop = false;
            PicBoxMinus.Tag = i;
            //
            //timeT2
            //
            timeT2.Dock = System.Windows.Forms.DockStyle.Fill;
            timeT2.Font = new System.Drawing.Font("b Mitra", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            // The mask takes four digits around a fixed colon. The default "0000" fills all four
            // slots, which shows as 00:00.
            timeT2.Mask = "00:00";
            timeT2.Name = "maskedTextBox1";
            timeT2.Size = new System.Drawing.Size(55, 20);
            timeT2.TabIndex = 15;
            timeT2.Text = "0000";
            timeT2.Click += new EventHandler(SelectAllText);
            timeT2.GotFocus += new EventHandler(SelectAllText);
            timeT2.Leave += new EventHandler(ValidateDateLeave);
            timeT2.Enabled = true;
            // ValidateDateLeave finds the row by this Tag.
            timeT2.Tag = i;
            if (!string.IsNullOrEmpty(fortransinout))
            {
                // A supplied fortransinout value replaces the 0000 default in the masked box.
                timeT2.Text = fortransinout;
            }
            //
            //timeT
            //
            timeT.Dock = System.Windows.Forms.DockStyle.Fill;
            timeT.Font = new System.Drawing.Font("b Mitra", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            timeT.Text = DateTime.Now.ToString("hhmm");
            timeT.Click += new EventHandler(SelectAllText);
            timeT.KeyDown += new KeyEventHandler(PickEnglishDate);
            timeT.TabIndex = 15;
            //
            //numT
            //
            numT.Dock = System.Windows.Forms.DockStyle.Fill;
            numT.Font = new System.Drawing.Font("b Mitra", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            numT.Location = new System.Drawing.Point(195, 46);
            numT.Margin = new System.Windows.Forms.Padding(4);
            numT.Name = StringTable.GetString(3137);
            numT.Size = new System.Drawing.Size(137, 39);
            numT.TabIndex = 13;
            numT.Focus();
            numT.BackColor = Color.LightGoldenrodYellow;
            numT.KeyPress += new KeyPressEventHandler(NameBoxKeyPress);
            numT.GotFocus += new EventHandler(OnFormLoad);
            // When the row is auto-loaded with a value, the field is locked. An empty value keeps
            // it editable even during auto-load.
            if (!string.IsNullOrEmpty(num) && isAutoLoad)
            {
                numT.Enabled = false;
            }
            numT.Text = num;
            //
            //comboBox1
            //
            comboBox1.BackColor = Color.LightGoldenrodYellow;
            comboBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            comboBox1.Font = new System.Drawing.Font("b Mitra", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            comboBox1.FormattingEnabled = true;
            comboBox1.Items.AddRange(new object[] {
                "ازهمراه سوار شده",
                StringTable.GetString(1000),
                StringTable.GetString(1007)});
            comboBox1.Location = new System.Drawing.Point(121, 46);
            comboBox1.Margin = new System.Windows.Forms.Padding(4);
            comboBox1.Name = "combobox1";
            comboBox1.Size = new System.Drawing.Size(66, 40);
            comboBox1.TabIndex = 11;
            comboBox1.GotFocus += new EventHandler(OnPassengerTypeChanged2);
            comboBox1.LostFocus += new EventHandler(CloseRowDropDown);
            comboBox1.SelectedIndexChanged += new EventHandler(OnPassengerTypeChanged2);
            // With no cartbarcode, the first item is selected. A value starting with "از" is
            // mapped to that first item's full text; any other value is applied as the selected
            // text.
            if (string.IsNullOrEmpty(cartbarcode))
            {
                comboBox1.SelectedIndex = 0;
            }
            else
            {
                if (cartbarcode.StartsWith("از"))
                    comboBox1.SelectedText = "ازهمراه سوار شده";
                else
                    comboBox1.SelectedText = cartbarcode;
                // The type chooser is locked only for auto-loaded rows that arrived with a value.
                if (isAutoLoad)
                    comboBox1.Enabled = false;
            }
            //
            //CartBarcodeT
            //
            CartBarcodeT.BackColor = Color.LightGoldenrodYellow;
            CartBarcodeT.Dock = System.Windows.Forms.DockStyle.Fill;
            CartBarcodeT.Font = new System.Drawing.Font("b Mitra", 11.25F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            CartBarcodeT.Location = new System.Drawing.Point(340, 46);
            CartBarcodeT.Margin = new System.Windows.Forms.Padding(4);
            CartBarcodeT.Name = "Num";
            CartBarcodeT.Size = new System.Drawing.Size(177, 39);
            CartBarcodeT.TabIndex = 12;
            numT.BackColor = Color.LightGoldenrodYellow;
            CartBarcodeT.KeyPress += new KeyPressEventHandler(NameBoxKeyPress);
            CartBarcodeT.GotFocus += new EventHandler(OnFormLoad);
            // Same rule as numT: a pre-filled card field is locked only under auto-load.
            if (!string.IsNullOrEmpty(cartnum) && isAutoLoad)
            {
                CartBarcodeT.Enabled = false;
            }
            CartBarcodeT.Text = cartnum;
            //
            //label1
            //
            label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("b Mitra", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            label1.Location = new System.Drawing.Point(247, 3);
            label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label1.Name = "label8";
            label1.Size = new System.Drawing.Size(32, 36);
            label1.TabIndex = 3;
            label1.Text = "ش.همراه";
            //
            //label4
            //
            label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("b Mitra", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            label4.Location = new System.Drawing.Point(379, 3);
            label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label4.Name = "label7";
            label4.Size = new System.Drawing.Size(99, 36);
            label4.TabIndex = 4;
            label4.Text = "بارکدکارت";
            //
            //label3
            //
            label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("b Mitra", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            label3.Location = new System.Drawing.Point(543, 3);
            label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label3.Name = "label6";
            label3.Size = new System.Drawing.Size(83, 36);
            label3.TabIndex = 6;
            label3.Text = "ساعت تردد";
            //
            //CartNum
            //
            CartNum.Dock = System.Windows.Forms.DockStyle.Fill;
            CartNum.Font = new System.Drawing.Font("b Mitra", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            CartNum.Location = new System.Drawing.Point(525, 46);
            CartNum.Margin = new System.Windows.Forms.Padding(4);
            CartNum.Name = "num";
            CartNum.Size = new System.Drawing.Size(119, 39);
            CartNum.TabIndex = 14;
            // Ten characters at most. The national-code check runs when focus leaves the box, and
            // only digits can be typed.
            CartNum.MaxLength = 10;
            CartNum.Leave += new EventHandler(ValidateNationalCode);
            // Focusing this box writes the row's name fields to the status bar.
            CartNum.GotFocus += new EventHandler(ShowRowStatus);
            CartNum.Tag = i;
            CartNum.KeyPress += new KeyPressEventHandler(BlockNonDigitKeys);
            if (!string.IsNullOrEmpty(type))
            {
                // The type argument fills CartNum, trimmed of surrounding spaces.
                CartNum.Text = type.Trim();
            }
            //
            //label2
            //
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Font = new System.Drawing.Font("b Mitra", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new System.Drawing.Point(195, 46);
            label2.Margin = new System.Windows.Forms.Padding(4);
            label2.Size = new System.Drawing.Size(137, 39);
            label2.TabIndex = 9;
            // The shown number subtracts infantCount from the row number. For example, with i = 5
            // and infantCount = 1 the caption reads "تردد 4".
            label2.Text = "تردد " + (i - infantCount);
            label2.Tag = i;
            // A row that arrived with a num value has its caption label disabled.
            if (!string.IsNullOrEmpty(num))
            {
                label2.Enabled = false;
            }
            //
            //labelnumdesc
            //
            labelnumdesc.Anchor = System.Windows.Forms.AnchorStyles.None;
            labelnumdesc.AutoSize = true;
            labelnumdesc.Font = new System.Drawing.Font("b Mitra", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            labelnumdesc.Location = new System.Drawing.Point(135, 3);
            labelnumdesc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelnumdesc.Name = StringTable.GetString(4436);
            labelnumdesc.Size = new System.Drawing.Size(37, 36);
            labelnumdesc.TabIndex = 2;
            labelnumdesc.Text = StringTable.GetString(20562);
            //
            //labeltype
            //
            labeltype.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labeltype.AutoSize = true;
            labeltype.Font = new System.Drawing.Font("b Mitra", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            labeltype.Location = new System.Drawing.Point(51, 3);
            labeltype.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labeltype.Name = StringTable.GetString(3885);
            labeltype.Size = new System.Drawing.Size(58, 36);
            labeltype.TabIndex = 1;
            labeltype.Text = StringTable.GetString(20569);
            //
            //typeCB
            //
            typeCB.Dock = System.Windows.Forms.DockStyle.Left;
            typeCB.Font = new System.Drawing.Font("b Mitra", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            typeCB.FormattingEnabled = true;
            typeCB.Items.AddRange(new object[] {
                StringTable.GetString(4536),
                StringTable.GetString(4541),
                StringTable.GetString(4566),
                StringTable.GetString(4546),
                StringTable.GetString(4551),
                StringTable.GetString(4556),
                StringTable.GetString(4561)});
            typeCB.Location = new System.Drawing.Point(48, 46);
            typeCB.Margin = new System.Windows.Forms.Padding(4);
            typeCB.Name = "type";
            typeCB.Size = new System.Drawing.Size(40, 40);
            typeCB.TabIndex = 10;
            typeCB.SelectedIndexChanged += new EventHandler(OnRegionSelected);
            if (string.IsNullOrEmpty(time))
            {
                typeCB.SelectedIndex = 0;
            }
            else
            {
                typeCB.SelectedText = time;
                if (isAutoLoad) typeCB.Enabled = false;
            }
            //
            //labelfortransinout
            //
            labelfortransinout.Anchor = System.Windows.Forms.AnchorStyles.None;
            labelfortransinout.AutoSize = true;
            labelfortransinout.Font = new System.Drawing.Font("b Mitra", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            labelfortransinout.Location = new System.Drawing.Point(656, 3);
            labelfortransinout.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelfortransinout.Name = "label5";
            labelfortransinout.Size = new System.Drawing.Size(64, 36);
            labelfortransinout.TabIndex = 7;
            labelfortransinout.Text = "ترانسير";
            //
            //fortransinoutCB
            //
            fortransinoutCB.AutoCompleteMode = AutoCompleteMode.Append;
            fortransinoutCB.AutoCompleteSource = AutoCompleteSource.ListItems;
            fortransinoutCB.Font = new System.Drawing.Font("b Mitra", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            fortransinoutCB.FormattingEnabled = true;
            fortransinoutCB.Items.AddRange(new object[] {
                StringTable.GetString(20614),
                StringTable.GetString(20617),
                StringTable.GetString(20620),
                StringTable.GetString(20625)});
            fortransinoutCB.Location = new System.Drawing.Point(652, 46);
            fortransinoutCB.Margin = new System.Windows.Forms.Padding(4);
            fortransinoutCB.Name = "fortransinout";
            fortransinoutCB.Size = new System.Drawing.Size(72, 40);
            fortransinoutCB.TabIndex = 14;
            // The first item is the default. A non-empty date argument then overrides it with its
            // trimmed text.
            fortransinoutCB.SelectedIndex = 0;
            if (!string.IsNullOrEmpty(date))
            {
                fortransinoutCB.Text = date.Trim();
            }
            //
            //labelnum
            //
            labelnum.Anchor = System.Windows.Forms.AnchorStyles.None;
            labelnum.AutoSize = true;
            labelnum.Font = new System.Drawing.Font("b Mitra", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            labelnum.Location = new System.Drawing.Point(752, 3);
            labelnum.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelnum.Name = "label4";
            labelnum.Size = new System.Drawing.Size(83, 36);
            labelnum.TabIndex = 8;
            labelnum.Text = "شماره تردد";
            labelnum.Enabled = true;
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
            // ResumeLayout(false) does not force a layout of the form here. Only the row panel is
            // laid out explicitly, just before it is returned.
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            return tableLayoutPanel1;

        }

        /// <summary>
        /// Colours the date box light red when the birth date falls outside the age band for the
        /// row's passenger type. This only happens when the airline text starts with entry 4536 and
        /// the reference date box is visible with all 8 digits filled. In every other case the
        /// colour is left as it was.
        /// </summary>
        private void ValidateDateLeave(object sender, EventArgs e)
        {
            int months = 0;
            MaskedTextBox dateBox = (MaskedTextBox)sender;
            // The box's Tag is the 1-based row number, so the row sits at Tag - 1 in
            // passengerPanel. Controls[8] within the row is comboBox1, the passenger type.
            ComboBox passengerType = (ComboBox)passengerPanel.Controls[int.Parse(dateBox.Tag.ToString()) - 1].Controls[8];
            if (airlineComboBox.Text.StartsWith(StringTable.GetString(4536)) && dateMaskBox.Text.Trim().Replace("_", "").Length == 8 && dateMaskBox.Visible)
            {
                // Both dates are converted through DateFormater first. The box's slash-separated
                // text becomes YYYYMMDD, and the reference date goes from YYYYMMDD to Shamsi,
                // before MonthsBetween counts whole months.
                months = MonthsBetween(FPSLibrary.Date.DateFormater(dateBox.Text.Trim(), FPSLibrary.Date.DateFormat.SLASHSEPERATED, FPSLibrary.Date.DateFormat.YYYYMMDD),
                    FPSLibrary.Date.DateFormater(dateMaskBox.Text.Replace("_", "").Trim(), FPSLibrary.Date.DateFormat.YYYYMMDD, FPSLibrary.Date.DateFormat.Shamsi));
                // For the type starting with entry 1007, anything over 23 months is flagged. For
                // example, 23 months passes and 24 months is marked red.
                if (passengerType.Text.StartsWith(StringTable.GetString(1007)) && months > 23)
                {
                    dateBox.BackColor = Color.FromArgb(255, 192, 192);
                }
                else if (passengerType.Text.StartsWith(StringTable.GetString(1000)) && (months < 24 || months > 143))
                {
                    // For the type starting with entry 1000, the accepted range is 24 to 143
                    // months, which is 2 years up to 11 years 11 months. Values of 23 or 144 are
                    // marked red.
                    dateBox.BackColor = Color.FromArgb(255, 192, 192);
                }
                else
                {
                    // Any other type, or an age inside its band, resets the box to white. This
                    // clears an earlier red mark.
                    dateBox.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Puts "CartBarcodeT_numT" for the focused row into the status bar, with both values
        /// passed through ToValidName.
        /// </summary>
        private void ShowRowStatus(object sender, EventArgs e)
        {
            // Any failure, such as a missing or non-numeric Tag or a row index out of range, is
            // swallowed, and the status bar keeps its previous text.
            try
            {
                TextBox maskedTextBoxT = (TextBox)sender;
                // Same lookup as the date check: the 1-based row number in the sender's Tag gives
                // the position Tag - 1 in passengerPanel.
                TableLayoutPanel layOutTableT = (TableLayoutPanel)passengerPanel.Controls[int.Parse(maskedTextBoxT.Tag.ToString()) - 1];

                // Controls[10] is CartBarcodeT and Controls[9] is numT, following the order in
                // which CreateRow added them.
                statusBar.Text = ToValidName(layOutTableT.Controls[10].Text.Trim()) + "_" + ToValidName(((TextBox)layOutTableT.Controls[9]).Text.Trim());
            }
            catch { }
        }
    }
}
