using System.Collections.Generic;
using ApplicationService.DCSPrinterAppService.Dto;
using Core.Model.DCSPrinter;
using Infrastructure.Repository.DCS;

namespace ApplicationService.DCSPrinterAppService
{
    public class DCSPrinterAppService : IDCSPrinterAppService
    {
        /// <summary>
        /// Sends the mapped request body to the DTO's Url and returns the results; an empty list when
        /// nothing arrives.
        /// </summary>
        public List<DCSPrintResultDto> GetPrintJobList(DCSPrintRequestDto reqDto)
        {

            List<DCSPrintResultDto> dCSPrintResultDtos = new List<DCSPrintResultDto>();
            DCSPrintRequestModel dCSPrintRequestModel = new DCSPrintRequestModel();
            dCSPrintRequestModel.requestBody = new DCSMapper().MapReqDtoToReqModel(reqDto);
            dCSPrintRequestModel.Url = reqDto.Url;
            DCSPrintRepository dCSPrintRepository = new DCSPrintRepository();
            List<DCSPrintResultModel> results = dCSPrintRepository.GetPrintJobList(dCSPrintRequestModel);
            if (results != null)
            {
                foreach (DCSPrintResultModel result in results)
                {
                    dCSPrintResultDtos.Add(new DCSPrintResultDto { PrintType = result.PrintType, PrintData = result.PrintData });
                }
            }
            return dCSPrintResultDtos;
        }
    }
}
