using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace IxvoTro
{
    /// <summary>
    /// The agency's settings and lookups shared by the forms.
    /// </summary>
    public static class TravelAgent
    {
        /// <summary>
        /// The choice made in the ticket popup: 0 print, 1 barcode print, 2 messenger; -1 before
        /// any choice.
        /// </summary>
        public static int isPrint = -1;

        private static readonly Dictionary<string, string> cities = new Dictionary<string, string>
        {
            { "THR", "تهران" }, { "IKA", "تهران" }, { "MHD", "مشهد" }, { "SYZ", "شیراز" },
            { "IFN", "اصفهان" }, { "TBZ", "تبریز" }, { "AWZ", "اهواز" }, { "KIH", "کیش" },
            { "BND", "بندرعباس" }, { "KER", "کرمان" }, { "RAS", "رشت" }, { "ZAH", "زاهدان" },
        };

        /// <summary>
        /// Fills FrmMain's folder, printer (ticket.xml /settings/printer) and messenger mobile
        /// (Telegram.xml CELL) from the files beside the program.
        /// </summary>
        public static void SetSettings()
        {
            FrmMain.CURRENTDIR = ProgramFolder;
            FrmMain.Printer = ReadNode(Path.Combine(FrmMain.CURRENTDIR, "ticket.xml"), "/settings/printer", FrmMain.Printer);
            FrmMain.CellPhone = ReadNode(Path.Combine(FrmMain.CURRENTDIR, "Telegram.xml"), "CELL", FrmMain.CellPhone);
        }

        /// <summary>The program's folder, ending with a separator.</summary>
        internal static string ProgramFolder => AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

        private static string ReadNode(string file, string xpath, string fallback)
        {
            if (!File.Exists(file))
                return fallback;
            var xml = new XmlDocument { XmlResolver = null };
            xml.Load(file);
            XmlNode node = xml.SelectSingleNode(xpath);
            return node == null ? fallback : node.InnerText;
        }

        /// <summary>
        /// The city's Persian name for a known airport code, else the code.
        /// </summary>
        public static string IsCity(string code, bool persian)
        {
            string city;
            if (persian && code != null && cities.TryGetValue(code.ToUpperInvariant(), out city))
                return city;
            return code;
        }
    }
}
