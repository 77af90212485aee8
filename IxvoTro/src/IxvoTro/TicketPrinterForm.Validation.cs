using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FPSLibrary;

namespace IxvoTro
{
    public partial class TicketPrinterForm : Form
    {
        private string BuildPassengersText(TicketRecord rt)
        {
            string str = "";

            foreach (Passenger p in rt.Passengers)
            {
                // Each entry starts with "%" and ends with "#", so an empty list gives an empty
                // string.
                str += "%" + p.Family + "/" + p.Name;

                if (p.AgeType == Passenger.AgeTypeEnum.Child)
                {
                    switch (p.Sex)
                    {
                        case Passenger.SexEnum.Male:
                            str += "(CHD)";
                            break;
                        default:
                            str += "(CNN)";
                            break;
                    }
                    int mAge = 0;
                    // Foreign birthdates are parsed as they are. Domestic ones go through
                    // DateFormater first, because MonthsBetween always parses dd/MM/yyyy.
                    if (p.IsForeign) mAge = MonthsBetween(p.Birthdate);
                    else mAge = MonthsBetween(FPSLibrary.Date.DateFormater(p.Birthdate, FPSLibrary.Date.DateFormat.SlashPersianDDMMYYYY, FPSLibrary.Date.DateFormat.SlashPersianYYYYMMDD));
                    // A child is accepted only from 24 through 143 months, so 143 still passes and
                    // becomes age 11. A mismatch only adds to errorMessages; the text is still
                    // built.
                    if (mAge < 24 || mAge > 143)
                    {
                        errorMessages += "سن کودکی که کاربر اعلام کرده است مغایرت دارد.";
                    }

                    // Integer division truncates, so 143 months gives 11 and 24 months gives 2.
                    int age = mAge / 12;

                    // Pads the age to two digits, so 5 becomes "05". Three-digit values are not
                    // trimmed.
                    str += "-" + (age.ToString().Length < 2 ? "0" + age.ToString() : age.ToString());
                }
                else
                {
                    // For non-child passengers this appends the enum member name.
                    str += p.AgeType;
                }
                str += "#";
            }

            // Infants are always written after every entry in Passengers.
            foreach (Passenger p in rt.Infants)
            {
                str += "%" + p.Family + "/" + p.Name;
                if (p.Sex == Passenger.SexEnum.MaleInfant)
                {
                    str += "(CHD)";
                }
                else
                {
                    str += "(CNN)";
                }

                int iAge = 0;
                if (p.IsForeign) iAge = MonthsBetween(p.Birthdate);
                else iAge = MonthsBetween(FPSLibrary.Date.DateFormater(p.Birthdate, FPSLibrary.Date.DateFormat.SlashPersianDDMMYYYY, FPSLibrary.Date.DateFormat.SlashPersianYYYYMMDD));
                // An infant is flagged above 23 months, the point where the child range begins.
                // The row is still written.
                if (iAge > 23)
                {
                    errorMessages += "سن نوزادی که کاربر اعلام کرده است مغایرت دارد.";
                }

                // The infant age is in months and padded to two digits. "/" plus the parent number
                // is added only when Parrent is nonzero.
                str += "-" + (iAge.ToString().Length < 2 ? "0" + iAge.ToString() : iAge.ToString()) + (p.Parrent != 0 ? "/" + p.Parrent : "") + "#";
            }

            return str;
        }

        /// <summary>
        /// Subtracts calendar years only and ignores month and day. 31/12/2010 to 01/01/2020 gives
        /// 10.
        /// </summary>
        private int YearsBetween(string d1, string d2 = "")
        {
            DateTime endDate = DateTime.Now;
            if (!string.IsNullOrEmpty(d2) && d2.Length == 5)
            {
                endDate = DateTime.ParseExact(d2, "MM/dd", culture);
            }

            return endDate.Year - DateTime.ParseExact(d1, "dd/MM/yyyy", culture).Year;
        }

