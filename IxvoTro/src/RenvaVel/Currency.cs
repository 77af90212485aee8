/*
 * Maps a currency name to a whole-number rate loaded into PftManager.Rates.
 */
namespace RenvaVel
{
    public class Currency
    {
        public string Name { get; set; }
        
        public long Rate { get; set; }
    }
}
