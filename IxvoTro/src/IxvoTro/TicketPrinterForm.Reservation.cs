using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using JalbevikTicketParsing;
using FPSLibrary;
namespace IxvoTro
{
    public partial class TicketPrinterForm : Form
    {
        private void NameBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox txt = (TextBox)sender;
            // Only ASCII letters, space and control keys such as Backspace get through; everything
            // else is swallowed.
            if (e.KeyChar >= 'A' && e.KeyChar <= 'Z' || e.KeyChar >= 'a' && e.KeyChar <= 'z' || char.IsControl(e.KeyChar) || e.KeyChar == ' ')
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
            // The first character typed into an empty box is upper-cased using the current
            // culture.
            if (txt.Text.Length == 0)
                e.KeyChar = char.ToUpper(e.KeyChar);
        }

        private void CapitalizeFirstLetter(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            var cultureInfo = Thread.CurrentThread.CurrentCulture;
            var textInfo = cultureInfo.TextInfo;
            if (txt.Text.Length == 0)
                return;
            string NewStr = txt.Text.Replace(txt.Text.Substring(0, 1), txt.Text.Substring(0, 1).ToUpper());
        }

        private void OpenDropDownOnEnter(object sender, EventArgs e)
        {
            ComboBox _ageType = (ComboBox)sender;
            _ageType.DroppedDown = true;
        }

        private void SetDateMaskVisible(bool visible)
        {
            dateMaskBox.Visible = visible;
            dateLabel.Visible = visible;
        }

        private bool HasDomesticPassenger()
        {
            foreach (TableLayoutPanel passenger in passengerPanel.Controls)
            {
                // 20728 rows are skipped; a qualifying row breaks out and returns true.
                if (passenger.Controls[8].Text == StringTable.GetString(20728))
                    continue;
                ComboBox _ageType = (ComboBox)passenger.Controls[8];
                if (!_ageType.Text.Trim().StartsWith(StringTable.GetString(21265)) && airlineComboBox.Text.Trim().StartsWith(StringTable.GetString(4536)))
                {
                    hasDomesticPassenger = true;
                    break;
                }

                hasDomesticPassenger = false;
            }

            // With no rows the loop never runs, so the field keeps whatever value it had before.
            return hasDomesticPassenger;
        }

        private void OnPassengerTypeChanged2(object sender, EventArgs e)
        {
            ComboBox _ageType = (ComboBox)sender;
            if (!_ageType.SelectedIndex.Equals(0) && airlineComboBox.Text.StartsWith(StringTable.GetString(4536)))
            {
                hasDomesticPassenger = true;
                SetDateMaskVisible(true);
            }
            else if (!HasDomesticPassenger())
                SetDateMaskVisible(false);
            if (_ageType.Tag == null)
                return;
            // Tag holds the 1-based row number, so subtracting one gives the row's position in
            // passengerPanel.Controls. This holds only while tags stay contiguous.
            TableLayoutPanel _addedPro = (TableLayoutPanel)passengerPanel.Controls[int.Parse(_ageType.Tag.ToString()) - 1];
            ComboBox _Sex = (ComboBox)_addedPro.Controls[12];
            MaskedTextBox _DoB = (MaskedTextBox)_addedPro.Controls[13];
            _Sex.Items.Clear();
            // Index 2 swaps in the 20620/20625 options; every other index uses the 20614/20617
            // options. The first option is preselected in both cases.
            if (_ageType.SelectedIndex == 2)
            {
                _Sex.Items.AddRange(new object[] { StringTable.GetString(20620), StringTable.GetString(20625) });
                _Sex.Text = StringTable.GetString(20620);
            }
            else
            {
                _Sex.Items.AddRange(new object[] { StringTable.GetString(20614), StringTable.GetString(20617) });
                _Sex.Text = StringTable.GetString(20614);
            }

            // The birth date is disabled only for index 0 when the airline text lacks 4536. Any
            // other index enables it again, and index 0 with a 4536 airline leaves it as it was.
            if (_ageType.SelectedIndex.Equals(0) && !airlineComboBox.Text.Contains(StringTable.GetString(4536)))
            {
                _DoB.Enabled = false;
            }

            if (!_ageType.SelectedIndex.Equals(0))
                _DoB.Enabled = true;
            UpdateRowLabels();
        }

        private void OpenDropDownOnKeyDown(object sender, KeyEventArgs e)
        {
            ComboBox _ageType = (ComboBox)sender;
            // Any key except Enter opens the list, so Enter can still move on without opening it.
            if (!e.KeyCode.Equals(Keys.Return))
            {
                _ageType.DroppedDown = true;
            }
        }