        /// <summary>
        /// Whole months from d1 (dd/MM/yyyy) to now, or to d2 when it is exactly five characters in
        /// MM/dd form. ParseExact without a year fills in the current year. Example: 15/03/2015 to
        /// 10/03/2020 gives 60, minus 1 for the earlier day, so 59.
        /// </summary>
        private int MonthsBetween(string d1, string d2 = "")
        {
            DateTime startDate = DateTime.ParseExact(d1, "dd/MM/yyyy", culture);

            DateTime endDate = DateTime.Now;
            if (!string.IsNullOrEmpty(d2) && d2.Length == 5)
            {
                endDate = DateTime.ParseExact(d2, "MM/dd", culture);
            }

            int c1 = ((endDate.Year - startDate.Year) * 12) + endDate.Month - startDate.Month;
            // An end day before the start day leaves the last month unfinished. From 20/01/2020 to
            // 10/03/2020 the result is 1.
            c1 += (endDate.Day - startDate.Day) >= 0 ? 0 : -1;

            return c1;
        }

        private string SplitLongLines(string str)
        {
            // Lowercases the whole command. Splitting on single spaces keeps empty words, so runs
            // of spaces are rebuilt unchanged.
            string[] cmd = str.ToLower().Split(new[] { " " }, StringSplitOptions.None);

            string outCmd = string.Empty;
            for (int n = 0; n < cmd.Length; n++)
            {
                if (cmd[n].Length > 160)
                {
                    outCmd += JoinChunks(cmd[n]);
                }
                else
                {
                    outCmd += cmd[n];
                }

                if (n < cmd.Length - 1)
                {
                    outCmd += " ";
                }
            }

            return outCmd;
        }

        /// <summary>
        /// Splits into 160-character chunks, at most ten. Chunks are joined by a space and the hex
        /// of "+". 400 characters give 160, 160 and 80. 320 characters give exactly two chunks.
        /// </summary>
        private string JoinChunks(string str)
        {
            int charCount = 160;
            List<string> mysplit = new List<string>();
            string sp;
            for (int i = 0; i < 10; i++)
            {
                if (str.Length > i * charCount)
                {
                    if (!(str.Length < (i * charCount) + charCount))
                    {
                        mysplit.Add(str.Substring(i * charCount, charCount));
                    }
                    else
                    {
                        mysplit.Add(str.Substring(i * charCount));
                        break;
                    }
                }
            }

            sp = string.Empty;
            for (int j = 0; j < mysplit.Count; j++)
            {
                sp += mysplit[j];
                if (j < mysplit.Count - 1)
                {
                    sp += " " + Converter.StringToHex("+", System.Text.Encoding.ASCII);
                }
            }

            return sp;
        }

        public bool NationalCodeCheck(string nationalCode)
        {
            string str = "";
            bool flag = false;
            bool flag2 = false;
            if (nationalCode.Length == 10)
            {
                nationalCode = nationalCode.Substring(0, 10);
                for (int i = 0; i < (10 - nationalCode.Length); i++)
                {
                    nationalCode = "0" + nationalCode;
                }

                int num2 = 0;
                for (int j = 0; j < 9; j++)
                {
                    int num;
                    // A non-digit makes the code invalid.
                    bool v = int.TryParse(nationalCode.Substring(j, 1), out num);
                    if (!v)
                        return false;
                    num2 += num * (10 - j);
                }

                // The weighted sum uses weights 10 down to 2 on the first nine digits. A remainder
                // below 2 is used as is, otherwise 11 minus the remainder. Remainder 7 needs check
                // digit 4, remainder 1 needs 1.
                int num3 = num2 % 11;
                if (!(num3 < 2))
                {
                    num3 = 11 - num3;
                }

                str = nationalCode.Substring(0, 1);
                for (int k = 1; k < 10; k++)
                {
                    if (nationalCode.Substring(k, 1) != str)
                    {
                        flag = true;
                    }
                }

                // A code made of one repeated digit is rejected even when its check digit matches.
                if (flag)
                {
                    flag2 = num3.ToString() == nationalCode.Substring(9, 1);
                }

                return flag2;
            }

            return false;
        }


