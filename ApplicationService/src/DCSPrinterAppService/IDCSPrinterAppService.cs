using System.Collections.Generic;
using ApplicationService.DCSPrinterAppService.Dto;

namespace ApplicationService.DCSPrinterAppService
{
    /// <summary>
    /// Fetches the DCS print job list for a request.
    /// </summary>
    public interface IDCSPrinterAppService
    {
        List<DCSPrintResultDto> GetPrintJobList(DCSPrintRequestDto reqDto);
    }
}
