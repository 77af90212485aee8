using System;

namespace ApplicationService.DCSPrinterAppService.Dto
{
    public class DCSMapper
    {
        /// <summary>
        /// Gives the request body the DTO carries; empty when it carries none.
        /// </summary>
        public string MapReqDtoToReqModel(DCSPrintRequestDto reqDto)
        {
            string requestBody = string.Empty;
            try
            {
                requestBody = reqDto.requestBody ?? string.Empty;
            }
            catch (Exception)
            {
            }
            return requestBody;
        }
    }
}