        private void RemovePassengerRow(object sender, EventArgs e)
        {
            string _pas = sender.GetType().GetProperty("Tag").GetValue(sender, null).ToString();
            foreach (TableLayoutPanel passenger in passengerPanel.Controls)
            {
                if (passenger.Controls[0].Tag.ToString() == _pas)
                {
                    // Only 20728 rows lower infantCount when removed.
                    if (passenger.Controls[8].Text == StringTable.GetString(20728))
                    {
                        infantCount -= 1;
                    }

                    // Leaving the loop right after Remove matters, because continuing a foreach
                    // over a collection that was just changed would throw.
                    passengerPanel.Controls.Remove(passenger);
                    break;
                }
            }

            foreach (TableLayoutPanel passenger in passengerPanel.Controls)
            {
                if (int.Parse(passenger.Tag.ToString()) < int.Parse(_pas))
                    continue;
                // After row N is removed, every row tagged N or higher moves down by one. For
                // example, rows 1,2,3,4 with 2 removed become 1,2,3, so Tag minus one stays a
                // valid index into passengerPanel.Controls.
                TableLayoutPanel _newPas = RetagPanel(passenger, (int.Parse(passenger.Tag.ToString()) - 1).ToString());
                passenger.Tag = _newPas.Tag;
                // Rows of type 20728 keep their label; all other rows are relabelled with their
                // new number.
                if (!passenger.Controls[8].Text.Equals(StringTable.GetString(20728)))
                    passenger.Controls[7].Text = StringTable.GetString(20533) + passenger.Tag.ToString();
            }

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

        private TableLayoutPanel RetagPanel(TableLayoutPanel input, string _no)
        {
            TableLayoutPanel _newPassenger = new TableLayoutPanel();
            for (int _i = 0; _i < input.Controls.Count; _i++)
                input.Controls[_i].Tag = _no;
            // Every child gets the row number, so handlers that read sender.Tag can find their
            // row.
            input.Tag = _no;
            return input;
        }

        private void PickEnglishDate(object sender, EventArgs e)
        {
            string _oldDate = sender.GetType().GetProperty("Text").GetValue(sender, null).ToString();
            FrmDateBox Dob = new FrmDateBox(_oldDate);
            DialogResult _result = Dob.ShowDialog();
            string _enDate = "";
            if (Dob.DialogResult == DialogResult.OK)
            {
                _enDate = Dob.SelectedEnglishDate;
            }
            else
            {
                // If the picker is cancelled, the field keeps its text, as with the Persian picker
                // below.
                _enDate = _oldDate;
            }
            Dob.Dispose();

            sender.GetType().GetProperty("Text").SetValue(sender, _enDate, null);
            dateButton.Focus();
        }

        private void SelectAllText(object sender, EventArgs e)
        {
            // Reflection lets this handler serve any control with Text and selection properties. A
            // control without them makes GetProperty return null and the call throw.
            int _length = sender.GetType().GetProperty("Text").GetValue(sender, null).ToString().Length;
            sender.GetType().GetProperty("SelectionStart").SetValue(sender, 0, null);
            sender.GetType().GetProperty("SelectionLength").SetValue(sender, _length, null);
        }

        private void PickPersianDate(object sender, EventArgs e)
        {
            string _oldDate = sender.GetType().GetProperty("Text").GetValue(sender, null).ToString();
            FrmDateBox Dob = new FrmDateBox(_oldDate);
            DialogResult _result = Dob.ShowDialog();
            string _persDate = "";
            if (Dob.DialogResult == DialogResult.OK)
            {
                _persDate = Dob.SelectedPersianDate;
                sender.GetType().GetProperty("Text").SetValue(sender, _persDate, null);
            }
            Dob.Dispose();
        }

        private void AddAdultRow(object sender, EventArgs e)
        {
            rowCounter += 1;
            if (passengerPanel.Controls.Count > 0)
            {
                // The next number comes from the last row's Tag, not the row count, so it keeps
                // following the retagged sequence. An empty panel restarts at 1.
                rowCounter = int.Parse(passengerPanel.Controls[passengerPanel.Controls.Count - 1].Tag.ToString()) + 1;
            }
            else
            {
                rowCounter = 1;
            }

            passengerPanel.Controls.Add(CreateRow(rowCounter, "", "", "", AL, "", "", ""));
            TableLayoutPanel _newPanel = (TableLayoutPanel)passengerPanel.Controls[passengerPanel.Controls.Count - 1];
            _newPanel = RetagPanel(_newPanel, rowCounter.ToString());
            var _with3 = _newPanel.Controls[10];
            _with3.Focus();
            ReviewRows();
        }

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
            TableLayoutPanel _newPanel = (TableLayoutPanel)passengerPanel.Controls[passengerPanel.Controls.Count - 1];
            _newPanel = RetagPanel(_newPanel, rowCounter.ToString());
            var _with5 = _newPanel.Controls[10];
            _with5.Focus();
            ReviewRows();
        }

