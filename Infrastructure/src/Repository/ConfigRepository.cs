/*
 * Loads settings from Config.xml, which sits beside the executing assembly, into the static
 * ConfigModel, and writes ConfigModel values back to that file. In InitConfig, a non-empty
 * argument for office code, mobile or printer name overrides the file value. UpdateConfig reloads
 * the file from disk, overwrites only the nodes whose ConfigModel values are non-empty, and saves
 * it. Both methods catch their exceptions and log them with ConfigModel.LogDirectory and AppMode
 * instead of throwing.
 */
using Core.Model;
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Tools.Logger;

namespace Infrastructure.Repository
{
    public static class ConfigRepository
    {
        /// <summary>
        /// Each setting takes a non-empty argument first, then its file node, then a fallback or
        /// the value ConfigModel already held; for example, with an empty officeCode and a file
        /// holding OfficeCode 12, OfficeCode becomes "12".
        /// </summary>
        public static void InitConfig(string officeCode, string mobile, string currentPrinterName)
        {
            try
            {
                // The path comes from the assembly's location, not the working directory; a
                // missing file makes Load throw, and the catch logs it.
                var ConfigFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string ConfigPathFileName = Path.Combine(ConfigFolder, "Config.xml");
                XmlDocument ConfigXml = new XmlDocument();
                // With no resolver, external DTDs or entities referenced by the file are not
                // fetched during Load.
                ConfigXml.XmlResolver = null;
                ConfigXml.Load(ConfigPathFileName);


                XmlNode node = ConfigXml.SelectSingleNode("/Config/AppMode");
                // A missing node and an empty node both give an empty string.
                if (node != null && !string.IsNullOrEmpty(node.InnerText))
                {
                    ConfigModel.AppMode = node.InnerText;
                }
                else
                {
                    ConfigModel.AppMode = string.Empty;
                }

                //office code
                if (!string.IsNullOrEmpty(officeCode))
                {
                    ConfigModel.OfficeCode = officeCode;
                }
                else
                {
                    // Lookup is case-sensitive: this reads OfficeCode, the node UpdateConfig writes.
                    var officeCodenode = ConfigXml.SelectSingleNode("/Config/OfficeCode");
                    // If the node is absent, OfficeCode keeps its previous value; Mobile below
                    // behaves the same way.
                    if (officeCodenode != null)
                        ConfigModel.OfficeCode = officeCodenode.InnerText;
                }
                //Mobile
                if (!string.IsNullOrEmpty(mobile))
                {
                    ConfigModel.Mobile = mobile;
                }
                else
                {
                    // Reads Mobile, the node UpdateConfig writes, so saved values are read back.
                    var mobilenode = ConfigXml.SelectSingleNode("/Config/Mobile");
                    if (mobilenode != null)
                        ConfigModel.Mobile = mobilenode.InnerText;
                }
                var ComputerNamenode = ConfigXml.SelectSingleNode("/Config/ComputerName");
                // Only a missing node falls back here: an empty <ComputerName/> sets an empty
                // string, not Environment.MachineName.
                if (ComputerNamenode != null)
                {
                    ConfigModel.ComputerName = ComputerNamenode.InnerText;
                }
                else
                {
                    ConfigModel.ComputerName = Environment.MachineName;
                }
                var PrintApiUrlNode = ConfigXml.SelectSingleNode("/Config/PrintApiUrl");
                // There is no fallback: without the node, PrintApiUrl keeps its previous value,
                // which PrintJobRepository prefixes to its request URLs.
                if (PrintApiUrlNode != null)
                {
                    ConfigModel.PrintApiUrl = PrintApiUrlNode.InnerText;
                }


                // LogDirectory is resolved before the printer check, so the "Printer is not
                // defined" log goes to the configured folder; an empty node falls back to the
                // assembly folder.
                var logDirectoryNode = ConfigXml.SelectSingleNode("/Config/LogDirectory");
                if (logDirectoryNode != null && !String.IsNullOrEmpty(logDirectoryNode.InnerText))
                {
                    ConfigModel.LogDirectory = logDirectoryNode.InnerText;
                }
                else
                {
                    ConfigModel.LogDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }

                // When there is neither an argument nor a non-empty node, PrinterName keeps its
                // previous value and only an error is logged.
                if (!String.IsNullOrEmpty(currentPrinterName))
                {
                    ConfigModel.PrinterName = currentPrinterName;
                }
                else if (ConfigXml.SelectSingleNode("/Config/PrinterName") != null && !String.IsNullOrEmpty(ConfigXml.SelectSingleNode("/Config/PrinterName").InnerText))
                {
                    ConfigModel.PrinterName = ConfigXml.SelectSingleNode("/Config/PrinterName").InnerText;
                }
                else
                {
                    Tools.Logger.Log.WriteErrorLog("Printer is not defined ", null,null,
                                                   ConfigModel.LogDirectory,ConfigModel.AppMode);
                }


            }
            catch (Exception ex)
            {

                // A failure stops reading at that step, so later settings keep their earlier
                // values, and the log uses whatever LogDirectory was already set.
                Tools.Logger.Log.WriteErrorLog("ex in readConfig file " + ex.Message,null,null,
                                               ConfigModel.LogDirectory,ConfigModel.AppMode);

            }
        }


