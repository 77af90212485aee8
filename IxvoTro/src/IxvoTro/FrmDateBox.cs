/*
 * A single-day MonthCalendar holds the selection, and both text properties read its SelectionStart
 * on demand, so they follow the last click even before OK. The label above the calendar is
 * refreshed on every DateChanged and once more at construction. The string constructor sends the
 * text through ReadDate, which parses it with FPSLibrary.Date.IsDate and rebuilds low years
 * through PersianCalendar.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace IxvoTro
{
    /// <summary>
    /// A date dialog; after OK it gives the picked day as Gregorian and as Shamsi text
    /// (yyyy/MM/dd).
    /// </summary>
    public class FrmDateBox : Form
    {
        /// <summary>
        /// With one day allowed, SelectionStart is the whole selection that both properties read.
        /// </summary>
        private readonly MonthCalendar calendar = new MonthCalendar { MaxSelectionCount = 1 };
        private readonly Label persianLabel = new Label { Dock = DockStyle.Top, TextAlign = ContentAlignment.MiddleCenter };

        public FrmDateBox(DateTime date)
        {
            Text = "تقویم";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            calendar.Dock = DockStyle.Top;
            calendar.DateChanged += (s, e) => persianLabel.Text = SelectedPersianDate;
            var ok = new Button { Text = "تایید", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "انصراف", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(persianLabel);
            Controls.Add(calendar);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            // The extra 80 pixels below the calendar's own height hold the top label and the two
            // bottom buttons.
            ClientSize = new Size(calendar.PreferredSize.Width, calendar.PreferredSize.Height + 80);
            calendar.SetDate(date);
            // SetDate raises DateChanged only when the date differs from the calendar's current
            // one, so the label is filled here as well.
            persianLabel.Text = SelectedPersianDate;
        }

        /// <summary>
        /// Starts on the date the text gives: Shamsi when its year is before 1700, else Gregorian;
        /// today when it gives none.
        /// </summary>
        public FrmDateBox(string text) : this(ReadDate(text))
        {
        }

        private static DateTime ReadDate(string text)
        {
            DateTime date = FPSLibrary.Date.IsDate(text);
            if (date == DateTime.MinValue)
                return DateTime.Today;
            if (date.Year >= 1700)
                return date;
            try
            {
                // A day that the Persian month lacks, such as 1402/07/31 (month 7 has 30 days),
                // makes ToDateTime throw, and the result falls back to today.
                return new PersianCalendar().ToDateTime(date.Year, date.Month, date.Day, 0, 0, 0, 0);
            }
            catch (ArgumentOutOfRangeException)
            {
                return DateTime.Today;
            }
        }

        /// <summary>
        /// InvariantCulture keeps the Gregorian calendar and a literal '/' separator whatever the
        /// user's culture is.
        /// </summary>
        public string SelectedEnglishDate => calendar.SelectionStart.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);

        public string SelectedPersianDate => FPSLibrary.Date.HejriLongFormat(calendar.SelectionStart);
    }
}
