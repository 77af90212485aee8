/*
 * Holds process-wide settings in static auto-properties, so every reader shares one copy.
 * PrintFile, Post and Get read the printer name, log directory and app mode from here.
 */
namespace Core.Model
{
    public static class ConfigModel
    {
        public static string OfficeCode { get; set; }
        public static string Mobile { get; set; }
        /// <summary>
        /// Null until assigned, while NextCheckTimeInSecond defaults to zero.
        /// </summary>
        public static long? UserId { get; set; }
        public static string PrintApiUrl { get; set; }
        public static int NextCheckTimeInSecond { get; set; }
        public static string ComputerName { get; set; }
        public static string Username { get; set; }
        public static string Password { get; set; }
        public static string LogDirectory { get; set; }
        public static string PrinterName { get; set; }
        public static string AppMode { get; set; }
    }

}