        /// <summary>
        /// Reloading the file keeps nodes it does not write, such as AppMode, as they are on disk.
        /// Each node it writes must already exist: SelectSingleNode returns null otherwise, the
        /// assignment throws, and the file is not saved.
        /// </summary>
        public static void UpdateConfig()
        {
            try
            {
                var ConfigFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                string ConfigPathFileName = Path.Combine(ConfigFolder, "Config.xml");
                XmlDocument ConfigXml = new XmlDocument();
                ConfigXml.XmlResolver = null;
                ConfigXml.Load(ConfigPathFileName);

                // Empty or null values are skipped, so clearing a ConfigModel field leaves the old
                // text in the file.
                if (!String.IsNullOrEmpty(ConfigModel.ComputerName))
                {
                    XmlNode node = ConfigXml.SelectSingleNode("/Config/ComputerName");
                    node.InnerText = ConfigModel.ComputerName;
                }
                if (!String.IsNullOrEmpty(ConfigModel.PrintApiUrl))
                {
                    XmlNode node = ConfigXml.SelectSingleNode("/Config/PrintApiUrl");
                    node.InnerText = ConfigModel.PrintApiUrl;
                }
                if (!String.IsNullOrEmpty(ConfigModel.Username))
                {
                    XmlNode node = ConfigXml.SelectSingleNode("/Config/Username");
                    node.InnerText = ConfigModel.Username;
                }
                if (!String.IsNullOrEmpty(ConfigModel.OfficeCode))
                {
                    XmlNode node = ConfigXml.SelectSingleNode("/Config/OfficeCode");
                    node.InnerText = ConfigModel.OfficeCode;
                }

                if (!String.IsNullOrEmpty(ConfigModel.Mobile))
                {
                    XmlNode node = ConfigXml.SelectSingleNode("/Config/Mobile");
                    node.InnerText = ConfigModel.Mobile;
                }
                if (!String.IsNullOrEmpty(ConfigModel.LogDirectory))
                {
                    XmlNode node = ConfigXml.SelectSingleNode("/Config/LogDirectory");
                    node.InnerText = ConfigModel.LogDirectory;
                }

                if (!String.IsNullOrEmpty(ConfigModel.PrinterName))
                {
                    XmlNode node = ConfigXml.SelectSingleNode("/Config/PrinterName");
                    node.InnerText = ConfigModel.PrinterName;
                }

                // Changes reach disk only here, after every node has been updated.
                ConfigXml.Save(ConfigPathFileName);


            }
            catch (Exception ex)
            {

                Tools.Logger.Log.WriteErrorLog("ex in Update Config file " + ex.Message,null,null,
                                                ConfigModel.LogDirectory,ConfigModel.AppMode);

            }
        }
    }
}
