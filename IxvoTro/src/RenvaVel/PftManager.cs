/*
 * Builds two static tables from XML files in a fixed folder: currency rates keyed by name, and one
 * flat list of flights. Init must run first, in its set order, because each fare table is expanded
 * through Ptf.GetFlights, which reads Rates to convert fares. The extra flights file is then
 * appended after the expanded flights. A missing file is skipped and leaves its field as it was,
 * which is null if nothing set it.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace RenvaVel
{
    public class PftManager
    {
        public static List<PtfFlight> Flights;

        /// <summary>
        /// Multiplier per currency name; a name repeated in the file makes Add throw.
        /// </summary>
        public static Dictionary<string, long> Rates;

        /// <summary>
        /// Loads the currency rates, then the fare tables, then the extra flights.
        /// </summary>
        public static void Init()
        {
            InitRates();
            InitPTF();
            InitFlight();
        }


        public PftManager()
        {
        }

        /// <summary>
        /// Appends to the list that InitPTF creates, so this must run after InitPTF; without
        /// PTF.xml it starts the list.
        /// </summary>
        private static void InitFlight()
        {
            if (File.Exists(@"C:\PEGEND\Flights.xml"))
            {
                // The list is created here only when PTF.xml was absent.
                if (Flights == null)
                {
                    Flights = new List<PtfFlight>();
                }
                var flights = Deserialize<List<PtfFlight>>(File.ReadAllText(@"C:\PEGEND\Flights.xml"));
                foreach (var item in flights)
                {
                    Flights.Add(item);
                }
            }
        }

        private static void InitRates()
        {
            if (File.Exists(@"C:\PEGEND\Currency.xml"))
            {
                Rates = new Dictionary<string, long>();
                var currencies = Deserialize<List<Currency>>(File.ReadAllText(@"C:\PEGEND\Currency.xml"));
                foreach (var item in currencies)
                {
                    Rates.Add(item.Name, item.Rate);
                }
            }
        }

        private static void InitPTF()
        {
            if (File.Exists(@"C:\PEGEND\PTF.xml"))
            {
                var ptfs = Deserialize<List<Ptf>>(File.ReadAllText(@"C:\PEGEND\PTF.xml"));
                Flights = new List<PtfFlight>();
                foreach (var ptf in ptfs)
                {
                    foreach (var flight in ptf.GetFlights())
                    {
                        Flights.Add(flight);
                    }
                }
            }
        }


        private static T Deserialize<T>(string xml)
        {
            using (var strReader = new StringReader(xml))
            using (var xmlReader = XmlReader.Create(strReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
            {
                var serializer = new XmlSerializer(typeof(T));
                return (T)serializer.Deserialize(xmlReader);
            }
        }
    }
}
