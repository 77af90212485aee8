/*
 * Pairs two settable strings, a request body and a URL.
 */
namespace Core.Model.DCSPrinter
{
    public class DCSPrintRequestModel
    {
        public string requestBody { get; set; }
        public string Url { get; set; }
    }
}
