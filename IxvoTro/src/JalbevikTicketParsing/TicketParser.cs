/*
 * Turns free ticket text into a TicketRecord by running three regular expressions from the string
 * table over the whole source. The first match of the date pattern supplies the date and time
 * strings, and the first airline match supplies the airline code. Each passenger match adds a
 * Passenger with family and given name. A recognised title at the end of the name is cut off and
 * mapped to an age type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using System.Text.RegularExpressions;

namespace JalbevikTicketParsing
{
    class TicketParser
    {
        public static IxvoTro.TicketRecord ParseTicketText(string source)
        {
            IxvoTro.TicketRecord ticket = new IxvoTro.TicketRecord();

            Regex datePattern = new Regex(StringTable.GetString(0x233));
            Regex paxPattern = new Regex(StringTable.GetString(0x2bb));
            Regex airlinePattern = new Regex(StringTable.GetString(0x361));

            // Reset for each passenger, so a name with no title gets the default age type.
            string title = string.Empty;

            // Only the first match is used; later date matches are ignored.
            if (datePattern.IsMatch(source))
            {
                Match m = datePattern.Match(source);

                ticket.DateString = m.Groups[StringTable.GetString(0x39c)].ToString();
                ticket.TimeString = m.Groups[StringTable.GetString(0x3b1)].ToString();
            }
            if (paxPattern.IsMatch(source))
            {

                // Every match becomes one passenger, in source order.
                foreach (Match m in paxPattern.Matches(source))
                {
                    IxvoTro.Passenger pax = new IxvoTro.Passenger();
                    title = string.Empty;

                    pax.Family = m.Groups[StringTable.GetString(0x3c6)].Value.Trim();
                    pax.Name = m.Groups[StringTable.GetString(0x3d3)].Value.Trim();

                    // Matches whose given name is blank after trimming are skipped, not added.
                    if (string.IsNullOrEmpty(pax.Name.Trim())) continue;

                    if (pax.Name.Contains(StringTable.GetString(0x3dc)) ||
                        pax.Name.Contains(StringTable.GetString(0x3e1)) ||
                        pax.Name.Contains(StringTable.GetString(0x3e8)) ||
                        pax.Name.Contains(StringTable.GetString(0x3ef)))
                    {
                        // Takes the last three characters of Name as the title, and cuts the name
                        // where that title begins at its end.
                        title = pax.Name.Substring(pax.Name.Length - 3).Trim();
                        // For a 9-character name ending in a space and a 2-letter title, the last
                        // three characters trim to the title, LastIndexOf finds it at index 7, and
                        // Remove(7) keeps the first seven characters, trailing space included.
                        pax.Name = pax.Name.Remove(pax.Name.LastIndexOf(title));
                    }

                    pax.IsForeign = false;

                    // Contains can match a title in the middle of the name while the last three
                    // characters are something else. In that case, and when no title was found,
                    // none of these branches runs and AgeType keeps whatever value the new
                    // Passenger started with.
                    if (title == StringTable.GetString(0x3dc))
                    {
                        pax.AgeType = IxvoTro.Passenger.AgeTypeEnum.Mr;
                    }
                    else if (title == StringTable.GetString(0x3e1))
                    {
                        pax.AgeType = IxvoTro.Passenger.AgeTypeEnum.Mrs;
                    }
                    else if (title == StringTable.GetString(0x3e8))
                    {
                        pax.AgeType = IxvoTro.Passenger.AgeTypeEnum.Child;
                    }
                    else if (title == StringTable.GetString(0x3ef))
                    {
                        pax.AgeType = IxvoTro.Passenger.AgeTypeEnum.Infant;
                    }

                    ticket.Passengers.Add(pax);
                }
            }
            if (airlinePattern.IsMatch(source))
            {
                // Only the first airline match is read; if nothing matches, AirlineCode is left
                // unset.
                ticket.AirlineCode = airlinePattern.Match(source).Groups[StringTable.GetString(0x3f6)].Value;
            }

            return ticket;
        }
    }
}
