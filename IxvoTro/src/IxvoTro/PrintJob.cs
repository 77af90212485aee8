/*
 * Bundles what is needed to print one job: a target printer name, a file name, a paper size and a
 * dictionary of named parameter values. Each constructor fills any setting it does not take with
 * an empty string or A5. Every constructor except the parameterless one seeds the dictionary with
 * one name–value pair. Further pairs go in through Add, and the properties read or replace each
 * setting afterwards.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Stimulsoft.Report; 

namespace IxvoTro
{
    public class PrintJob
    {
        private string printerName;
        private string fileName;
        private Dictionary<string, object> values;
        private PaperSize size;

        /// <summary>
        /// Leaves the dictionary empty, so parameters must be added through Add or Values before
        /// the job carries any.
        /// </summary>
        public PrintJob()
        {
            printerName = string.Empty;
            fileName = string.Empty;
            size = PaperSize.A5;
            values = new Dictionary<string, object>();
        }

        public PrintJob(string paramName, object paramValue)
        {
            printerName = string.Empty;
            fileName = string.Empty;
            size = PaperSize.A5;
            values = new Dictionary<string, object>();
            values.Add(paramName, paramValue);
        }
        public PrintJob(string paramName, object paramValue , string printerName)
        {
            this.printerName = printerName;
            this.fileName = string.Empty;
            size = PaperSize.A5;
            values = new Dictionary<string, object>();
            values.Add(paramName, paramValue);
        }

        public PrintJob(string paramName, object paramValue, string printerName , string fileName)
        {
            this.printerName = printerName;
            this.fileName = fileName;
            size = PaperSize.A5;
            values = new Dictionary<string, object>();
            values.Add(paramName, paramValue);
        }

        public PrintJob(string paramName, object paramValue, string printerName, string fileName , PaperSize  size)
        {
            this.printerName = printerName;
            this.fileName = fileName;
            this.size = size;
            this.values = new Dictionary<string, object>();
            values.Add(paramName, paramValue);
        }

        /// <summary>
        /// Only string values can be added here, while the constructors accept any object; a name
        /// already present makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public void Add(string paramName, string paramValue)
        {
            this.values.Add(paramName, paramValue);
        }


        public string PrinterName
        {
            get { return printerName; }
            set { printerName = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy, so callers changing it change this job's
        /// parameters.
        /// </summary>
        public Dictionary<string, object> Values
        {
            get { return values; }
            set { values = value; }
        }

        public PaperSize Size
        {
            get { return size; }
            set { size = value; }
        }
    }
}
