using System;
using System.IO;

namespace Tools.Logger
{
    /// <summary>
    /// Appends dated lines to the day's log file.
    /// </summary>
    public static class Log
    {
        private static readonly object fileLock = new object();

        /// <summary>
        /// Writes one line to Log_yyyyMMdd.txt in logDirectory, or in the program's folder when
        /// logDirectory is empty. Logging never throws to the caller.
        /// </summary>
        public static void WriteErrorLog(string message, string source, Exception exception, string logDirectory, string appMode)
        {
            try
            {
                string directory = string.IsNullOrEmpty(logDirectory) ? AppDomain.CurrentDomain.BaseDirectory : logDirectory;
                Directory.CreateDirectory(directory);
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + appMode + "] " +
                              (string.IsNullOrEmpty(source) ? "" : source + ": ") + message +
                              (exception == null ? "" : " " + exception.Message);
                lock (fileLock)
                {
                    File.AppendAllText(Path.Combine(directory, "Log_" + DateTime.Now.ToString("yyyyMMdd") + ".txt"), line + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
