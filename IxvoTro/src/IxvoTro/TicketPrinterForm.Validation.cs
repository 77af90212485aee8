/*
 * Helpers and event handlers for the ticket form. They turn passenger records into an encoded
 * passenger string, check Iranian national codes, compute ages from birthdates, and split
 * over-long command words. They also validate contact fields and keep the passenger rows in step
 * with the chosen airline. The key handlers share the allowEditing flag: KeyDown sets it, KeyPress
 * reads it, and KeyUp restores it. BuildPassengersText adds age problems to the shared
 * errorMessages field instead of failing.
 */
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
        /// <summary>
        /// Builds one entry per passenger, each starting with "%" and ending with "#". Regular
        /// passengers come first, then infants. An adult gives "%FAMILY/NAME" plus the AgeType enum
        /// name. A male child of 30 months gives "%FAMILY/NAME(CHD)-02#". An infant of 5 months
        /// with Parrent 1 gives "...-05/1#".
        /// </summary>
        private string BuildPassengersText(TicketRecord rt)
        {
            string text = "";

            // Age problems never stop the build. Each one appends a message to errorMessages, so
            // several can pile up in a single call.
            foreach (Passenger passenger in rt.Passengers)
            {
                text += "%" + passenger.Family + "/" + passenger.Name;

                if (passenger.AgeType == Passenger.AgeTypeEnum.Child)
                {
                    // Only Male maps to "(CHD)". Every other Sex value, including unset, maps to
                    // "(CNN)".
                    switch (passenger.Sex)
                    {
                        case Passenger.SexEnum.Male:
                            text += "(CHD)";
                            break;
                        default:
                            text += "(CNN)";
                            break;
                    }
                    int months = 0;
                    // Birthdates of non-foreign passengers are reformatted by DateFormater before
                    // MonthsBetween parses them. Foreign birthdates are passed through unchanged.
                    if (passenger.IsForeign) months = MonthsBetween(passenger.Birthdate);
                    else months = MonthsBetween(FPSLibrary.Date.DateFormater(passenger.Birthdate, FPSLibrary.Date.DateFormat.SlashPersianDDMMYYYY, FPSLibrary.Date.DateFormat.SlashPersianYYYYMMDD));
                    // A child is accepted from 24 to 143 months inclusive, which is ages 2 to 11
                    // in whole years.
                    if (months < 24 || months > 143)
                    {
                        errorMessages += "سن کودکی که کاربر اعلام کرده است مغایرت دارد.";
                    }

                    // Integer division truncates, so 143 months gives 11 and 24 months gives 2.
                    int age = months / 12;

                    // Pads one-digit values to two characters. Age 5 becomes "05", while 11 stays
                    // "11".
                    text += "-" + (age.ToString().Length < 2 ? "0" + age.ToString() : age.ToString());
                }
                else
                {
                    // Non-child passengers get no "-NN" age suffix, only the enum name.
                    text += passenger.AgeType;
                }
                text += "#";
            }

            foreach (Passenger passenger in rt.Infants)
            {
                text += "%" + passenger.Family + "/" + passenger.Name;
                // Infants test Sex against MaleInfant rather than Male. Any other value gives
                // "(CNN)".
                if (passenger.Sex == Passenger.SexEnum.MaleInfant)
                {
                    text += "(CHD)";
                }
                else
                {
                    text += "(CNN)";
                }

                int months = 0;
                if (passenger.IsForeign) months = MonthsBetween(passenger.Birthdate);
                else months = MonthsBetween(FPSLibrary.Date.DateFormater(passenger.Birthdate, FPSLibrary.Date.DateFormat.SlashPersianDDMMYYYY, FPSLibrary.Date.DateFormat.SlashPersianYYYYMMDD));
                // Infants of 24 months or more are flagged. The age written below is in months,
                // not years.
                if (months > 23)
                {
                    errorMessages += "سن نوزادی که کاربر اعلام کرده است مغایرت دارد.";
                }

                // Parrent is appended only when it is nonzero. It is written as "/" followed by
                // its value.
                text += "-" + (months.ToString().Length < 2 ? "0" + months.ToString() : months.ToString()) + (passenger.Parrent != 0 ? "/" + passenger.Parrent : "") + "#";
            }

            return text;
        }

        /// <summary>
        /// Counts calendar years only, ignoring month and day. Born 31/12/2000 and measured on
        /// 01/01/2001, the result is 1. d2 replaces today only when it is exactly five characters
        /// in "MM/dd" form. Parsed that way, it takes the current year.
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
        /// Whole months from d1 ("dd/MM/yyyy") to now, or to d2 when d2 is exactly five characters
        /// in "MM/dd" form. ParseExact throws on text that does not match the format.
        /// </summary>
        private int MonthsBetween(string d1, string d2 = "")
        {
            DateTime startDate = DateTime.ParseExact(d1, "dd/MM/yyyy", culture);

            DateTime endDate = DateTime.Now;
            if (!string.IsNullOrEmpty(d2) && d2.Length == 5)
            {
                endDate = DateTime.ParseExact(d2, "MM/dd", culture);
            }

            int months = ((endDate.Year - startDate.Year) * 12) + endDate.Month - startDate.Month;
            // An end day before the start day leaves the last month unfinished. From 20/01/2020 to
            // 10/03/2020 the result is 1.
            months += (endDate.Day - startDate.Day) >= 0 ? 0 : -1;

            return months;
        }

        /// <summary>
        /// Lowercases the whole string and splits on single spaces. Consecutive spaces therefore
        /// give empty words, which are kept and rejoined, so spacing is preserved. Only words
        /// longer than 160 characters go through JoinChunks.
        /// </summary>
        private string SplitLongLines(string str)
        {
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
        /// Cuts the word into pieces of up to 160 characters. They are rejoined with a space and
        /// the Converter.StringToHex value of "+" between neighbours. A 400-character word gives
        /// pieces of 160, 160 and 80. Only the first ten pieces (1600 characters) are kept.
        /// </summary>
        private string JoinChunks(string str)
        {
            int charCount = 160;
            List<string> chunks = new List<string>();
            string result;
            for (int i = 0; i < 10; i++)
            {
                if (str.Length > i * charCount)
                {
                    // At an exact multiple of 160 this takes a full piece and keeps looping. The
                    // next pass fails the length test and adds nothing, so 320 characters give two
                    // pieces and no empty third.
                    if (!(str.Length < (i * charCount) + charCount))
                    {
                        chunks.Add(str.Substring(i * charCount, charCount));
                    }
                    else
                    {
                        chunks.Add(str.Substring(i * charCount));
                        break;
                    }
                }
            }

            result = string.Empty;
            for (int j = 0; j < chunks.Count; j++)
            {
                result += chunks[j];
                if (j < chunks.Count - 1)
                {
                    result += " " + Converter.StringToHex("+", System.Text.Encoding.ASCII);
                }
            }

            return result;
        }

        /// <summary>
        /// Accepts only strings of exactly 10 characters. The first nine digits are weighted 10
        /// down to 2. The remainder mod 11 is the check digit when below 2, otherwise 11 minus it.
        /// For "123456789?" the sum is 210 and 210 mod 11 is 1, so "1234567891" passes.
        /// </summary>
        public bool NationalCodeCheck(string nationalCode)
        {
            string firstDigit = "";
            bool hasOtherDigit = false;
            bool checkDigitMatches = false;
            if (nationalCode.Length == 10)
            {
                nationalCode = nationalCode.Substring(0, 10);
                for (int i = 0; i < (10 - nationalCode.Length); i++)
                {
                    nationalCode = "0" + nationalCode;
                }

                int sum = 0;
                for (int j = 0; j < 9; j++)
                {
                    int digit;
                    // A non-digit makes the code invalid.
                    if (!int.TryParse(nationalCode.Substring(j, 1), out digit))
                        return false;
                    sum += digit * (10 - j);
                }

                int checkDigit = sum % 11;
                if (!(checkDigit < 2))
                {
                    checkDigit = 11 - checkDigit;
                }

                // Codes made of a single repeated digit, such as "1111111111", leave hasOtherDigit
                // false. They are rejected even if the check digit would match.
                firstDigit = nationalCode.Substring(0, 1);
                for (int k = 1; k < 10; k++)
                {
                    if (nationalCode.Substring(k, 1) != firstDigit)
                    {
                        hasOtherDigit = true;
                    }
                }

                if (hasOtherDigit)
                {
                    // The tenth character is compared as text. A non-digit there simply fails to
                    // match.
                    checkDigitMatches = checkDigit.ToString() == nationalCode.Substring(9, 1);
                }

                return checkDigitMatches;
            }

            return false;
        }


        /// <summary>
        /// KeyPreview lets OnKeyDown see keys before the focused control does. That is what makes
        /// the numpad shortcuts work anywhere on the form.
        /// </summary>
        private void OnFormShown(object sender, EventArgs e)
        {
            this.Activate();
            this.KeyPreview = true;
            this.airlineComboBox.Focus();
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Starts blocked, so the shortcut keys below are swallowed. Only the final else branch
            // re-enables typing.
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
                // Reads the age-type combo at Controls[8] of the last row before removing it.
                // infantCount is adjusted only when that text matches.
                if (((TableLayoutPanel)passengerPanel.Controls[passengerPanel.Controls.Count - 1]).Controls[8].Text == "بزرگسال")
                {
                    infantCount--;
                }
                passengerPanel.Controls.Remove(passengerPanel.Controls[passengerPanel.Controls.Count - 1]);
                if (passengerPanel.Controls.Count > 0)
                {
                    TableLayoutPanel lastRow = (TableLayoutPanel)passengerPanel.Controls[passengerPanel.Controls.Count - 1];
                    // After removal, focus moves to Controls[11] of the new last row.
                    lastRow.Controls[11].Focus();
                }
                else
                {
                    // Once every row is gone, AL is cleared. New rows created by OnAddPassengerRow
                    // receive this value.
                    AL = "";
                }
            }
            else if (e.KeyCode == Keys.Multiply)
            {
                OnPrintClick(sender, e);
            }
            else if (e.KeyCode == Keys.Return)
            {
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

            // Marking the key handled stops the focused control from also acting on it.
            if (!allowEditing)
            {
                e.Handled = true;
            }
        }

        private void OnOpenCalendar(object sender, EventArgs e)
        {
            FrmDateBox calendar = new FrmDateBox(DateTime.Now);
            calendar.Show();
        }

        /// <summary>
        /// Pairs with OnKeyDown. After a blocked key is released, editing is allowed again for the
        /// next key.
        /// </summary>
        private void OnKeyUpReleaseHandled(object sender, KeyEventArgs e)
        {
            if (!allowEditing)
            {
                e.Handled = true;
                allowEditing = true;
            }
        }

        /// <summary>
        /// KeyPress fires between KeyDown and KeyUp. While the flag is false, it drops the
        /// character a shortcut would otherwise type.
        /// </summary>
        private void OnKeyPressBlock(object sender, KeyPressEventArgs e)
        {
            if (!allowEditing)
            {
                e.Handled = true;
            }
        }

        private void OnOpenCalendarMenu(object sender, EventArgs e)
        {
            FrmDateBox calendar = new FrmDateBox(DateTime.Now);
            calendar.Show();
        }

        /// <summary>
        /// Uppercases each typed character before the control inserts it. Pasted text is not
        /// affected.
        /// </summary>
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
            // Accepted only when the text starts with "6" and is exactly 11 characters. invalidMobile is
            // set only for airlines starting with "IRAN AIR", and a valid number clears it for any
            // airline.
            if (!cellPhoneTextBox.Text.StartsWith("6") || !(cellPhoneTextBox.Text.Length == 11))
            {
                if (airlineComboBox.Text.Trim().StartsWith("IRAN AIR"))
                {
                    invalidMobile = true;
                }
                cellPhoneTextBox.BackColor = Color.FromArgb(255, 192, 192);
            }
            else
            {
                invalidMobile = false;
                cellPhoneTextBox.BackColor = Color.White;
            }
        }

        private void OnAddAdultClick(object sender, EventArgs e)
        {
            AddAdultRow(sender, e);
        }

        private void OnAddChildClick(object sender, EventArgs e)
        {
            AddChildRow(sender, e);
        }

        private void OnEmailLeave(object sender, EventArgs e)
        {
            ValidateEmail();
        }

        /// <summary>
        /// The trimmed text passes only if it consists entirely of ASCII letters and spaces. An
        /// empty field fails. As with the mobile check, invalidEmail is set only for one airline
        /// prefix but cleared by any passing value.
        /// </summary>
        private void ValidateEmail()
        {
            Regex rx = new Regex(@"^[qwertyuiopasdfghjklzxcvbnmQWERTYUIOPASDFGHJKLZXCVBNM ]+$");
            if (!rx.IsMatch(emailTextBox.Text.Trim()))
            {
                if (airlineComboBox.Text.Trim().StartsWith("IRAN AIR"))
                {
                    invalidEmail = true;
                }
                emailTextBox.BackColor = Color.FromArgb(255, 192, 192);
            }
            else
            {
                invalidEmail = false;
                emailTextBox.BackColor = Color.White;
            }
        }

        private void OnOpenCalendarButton(object sender, EventArgs e)
        {
            FrmDateBox calendar = new FrmDateBox(DateTime.Now);
            calendar.Show();
        }

        /// <summary>
        /// Controls[13] on each row is enabled when the airline text contains either of the two
        /// Persian names. It is also enabled when the text contains "IRAN AIR" and the row's
        /// Controls[9] is not "N". In every other case it is disabled.
        /// </summary>
        private void OnAirlineChanged(object sender, EventArgs e)
        {
            ReviewRows();
            if (airlineComboBox.Text.Contains("تهران آسمان"))
            {
                autoFillCheckBox.Visible = true;
            }
            else { autoFillCheckBox.Visible = false; }

            foreach (TableLayoutPanel row in passengerPanel.Controls)
            {
                if ((!airlineComboBox.Text.Contains("IRAN AIR") || row.Controls[9].Text == "N") && !airlineComboBox.Text.Contains("تهران آسمان") && !airlineComboBox.Text.Contains("فناپ ايران"))
                {
                    row.Controls[13].Enabled = false;
                }
                else
                {
                    row.Controls[13].Enabled = true;
                }
            }

            // Row labels and the date mask are refreshed after the enable states, because both
            // depend on the airline now selected.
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

        /// <summary>
        /// Rows differ in size. Rows with fewer than 17 controls keep the parent label and value at
        /// 14 and 15, and larger rows at 20 and 21.
        /// </summary>
        private void UpdateRowLabels()
        {
            int counter = 0;
            int parentRow = 0;
            string parentNumber = string.Empty;
            foreach (TableLayoutPanel row in passengerPanel.Controls)
            {
                counter++;
                var ageTypeBox = (ComboBox)row.Controls[8];

                if (ageTypeBox.SelectedIndex == 0)
                {
                    // Remembers the 1-based position of the latest row whose type index is 0.
                    // Later rows with index 2 show it in Controls[15], or [21] on larger rows.
                    parentRow = counter;
                }

                // The parent number is shown only when the airline text starts with the Persian
                // word and the auto-fill box is checked. In all other cases the pair is hidden.
                if (ageTypeBox.SelectedIndex == 2 && airlineComboBox.Text.StartsWith("تهران") && autoFillCheckBox.Checked)
                {
                    // parentNumber carries over between rows. If no index-0 row has been seen yet,
                    // it stays empty.
                    if (parentRow != 0)
                    {
                        parentNumber = parentRow.ToString();
                    }

                    if (row.Controls.Count < 17)
                    {
                        row.Controls[14].Visible = true;
                        row.Controls[15].Visible = true;
                        row.Controls[15].Text = parentNumber;
                    }
                    else
                    {
                        row.Controls[20].Visible = true;
                        row.Controls[21].Visible = true;
                        row.Controls[21].Text = parentNumber;
                    }
                }
                else
                {
                    if (row.Controls.Count < 17)
                    {
                        row.Controls[14].Visible = false;
                        row.Controls[15].Visible = false;
                    }
                    else
                    {
                        row.Controls[20].Visible = false;
                        row.Controls[21].Visible = false;
                    }
                }
            }
        }

        private void ReviewRows()
        {
            foreach (TableLayoutPanel row in passengerPanel.Controls)
            {
            }
        }

        private void OnRefreshRows(object sender, EventArgs e)
        {
            UpdateRowLabels();
        }

        /// <summary>
        /// The new row number is one more than the last row's Tag, or 1 when the panel is empty.
        /// Each row's Tag must therefore parse as an int.
        /// </summary>
        private void OnAddPassengerRow(object sender, EventArgs e)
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
            passengerPanel.Controls.Add(CreateTicketRow(rowCounter, "", "", "", this.AL));

            TableLayoutPanel newElement = (TableLayoutPanel)passengerPanel.Controls[passengerPanel.Controls.Count - 1];

            // RetagPanel returns the panel that is used from here on, with its tag set to the new
            // row number.
            newElement = RetagPanel(newElement, rowCounter.ToString());

            // Focus goes to Controls[10], whereas row removal focuses Controls[11].
            newElement.Controls[10].Focus();

            ReviewRows();
            infantCount++;
        }

        private void OnLoadLastReservationClick(object sender, EventArgs e)
        {
            // Loads the reservation held in FrmMain.rt. The date mask is only ever shown here,
            // never hidden.
            LoadLastReserve(FrmMain.rt);

            if (HasDomesticPassenger())
            {
                SetDateMaskVisible(true);
            }
        }

        private void OnEmailKeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer component container only during explicit disposal, then lets the
        /// base Form release its handle.
        /// </summary>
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
