/*
 * Holds the data of one booking: passenger and infant lists, a PNR, date and time strings, an
 * airline code, contact details and a list of coupons. The constructor starts every list empty and
 * every string empty except FlightDateString, which stays null until set.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxvoTro
{
    public class TicketRecord
    {
        public TicketRecord()
        {
            Passengers = new List<Passenger>();
            Infants = new List<Passenger>();
            PNR = string.Empty;
            DateString = string.Empty;
            TimeString = string.Empty;
            AirlineCode = string.Empty;
            Email = string.Empty;
            CellPhone = string.Empty;
            WorkPhone = string.Empty;
            Address = string.Empty;
            Coupons = new List<global::Print.Coupon>();
        }

        public List<Passenger> Passengers { get; set; }
        /// <summary>
        /// Infants uses the same Passenger type as Passengers but is kept in its own list.
        /// </summary>
        public List<Passenger> Infants { get; set; }
        public string PNR { get; set; }
        public string DateString { get; set; }
        public string FlightDateString { get; set; }
        public string TimeString { get; set; }
        public string AirlineCode { get; set; }
        public string Email { get; set; }
        public string CellPhone { get; set; }
        public string WorkPhone { get; set; }
        public string Address { get; set; }
        public List<global::Print.Coupon> Coupons { get; set; }
    }
}
