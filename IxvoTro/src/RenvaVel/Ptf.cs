using System;
using System.Collections.Generic;

namespace RenvaVel
{
    public class Ptf
    {
        public string Airline { get; set; }
        public string Currency { get; set; }
        public string Origin { get; set; }
        /// <summary>
        /// Empty entries survive the split, so "A;;B" gives three items, and a null Origin throws.
        /// </summary>
        public string[] OriginList { get { return Origin.Split(new char[] { ';', ',' }); } }
        public string Destination { get; set; }
        public string[] DestinationList { get { return Destination.Split(new char[] { ';', ',' }); } }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
        public List<Season> Seasons { get; set; }
        public List<ClassFare> Rates { get; set; }
        public List<MixRBD> MixRBDs { get; set; }

        public List<PtfFlight> GetFlights()
        {
            var res = new List<PtfFlight>();
            // A default ValidTo leaves the table open-ended, and outside the window no flights are
            // made.
            if (DateTime.Today >= ValidFrom && (DateTime.Today <= ValidTo || ValidTo == default(DateTime)))
            {
                foreach (var origin in OriginList)
                {
                    foreach (var destination in DestinationList)
                    {
                        // Produces origins × destinations × rates flights, e.g. 2×3×4 = 24.
                        foreach (var rate in Rates)
                        {
                            PtfFlight fl = new PtfFlight();
                            fl.Airline = this.Airline;
                            fl.Origin = origin;
                            fl.Destination = destination;
                            fl.Class = rate.Class;
                            // A fare of "120" at rate 500 gives 60000. An unknown currency throws
                            // KeyNotFoundException.
                            fl.Fare = long.Parse(rate.Fare) * PftManager.Rates[this.Currency];
                            fl.Seasons = new List<Season>();
                            // Season objects are shared with this table, not cloned.
                            foreach (var season in Seasons)
                            {
                                fl.Seasons.Add(season);
                            }
                            foreach (var mixRbd in MixRBDs)
                            {
                                // This is a substring test, and when several mappings match, the
                                // last one wins. If none match, AllowedClassList stays null.
                                if (mixRbd.AirlineClassList.Contains(rate.Class))
                                {
                                    fl.AllowedClassList = mixRbd.IRClassList;
                                }
                            }
                            res.Add(fl);
                        }
                    }
                }
            }
            return res;
        }

        

        /// <summary>
        /// Lists start empty so GetFlights can loop even when the XML omits them.
        /// </summary>
        public Ptf()
        {
            this.Seasons = new List<Season>();
            this.Rates = new List<ClassFare>();
            this.MixRBDs = new List<MixRBD>();
        }

        public void AddSeason(string From, string To)
        {
            if (!string.IsNullOrEmpty(From) && !string.IsNullOrEmpty(To))
            {
                Season s = new Season();
                s.From = From;
                s.To = To;
                Seasons.Add(s);
            }
        }

        public void AddRate(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                ClassFare s = new ClassFare();
                // Expects "Class;Fare", e.g. "Y;120". A value without a separator throws
                // IndexOutOfRangeException.
                s.Class = value.Split(new char[] { ';', ',' })[0];
                s.Fare = value.Split(new char[] { ';', ',' })[1];
                Rates.Add(s);
            }
        }

        public void AddMixRBD(string list1, string list2)
        {
            if (!string.IsNullOrEmpty(list1) && !string.IsNullOrEmpty(list2))
            {
                MixRBD s = new MixRBD();
                s.IRClassList = list1;
                s.AirlineClassList = list2;
                MixRBDs.Add(s);
            }
        }
    }
}
