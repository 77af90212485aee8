/*
 * Pairs a class code with its fare, kept as text until GetFlights parses it.
 */
namespace RenvaVel
{
    public class ClassFare
    {
        public string Class { get; set; }
        
        public string Fare { get; set; }
    }
}
