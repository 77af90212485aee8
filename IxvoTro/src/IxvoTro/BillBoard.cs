/*
 * Stores a billboard message, its link and date strings, and a daily display window. Time text is
 * parsed into TimeSpans when set and rebuilt from hours and minutes when read, while the TimeSpan
 * getters expose the parsed values read-only.
 */
using System;
namespace IxvoTro {
    public class BillBoard {
        private string _fromDate;
        private string _toDate;
        private string _linkAddress;
        private string _message;
        /// <summary>
        /// Both window bounds start at zero, so an unset or unparsable time reads as 0 hours 0
        /// minutes.
        /// </summary>
        private TimeSpan _messageFromTimeSpan;
        private TimeSpan _messageToTimeSpan;
        private string _linkMessage;
        public BillBoard() {
            _fromDate = string.Empty;
            _toDate = string.Empty;
            _linkAddress = string.Empty;
            _message = string.Empty;
            _messageFromTimeSpan = default(TimeSpan);
            _messageToTimeSpan = default(TimeSpan);
        }
        public string FromDate { get { return _fromDate; } set { _fromDate = value; } }
        public string ToDate { get { return _toDate; } set { _toDate = value; } }
        public string LinkAddress { get { return _linkAddress; } set { _linkAddress = value; } }
        public string LinkMessage { get { return _linkMessage; } set { _linkMessage = value; } }
        public string Message { get { return _message; } set { _message = value; } }
        public System.TimeSpan FromTimeSpan { get { return _messageFromTimeSpan; } }
        public string FromTime {
            get {
                // Uses only the Hours and Minutes components, joined by a string-table entry, and
                // does not pad minutes, so 9:05 yields 9, the entry, then 5.
                return _messageFromTimeSpan.Hours.ToString() + JalbevikTicketParsing.StringTable.GetString(9750) + _messageFromTimeSpan.Minutes;
            }
            set {
                // A failed parse, such as null or bad format, is ignored and the earlier value is
                // kept.
                try {
                    _messageFromTimeSpan = TimeSpan.Parse(value);
                } catch { }
            }
        }
        public TimeSpan ToTimeSpan { get { return _messageToTimeSpan; } }
        public string ToTime {
            get {
                return _messageToTimeSpan.Hours.ToString() + JalbevikTicketParsing.StringTable.GetString(9750) + _messageToTimeSpan.Minutes.ToString();
            }
            set {
                try {
                    _messageToTimeSpan = TimeSpan.Parse(value);
                } catch { }
            }
        }
    }
}