        private Passenger ReadPassenger(TableLayoutPanel _addedPro)
        {
            Passenger passanger = new Passenger();
            passanger.Name = ToValidName(_addedPro.Controls[9].Text.Trim());
            passanger.Family = ToValidName(_addedPro.Controls[10].Text.Trim());
            if (string.IsNullOrEmpty(passanger.Name) || string.IsNullOrEmpty(passanger.Family))
            {
                errorMessages = errorMessages + StringTable.GetString(21337) + _addedPro.Controls[7].Text + StringTable.GetString(21364);
                errorMessages += StringTable.GetString(14408);
            }

            ComboBox _ageTypes = (ComboBox)_addedPro.Controls[8];
            ComboBox _sex = (ComboBox)_addedPro.Controls[12];
            TextBox _parrent;
            // A row with fewer than 17 controls is the domestic layout and keeps its parent box at
            // index 15. The foreign layout keeps it at index 21.
            if (_addedPro.Controls.Count < 17)
            {
                _parrent = (TextBox)_addedPro.Controls[15];
            }
            else
            {
                _parrent = (TextBox)_addedPro.Controls[21];
            }

            if (_ageTypes.Text.StartsWith(StringTable.GetString(21417)))
            {
                // The comparison is made on upper-cased text, so the stored option must be upper
                // case to match. Any other value, including empty, falls through to the female
                // branch.
                if (_sex.Text.Trim().ToUpper() == StringTable.GetString(20614))
                {
                    passanger.AgeType = Passenger.AgeTypeEnum.Mr;
                    passanger.Sex = Passenger.SexEnum.Male;
                }
                else
                {
                    passanger.AgeType = Passenger.AgeTypeEnum.Mrs;
                    passanger.Sex = Passenger.SexEnum.Female;
                }
            }
            else if (_ageTypes.Text.StartsWith(StringTable.GetString(21420)))
            {
                passanger.AgeType = Passenger.AgeTypeEnum.Child;
                if (_sex.Text.Trim().ToUpper() == StringTable.GetString(20614))
                {
                    passanger.Sex = Passenger.SexEnum.Male;
                }
                else
                {
                    passanger.Sex = Passenger.SexEnum.Female;
                }
            }
            else
            {
                if (_sex.Text.Trim().ToUpper() == StringTable.GetString(20620))
                {
                    passanger.Sex = Passenger.SexEnum.MaleInfant;
                }
                else
                {
                    passanger.Sex = Passenger.SexEnum.FemaleInfant;
                }

                passanger.AgeType = Passenger.AgeTypeEnum.Infant;
                if (autoFillCheckBox.Visible && autoFillCheckBox.Enabled)
                {
                    int _parrentValue = 0;
                    // If the text is empty or not a number, TryParse leaves 0, so Parrent becomes
                    // 0.
                    int.TryParse(_parrent.Text.Trim(), out _parrentValue);
                    passanger.Parrent = _parrentValue;
                }
            }

            if (_addedPro.Controls.Count < 17)
            {
                passanger.IsForeign = false;
            }
            else
            {
                passanger.IsForeign = true;
            }

            // Index 11 is the passport code on foreign rows and the national code on domestic
            // rows. Indexes 15, 17 and 19 exist only in the foreign layout.
            if (passanger.IsForeign)
            {
                passanger.PassportCode = _addedPro.Controls[11].Text.Trim();
                passanger.issuerCountry = _addedPro.Controls[15].Text.Trim();
                passanger.NativeCountry = _addedPro.Controls[17].Text.Trim();
                passanger.validatePassport = _addedPro.Controls[19].Text.Trim();
            }
            else
            {
                passanger.NationalCode = _addedPro.Controls[11].Text.Trim();
            }

            passanger.Birthdate = _addedPro.Controls[13].Text.Trim();
            return passanger;
        }

        private string ToValidName(string _name)
        {
            Regex _regex = new Regex(StringTable.GetString(21423));
            // Names that match the pattern are kept as typed; all others go through
            // TextNormalizer.
            if (_regex.IsMatch(_name))
            {
                return _name;
            }
            else
            {
                return TextNormalizer.Normalize(_name);
            }
        }

