/*
 * Posts a DCS print request body to the URL it carries and reads the JSON reply as a list of print
 * results, logging any failure with the directory and mode held in ConfigModel.
 */
using Core.Model.DCSPrinter;
using Core.Repository.DCS;
using Newtonsoft.Json;
using Tools.WebHandler;
using System;
using System.Collections.Generic;
using Tools.Logger;
using Core.Model;

namespace Infrastructure.Repository.DCS
{
    public class DCSPrintRepository : IDCSPrintRepository
    {
        /// <summary>
        /// Returns an empty list on failure and logs; a JSON null reply gives null.
        /// </summary>
        public List<DCSPrintResultModel> GetPrintJobList(DCSPrintRequestModel req)
        {
            List<DCSPrintResultModel> result = new List<DCSPrintResultModel>();
            try
            {
                // LogDirectory and AppMode are read from ConfigModel here, so they hold whatever
                // InitConfig set, or nothing if it never ran.
                string resStr = WebRequestHandler.Post(req.Url,req.requestBody,
                                                    ConfigModel.LogDirectory,ConfigModel.AppMode);
                // If deserializing throws, result keeps the empty list assigned before the try.
                result= JsonConvert.DeserializeObject<List<DCSPrintResultModel>>(resStr);
            }
            catch(Exception ex)
            {
                Log.WriteErrorLog("ex in DCSPrintRepository:GetPrintLobList " + ex.Message, 
                                null, null, ConfigModel.LogDirectory, ConfigModel.AppMode);
            }

            return result;
           

        }
    }
}
