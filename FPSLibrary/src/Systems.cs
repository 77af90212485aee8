namespace FPSLibrary
{
    public static class Systems
    {
        /// <summary>
        /// The key written in a settings text: its first non-empty line, trimmed; empty when there
        /// is none.
        /// </summary>
        public static string getKey(string text)
        {
            foreach (string line in (text ?? string.Empty).Split('\n'))
            {
                if (line.Trim().Length > 0)
                    return line.Trim();
            }
            return string.Empty;
        }
    }
}
