/*
 * Turns the reservation from BuildReservation into text for another application and sends it there
 * through AutoIt. OnPrintClick picks one of two paths: for an airline whose combo text starts with
 * "MI" with auto-fill checked, it builds a single dash-joined clipboard string; otherwise it
 * builds a multi-line ticket text with one or more lines per passenger. Both builders report
 * problems by appending to the shared errorMessages string instead of stopping. OnPrintClick
 * throws those messages before touching the clipboard, so bad data never reaches the other window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FPSLibrary;
using System.Threading;
using AutoItX3Lib;
using JalbevikTicketParsing;

namespace IxvoTro
{
    public partial class TicketPrinterForm : Form
    {
        /// <summary>
        /// Computes the age in months from MonthsBetween; a non-foreign birthdate is first
        /// converted from Persian to PersianWithoutSlash, while a foreign one is passed as stored.
        /// </summary>
        private string BuildChildLine(Passenger child, string airline, string flightDate)
        {
            string result = string.Empty;
            int months = 0;
            if (child.IsForeign)
                months = MonthsBetween(child.Birthdate, flightDate);
            else
                months = MonthsBetween(Date.DateFormater(child.Birthdate, Date.DateFormat.Persian, Date.DateFormat.PersianWithoutSlash), flightDate);
            // Accepts 24 through 143 months inclusive, so 23 or 144 adds the message. The line is
            // still built either way.
            if (months < 24 || months > 143)
            {
                errorMessages += "تاریخ تولد مسافر زیر اشتباه میباشد .\r\n";
            }
            // Substring(2) drops the first two characters of the birthdate before the MD to MDY
            // conversion, and throws if the birthdate is shorter than two characters.
            result += "کودک   " + airline + "-ID\r\n" + Date.DateFormater(child.Birthdate.Substring(2), Date.DateFormat.MD, Date.DateFormat.MDY) + "-" + child.ID.ToString() + "\r\n";
            return result;
        }

        private string BuildInfantLine(Passenger infant, string airline, string flightDate)
        {
            int months = 0;
            if (infant.IsForeign)
                months = MonthsBetween(infant.Birthdate, flightDate);
            else
                months = MonthsBetween(Date.DateFormater(infant.Birthdate, Date.DateFormat.Persian, Date.DateFormat.PersianWithoutSlash), flightDate);
            // Infants have only an upper bound: 24 months or more is flagged, while any lower
            // value, including zero, passes.
            if (months > 23)
            {
                errorMessages += "تاریخ تولد مسافر زیر اشتباه میباشد .\r\n";
            }
            string result = "نوزاد " + airline + "-ID" + "\r\n" + infant.Family + "-" + infant.Name + StringTable.GetString(1019) + Date.DateFormater(infant.Birthdate.Substring(2), Date.DateFormat.MD, Date.DateFormat.MDY) + "-" + infant.Parrent + "\r\n";
            return result;
        }

        /// <summary>
        /// Builds an "NI-" line for non-foreign passengers and a "DB-" passport line for foreign
        /// ones, then wraps it into 80-character blocks.
        /// </summary>
        private string BuildPassengerLine(Passenger adult, string airline)
        {
            string result = "";
            string birthdate = "";
            string sex = "";

            if (!adult.IsForeign)
            {
                birthdate = string.Empty;
                sex = string.Empty;

                // Birthdate is sent only for MZ or 1G, only when it is 10 characters long and only
                // when it is not exactly 1300/01/01. For example, "1370/05/12" becomes "70/05/12"
                // before conversion.
                if ((airline == "MZ" || airline == "1G") && adult.Birthdate.Length == 10 && adult.Birthdate != "1300/01/01")
                    birthdate = Date.DateFormater(adult.Birthdate.Replace("-", "").Substring(2), Date.DateFormat.MD, Date.DateFormat.MDY);
                // When birthdate or sex is left empty, its dashes stay, producing runs such as
                // "--" in the line.
                if (airline == "MZ" || airline == "1A")
                    sex = adult.Sex.ToString();
                result += "بزرگسال   " + airline + "\r\nNI-" + adult.NationalCode + "-" + birthdate + "-" + sex + "-" + adult.Family + "-" + adult.Name + "-" + adult.ID + "\r\n";
            }
            else
            {
                // Takes the first three characters of both country fields, which throws if either
                // is shorter. Dates must match yyyy/MM/dd exactly, or ParseExact throws; for
                // example, "1990/03/15" becomes "900315". These exceptions reach the catch in
                // OnPrintClick.
                result += "بزرگسال   " + airline + "\r\nDB-" + adult.issuerCountry.Substring(0, 3) + "-" + adult.PassportCode + "-" + adult.NativeCountry.Substring(0, 3) + "-" + DateTime.ParseExact(adult.Birthdate, "yyyy/MM/dd", culture).ToString("yyMMdd", culture) + "-" + adult.Sex + "-" + DateTime.ParseExact(adult.validatePassport, "yyyy/MM/dd", culture).ToString("yyMMdd", culture) + "-" + adult.Family + "-" + adult.Name + "-" + adult.ID + "\r\n";
            }

            return WrapLines(result);
        }

        /// <summary>
        /// Cuts the text into at most ten 80-character blocks, so anything past 800 characters is
        /// dropped. A 170-character input gives blocks of 80, 80 and 10.
        /// </summary>
        private string WrapLines(string data)
        {
            int blockSize = 80;
            List<string> blocks = new List<string>();
            for (int i = 0; i < 10; i++)
            {
                if (data.Length > i * blockSize)
                {
                    if (data.Length >= (i * blockSize + blockSize))
                    {
                        blocks.Add(data.Substring(i * blockSize, blockSize));
                    }
                    else
                    {
                        blocks.Add(data.Substring(i * blockSize));
                        break;
                    }
                }
            }
            string result = string.Empty;
            if (blocks.Count >= 2)
            {
                for (int j = 1; j < blocks.Count; j++)
                {
                    // Moves characters one at a time from the end of the previous block until the
                    // block no longer starts with '-', 'n', 'd' (either case) or a digit. For
                    // example, "...NI-123" followed by "-Smith" ends as "...N" and "I-123-Smith".
                    while (blocks[j][0].ToString().ToLower() == "-" ||
                        blocks[j][0].ToString().ToLower() == "n" ||
                        blocks[j][0].ToString().ToLower() == "d" ||
                            Char.IsDigit(blocks[j][0].ToString().ToLower()[0]))
                    {
                        try
                        {
                            int length = blocks[j - 1].Length;
                            string lastChar = blocks[j - 1][length - 1].ToString();
                            blocks[j - 1] = blocks[j - 1].Substring(0, length - 1);
                            blocks[j] = lastChar + blocks[j];
                        }
                        catch (Exception)
                        { }
                    }
                }
            }

            // Blocks are joined with "\r\n\r". When TypeTicketText splits on "\r\n", each block
            // becomes its own line, and the next line starts with "\r".
            for (int i = 0; i < blocks.Count; i++)
            {
                result += blocks[i];
                if (i < blocks.Count - 1)
                {
                    result += "\r\n\r";
                }
            }
            return result;
        }

        /// <summary>
        /// Produces one dash-terminated ID entry so that entries can be chained. OnPrintClick
        /// removes the final trailing dash.
        /// </summary>
        private string BuildIdLine(Passenger adult, string airline)
        {
            string result = "";
            if (!adult.IsForeign)
                result += StringTable.GetString(21949) + adult.ID.ToString() + StringTable.GetString(21954) + adult.NationalCode + "-";
            else
                result += StringTable.GetString(21949) + adult.ID.ToString() + StringTable.GetString(21978) + adult.PassportCode + "-";
            return result;
        }

        /// <summary>
        /// Builds the ticket text. The step order matters: Flight_Date must be set before the child
        /// and infant loops, which read it.
        /// </summary>
        private string BuildTicketText()
        {
            string result = "";
            TicketRecord rt = BuildReservation();
            // The date box overrides the flight date only when it holds exactly 8 characters once
            // dashes are removed and it is trimmed.
            if (!string.IsNullOrEmpty(dateMaskBox.Text) && dateMaskBox.Text.Replace("-", "").Trim().Length == 8)
            {
                rt.FlightDateString = Date.DateFormater(dateMaskBox.Text.Trim().Replace("-", ""), Date.DateFormat.PersianWithoutSlash, Date.DateFormat.EnglishWithoutSlash);
                Flight_Date = rt.FlightDateString;
            }
            if (!isAutoLoad)
            {
                result += BuildNameList(rt);
            }
            FrmMain.rt = rt;
            // ValidateEmail runs before rt.Email is written. An email is required only for MZ;
            // other airlines simply omit the line.
            if (!string.IsNullOrEmpty(emailTextBox.Text))
            {
                ValidateEmail();
                result += "F-" + rt.Email +"\r\n";
            }
            else if (rt.AirlineCode == "MZ")
            {
                errorMessages += "وارد کردن ایمیل مسافر اجباری میباشد .\r\n";
            }
            if (!string.IsNullOrEmpty(rt.CellPhone))
            {
                ValidateMobile();

                // The phone prefix depends on the airline: "+4" for 1G and 1A, and "+66" for every
                // other code.
                if (rt.AirlineCode == "1G" || rt.AirlineCode == "1A")
                    result += "+4";
                else
                    result += "+66";

                result += rt.CellPhone + "\r\n";
            }
            else if (rt.AirlineCode == "MZ")
            {
                errorMessages += "وارد کردن شماره همراه مسافر اجباری میباشد .\r\n";
            }
            // Despite the loop variable's name, this iterates every entry in rt.Passengers. Only
            // Child entries get the extra child line, but every entry gets a passenger line.
            foreach (Passenger child in rt.Passengers)
            {
                if (child.AgeType == Passenger.AgeTypeEnum.Child)
                {
                    result += BuildChildLine(child, rt.AirlineCode, Flight_Date);
                }
                result += BuildPassengerLine(child, rt.AirlineCode);
            }
            foreach (Passenger infant in rt.Infants)
            {
                result += BuildInfantLine(infant, rt.AirlineCode, Flight_Date);
                result += BuildPassengerLine(infant, rt.AirlineCode);
            }
            // extraText is added once, after all infants, whenever infantCount is above zero.
            if (infantCount > 0)
            {
                result += extraText;
            }

            return result;
        }

        /// <summary>
        /// Builds the single-run clipboard text. This path does no email, mobile or age checks of
        /// its own, and every part ends with "-".
        /// </summary>
        private string BuildClipboardText()
        {
            string result = "";
            TicketRecord rt = BuildReservation();
            if (!isAutoLoad)
                result += BuildPassengersText(rt);
            if (!string.IsNullOrEmpty(emailTextBox.Text))
            {
                result += "F-" + rt.Email + "-";
            }
            if (!string.IsNullOrEmpty(rt.CellPhone))
            {
                result += "ACM-" + rt.CellPhone + "-";
            }
            foreach (Passenger adult in rt.Passengers)
            {
                result += BuildIdLine(adult, rt.AirlineCode);
            }
            foreach (Passenger infant in rt.Infants)
            {
                result += BuildIdLine(infant, rt.AirlineCode);
            }
            return result;
        }

        private void OnPrintClick(object sender, EventArgs e)
        {
            try
            {
                // Substring(0, 2) throws when the airline text is shorter than two characters; the
                // catch below shows that error.
                if (airlineComboBox.Text.Substring(0, 2) == "MI" && autoFillCheckBox.Checked)
                {
                    string text = BuildClipboardText();
                    if (text.EndsWith("-"))
                    { 
                        text = text.Remove(text.Length - 1, 1);
                    }
                    
                    // Errors are checked only after the text is fully built, so every message
                    // gathered in one pass is shown together. The throw skips the clipboard, the
                    // typing and Close, which leaves the form open for correction.
                    if (!string.IsNullOrEmpty(errorMessages))
                    {
                        throw new Exception(errorMessages);
                    }
                    text += "\r\nنحوه کپی: ✓";
                    Clipboard.SetText(text);
                    TypeIntoFormFields(text);
                    
                }
                else
                {
                    string text = BuildTicketText();
                    if (!string.IsNullOrEmpty(errorMessages))
                    {
                        throw new Exception(errorMessages);
                    }
                    Clipboard.SetText(text);
                    TypeTicketText(text);
                    
                }
                // Reached only on success. The form closes even if the target window was missing
                // and nothing was typed.
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Cleared so that messages from a failed attempt do not carry into the next click.
                errorMessages = string.Empty;
            }
        }

        /// <summary>
        /// Acts only when a window titled "Copy &amp; Paste.exe" exists; otherwise it returns
        /// without any notice. It focuses ListBox1, sends Home, waits 500 ms, then presses Enter.
        /// After that it sends each non-empty line followed by "{-}" and Enter, so the empty
        /// strings left by line breaks are skipped.
        /// </summary>
        private static void TypeTicketText(string text)
        {
            AutoItX3Class ax = new AutoItX3Class();
            ax.AutoItSetOption("WinTitleMatchMode", 4);
            if (ax.WinExists("Copy & Paste.exe", "") != 0)
            {
                ax.WinActivate("Copy & Paste.exe", "");
                ax.ControlFocus("Copy & Paste.exe", "", "ListBox1");
                ax.Send("{HOME}", 0);
                Thread.Sleep(500);
                ax.Send("{ENTER}", 0);
                string[] lines = text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                foreach (string line in lines)
                {
                    if (!string.IsNullOrEmpty(line))
                    {
                        ax.Send(line, 0);
                        ax.Send("{-}", 0);
                        ax.Send("{ENTER}", 0);
                    }
                }
            }
        }
        /// <summary>
        /// Works on the same window. It clicks ListBox1 and then ListBox2, sends a fixed sequence
        /// of keys and StringTable strings, and finishes with F4.
        /// </summary>
        private static void TypeIntoFormFields(string text)
        {
            AutoItX3Class ax = new AutoItX3Class();
            ax.AutoItSetOption("WinTitleMatchMode", 4);
            if (ax.WinExists("Copy & Paste.exe", "") != 0)
            {
                ax.WinActivate("Copy & Paste.exe", "");
                ax.ControlClick("Copy & Paste.exe", "",
             "ListBox1", "left", 1, -2147483647, -2147483647);
                ax.ControlClick("Copy & Paste.exe", "",
             "ListBox2", "left", 1, -2147483647, -2147483647);
                ax.Send("{RIGHT}", 0);
                ax.Send("1", 0);
                ax.Send("{ENTER}", 0);
                ax.Send("2", 0);
                ax.Send(StringTable.GetString(22577), 0);
                ax.Send(StringTable.GetString(22588), 0);
                ax.Send(StringTable.GetString(22609), 0);
                ax.Send(StringTable.GetString(22616), 0);
                ax.Send("{F4}", 0);
            }
        }

        /// <summary>
        /// Lists every passenger that is not an infant, then removes the final trailing dash using
        /// LastIndexOf. With no such passengers, the result is just "P".
        /// </summary>
        private string BuildNameList(TicketRecord rt)
        {
            string result = "";
            foreach (Passenger adult in rt.Passengers)
            {
                if (adult.AgeType != Passenger.AgeTypeEnum.Infant)
                {
                    result += StringTable.GetString(16901) + adult.Family + "-" + adult.Name + StringTable.GetString(1019) + adult.AgeType + StringTable.GetString(22648);
                }
            }
            if (result.EndsWith("-"))
            {
                result = result.Remove(result.LastIndexOf('-'));
            }
            return "P" + result;
        }
    }
}
