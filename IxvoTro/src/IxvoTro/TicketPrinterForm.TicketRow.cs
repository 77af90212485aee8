/*
 * Builds the per-passenger input rows of the ticket printer form and handles their input events.
 * CreateTicketRow returns a two-row TableLayoutPanel with captions on top and editors below, and
 * tags the panel, its delete icon and one caption with the passenger number. CloseRowDropDown uses
 * that number to find a row inside passengerPanel. The other handlers limit keystrokes to digits,
 * colour national-code boxes and gather failures in the shared invalidNationalCodes string, and
 * store the chosen airline in AL.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Stimulsoft.Report;

namespace IxvoTro
{
	public partial class TicketPrinterForm : Form
	{
		private void OnRowBoxGotFocus(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// PassengerCount drives both the row shading and every Tag set here. Other code reaches
		/// child controls by position, so the order of the Controls.Add calls below fixes their
		/// indices.
		/// </summary>
		private TableLayoutPanel CreateTicketRow(int PassengerCount, string TIC = "", string Tname = "", string sex = "", string product = "")
		{
			TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
			TextBox textBox = new TextBox();
			TextBox textBox2 = new TextBox();
			ComboBox comboBox = new ComboBox();
			TextBox textBox3 = new TextBox();
			TextBox textBox4 = new TextBox();
			MaskedTextBox maskedTextBox = new MaskedTextBox();
			Label label = new Label();
			Label label2 = new Label();
			Label label3 = new Label();
			Label label4 = new Label();
			Label label5 = new Label();
			Label label6 = new Label();
			Label label7 = new Label();
			PictureBox pictureBox = new PictureBox();
			// Layout is suspended on both the panel and the form while the controls are
			// configured, so layout runs once at PerformLayout instead of after each change.
			tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			// Rows alternate in shade: passenger 1 keeps the default background, passenger 2 turns
			// Gainsboro, passenger 3 is plain again.
			if (PassengerCount % 2 == 0)
			{
				tableLayoutPanel.BackColor = Color.Gainsboro;
			}
			// The fixed widths total 45+155+155+230+100+53+90+30 = 858 px, which fits inside the
			// 870 px panel width set below.
			tableLayoutPanel.ColumnCount = 8;
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 45f));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 155f));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 155f));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 230f));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 53f));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90f));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30f));
			// In the 95 px panel these percentages give about 42.6 px to the caption row and 52.4
			// px to the editor row.
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 44.8718f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 55.1282f));
			// Resulting Controls indices are: 0 icon, 1–6 captions, 7 hidden "0" label, 8 combo
			// box, 9–12 text boxes, 13 masked box, 14–15 hidden column-7 controls.
			tableLayoutPanel.Controls.Add(pictureBox, 0, 0);
			tableLayoutPanel.Controls.Add(label4, 1, 0);
			tableLayoutPanel.Controls.Add(label2, 2, 0);
			tableLayoutPanel.Controls.Add(label3, 3, 0);
			tableLayoutPanel.Controls.Add(label7, 4, 0);
			tableLayoutPanel.Controls.Add(label6, 5, 0);
			tableLayoutPanel.Controls.Add(label5, 6, 0);
			tableLayoutPanel.Controls.Add(label, 0, 1);
			tableLayoutPanel.Controls.Add(comboBox, 1, 1);
			tableLayoutPanel.Controls.Add(textBox, 2, 1);
			tableLayoutPanel.Controls.Add(textBox2, 3, 1);
			tableLayoutPanel.Controls.Add(textBox3, 4, 1);
			tableLayoutPanel.Controls.Add(textBox4, 5, 1);
			tableLayoutPanel.Controls.Add(maskedTextBox, 6, 1);
			// These invisible controls still belong to Controls, so they count toward the index
			// positions listed above.
			tableLayoutPanel.Controls.Add(new Label { Visible = false }, 7, 0);
			tableLayoutPanel.Controls.Add(new TextBox { Visible = false }, 7, 1);
			tableLayoutPanel.Location = new Point(2, 104);
			tableLayoutPanel.Margin = new Padding(4);
			tableLayoutPanel.Name = "flowLayoutPanel1";
			tableLayoutPanel.RowCount = 2;
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 44.8718f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 55.1282f));
			tableLayoutPanel.Size = new Size(870, 95);
			tableLayoutPanel.TabIndex = 6;
			// The panel Tag is the number as a string, while the icon and label6 get it as a boxed
			// int. Readers must convert according to which control they read.
			tableLayoutPanel.Tag = PassengerCount.ToString();
			Bitmap image = new Bitmap(Properties.Resources.delete);
			pictureBox.Dock = DockStyle.None;
			pictureBox.Image = image;
			pictureBox.Location = new Point(158, 124);
			pictureBox.Name = "deletePassenger";
			pictureBox.Size = new Size(20, 20);
			pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
			pictureBox.TabIndex = 1;
			pictureBox.TabStop = false;
			pictureBox.Tag = PassengerCount;
			// Clicking the icon calls RemovePassengerRow, which can read the row number from the
			// icon's Tag.
			pictureBox.Click += new EventHandler(RemovePassengerRow);
			label.Visible = false;
			label.Text = "0";
			label2.Anchor = AnchorStyles.None;
			label2.AutoSize = true;
			label2.Font = new Font("B Nazanin", 12f, FontStyle.Bold, GraphicsUnit.Point, 178);
			label2.Location = new Point(247, 3);
			label2.Margin = new Padding(4, 0, 4, 0);
			label2.Name = "age";
			label2.Size = new Size(32, 36);
			label2.TabIndex = 3;
			label2.Text = "نوع";
			textBox.Dock = DockStyle.Fill;
			textBox.Font = new Font("B Nazanin", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
			label3.Anchor = AnchorStyles.None;
			label3.AutoSize = true;
			label3.Font = new Font("B Nazanin", 12f, FontStyle.Bold, GraphicsUnit.Point, 178);
			label3.Location = new Point(379, 3);
			label3.Margin = new Padding(4, 0, 4, 0);
			label3.Name = "Name";
			label3.Size = new Size(99, 36);
			label3.TabIndex = 4;
			label3.Text = "نام خانوادگی";
			textBox2.Dock = DockStyle.Fill;
			textBox2.Font = new Font("B Nazanin", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
			label4.Anchor = AnchorStyles.None;
			label4.AutoSize = true;
			label4.Font = new Font("B Nazanin", 12f, FontStyle.Bold, GraphicsUnit.Point, 178);
			label4.Location = new Point(543, 3);
			label4.Margin = new Padding(4, 0, 4, 0);
			label4.Name = "Sex";
			label4.Size = new Size(83, 36);
			label4.TabIndex = 6;
			label4.Text = "جنسیت";
			comboBox.AutoCompleteMode = AutoCompleteMode.Append;
			comboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
			comboBox.Dock = DockStyle.Fill;
			comboBox.Font = new Font("B Nazanin", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
			// Several specific cultures share one region (en-US and es-US both map to USA), so the
			// Contains check keeps each "ISO3 - EnglishName" entry only once.
			List<string> list = new List<string>();
			CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
			foreach (CultureInfo cultureInfo in cultures)
			{
				RegionInfo regionInfo = new RegionInfo(cultureInfo.Name);
				string item = regionInfo.ThreeLetterISORegionName + " - " + regionInfo.EnglishName;
				if (!list.Contains(item))
				{
					list.Add(item);
				}
			}
			// Sorting by the default string comparer orders the entries by their three-letter
			// code, because each string begins with it.
			list.Sort();
			comboBox.Items.AddRange(list.ToArray());
			comboBox.SelectedText = "ایران";
			comboBox.AutoCompleteMode = AutoCompleteMode.Append;
			comboBox.KeyDown += new KeyEventHandler(OpenDropDownOnKeyDown);
			comboBox.TabIndex = 19;
			label7.Anchor = AnchorStyles.None;
			label7.AutoSize = true;
			label7.Font = new Font("B Nazanin", 12f, FontStyle.Bold, GraphicsUnit.Point, 178);
			label7.Location = new Point(543, 3);
			label7.Margin = new Padding(4, 0, 4, 0);
			label7.Name = "Nation";
			label7.Size = new Size(83, 36);
			label7.TabIndex = 6;
			label7.Text = "ملیت";
			textBox3.Dock = DockStyle.Fill;
			textBox3.Font = new Font("B Nazanin", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
			label5.Anchor = AnchorStyles.None;
			label5.AutoSize = true;
			label5.Font = new Font("B Nazanin", 12f, FontStyle.Bold, GraphicsUnit.Point, 178);
			label5.Location = new Point(543, 3);
			label5.Margin = new Padding(4, 0, 4, 0);
			label5.Name = "Ttype";
			label5.Size = new Size(83, 36);
			label5.TabIndex = 6;
			label5.Text = "شماره پاسپورت";
			maskedTextBox.Dock = DockStyle.Fill;
			maskedTextBox.Font = new Font("B Nazanin", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
			// In this mask "9" is an optional digit or space and each "0" is a required digit, so
			// the box takes at most three digits.
			maskedTextBox.Mask = "900";
			maskedTextBox.Name = "BC";
			maskedTextBox.Size = new Size(55, 20);
			maskedTextBox.TabIndex = 15;
			maskedTextBox.Text = "0";
			// Selecting all text on click and on focus lets a typed value replace the default "0"
			// instead of being added to it.
			maskedTextBox.Click += new EventHandler(SelectAllText);
			maskedTextBox.GotFocus += new EventHandler(SelectAllText);
			maskedTextBox.Enabled = true;
			maskedTextBox.Font = new Font("B Nazanin", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
			label6.Anchor = AnchorStyles.None;
			label6.Dock = DockStyle.Fill;
			label6.AutoSize = true;
			label6.Font = new Font("B Nazanin", 12f, FontStyle.Bold, GraphicsUnit.Point, 178);
			label6.Location = new Point(195, 46);
			label6.Margin = new Padding(4, 0, 4, 0);
			label6.TabIndex = 9;
			label6.Text = "بابت کد ملی";
			label6.Tag = PassengerCount;
			textBox4.Font = new Font("B Nazanin", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
			textBox4.Dock = DockStyle.Fill;
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
			return tableLayoutPanel;
		}

		private void BlockNonDigitKeys(object sender, KeyPressEventArgs e)
		{
			// Setting Handled drops the key. Control characters such as Backspace pass through,
			// and char.IsDigit also accepts non-Latin decimal digits such as Arabic-Indic ones.
			e.Handled = (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar));
		}

		private void CloseRowDropDown(object sender, EventArgs e)
		{
			ComboBox comboBox = (ComboBox)sender;
			// A combo box without a Tag is not linked to a row, so nothing is closed.
			if (comboBox.Tag == null)
			{
				return;
			}
			// The Tag is read as a 1-based row number, so Tag "3" selects
			// passengerPanel.Controls[2]. A non-numeric Tag makes int.Parse throw.
			ComboBox sexBox = (ComboBox)((TableLayoutPanel)passengerPanel.Controls[int.Parse(comboBox.Tag.ToString()) - 1]).Controls[12];
			sexBox.DroppedDown = false;
		}

		private void ValidateNationalCode(object sender, EventArgs e)
		{
			TextBox textBox = (TextBox)sender;
			// A passing code empties the whole invalidNationalCodes string, not only this box's
			// entry, and marks the box green.
			if (NationalCodeCheck(textBox.Text))
			{
				invalidNationalCodes = string.Empty;
				textBox.BackColor = Color.LightGreen;
				return;
			}
			// Each failing check appends a new line with the box's Tag, so checking the same box
			// again adds the line again. The box is shaded light red.
			invalidNationalCodes = invalidNationalCodes + "\n" + textBox.Tag + " کد ملی مسافر ";
			textBox.BackColor = Color.FromArgb(255, 192, 192);
		}

		private void OnAirlineSelected(object sender, EventArgs e)
		{
			ComboBox comboBox = (ComboBox)sender;
			// This needs a selection: when SelectedIndex is -1 the Items indexer throws instead of
			// setting AL.
			AL = comboBox.Items[comboBox.SelectedIndex].ToString();
		}

		private void OnPlaceholderClick(object sender, EventArgs e)
		{
		}
	}
}
