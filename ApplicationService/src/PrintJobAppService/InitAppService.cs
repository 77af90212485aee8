/*
 * Implements IInitAppService by passing all three arguments unchanged to the static
 * ConfigRepository.InitConfig.
 */
using Infrastructure.Repository;

namespace ApplicationService.PrintJobAppService
{
    public class InitAppService: IInitAppService
    {
        public void InitConfig(string officeCode, string mobile, string printerName)
        {
           ConfigRepository.InitConfig(officeCode, mobile, printerName);
        }
    }
}
