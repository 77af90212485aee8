using Core.Model;
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using Tools.Logger;

namespace Core.Domain
{
    public class PrintJob
    {
        /// <summary>
        /// Hands the file and the configured printer to the shell's "PrintTo" verb, so the
        /// application registered for that file type prints it on that printer.
        /// </summary>
        public void PrintFile(string fileLocalAddress)
        {
            try
            {
                var prtSetting = new PrinterSettings();
                prtSetting.PrinterName = ConfigModel.PrinterName;

                // Disposing here releases only the process handle; the print process keeps
                // running.
                using (var printjob = new Process())
                {
                    printjob.StartInfo.FileName = fileLocalAddress;
                    printjob.StartInfo.UseShellExecute = true;
                    printjob.StartInfo.CreateNoWindow = true;
                    printjob.StartInfo.Arguments = "\"" + prtSetting.PrinterName + "\"";
                    printjob.StartInfo.Verb = "PrintTo";
                    // Start returns without waiting for printing to finish; failures inside the
                    // printing application are not reported back here.
                    printjob.Start();
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so callers cannot tell whether printing
                // started.
                Log.WriteErrorLog("Ex in PrintFile " + e.Message, null, null, ConfigModel.LogDirectory, ConfigModel.AppMode);

            }
        }

        public void PrintReport()
        {

        }

        public void PrintText()
        {

        }
    }
}
