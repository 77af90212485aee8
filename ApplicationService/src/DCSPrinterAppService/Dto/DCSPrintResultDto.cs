/*
 * Carries a print type and print data as settable string properties.
 */
namespace ApplicationService.DCSPrinterAppService.Dto
{
    public class DCSPrintResultDto
    {
        public string PrintType { get; set; }
        public string PrintData { get; set; }
    }
}
