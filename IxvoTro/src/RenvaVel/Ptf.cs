/*
 * Describes one fare table and expands it into flights. The Add methods fill the season, fare and
 * class-mapping lists and ignore empty input. While today lies in the validity window, GetFlights
 * crosses every origin with every destination and every fare entry. For example, origin "A;B",
 * destination "C" and two fares give four flights. Fares are converted through PftManager.Rates,
 * so rates must be loaded first.
 */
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
        /// Splits on either ';' or ','; Origin must be set before this is read.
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
            // A default ValidTo means no end date; a default ValidFrom is always already passed.
            if (DateTime.Today >= ValidFrom && (DateTime.Today <= ValidTo || ValidTo == default(DateTime)))
            {
                foreach (var origin in OriginList)
                {
                    foreach (var destination in DestinationList)
                    {
                        foreach (var rate in Rates)
                        {
                            PtfFlight flight = new PtfFlight();
                            flight.Airline = this.Airline;
                            flight.Origin = origin;
                            flight.Destination = destination;
                            flight.Class = rate.Class;
                            // Fare text times the currency's rate, e.g. "120" at rate 10 gives
                            // 1200; an unknown currency or non-numeric fare throws.
                            flight.Fare = long.Parse(rate.Fare) * PftManager.Rates[this.Currency];
                            // Each flight gets its own list, but the Season objects in it are
                            // shared.
                            flight.Seasons = new List<Season>();
                            foreach (var season in Seasons)
                            {
                                flight.Seasons.Add(season);
                            }
                            foreach (var mixRbd in MixRBDs)
                            {
                                // Substring match on the list text; the last matching entry wins,
                                // and with none AllowedClassList stays null.
                                if (mixRbd.AirlineClassList.Contains(rate.Class))
                                {
                                    flight.AllowedClassList = mixRbd.IRClassList;
                                }
                            }
                            res.Add(flight);
                        }
                    }
                }
            }
            return res;
        }

        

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
                Season season = new Season();
                season.From = From;
                season.To = To;
                Seasons.Add(season);
            }
        }

        public void AddRate(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                ClassFare rate = new ClassFare();
                // Expects "class;fare" or "class,fare"; with no separator the index 1 throws, and
                // any later parts are dropped.
                rate.Class = value.Split(new char[] { ';', ',' })[0];
                rate.Fare = value.Split(new char[] { ';', ',' })[1];
                Rates.Add(rate);
            }
        }

        public void AddMixRBD(string irClassList, string airlineClassList)
        {
            if (!string.IsNullOrEmpty(irClassList) && !string.IsNullOrEmpty(airlineClassList))
            {
                MixRBD mixRbd = new MixRBD();
                mixRbd.IRClassList = irClassList;
                mixRbd.AirlineClassList = airlineClassList;
                MixRBDs.Add(mixRbd);
            }
        }
    }
}
