namespace IxvoTro
{
    using System;
    using System.Text;

    /// <summary> convert to different format </summary>
    public class Converter
    {
        /// <summary> Constructor </summary>
        public Converter()
        {
        }

        /// <summary> convert byte array to hex </summary>
        public static String ByteArrayToHex(byte[] ba)
        {
            // Capacity is two characters per byte.
            StringBuilder sb = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba) sb.AppendFormat(JalbevikTicketParsing.StringTable.GetString(0x219), b);
            return sb.ToString();
        }

        /// <summary> convert hex to string </summary>
        public static String HexToString(String hexInput, Encoding encoding)
        {
            // Input must have even length and only hex digits. "4142" gives bytes 0x41 and 0x42,
            // but for "414" Substring(2, 2) throws ArgumentOutOfRangeException.
            int n = hexInput.Length;
            byte[] data = new byte[n / 2];
            for (int i = 0; i < n; i += 2)
            {
                data[i / 2] = Convert.ToByte(hexInput.Substring(i, 2), 16);
            }
            return encoding.GetString(data);
        }

        /// <summary> convert string to hex </summary>
        public static String StringToHex(String input, System.Text.Encoding encoding)
        {
            byte[] ba = encoding.GetBytes(input);
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba) hex.AppendFormat(JalbevikTicketParsing.StringTable.GetString(0x226), b);
            return hex.ToString();
        }

        /// <summary>
        /// Rejects only the control characters 0 to 31; DEL (127) and every non-ASCII character
        /// pass.
        /// </summary>
        public static bool IsPermittedCharacter(char c)
        {
            return c > 31;
        }
    }
}
