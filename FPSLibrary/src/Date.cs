using System;
using System.Globalization;
using System.Text;

namespace FPSLibrary
{
    /// <summary>
    /// Date text in the layouts the ticket forms use, in the Shamsi (Persian) or the Gregorian
    /// calendar.
    /// </summary>
    public static class Date
    {
        /// <summary>
        /// Each layout is a digit pattern (y, M, d, with / where the text has one) in one calendar.
        /// </summary>
        public enum DateFormat
        {
            /// <summary>yyMMdd, Gregorian; a leading zero that was lost (50311) is put back.</summary>
            YYMMDD_Short,
            /// <summary>yyyyMMdd, Gregorian.</summary>
            YYYYMMDD_Short,
            /// <summary>yyyy/MM/dd, Shamsi, as typed in a date box.</summary>
            SLASHSEPERATED,
            /// <summary>yyyyMMdd, Gregorian.</summary>
            YYYYMMDD,
            /// <summary>yyyy/MM/dd, Shamsi.</summary>
            Shamsi,
            /// <summary>yyyy/MM/dd, Shamsi, with a mask's prompt characters and spaces.</summary>
            MaskText,
            /// <summary>yyyy/MM/dd, Shamsi.</summary>
            Persian,
            /// <summary>yyyyMMdd, Shamsi.</summary>
            PersianWithoutSlash,
            /// <summary>yyyyMMdd, Gregorian.</summary>
            EnglishWithoutSlash,
            /// <summary>yy/MM/dd, Shamsi: a Shamsi date with its century cut off.</summary>
            MD,
            /// <summary>MMddyy, Gregorian.</summary>
            MDY,
            /// <summary>dd/MM/yyyy, Shamsi.</summary>
            SlashPersianDDMMYYYY,
            /// <summary>yyyy/MM/dd, Shamsi.</summary>
            SlashPersianYYYYMMDD
        }

        private static readonly PersianCalendar persian = new PersianCalendar();
        private static readonly Calendar gregorian = new GregorianCalendar();

        private static readonly string[] dayNames = { "یکشنبه", "دوشنبه", "سه شنبه", "چهارشنبه", "پنجشنبه", "جمعه", "شنبه" };

        private static string Pattern(DateFormat format)
        {
            switch (format)
            {
                case DateFormat.YYMMDD_Short: return "yyMMdd";
                case DateFormat.MD: return "yy/MM/dd";
                case DateFormat.MDY: return "MMddyy";
                case DateFormat.SlashPersianDDMMYYYY: return "dd/MM/yyyy";
                case DateFormat.YYYYMMDD_Short:
                case DateFormat.YYYYMMDD:
                case DateFormat.PersianWithoutSlash:
                case DateFormat.EnglishWithoutSlash:
                    return "yyyyMMdd";
                default: return "yyyy/MM/dd";
            }
        }

        private static Calendar CalendarOf(DateFormat format)
        {
            switch (format)
            {
                case DateFormat.YYMMDD_Short:
                case DateFormat.YYYYMMDD_Short:
                case DateFormat.YYYYMMDD:
                case DateFormat.EnglishWithoutSlash:
                case DateFormat.MDY:
                    return gregorian;
                default:
                    return persian;
            }
        }

        /// <summary>
        /// Reads text in the layout and calendar of from and writes the same day in those of to,
        /// e.g. ("14050923", PersianWithoutSlash, EnglishWithoutSlash) gives "20261214". Text that
        /// is no date in from gives an empty string.
        /// </summary>
        public static string DateFormater(string text, DateFormat from, DateFormat to)
        {
            DateTime date;
            if (!TryRead(text, from, out date))
                return string.Empty;
            return Write(date, to);
        }

        /// <summary>How many times the pattern's character at start repeats from there, e.g. 4 for "yyyy".</summary>
        private static int RunLength(string pattern, int start)
        {
            int length = 1;
            while (start + length < pattern.Length && pattern[start + length] == pattern[start])
                length++;
            return length;
        }

