using System.Collections.Generic;
using ApplicationService.DCSPrinterAppService.Dto;
using Core.Model.DCSPrinter;
using Infrastructure.Repository.DCS;

namespace ApplicationService.DCSPrinterAppService
{
    public class DCSPrinterAppService : IDCSPrinterAppService
    {
        /// <summary>
        /// Always returns an empty list. The request is not used.
        /// </summary>
        public List<DCSPrintResultDto> GetPrintJobList(DCSPrintRequestDto reqDto)
        {

            List<DCSPrintResultDto> dCSPrintResultDtos = new List<DCSPrintResultDto>();
            DCSPrintRequestModel dCSPrintRequestModel = new DCSPrintRequestModel();
            DCSPrintRepository dCSPrintRepository = new DCSPrintRepository();
            return dCSPrintResultDtos;
        }
    }
}
