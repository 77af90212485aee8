/*
 * Carries a request body and a URL as settable string properties.
 */
namespace ApplicationService.DCSPrinterAppService.Dto
{
    public class DCSPrintRequestDto
    {
        public string requestBody { get; set; }
        public string Url { get; set; }
    }
}
