/*
 * Holds the data of one flight coupon for printing and turns raw text input into dates and display
 * text. Most members are plain fields, but setting FromTimeString parses FromDateString plus the
 * time into FromDate, and setting ToTimeString feeds FromDate's Hejri form and both times to
 * Date.DateCalculateTo to fill ToDateTime. So FromDateString must be set before FromTimeString,
 * and FromTimeString before ToTimeString. Parsing failures are swallowed and leave the earlier
 * value in place. Read-only properties build Persian text from these values: a day name, long
 * Hejri dates, and an airline name with a Tehran terminal label.
 */
using FPSLibrary;
using System;

namespace Print
{
    public class Coupon
    {//اطلاعات کوپن
        private int couponNumber;
        private int auditNumber;
        private int fare;
        private string origin;
        private string destination;
        private string fromCode;
        private string fromTerminal;
        private string toCode;
        private string toTerminal;
        private string airlineCode;
        private string flightNumber;
        private TimeSpan flightDurationTime;
        private int mileage;
        private string equipmentType;
        private string baggageAllowance;
        private string classOfService;
        /// <summary>
        /// Compact departure date text; the FromTimeString setter reads it as two day digits, three
        /// month letters and a two-digit year.
        /// </summary>
        private string fromDateString;
        private string leaveDate;
        private string cpnStatus;
        /// <summary>
        /// Raw departure time text; a four-character value is read as HHmm.
        /// </summary>
        private string fromTime;
        /// <summary>
        /// Stays at DateTime.MinValue until the FromTimeString setter parses a date or FromDate is
        /// assigned.
        /// </summary>
        private DateTime fromDate;
        private string toTime;
        /// <summary>
        /// Set only through ToDateTime, which the ToTimeString setter and setToDateTimeProperties
        /// fill from Date.DateCalculateTo.
        /// </summary>
        private DateTime toDateTime;
        private string status;
        private string aircraftType;
        private string description;
        private string etktText;
        /// <summary>
        /// Fields not set here, such as fromCode, toCode, fromDateString, toTime and leaveDate,
        /// stay null until assigned.
        /// </summary>
        public Coupon()
        {
            this.couponNumber = 0;
            this.fromTerminal = string.Empty;
            this.airlineCode = string.Empty;
            this.toTerminal = string.Empty;
            this.fromTime = string.Empty;
            this.toDateTime = new DateTime();
            this.description = string.Empty;
            this.flightNumber = string.Empty;
            this.status = string.Empty;
            this.flightDurationTime = new TimeSpan();
            this.Mileage = 0;
        }

        /// <summary>
        /// Recomputes ToDateTime from the current departure date and times, because the
        /// ToTimeString setter only runs when it is assigned. Assigning ToTimeString from toTime
        /// re-runs that setter's calculation, then the same calculation runs again. Any exception
        /// is ignored, and ToDateTime keeps its last value.
        /// </summary>
        public void setToDateTimeProperties()
        {
            try
            {
                ToTimeString = toTime;
                ToDateTime = Date.DateCalculateTo(FromHejriDate, FromTimeString, ToTimeString);
            }
            catch { }
        }

        public int CouponNumber
        {
            get
            {
                return couponNumber;
            }
            set
            {
                couponNumber = value;
            }
        }

        public int AuditNumber
        {
            get
            {
                return auditNumber;
            }
            set
            {
                auditNumber = value;
            }
        }

        public int Fare
        {
            get
            {
                return fare;
            }
            set
            {
                fare = value;
            }
        }

        public string DayOfWeekPersian
        {
            get
            {
                // DayOfWeek.ToString() gives the English day name, for example "Monday", which
                // Date.HejriGetDayName receives as text.
                return Date.HejriGetDayName(fromDate.DayOfWeek.ToString(), false);
            }
        }

        public string LeaveDatePersian
        {
            get
            {
                // Reads from the raw leaveDate string, not from fromDate, so it depends on
                // LeaveDate text being set elsewhere.
                return Date.HejriLongFormat(Date.IsDate(leaveDate));
            }
        }

        public string Origin
        {
            get
            {
                return origin;
            }
            set
            {
                origin = value;
            }
        }

        public string Destination
        {
            get
            {
                return destination;
            }
            set
            {
                destination = value;
            }
        }

        public string From
        {
            get
            {
                // Calls ToUpper on the stored code, so From must be assigned before it is read.
                return fromCode.ToUpper();
            }
            set
            {
                fromCode = value;
            }
        }

        public string FromTerminal
        {
            get
            {
                return fromTerminal;
            }
            set
            {
                fromTerminal = value;
            }
        }

        public string To
        {
            get
            {
                // Like From, To must be assigned before it is read.
                return toCode.ToUpper();
            }
            set
            {
                toCode = value;
            }
        }

        public string ToTerminal
        {
            get
            {
                return toTerminal;
            }
            set
            {
                toTerminal = value;
            }
        }

        public string AirlineCode
        {
            get
            {
                return airlineCode;
            }
            set
            {
                airlineCode = value;
            }
        }

