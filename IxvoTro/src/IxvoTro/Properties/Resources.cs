/*
 * Loads the program's bitmaps from the embedded IxvoTro.Properties.Resources table through one
 * ResourceManager, which is created on first use and then reused. Each property looks its name up
 * on every read, for Culture, where null means the current UI culture.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace IxvoTro.Properties
{
    /// <summary>
    /// The program's pictures, from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new ResourceManager("IxvoTro.Properties.Resources", typeof(Resources).Assembly));

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// A name that is missing gives null, because the cast passes null through.
        /// </summary>
        private static Bitmap Picture(string name) => (Bitmap)ResourceManager.GetObject(name, Culture);

        internal static Bitmap delete => Picture("delete");
        internal static Bitmap NewForm => Picture("NewForm");
        internal static Bitmap BitmapB2 => Picture("BitmapB2");
        internal static Bitmap b1___Copy => Picture("b1___Copy");
        internal static Bitmap b3___Copy => Picture("b3___Copy");
    }
}
