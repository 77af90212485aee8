/*
 * Pairs two class-list strings; GetFlights copies IRClassList onto flights with a matching class.
 */
namespace RenvaVel
{
    public class MixRBD
    {
        public string IRClassList { get; set; }

        public string AirlineClassList { get; set; }
    }
}
