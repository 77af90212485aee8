// Stand-in for the runtime of the hidden-string payload that StringTable reads. By the owner's
// rule nothing is decoded: it gives a zero-filled block, so every StringTable.GetString reads an
// empty string, with or without a payload stream.
namespace JalbevikTicketParsing
{
    internal static class PayloadUnpacker
    {
        /// <summary>
        /// Longer than the largest offset StringTable is asked for (59067) plus its length prefix.
        /// </summary>
        private const int BlockSize = 65536;

        internal static byte[] DecodeSafe(long key, global::System.IO.Stream stream)
        {
            return new byte[BlockSize];
        }
    }
}
