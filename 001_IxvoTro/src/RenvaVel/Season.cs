using System;
using System.Globalization;

namespace RenvaVel
{
    public class Season
    {
        public string From { get; set; }
        public string To { get; set; }

        public DateTime FromDateTime
        {
            // From is ddMMM, e.g. 05Mar, and today's year is appended to it.
            get { return DateTime.ParseExact(From + DateTime.Today.Year, "ddMMMyyyy", CultureInfo.InvariantCulture); }
        }

        public DateTime ToDateTime
        {
            get
            {
                // A To before From means the season crosses year end, so 01Dec–15Feb ends on 15
                // Feb next year.
                DateTime fd = DateTime.ParseExact(To + DateTime.Today.Year, "ddMMMyyyy", CultureInfo.InvariantCulture);
                if (fd < FromDateTime)
                {
                    fd = fd.AddYears(1);
                }
                return fd;
            }
        }
        public bool IsApplicable(DateTime flightLeaveDate)
        {
            return flightLeaveDate <= ToDateTime && flightLeaveDate >= FromDateTime;
        }
    }
}