        private TicketRecord BuildReservation()
        {
            TicketRecord _retRow = new TicketRecord();
            int _psangerID = 0;
            int _nonpassInf = 0;
            // Substring throws ArgumentOutOfRangeException if the airline text is shorter than two
            // characters.
            _retRow.AirlineCode = airlineComboBox.Text.Substring(0, 2);
            if (!string.IsNullOrEmpty(emailTextBox.Text))
            {
                ValidateSecondary();
                if (isPrinting && airlineComboBox.Text.StartsWith(StringTable.GetString(4536)))
                {
                    errorMessages += StringTable.GetString(21446);
                }

                _retRow.Email = emailTextBox.Text.Trim();
            }

            if (!string.IsNullOrEmpty(cellPhoneTextBox.Text))
            {
                ValidateMobile();
                if (isDirty && airlineComboBox.Text.StartsWith(StringTable.GetString(4536)))
                {
                    errorMessages += StringTable.GetString(21493);
                }

                _retRow.CellPhone = cellPhoneTextBox.Text.Trim();
            }

            // The mask separator is stripped before counting, so fewer than 8 digits means an
            // incomplete date. This check runs only when the date box is visible and the airline
            // starts with 4536.
            if (airlineComboBox.Text.StartsWith(StringTable.GetString(4536)) && dateMaskBox.Text.Trim().Replace(StringTable.GetString(1022), "").Length < 8 & dateMaskBox.Visible)
            {
                errorMessages += StringTable.GetString(21544);
            }

            int _counter = 0;
            foreach (TableLayoutPanel passenger in passengerPanel.Controls)
            {
                // Rows of type 20728 never become Passenger objects; they only add a line to
                // extraText.
                if (passenger.Controls[8].Text == StringTable.GetString(20728))
                {
                    AppendRowSummary(passenger);
                    continue;
                }

                Passenger pass = new Passenger();
                pass = ReadPassenger(passenger);
                // The counter skips 20728 rows, so the row number in the error message can differ
                // from the row's label.
                _counter += 1;
                if (!(pass.IsForeign) && !NationalCodeCheck(pass.NationalCode) && airlineComboBox.Text.StartsWith(StringTable.GetString(4536)))
                {
                    errorMessages = errorMessages + StringTable.GetString(21037) + _counter + StringTable.GetString(21068);
                }

                if (!(pass.AgeType == Passenger.AgeTypeEnum.Infant))
                {
                    _retRow.Passengers.Add(pass);
                }
                else
                {
                    _retRow.Infants.Add(pass);
                }
            }

            // Passenger IDs run 1..n in panel order. _psangerID ends equal to the passenger count.
            foreach (Passenger _passenger in _retRow.Passengers)
            {
                _psangerID += 1;
                _passenger.ID = _psangerID;
            }

            // Infants are paired with passengers in order. With 2 passengers and 3 infants, the
            // third infant gets the 21597 error and keeps its ID from ReadPassenger.
            foreach (Passenger _passenger in _retRow.Infants)
            {
                _nonpassInf += 1;
                if (_nonpassInf <= _psangerID)
                {
                    _passenger.ID = _retRow.Passengers.Count + _nonpassInf;
                    // With auto-fill on, every matched infant gets ID Passengers.Count + 1.
                    // Otherwise infant k gets Parrent k and ID k.
                    if (autoFillCheckBox.Visible && autoFillCheckBox.Enabled && autoFillCheckBox.Checked)
                    {
                        _passenger.ID = _retRow.Passengers.Count + 1;
                    }
                    else
                    {
                        _passenger.Parrent = _nonpassInf;
                        _passenger.ID = _passenger.Parrent;
                    }
                }
                else
                {
                    errorMessages += StringTable.GetString(21597);
                }
            }

            return _retRow;
        }

        private void AppendRowSummary(TableLayoutPanel _addpro)
        {
            // Substring(0, 3) needs a row label of at least three characters, or it throws.
            extraText = extraText + StringTable.GetString(21674) + airlineComboBox.Text.Substring(0, 2) + StringTable.GetString(21693) + _addpro.Controls[9].Text.Trim() + StringTable.GetString(21704) + _addpro.Controls[11].Text.Trim() + StringTable.GetString(1022) + _addpro.Controls[10].Text.Trim() + StringTable.GetString(1022) + Date.DateFormater(_addpro.Controls[13].Text.Trim(), Date.DateFormat.MaskText, Date.DateFormat.Persian).Replace(StringTable.GetString(1022), "") + StringTable.GetString(1022) + _addpro.Controls[7].Text.Substring(0, 3) + StringTable.GetString(21711) + _addpro.Controls[12].Text + StringTable.GetString(14408);
        }
    }
}
