/*
 * Handles passenger entry on the ticket form: input filters and focus helpers, adding, removing
 * and renumbering passenger rows in passengerPanel, and turning those rows into a TicketRecord.
 * Each passenger is a TableLayoutPanel, and its child controls are reached by fixed index: 7 is
 * the caption, 8 the age-type box, 9 the name, 10 the family name, 11 the code, 12 the sex box and
 * 13 the birthdate. Every row carries its 1-based number in the Tag of the panel and of each
 * child, which is how handlers find their row. The hasDomesticPassenger field, set by type changes
 * and removals, decides whether dateMaskBox and dateLabel are shown. BuildReservation reads each
 * row through ReadPassenger and adds any problems to errorMessages instead of stopping.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using JalbevikTicketParsing;
using FPSLibrary;
namespace IxvoTro
{
    public partial class TicketPrinterForm : Form
    {
        /// <summary>
        /// Marks any key other than an ASCII letter, a space or a control key as handled, so the
        /// TextBox drops it. When the box is empty, the typed character is upper-cased, so typing
        /// "a" into an empty box gives "A".
        /// </summary>
        private void NameBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox txt = (TextBox)sender;
            // && binds tighter than ||, so the test has four alternatives: A–Z, a–z, a control key
            // such as Backspace, or a space.
            if (e.KeyChar >= 'A' && e.KeyChar <= 'Z' || e.KeyChar >= 'a' && e.KeyChar <= 'z' || char.IsControl(e.KeyChar) || e.KeyChar == ' ')
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
            // This step runs whether or not the key was rejected; ToUpper leaves non-letters
            // unchanged.
            if (txt.Text.Length == 0)
                e.KeyChar = char.ToUpper(e.KeyChar);
        }

        private void CapitalizeFirstLetter(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            // Substring(0, 1) would throw on empty text, so empty text returns first.
            if (txt.Text.Length == 0)
                return;
            string NewStr = txt.Text.Replace(txt.Text.Substring(0, 1), txt.Text.Substring(0, 1).ToUpper());
        }

        private void OpenDropDownOnEnter(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            comboBox.DroppedDown = true;
        }

        /// <summary>
        /// The mask box and its label are always shown or hidden together.
        /// </summary>
        private void SetDateMaskVisible(bool visible)
        {
            dateMaskBox.Visible = visible;
            dateLabel.Visible = visible;
        }

        /// <summary>
        /// Rows are scanned in panel order, and each control is cast to TableLayoutPanel. A scanned
        /// row that does not qualify resets the field to false. If the panel is empty, or every row
        /// is skipped, the loop never writes the field and the method returns whatever value it
        /// held before.
        /// </summary>
        private bool HasDomesticPassenger()
        {
            foreach (TableLayoutPanel passenger in passengerPanel.Controls)
            {
                // 20728 rows are skipped; a qualifying row breaks out and returns true.
                if (passenger.Controls[8].Text == StringTable.GetString(20728))
                    continue;
                ComboBox ageTypeBox = (ComboBox)passenger.Controls[8];
                if (!ageTypeBox.Text.Trim().StartsWith(StringTable.GetString(21265)) && airlineComboBox.Text.Trim().StartsWith(StringTable.GetString(4536)))
                {
                    hasDomesticPassenger = true;
                    break;
                }

                hasDomesticPassenger = false;
            }

            return hasDomesticPassenger;
        }

        /// <summary>
        /// Any selection except index 0 under an airline whose text starts with entry 4536 shows
        /// the date mask. Otherwise the mask is hidden unless another row still qualifies. After
        /// that, the handler refills the row's sex choices, sets whether the birthdate can be
        /// edited and calls UpdateRowLabels.
        /// </summary>
        private void OnPassengerTypeChanged(object sender, EventArgs e)
        {
            ComboBox ageTypeBox = (ComboBox)sender;
            if (!ageTypeBox.SelectedIndex.Equals(0) && airlineComboBox.Text.StartsWith(StringTable.GetString(4536)))
            {
                hasDomesticPassenger = true;
                SetDateMaskVisible(true);
            }
            else if (!HasDomesticPassenger())
                SetDateMaskVisible(false);
            // Without a Tag the row cannot be found, so only the date-mask visibility is updated.
            if (ageTypeBox.Tag == null)
                return;
            // The Tag holds the 1-based row number, so subtracting 1 gives the panel index: Tag
            // "3" selects passengerPanel.Controls[2]. This depends on rows being numbered in panel
            // order, which RemovePassengerRow keeps by renumbering.
            TableLayoutPanel row = (TableLayoutPanel)passengerPanel.Controls[int.Parse(ageTypeBox.Tag.ToString()) - 1];
            ComboBox sexBox = (ComboBox)row.Controls[12];
            MaskedTextBox birthdateBox = (MaskedTextBox)row.Controls[13];
            // Clearing first leaves exactly two choices. Index 2 gets the pair starting with entry
            // 20620, which ReadPassenger checks for infants. Every other index gets the pair
            // starting with entry 20614, which ReadPassenger checks for adults and children. The
            // first entry of the pair becomes the default.
            sexBox.Items.Clear();
            if (ageTypeBox.SelectedIndex == 2)
            {
                sexBox.Items.AddRange(new object[] { StringTable.GetString(20620), StringTable.GetString(20625) });
                sexBox.Text = StringTable.GetString(20620);
            }
            else
            {
                sexBox.Items.AddRange(new object[] { StringTable.GetString(20614), StringTable.GetString(20617) });
                sexBox.Text = StringTable.GetString(20614);
            }

            // The birthdate is disabled only for index 0 when the airline text lacks entry 4536,
            // and enabled for any other index. For index 0 when entry 4536 is present, its current
            // state is left as it is.
            if (ageTypeBox.SelectedIndex.Equals(0) && !airlineComboBox.Text.Contains(StringTable.GetString(4536)))
            {
                birthdateBox.Enabled = false;
            }

            if (!ageTypeBox.SelectedIndex.Equals(0))
                birthdateBox.Enabled = true;
            UpdateRowLabels();
        }

        /// <summary>
        /// Any key except Return opens the list; Return leaves it as it is.
        /// </summary>
        private void OpenDropDownOnKeyDown(object sender, KeyEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            if (!e.KeyCode.Equals(Keys.Return))
            {
                comboBox.DroppedDown = true;
            }
        }

        /// <summary>
        /// The sender's Tag is read through reflection, so any control with a Tag property can
        /// trigger removal. The first row whose control 0 carries that Tag is removed, and if that
        /// row's type text equals entry 20728, infantCount is lowered.
        /// </summary>
        private void RemovePassengerRow(object sender, EventArgs e)
        {
            string rowNumber = sender.GetType().GetProperty("Tag").GetValue(sender, null).ToString();
            foreach (TableLayoutPanel passenger in passengerPanel.Controls)
            {
                if (passenger.Controls[0].Tag.ToString() == rowNumber)
                {
                    if (passenger.Controls[8].Text == StringTable.GetString(20728))
                    {
                        infantCount -= 1;
                    }

                    passengerPanel.Controls.Remove(passenger);
                    // The loop stops right after Remove, so the changed collection is not
                    // enumerated again.
                    break;
                }
            }

            // Rows numbered below the removed one keep their number, and each later row drops by
            // one. Removing row 2 from rows 1, 2, 3, 4 leaves 1, 3, 4, which become 1, 2, 3.
            // Captions are rebuilt from entry 20533 plus the new number, except on rows typed as
            // entry 20728.
            foreach (TableLayoutPanel passenger in passengerPanel.Controls)
            {
                if (int.Parse(passenger.Tag.ToString()) < int.Parse(rowNumber))
                    continue;
                TableLayoutPanel retagged = RetagPanel(passenger, (int.Parse(passenger.Tag.ToString()) - 1).ToString());
                passenger.Tag = retagged.Tag;
                if (!passenger.Controls[8].Text.Equals(StringTable.GetString(20728)))
                    passenger.Controls[7].Text = StringTable.GetString(20533) + passenger.Tag.ToString();
            }

            // Visibility is recomputed because the removed row may have been the only one that
            // qualified.
            if (HasDomesticPassenger())
            {
                SetDateMaskVisible(true);
            }
            else
            {
                hasDomesticPassenger = false;
                SetDateMaskVisible(false);
            }
        }

        /// <summary>
        /// Writes the same row-number string into the Tag of the panel and of every child, so any
        /// child's handler can find its row. Returns the same panel it was given.
        /// </summary>
        private TableLayoutPanel RetagPanel(TableLayoutPanel input, string rowNumber)
        {
            for (int i = 0; i < input.Controls.Count; i++)
                input.Controls[i].Tag = rowNumber;
            input.Tag = rowNumber;
            return input;
        }

        /// <summary>
        /// Opens FrmDateBox as a modal dialog seeded with the sender's current text, then moves
        /// focus to addAdultButton. Text is read and written through reflection, so any control
        /// with a Text property works.
        /// </summary>
        private void PickEnglishDate(object sender, EventArgs e)
        {
            string oldDate = sender.GetType().GetProperty("Text").GetValue(sender, null).ToString();
            FrmDateBox dateDialog = new FrmDateBox(oldDate);
            dateDialog.ShowDialog();
            string englishDate = "";
            if (dateDialog.DialogResult == DialogResult.OK)
            {
                englishDate = dateDialog.SelectedEnglishDate;
            }
            else
            {
                // If the picker is cancelled, the field keeps its text, as with the Persian picker
                // below.
                englishDate = oldDate;
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // after its result has been read.
            dateDialog.Dispose();

            sender.GetType().GetProperty("Text").SetValue(sender, englishDate, null);
            addAdultButton.Focus();
        }

        /// <summary>
        /// Selects the whole text by setting SelectionStart to 0 and SelectionLength to the text
        /// length, through reflection, for any sender that exposes these properties.
        /// </summary>
        private void SelectAllText(object sender, EventArgs e)
        {
            int length = sender.GetType().GetProperty("Text").GetValue(sender, null).ToString().Length;
            sender.GetType().GetProperty("SelectionStart").SetValue(sender, 0, null);
            sender.GetType().GetProperty("SelectionLength").SetValue(sender, length, null);
        }

        /// <summary>
        /// Unlike PickEnglishDate, this writes Text only when the dialog returns OK, and it does
        /// not move focus.
        /// </summary>
        private void PickPersianDate(object sender, EventArgs e)
        {
            string oldDate = sender.GetType().GetProperty("Text").GetValue(sender, null).ToString();
            FrmDateBox dateDialog = new FrmDateBox(oldDate);
            dateDialog.ShowDialog();
            string persianDate = "";
            if (dateDialog.DialogResult == DialogResult.OK)
            {
                persianDate = dateDialog.SelectedPersianDate;
                sender.GetType().GetProperty("Text").SetValue(sender, persianDate, null);
            }
            dateDialog.Dispose();
        }

        /// <summary>
        /// The new number is the last row's Tag plus 1, or 1 when the panel is empty: with rows 1
        /// to 3 the new row gets 4. This depends on the last panel control holding the highest
        /// number. Focus goes to control 10, which ReadPassenger reads as the family name, and then
        /// ReviewRows runs.
        /// </summary>
        private void AddAdultRow(object sender, EventArgs e)
        {
            rowCounter += 1;
            if (passengerPanel.Controls.Count > 0)
            {
                rowCounter = int.Parse(passengerPanel.Controls[passengerPanel.Controls.Count - 1].Tag.ToString()) + 1;
            }
            else
            {
                rowCounter = 1;
            }

            passengerPanel.Controls.Add(CreateRow(rowCounter, "", "", "", AL, "", "", ""));
            TableLayoutPanel newRow = (TableLayoutPanel)passengerPanel.Controls[passengerPanel.Controls.Count - 1];
            newRow = RetagPanel(newRow, rowCounter.ToString());
            newRow.Controls[10].Focus();
            ReviewRows();
        }

        /// <summary>
        /// Numbering and focus work as in AddAdultRow; only the method that builds the row differs.
        /// </summary>
        private void AddChildRow(object sender, EventArgs e)
        {
            rowCounter += 1;
            if (passengerPanel.Controls.Count > 0)
            {
                rowCounter = int.Parse(passengerPanel.Controls[passengerPanel.Controls.Count - 1].Tag.ToString()) + 1;
            }
            else
            {
                rowCounter = 1;
            }

            passengerPanel.Controls.Add(BuildTicketRow(rowCounter, "", "", "", AL, "", "", ""));
            TableLayoutPanel newRow = (TableLayoutPanel)passengerPanel.Controls[passengerPanel.Controls.Count - 1];
            newRow = RetagPanel(newRow, rowCounter.ToString());
            newRow.Controls[10].Focus();
            ReviewRows();
        }

        /// <summary>
        /// Maps one row's controls to a Passenger. Rows with fewer than 17 controls are domestic,
        /// with a national code at 11 and the parent number at 15. Larger rows are foreign, with
        /// passport fields at 11, 15, 17 and 19 and the parent number at 21. A missing name or
        /// family name adds an error that cites the row caption, but the passenger is still
        /// returned.
        /// </summary>
        private Passenger ReadPassenger(TableLayoutPanel row)
        {
            Passenger passenger = new Passenger();
            passenger.Name = ToValidName(row.Controls[9].Text.Trim());
            passenger.Family = ToValidName(row.Controls[10].Text.Trim());
            if (string.IsNullOrEmpty(passenger.Name) || string.IsNullOrEmpty(passenger.Family))
            {
                errorMessages = errorMessages + StringTable.GetString(21337) + row.Controls[7].Text + StringTable.GetString(21364);
                errorMessages += StringTable.GetString(14408);
            }

            ComboBox ageTypeBox = (ComboBox)row.Controls[8];
            ComboBox sexBox = (ComboBox)row.Controls[12];
            TextBox parentBox;
            if (row.Controls.Count < 17)
            {
                parentBox = (TextBox)row.Controls[15];
            }
            else
            {
                parentBox = (TextBox)row.Controls[21];
            }

            // The age type is chosen by the prefix of the box text: entry 21417 gives an adult,
            // entry 21420 a child, and anything else an infant. For adults and children, only
            // trimmed upper-case text equal to entry 20614 counts as male; any other text counts
            // as female.
            if (ageTypeBox.Text.StartsWith(StringTable.GetString(21417)))
            {
                if (sexBox.Text.Trim().ToUpper() == StringTable.GetString(20614))
                {
                    passenger.AgeType = Passenger.AgeTypeEnum.Mr;
                    passenger.Sex = Passenger.SexEnum.Male;
                }
                else
                {
                    passenger.AgeType = Passenger.AgeTypeEnum.Mrs;
                    passenger.Sex = Passenger.SexEnum.Female;
                }
            }
            else if (ageTypeBox.Text.StartsWith(StringTable.GetString(21420)))
            {
                passenger.AgeType = Passenger.AgeTypeEnum.Child;
                if (sexBox.Text.Trim().ToUpper() == StringTable.GetString(20614))
                {
                    passenger.Sex = Passenger.SexEnum.Male;
                }
                else
                {
                    passenger.Sex = Passenger.SexEnum.Female;
                }
            }
            else
            {
                if (sexBox.Text.Trim().ToUpper() == StringTable.GetString(20620))
                {
                    passenger.Sex = Passenger.SexEnum.MaleInfant;
                }
                else
                {
                    passenger.Sex = Passenger.SexEnum.FemaleInfant;
                }

                passenger.AgeType = Passenger.AgeTypeEnum.Infant;
                // The parent number is read only when the auto-fill box is visible and enabled.
                // Text that does not parse leaves 0, because TryParse sets its out value to 0 on
                // failure.
                if (autoFillCheckBox.Visible && autoFillCheckBox.Enabled)
                {
                    int parent = 0;
                    int.TryParse(parentBox.Text.Trim(), out parent);
                    passenger.Parrent = parent;
                }
            }

            if (row.Controls.Count < 17)
            {
                passenger.IsForeign = false;
            }
            else
            {
                passenger.IsForeign = true;
            }

            if (passenger.IsForeign)
            {
                passenger.PassportCode = row.Controls[11].Text.Trim();
                passenger.issuerCountry = row.Controls[15].Text.Trim();
                passenger.NativeCountry = row.Controls[17].Text.Trim();
                passenger.validatePassport = row.Controls[19].Text.Trim();
            }
            else
            {
                passenger.NationalCode = row.Controls[11].Text.Trim();
            }

            // The birthdate is copied as raw mask text, without conversion.
            passenger.Birthdate = row.Controls[13].Text.Trim();
            return passenger;
        }

        /// <summary>
        /// A name that matches pattern entry 21423 is returned unchanged; any other name goes
        /// through TextNormalizer.Normalize.
        /// </summary>
        private string ToValidName(string name)
        {
            Regex regex = new Regex(StringTable.GetString(21423));
            if (regex.IsMatch(name))
            {
                return name;
            }
            else
            {
                return TextNormalizer.Normalize(name);
            }
        }

        /// <summary>
        /// Returns the record even when errors were added. The airline code is the first two
        /// characters of the combo text, so Substring throws if the text is shorter. Email and
        /// mobile are checked only when they are filled in, and their errors are added only when
        /// the airline text starts with entry 4536.
        /// </summary>
        private TicketRecord BuildReservation()
        {
            TicketRecord reservation = new TicketRecord();
            int lastPassengerId = 0;
            int infantNumber = 0;
            reservation.AirlineCode = airlineComboBox.Text.Substring(0, 2);
            if (!string.IsNullOrEmpty(emailTextBox.Text))
            {
                ValidateEmail();
                if (invalidEmail && airlineComboBox.Text.StartsWith(StringTable.GetString(4536)))
                {
                    errorMessages += StringTable.GetString(21446);
                }

                reservation.Email = emailTextBox.Text.Trim();
            }

            if (!string.IsNullOrEmpty(cellPhoneTextBox.Text))
            {
                ValidateMobile();
                if (invalidMobile && airlineComboBox.Text.StartsWith(StringTable.GetString(4536)))
                {
                    errorMessages += StringTable.GetString(21493);
                }

                reservation.CellPhone = cellPhoneTextBox.Text.Trim();
            }

            // < binds tighter than &, and & tighter than &&, so this reads StartsWith && ((length
            // < 8) & Visible). The length is counted after removing entry 1022.
            if (airlineComboBox.Text.StartsWith(StringTable.GetString(4536)) && dateMaskBox.Text.Trim().Replace(StringTable.GetString(1022), "").Length < 8 & dateMaskBox.Visible)
            {
                errorMessages += StringTable.GetString(21544);
            }

            // counter counts only the rows that are read, so error 21037 cites a position among
            // those rows, not the row's Tag.
            int counter = 0;
            foreach (TableLayoutPanel passenger in passengerPanel.Controls)
            {
                if (passenger.Controls[8].Text == StringTable.GetString(20728))
                {
                    AppendRowSummary(passenger);
                    continue;
                }

                Passenger pass = ReadPassenger(passenger);
                counter += 1;
                if (!(pass.IsForeign) && !NationalCodeCheck(pass.NationalCode) && airlineComboBox.Text.StartsWith(StringTable.GetString(4536)))
                {
                    errorMessages = errorMessages + StringTable.GetString(21037) + counter + StringTable.GetString(21068);
                }

                if (!(pass.AgeType == Passenger.AgeTypeEnum.Infant))
                {
                    reservation.Passengers.Add(pass);
                }
                else
                {
                    reservation.Infants.Add(pass);
                }
            }

            // Passenger IDs run 1..n in panel order. lastPassengerId ends equal to the passenger count.
            foreach (Passenger passenger in reservation.Passengers)
            {
                lastPassengerId += 1;
                passenger.ID = lastPassengerId;
            }

            // Each infant k first gets ID = passengers + k when there are at least as many
            // passengers as infants. With the auto-fill box visible, enabled and checked, every
            // infant then gets passengers + 1 and keeps the parent read from its row. Otherwise
            // Parrent and ID both become k. With 3 passengers and 2 infants, that gives 1 and 2,
            // or 4 for both with auto-fill. Infants beyond the passenger count get no ID here and
            // add error 21597.
            foreach (Passenger infant in reservation.Infants)
            {
                infantNumber += 1;
                if (infantNumber <= lastPassengerId)
                {
                    infant.ID = reservation.Passengers.Count + infantNumber;
                    if (autoFillCheckBox.Visible && autoFillCheckBox.Enabled && autoFillCheckBox.Checked)
                    {
                        infant.ID = reservation.Passengers.Count + 1;
                    }
                    else
                    {
                        infant.Parrent = infantNumber;
                        infant.ID = infant.Parrent;
                    }
                }
                else
                {
                    errorMessages += StringTable.GetString(21597);
                }
            }

            return reservation;
        }

        /// <summary>
        /// Adds one line to extraText for a skipped row. The line holds the airline code, name,
        /// code, family name and birthdate, converted from mask text to Persian with entry 1022
        /// removed. It also holds the caption's first three characters and the sex text, joined by
        /// string-table pieces and ended with entry 14408. The caption must have at least three
        /// characters.
        /// </summary>
        private void AppendRowSummary(TableLayoutPanel row)
        {
            extraText = extraText + StringTable.GetString(21674) + airlineComboBox.Text.Substring(0, 2) + StringTable.GetString(21693) + row.Controls[9].Text.Trim() + StringTable.GetString(21704) + row.Controls[11].Text.Trim() + StringTable.GetString(1022) + row.Controls[10].Text.Trim() + StringTable.GetString(1022) + Date.DateFormater(row.Controls[13].Text.Trim(), Date.DateFormat.MaskText, Date.DateFormat.Persian).Replace(StringTable.GetString(1022), "") + StringTable.GetString(1022) + row.Controls[7].Text.Substring(0, 3) + StringTable.GetString(21711) + row.Controls[12].Text + StringTable.GetString(14408);
        }
    }
}
