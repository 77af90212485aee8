/*
 * Carries one expanded flight; Rout joins origin and destination with a dash, e.g. "A" and "C"
 * give "A-C".
 */
using System.Collections.Generic;

namespace RenvaVel
{
    public class PtfFlight
    {
        public string Airline { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string Rout { get { return Origin + "-" + Destination; } }
        public string Class { get; set; }
        public string AllowedClassList { get; set; }
        public long Fare { get; set; }
        public long FareReturn { get; set; }
        public List<Season> Seasons { get; set; }
    }
}
