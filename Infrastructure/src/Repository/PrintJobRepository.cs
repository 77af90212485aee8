/*
 * Calls the print API at ConfigModel.PrintApiUrl: CheckPrintJob fetches pending jobs for this
 * machine, and GetNextCheck asks for the next check interval. Both post a serialized
 * PrintJobRequestModel through WebRequestManager, deserialize the reply, and return a default
 * after logging any exception.
 */
using Core.Domain;
using Core.Model;
using Core.Repository;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using Tools.Logger;

namespace Infrastructure.Repository
{
    public class PrintJobRepository: IPrintJobRepository
    {
        /// <summary>
        /// On failure the initial empty list is returned; a reply of JSON null would deserialize to
        /// null.
        /// </summary>
        public List<PrintJobResultModel> CheckPrintJob()
        {
            List<PrintJobResultModel> pjrm = new List<PrintJobResultModel>();

            try
            {

                PrintJobRequestModel pjrr = new PrintJobRequestModel();
                pjrr.Username = ConfigModel.Username;
                pjrr.Password = ConfigModel.Password;
                pjrr.OfficeCode = ConfigModel.OfficeCode;
                pjrr.Mobile = ConfigModel.Mobile;
                pjrr.MachineName = Environment.MachineName;
                pjrr.WindowsVersion = Environment.OSVersion.ToString();

                string url = ConfigModel.PrintApiUrl + "//PrintJob";
                // SerializeObject returns a string, which converts implicitly to a JToken string
                // value holding the JSON text.
                JToken js = JsonConvert.SerializeObject(pjrr);
               
                string result = WebRequestManager.Post(url, js);
                pjrm = JsonConvert.DeserializeObject<List<PrintJobResultModel>>(result);

            }
            catch (Exception ex)
            {

                Tools.Logger.Log.WriteErrorLog("Ex In PrintJobRepository:CheckPrintJob " + ex.Message,null,null,
                                               ConfigModel.LogDirectory,ConfigModel.AppMode);
            }

            return pjrm;
        }

        public int GetNextCheck()
        {
            // The value 20 is returned whenever the request or its parsing fails.
            int interval = 20;
            try
            {
               
                // Unlike CheckPrintJob, this request carries no office code or mobile.
                PrintJobRequestModel pjrr = new PrintJobRequestModel();
                pjrr.Username = ConfigModel.Username;
                pjrr.Password = ConfigModel.Password;
                pjrr.MachineName = Environment.MachineName;
                pjrr.WindowsVersion = Environment.OSVersion.ToString();

                string url = ConfigModel.PrintApiUrl + "//Check";
                JToken js = JsonConvert.SerializeObject(pjrr);

                string result = WebRequestManager.Post(url, js);



                // The reply must be a bare JSON integer such as 30; anything else throws, and the
                // default stands.
                interval = JsonConvert.DeserializeObject<int>(result);

            }
            catch (Exception ex)
            {

                Tools.Logger.Log.WriteErrorLog("Ex In PrintJobRepository:CheckPrintJob " + ex.Message,null,null,
                                               ConfigModel.LogDirectory,ConfigModel.AppMode);
            }

            return interval;

        }
    }
}