        private void OnFormLoad2(object sender, EventArgs e)
        {
            this.Activate();
            // KeyPreview lets the form's key handlers see keys before the focused control.
            this.KeyPreview = true;
            bool t = this.airlineComboBox.Focus();
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            allowEditing = false;
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if ((e.KeyCode == Keys.Add) && e.Control)
            {
                AddChildRow(sender, e);
            }
            else if (e.KeyCode == Keys.Add)
            {
                AddAdultRow(sender, e);
            }
            else if (e.KeyCode == Keys.Subtract && passengerPanel.Controls.Count > 0)
            {
                // Controls[8] of the last row is compared with the label before removal. A match
                // decrements infantCount.
                if (((TableLayoutPanel)passengerPanel.Controls[passengerPanel.Controls.Count - 1]).Controls[8].Text == "بزرگسال")
                {
                    infantCount--;
                }
                passengerPanel.Controls.Remove(passengerPanel.Controls[passengerPanel.Controls.Count - 1]);
                if (passengerPanel.Controls.Count > 0)
                {
                    TableLayoutPanel t = (TableLayoutPanel)passengerPanel.Controls[passengerPanel.Controls.Count - 1];
                    bool r = t.Controls[11].Focus();
                }
                else
                {
                    // When the last row is gone, AL is cleared.
                    AL = "";
                }
            }
            else if (e.KeyCode == Keys.Multiply)
            {
                OnPrintClick(sender, e);
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Enter moves focus to the next control like Tab.
                SendKeys.Send("{TAB}");
            }
            else if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Subtract)
            {
                allowEditing = false;
            }
            else
            {
                allowEditing = true;
            }

            // Shortcut keys leave allowEditing false, so the KeyPress handler swallows their
            // character. The KeyUp handler then resets the flag.
            if (!allowEditing)
            {
                e.Handled = true;
            }
        }

        private void OnOpenCalendar(object sender, EventArgs e)
        {
            FrmDateBox f = new FrmDateBox(DateTime.Now);
            f.Show();
        }

        private void OnKeyUpReleaseHandled(object sender, KeyEventArgs e)
        {
            if (!allowEditing)
            {
                e.Handled = true;
                // Resetting on key release keeps the next ordinary key from being swallowed.
                allowEditing = true;
            }
        }

        private void OnKeyPressBlock(object sender, KeyPressEventArgs e)
        {
            if (!allowEditing)
            {
                e.Handled = true;
            }
        }

        private void OnOpenCalendarMenu(object sender, EventArgs e)
        {
            FrmDateBox f = new FrmDateBox(DateTime.Now);
            f.Show();
        }

        private void OnKeyPressToUpper(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = char.ToUpper(e.KeyChar);
        }

        private void OnMobileLeave(object sender, EventArgs e)
        {
            ValidateMobile();
        }

        private void ValidateMobile()
        {
            // Accepted only when the text starts with "6" and is exactly 11 characters. isDirty is
            // set only for airlines starting with "IRAN AIR", and a valid number clears it for any
            // airline.
            if (!cellPhoneTextBox.Text.StartsWith("6") || !(cellPhoneTextBox.Text.Length == 11))
            {
                if (airlineComboBox.Text.Trim().StartsWith("IRAN AIR"))
                {
                    isDirty = true;
                }
                cellPhoneTextBox.BackColor = Color.FromArgb(255, 192, 192);
            }
            else
            {
                isDirty = false;
                cellPhoneTextBox.BackColor = Color.White;
            }
        }

        private void OnAddClick(object sender, EventArgs e)
        {
            AddAdultRow(sender, e);
        }

        private void OnAddCopyClick(object sender, EventArgs e)
        {
            AddChildRow(sender, e);
        }

        private void OnSecondaryLeave(object sender, EventArgs e)
        {
            ValidateSecondary();
        }

        private void ValidateSecondary()
        {
            // Accepts only ASCII letters and spaces after trimming. An empty box fails.
            Regex rx = new Regex(@"^[qwertyuiopasdfghjklzxcvbnmQWERTYUIOPASDFGHJKLZXCVBNM ]+$");
            if (!rx.IsMatch(emailTextBox.Text.Trim()))
            {
                if (airlineComboBox.Text.Trim().StartsWith("IRAN AIR"))
                {
                    isPrinting = true;
                }
                emailTextBox.BackColor = Color.FromArgb(255, 192, 192);
            }
            else
            {
                isPrinting = false;
                emailTextBox.BackColor = Color.White;
            }
        }

        private void OnOpenCalendarButton(object sender, EventArgs e)
        {
            FrmDateBox f = new FrmDateBox(DateTime.Now);
            f.Show();
        }

