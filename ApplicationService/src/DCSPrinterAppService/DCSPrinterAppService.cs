/*
 * Builds a print request from the DTO's body and Url, fetches results through DCSPrintRepository,
 * and copies each result into a new DTO list in the order the repository returns them.
 */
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

            List<DCSPrintResultDto> resultDtos = new List<DCSPrintResultDto>();
            DCSPrintRequestModel requestModel = new DCSPrintRequestModel();
            // The mapper turns a missing body into an empty string and swallows exceptions, so the
            // repository never receives a null requestBody.
            requestModel.requestBody = new DCSMapper().MapReqDtoToReqModel(reqDto);
            requestModel.Url = reqDto.Url;
            DCSPrintRepository repository = new DCSPrintRepository();
            List<DCSPrintResultModel> results = repository.GetPrintJobList(requestModel);
            if (results != null)
            {
                foreach (DCSPrintResultModel result in results)
                {
                    // Only PrintType and PrintData are copied into each DTO.
                    resultDtos.Add(new DCSPrintResultDto { PrintType = result.PrintType, PrintData = result.PrintData });
                }
            }
            return resultDtos;
        }
    }
}
