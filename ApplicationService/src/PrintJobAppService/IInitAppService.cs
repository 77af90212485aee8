/*
 * Declares a single setup call taking office code, mobile and printer name.
 */
namespace ApplicationService.PrintJobAppService
{
    public interface IInitAppService
    {
        void InitConfig(string officeCode, string mobile, string printerName);
    }
}