        private void OnPassengerTypeChanged(object sender, EventArgs e)
        {
            ReviewRows();
            if (airlineComboBox.Text.Contains("تهران آسمان"))
            {
                autoFillCheckBox.Visible = true;
            }
            else { autoFillCheckBox.Visible = false; }

            foreach (TableLayoutPanel f in passengerPanel.Controls)
            {
                // Controls[13] stays enabled for the other two airline names. For IRAN AIR it is
                // enabled unless Controls[9] reads "N".
                if ((!airlineComboBox.Text.Contains("IRAN AIR") || f.Controls[9].Text == "N") && !airlineComboBox.Text.Contains("تهران آسمان") && !airlineComboBox.Text.Contains("فناپ ايران"))
                {
                    f.Controls[13].Enabled = false;
                }
                else
                {
                    f.Controls[13].Enabled = true;
                }
            }

            UpdateRowLabels();
            if (HasDomesticPassenger())
            {
                SetDateMaskVisible(true);
            }
            else
            {
                SetDateMaskVisible(false);
            }
        }

        private void UpdateRowLabels()
        {
            int counter = 0;
            int childrenCounter = 0;
            string familyCHDnumber = string.Empty;
            foreach (TableLayoutPanel l1 in passengerPanel.Controls)
            {
                counter++;
                var lst = (ComboBox)l1.Controls[8];

                if (lst.SelectedIndex == 0)
                {
                    // Remembers the 1-based position of the latest row whose type index is 0.
                    // Later rows with index 2 show it in Controls[15], or [21] on larger rows.
                    childrenCounter = counter;
                }

                if ((lst.SelectedIndex == 2 && airlineComboBox.Text.StartsWith("تهران")) ? autoFillCheckBox.Checked : false)
                {
                    if (childrenCounter != 0)
                    {
                        familyCHDnumber = childrenCounter.ToString();
                    }

                    // Rows with fewer than 17 controls use slots 14 and 15, larger rows use 20 and
                    // 21.
                    if (l1.Controls.Count < 17)
                    {
                        l1.Controls[14].Visible = true;
                        l1.Controls[15].Visible = true;
                        l1.Controls[15].Text = familyCHDnumber;
                    }
                    else
                    {
                        l1.Controls[20].Visible = true;
                        l1.Controls[21].Visible = true;
                        l1.Controls[21].Text = familyCHDnumber;
                    }
                }
                else
                {
                    if (l1.Controls.Count < 17)
                    {
                        l1.Controls[14].Visible = false;
                        l1.Controls[15].Visible = false;
                    }
                    else
                    {
                        l1.Controls[20].Visible = false;
                        l1.Controls[21].Visible = false;
                    }
                }
            }
        }

        private void ReviewRows()
        {
            foreach (TableLayoutPanel l1 in passengerPanel.Controls)
            {
            }
        }

        private void OnRefreshRows(object sender, EventArgs e)
        {
            UpdateRowLabels();
        }

        private void OnAddPassengerRow(object sender, EventArgs e)
        {
            rowCounter++;
            if (passengerPanel.Controls.Count > 0)
            {
                // The next row number is the last row's Tag plus one, so every row Tag must parse
                // as an int. An empty panel restarts at 1.
                rowCounter = int.Parse(passengerPanel.Controls[passengerPanel.Controls.Count - 1].Tag.ToString()) + 1;
            }
            else
            {
                rowCounter = 1;
            }
            passengerPanel.Controls.Add(CreateTicketRow(rowCounter, "", "", "", this.AL));

            TableLayoutPanel newElement = (TableLayoutPanel)passengerPanel.Controls[passengerPanel.Controls.Count - 1];

            newElement = RetagPanel(newElement, rowCounter.ToString());

            bool t = newElement.Controls[10].Focus();

            ReviewRows();
            infantCount++;
        }

        private void OnFormShown(object sender, EventArgs e)
        {
            // The date mask is shown only when a loaded passenger is domestic.
            LoadLastReserve(FrmMain.rt);

            if (HasDomesticPassenger())
            {
                SetDateMaskVisible(true);
            }
        }

        private void OnKeyUpIgnored(object sender, KeyEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
