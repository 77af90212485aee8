/*
 * Polls a print API on a timer and dispatches each job it returns. PRINT jobs go to DoPrint, and
 * FILE or SAVE jobs are fetched through FileRepository. The constructor passes office code, mobile
 * and printer name to ConfigRepository.InitConfig. The static ConfigModel then supplies the
 * credentials, API URL and interval that GetPrintJob and the timer read. Start must be called
 * after construction to arm a one-shot timer, and each StartJob run re-arms it when it ends, so
 * runs never overlap. Stop disposes the timer and ends the cycle.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using Core.Domain;
using Core.Model;
using Infrastructure.Repository;
using Tools.Logger;

namespace ApplicationService.PrintJobAppService
{
    public class PrintJobService : IPrintJobService
    {
        /// <summary>
        /// Raised by StartJob at the end of a run, only when fileCounter is above zero; handlers
        /// run on the timer's thread-pool thread.
        /// </summary>
        public delegate void OnSavedFile_();
        public event OnSavedFile_ OnSavedFile;
        /// <summary>
        /// One-shot timer created by Start; StartJob re-arms it with Change after each run instead
        /// of relying on a period.
        /// </summary>
        private Timer _timer;
        public int fileCounter;
        /// <summary>
        /// Config is initialised before the zero check, so a stored interval of zero becomes 5
        /// seconds and is written back by UpdateConfig; Start uses this value for its first delay.
        /// </summary>
        public PrintJobService(string officeCode, string mobile, string printerName)
        {
            InitAppService iapp = new InitAppService();
            iapp.InitConfig(officeCode, mobile, printerName);
            if (ConfigModel.NextCheckTimeInSecond == 0)
            {
                ConfigModel.NextCheckTimeInSecond = 5;
            }
              ConfigRepository.UpdateConfig();
        }
        #region methods
        /// <summary>
        /// Get List of print job from api 
        /// </summary>
        /// <returns></returns>
        private List<PrintJobResultModel> GetPrintJob()
        {
            PrintJobRepository pjr = new PrintJobRepository();
            List<PrintJobResultModel> pjrmList = new List<PrintJobResultModel>();
            // Without all four values no API call is made: the problem is logged and an empty list
            // returned, so StartJob processes nothing and just reschedules.
            if (!string.IsNullOrEmpty(ConfigModel.OfficeCode) && !string.IsNullOrEmpty(ConfigModel.Mobile) &&
                !string.IsNullOrEmpty(ConfigModel.PrintApiUrl) && ConfigModel.NextCheckTimeInSecond != 0)
            {
                pjrmList = pjr.CheckPrintJob();
            }
            else
            {
                string message = $"Please Check Config file OfficeCode= {ConfigModel.OfficeCode} or mobile = {ConfigModel.Mobile} or apiAddress= {ConfigModel.PrintApiUrl} or checkTime ={ConfigModel.NextCheckTimeInSecond}";
                Log.WriteErrorLog(message, null, null, ConfigModel.LogDirectory, ConfigModel.AppMode);
            }
            return pjrmList;
        }
        /// <summary>
        /// start search for print jobs
        /// </summary>
        /// <param name="state"></param>
        public void StartJob(object state)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            try
            {
                List<PrintJobResultModel> printJobModels = GetPrintJob();
                if (printJobModels!=null)
                {
                    if (printJobModels.Count > 1 && !string.IsNullOrEmpty(printJobModels[0].Data))
                    {
                        Log.WriteErrorLog("Print job count =  " + printJobModels.Count, null, null, ConfigModel.LogDirectory, ConfigModel.AppMode);
                    }
                    // Counts FILE and SAVE jobs saved in this run, so OnSavedFile fires at most
                    // once per run.
                    fileCounter = 0;
                    foreach (PrintJobResultModel pjrm in printJobModels)
                    {
                        // The server sets the next delay, and the last job in the list wins. A
                        // zero keeps the delay already set, as GetPrintJob refuses to poll at zero.
                        if (pjrm.NextCheckTimeInSecond > 0)
                            ConfigModel.NextCheckTimeInSecond = pjrm.NextCheckTimeInSecond;
                       
                        if (pjrm.JobType.ToUpper() == "PRINT")
                        {
                            // DoPrint catches its own exceptions, so one failing print does not
                            // stop the remaining jobs in the list.
                            DoPrint(pjrm);
                        }
                        else if (pjrm.JobType.ToUpper() == "FILE" || pjrm.JobType.ToUpper() == "SAVE")
                        {
                            FileRepository fr = new FileRepository();

                            string filePath = fr.CheckFile(pjrm);
                            // Only a non-empty path returned by CheckFile counts as a saved file.
                            if (!string.IsNullOrEmpty(filePath))
                                fileCounter++;
                            // Throws for a relative or empty Data, which aborts the rest of the
                            // batch and skips OnSavedFile.
                            Uri myUri = new Uri(pjrm.Data);
                            string result = Path.GetFileName(myUri.LocalPath);
                        }
                    }
                    if (fileCounter > 0)
                    {
                        OnSavedFile?.Invoke();
                    }
                }
            }
            catch (Exception e) { Log.WriteErrorLog("Ex in StartJob " + e.Message, null, null, ConfigModel.LogDirectory, ConfigModel.AppMode); }
            finally
            {
                // recall, also after a run that threw; after Stop the timer is disposed
                try { _timer.Change(Math.Max(0L, ConfigModel.NextCheckTimeInSecond * 1000 - sw.ElapsedMilliseconds), -1L); }
                catch (ObjectDisposedException) { }
            }
        }
        public void Start()
        {
            // The first run waits the full interval, and Timeout.Infinite sets no period, so later
            // runs happen only when StartJob re-arms the timer minus its own run time. With a 5 s
            // interval and a 1200 ms run, the next run is due in 3800 ms. A run longer than 5 s is
            // clamped to 0 and restarts at once.
            _timer = new Timer(StartJob, null, ConfigModel.NextCheckTimeInSecond * 1000, Timeout.Infinite);
        }
        public void Stop()
        {
            // After disposal, the Change call in StartJob's finally throws
            // ObjectDisposedException, which is swallowed, so polling stops once any run in
            // progress ends.
            _timer.Dispose();
        }
        /// <summary>
        /// private method to handle printing
        /// </summary>
        /// <param name="pjrm"></param>
        private void DoPrint(PrintJobResultModel pjrm)
        {
            try
            {
                PrintJob pj = new PrintJob();
                // DataType is trimmed and upper-cased, so " file " matches FILE; unrecognised
                // types are skipped without logging.
                switch (pjrm.DataType.ToUpper().Trim())
                {
                    case "FILE":
                        // The inner catch logs file errors with their own prefix; the outer catch
                        // covers REPORT, TEXT and the switch expression itself.
                        try
                        {
                            FileRepository fr = new FileRepository();
                            string filePath = fr.CheckFile(pjrm);
                            if (!string.IsNullOrEmpty(filePath))
                            {
                                Log.WriteErrorLog("start print file", null, null, ConfigModel.LogDirectory, ConfigModel.AppMode);
                                pj.PrintFile(filePath);
                                Log.WriteErrorLog("end print file", null, null, ConfigModel.LogDirectory, ConfigModel.AppMode);
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteErrorLog("EX in DoPrint:File " + ex.Message, null, null, ConfigModel.LogDirectory, ConfigModel.AppMode);
                        }
                        break;
                    case "REPORT":
                        pj.PrintReport();
                        break;
                    case "TEXT":
                        pj.PrintText();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e) { Log.WriteErrorLog("ex in DoPrint" + e.Message, null, null, ConfigModel.LogDirectory, ConfigModel.AppMode); }
        }

        #endregion
    }
}