        private static bool TryRead(string text, DateFormat format, out DateTime date)
        {
            date = DateTime.MinValue;
            if (text == null)
                return false;
            text = text.Trim();
            if (format == DateFormat.MaskText)
                text = text.Replace("_", "").Replace(" ", "");
            string pattern = Pattern(format);
            if (format == DateFormat.YYMMDD_Short && text.Length == 5)
                text = "0" + text;
            if (text.Length != pattern.Length)
                return false;
            Calendar calendar = CalendarOf(format);
            int year = 0, month = 0, day = 0;
            for (int i = 0; i < pattern.Length;)
            {
                char part = pattern[i];
                int length = RunLength(pattern, i);
                string field = text.Substring(i, length);
                int value;
                if (part == '/')
                {
                    if (field != "/" && field != "-")
                        return false;
                }
                else if (!int.TryParse(field, NumberStyles.None, CultureInfo.InvariantCulture, out value))
                    return false;
                else if (part == 'y')
                    year = length == 2 ? calendar.ToFourDigitYear(value) : value;
                else if (part == 'M')
                    month = value;
                else
                    day = value;
                i += length;
            }
            try
            {
                date = calendar.ToDateTime(year, month, day, 0, 0, 0, 0);
                return true;
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }
        }

        private static string Write(DateTime date, DateFormat format)
        {
            Calendar calendar = CalendarOf(format);
            string pattern = Pattern(format);
            var text = new StringBuilder();
            for (int i = 0; i < pattern.Length;)
            {
                char part = pattern[i];
                int length = RunLength(pattern, i);
                if (part == 'y')
                    text.Append((length == 2 ? calendar.GetYear(date) % 100 : calendar.GetYear(date)).ToString("D" + length, CultureInfo.InvariantCulture));
                else if (part == 'M')
                    text.Append(calendar.GetMonth(date).ToString("D2", CultureInfo.InvariantCulture));
                else if (part == 'd')
                    text.Append(calendar.GetDayOfMonth(date).ToString("D2", CultureInfo.InvariantCulture));
                else
                    text.Append(part);
                i += length;
            }
            return text.ToString();
        }

        /// <summary>
        /// The arrival on the Shamsi date hejriDate (yyyy/MM/dd) at toTime, a day later when toTime
        /// is before fromTime. Times are HH:mm or HHmm.
        /// </summary>
        public static DateTime DateCalculateTo(string hejriDate, string fromTime, string toTime)
        {
            DateTime date;
            if (!TryRead(hejriDate, DateFormat.Shamsi, out date))
                throw new FormatException("Not a Shamsi date: " + hejriDate);
            TimeSpan from = ReadTime(fromTime);
            TimeSpan to = ReadTime(toTime);
            DateTime arrival = date + to;
            if (to < from)
                arrival = arrival.AddDays(1);
            return arrival;
        }

        private static TimeSpan ReadTime(string time)
        {
            string digits = time.Replace(":", "").Trim().PadLeft(4, '0');
            return new TimeSpan(int.Parse(digits.Substring(0, 2), CultureInfo.InvariantCulture), int.Parse(digits.Substring(2, 2), CultureInfo.InvariantCulture), 0);
        }

        /// <summary>
        /// The Persian name of the weekday named in English (Sunday … Saturday); any other text is
        /// given back as it is. The callers ask for the full name only, so fullName changes
        /// nothing.
        /// </summary>
        public static string HejriGetDayName(string englishDayName, bool fullName)
        {
            DayOfWeek day;
            if (Enum.TryParse(englishDayName, true, out day))
                return dayNames[(int)day];
            return englishDayName;
        }

        /// <summary>
        /// The date as Shamsi text, yyyy/MM/dd; empty for a date before the Shamsi calendar.
        /// </summary>
        public static string HejriLongFormat(DateTime date)
        {
            if (date < persian.MinSupportedDateTime)
                return string.Empty;
            return Write(date, DateFormat.Shamsi);
        }

        /// <summary>
        /// The DateTime the text gives, read with the invariant culture; DateTime.MinValue when it
        /// gives none.
        /// </summary>
        public static DateTime IsDate(string text)
        {
            DateTime date;
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return date;
            return DateTime.MinValue;
        }
    }
}
