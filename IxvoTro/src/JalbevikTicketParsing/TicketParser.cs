using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using System.Text.RegularExpressions;

namespace JalbevikTicketParsing
{
    /// <summary>
    /// Fills a TicketRecord from ticket text with three patterns. A pattern that does not match
    /// leaves its fields as TicketRecord's constructor set them.
    /// </summary>
    class TicketParser
    {
        public static IxvoTro.TicketRecord ParseTicketText(string source)
        {
            IxvoTro.TicketRecord item = new IxvoTro.TicketRecord();

            Regex Date1 = new Regex(StringTable.GetString(0x233));
            Regex Pax = new Regex(StringTable.GetString(0x2bb));
            Regex AL = new Regex(StringTable.GetString(0x361));

            // Reset for each passenger, so a name with no title gets the default age type.
            string titl = string.Empty;

            if (Date1.IsMatch(source))
            {
                Match m = Date1.Match(source);

                // An indexer name the pattern lacks gives a failed group whose value is empty, not
                // an exception.
                item.DateString = m.Groups[StringTable.GetString(0x39c)].ToString();
                item.TimeString = m.Groups[StringTable.GetString(0x3b1)].ToString();
            }
            if (Pax.IsMatch(source))
            {

                foreach (Match m in Pax.Matches(source))
                {
                    IxvoTro.Passenger pax = new IxvoTro.Passenger();
                    titl = string.Empty;

                    pax.Family = m.Groups[StringTable.GetString(0x3c6)].Value.ToString().Trim();
                    pax.Name = m.Groups[StringTable.GetString(0x3d3)].Value.ToString().Trim();

                    if (string.IsNullOrEmpty(pax.Name.Trim())) continue;

                    if (pax.Name.Contains(StringTable.GetString(0x3dc)) ||
                        pax.Name.Contains(StringTable.GetString(0x3e1)) ||
                        pax.Name.Contains(StringTable.GetString(0x3e8)) ||
                        pax.Name.Contains(StringTable.GetString(0x3ef)))
                    {
                        // Takes the last three characters of Name as the title, and cuts the name
                        // where that title begins at its end.
                        titl = pax.Name.Substring(pax.Name.Length - 3).Trim();
                        pax.Name = pax.Name.Remove(pax.Name.LastIndexOf(titl));
                    }

                    // Every parsed passenger is marked as not foreign.
                    pax.IsForeign = false;

                    if (titl == StringTable.GetString(0x3dc))
                    {
                        pax.AgeType = IxvoTro.Passenger.AgeTypeEnum.Mr;
                    }
                    else if (titl == StringTable.GetString(0x3e1))
                    {
                        pax.AgeType = IxvoTro.Passenger.AgeTypeEnum.Mrs;
                    }
                    else if (titl == StringTable.GetString(0x3e8))
                    {
                        pax.AgeType = IxvoTro.Passenger.AgeTypeEnum.Child;
                    }
                    else if (titl == StringTable.GetString(0x3ef))
                    {
                        pax.AgeType = IxvoTro.Passenger.AgeTypeEnum.Infant;
                    }

                    item.Passengers.Add(pax);
                }
            }
            if (AL.IsMatch(source))
            {
                // Only the first airline match is used.
                item.AirlineCode = AL.Match(source).Groups[StringTable.GetString(0x3f6)].Value.ToString();
            }

            return item;
        }
    }
}