        public string AirlineName
        {
            get
            {
                // Known two-letter codes map to a Persian airline name, and any other code,
                // including an empty one, is returned unchanged.
                string s = string.Empty;
                if (this.airlineCode == "IR")
                {
                    s = "ایران ایر";
                }
                else if (this.airlineCode == "B9")
                {
                    s = "ایران ایر تور";
                }
                else if (this.airlineCode == "EP")
                {
                    s = "آسمان";
                }
                else if (this.airlineCode == "HH")
                {
                    s = "تابان";
                }
                else if (this.airlineCode == "I3")
                {
                    s = "آتا";
                }
                else if (this.airlineCode == "RV")
                {
                    s = "کاسپین";
                }
                else if (AirlineCode == "Y9")
                {
                    s = "کیش ایر";
                }
                else if (AirlineCode == "QB")
                {
                    s = "هواپیمایی قشم";
                }
                else if (AirlineCode == "NV")
                {
                    s = "هواپیمایی کارون";
                }
                else
                {
                    s = this.airlineCode;
                }

                // The terminal label is added only when the raw departure code is exactly "THR";
                // unlike the From getter, this test is case-sensitive.
                if (this.fromCode == "THR")
                {
                    // These five codes get the terminal 2 label, Y9 gets terminal 1 only when it
                    // departs after a fixed cutoff date, and every other case gets terminal 4. For
                    // example, Y9 with fromDate still at DateTime.MinValue fails the strict
                    // greater-than test and gets terminal 4.
                    if (airlineCode == "IR" || airlineCode == "B9" || airlineCode == "I3" || airlineCode == "QB" || airlineCode == "NV")
                    {
                        s += "- ترمینال2";
                    }
                    else if (airlineCode == "Y9" && fromDate > DateTime.ParseExact("20150311", "yyyyMMdd", new System.Globalization.CultureInfo("en-US")))
                    {
                        s += "- ترمینال1";
                    }
                    else
                    {
                        s += "- ترمینال4";
                    }
                }
                return s;
            }
        }

        public string FlightNumber
        {
            get
            {
                return flightNumber;
            }
            set
            {
                flightNumber = value;
            }
        }

        public TimeSpan FlightDurationTime
        {
            get
            {
                return flightDurationTime;
            }
            set
            {
                flightDurationTime = value;
            }
        }

        public int Mileage
        {
            get
            {
                return mileage;
            }
            set
            {
                mileage = value;
            }
        }

        public string EquipmentType
        {
            get
            {
                return equipmentType;
            }
            set
            {
                equipmentType = value;
            }
        }

        public string BaggageAllowance
        {
            get
            {
                return baggageAllowance;
            }
            set
            {
                baggageAllowance = value;
            }
        }

        public string ClassOfService
        {
            get
            {
                return classOfService;
            }
            set
            {
                classOfService = value;
            }
        }

        public string FromDateString
        {
            get
            {
                return fromDateString;
            }
            set
            {
                fromDateString = value;
            }
        }

        public string FromHejriDate
        {
            get
            {
                // Uses fromDate, so before any date is parsed or set this formats
                // DateTime.MinValue.
                return Date.HejriLongFormat(fromDate);
            }
        }

        public string CpnStatus
        {
            get
            {
                return cpnStatus;
            }
            set
            {
                cpnStatus = value;
            }
        }

        public string FromTimeString
        {
            get
            {
                // A four-character raw time such as "1405" becomes "14:05". Any other length, such
                // as "14:05" or an empty string, is returned unchanged.
                if (fromTime.Length == 4)
                {
                    return fromTime.Substring(0, 2) + ":" + fromTime.Substring(2, 2);
                }
                else
                {
                    return fromTime;
                }
            }
            set
            {
                fromTime = value;
                try
                {
                    // "H:mm" needs a colon, so the time is read through the getter, which gives a
                    // four-digit raw time such as "0930" as "09:30".
                    string format = "dd MMM yyyy H:mm";
                    var provider = new System.Globalization.CultureInfo("en-US");
                    // Rebuilds the compact date into the parse layout: "05Mar15" gives "05", "Mar"
                    // and "15", then "05 Mar 2015". A FromDateString that is null or shorter than
                    // five characters throws here, and the catch leaves FromDate unchanged.
                    string fromdate = FromDateString.Substring(0, 2) + " " + FromDateString.Substring(2, 3) + " 20" + FromDateString.Substring(5);
                    FromDate = DateTime.ParseExact(fromdate + " " + FromTimeString, format, provider);
                }
                catch (Exception) { }
            }
        }

        public DateTime FromDate
        {
            get
            {
                return fromDate;
            }
            set
            {
                fromDate = value;
            }
        }

        public string ToTimeString
        {
            get
            {
                // Returns the raw time text unchanged, unlike FromTimeString, which formats a
                // four-digit value.
                return toTime;
            }
            set
            {
                toTime = value;
                try
                {
                    // FromHejriDate comes from fromDate, so FromDate must already hold the
                    // departure date, or the result is based on DateTime.MinValue.
                    ToDateTime = Date.DateCalculateTo(FromHejriDate, FromTimeString, ToTimeString);
                }
                catch { }
            }
        }

        public DateTime ToDateTime
        {
            get
            {
                return toDateTime;
            }
            set
            {
                toDateTime = value;
            }
        }

        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        public string AircraftType
        {
            get
            {
                return aircraftType;
            }
            set
            {
                aircraftType = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        public string ETKTText
        {
            get
            {
                return etktText;
            }
            set
            {
                etktText = value;
            }
        }
    }
}
