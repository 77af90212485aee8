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
                DateTime to = DateTime.ParseExact(To + DateTime.Today.Year, "ddMMMyyyy", CultureInfo.InvariantCulture);
                if (to < FromDateTime)
                {
                    to = to.AddYears(1);
                }
                return to;
            }
        }
        /// <summary>
        /// The bounds are moved from this year to the flight's year, or to the year before when
        /// the flight falls before the season's start, such as January in a season from December.
        /// </summary>
        public bool IsApplicable(DateTime flightLeaveDate)
        {
            DateTime from = FromDateTime;
            int years = flightLeaveDate.Year - from.Year;
            if (flightLeaveDate < from.AddYears(years))
            {
                years--;
            }
            return flightLeaveDate <= ToDateTime.AddYears(years) && flightLeaveDate >= from.AddYears(years);
        }
    }
}
