using System.IO;

namespace IxvoTro.Forms
{
    public partial class FrmDMBPopup
    {
        /// <summary>The folder, under the program's, of the ticket background pictures.</summary>
        private static readonly string Back_Ground_Images = "Images" + Path.DirectorySeparatorChar;

        /// <summary>The header that marks an Amadeus PNR in the ticket text.</summary>
        private const string PNR_Amadeus = "RP/";
    }
}
