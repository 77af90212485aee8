/*
 * Loads a byte table once, when the type is first used, from an embedded resource decoded by
 * PayloadUnpacker. GetString reads length-prefixed UTF-16 strings out of that table by byte
 * offset. The parsing classes pass fixed offsets to GetString to get their query and literal text.
 */
#pragma warning disable 162
#pragma warning disable 1591
namespace JalbevikTicketParsing
{
    internal class StringTable
    {
        internal static readonly byte[] stringData;

        /// <summary>
        /// The resource name is kept as Base64 and turned back into UTF-8 text before the manifest
        /// lookup. The stream is then handed to DecodeSafe together with the constant 97.
        /// </summary>
        static StringTable()
        {
            if (StringTable.stringData == null)
            {
                string resourceName = "RmFyYW5lZ2FySGFteWFyJA==";
                byte[] nameBytes = global::System.Convert.FromBase64String(resourceName);
                resourceName = global::System.Text.Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                global::System.IO.Stream resourceStream = global::System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                StringTable.stringData = PayloadUnpacker.DecodeSafe(97L, resourceStream);
            }
        }

        public StringTable()
        {
        }

        /// <summary>
        /// index is a byte offset, not a string number. A clear top bit means a one-byte length, so
        /// 0x05 gives 5. Top bits 10 mean a 14-bit length over two bytes, so 0x81 0x02 gives 0x102
        /// = 258. Top bits 11 mean a 30-bit length over four bytes. The length counts bytes of
        /// UTF-16 little-endian text, and a length of 0 returns string.Empty. Each result is
        /// interned, so repeated calls share one instance.
        /// </summary>
        internal static string GetString(int index)
        {
            var len = 0;

            if ((stringData[index] & 0x80) == 0)
            {
                len = stringData[index];
                ++index;
            }
            else if ((stringData[index] & 0x40) == 0)
            {
                len = (stringData[index] & ~0x80) << 8;
                len |= stringData[index + 1];
                index += 2;
            }
            else
            {
                len = (stringData[index] & ~0xC0) << 24;
                len |= stringData[index + 1] << 16;
                len |= stringData[index + 2] << 8;
                len |= stringData[index + 3];
                index += 4;
            }

            if (len < 1) return string.Empty;

            string value = global::System.Text.Encoding.Unicode.GetString(stringData, index, len);
            return string.Intern(value);
        }
    }
}
#pragma warning restore 162
#pragma warning restore 1591
