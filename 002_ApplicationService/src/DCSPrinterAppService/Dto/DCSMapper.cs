using System;

namespace ApplicationService.DCSPrinterAppService.Dto
{
    public class DCSMapper
    {
        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        public string MapReqDtoToReqModel(DCSPrintRequestDto reqDto)
        {
            string requestBody = string.Empty;
            try
            {
            }
            catch (Exception)
            {
            }
            return requestBody;
        }
    }
}
