/*
 * Wraps two blocking HTTP calls in static methods that catch every exception rather than throw it.
 * Post sends a JSON token as a UTF-8 body and returns the response text. Get downloads a URL into
 * a local file. On failure, both log the message through Log.WriteErrorLog with the log directory
 * and app mode read from ConfigModel. They then return their initial result value.
 */
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net;
using System.Text;
using Tools.Logger;

namespace Core.Domain
{
    public static class WebRequestManager
    {
        public static string Post(string url, JToken requestParameter)
        {
            // Stays empty when any step fails, so callers cannot tell an error from an empty
            // response body.
            var result = string.Empty;
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(url);
                // Timeout is in milliseconds, so 10000 allows ten seconds for the request and
                // response.
                req.Timeout = 10000;
                var requestParameterBytes = Encoding.UTF8.GetBytes(requestParameter.ToString());
                req.Method = "POST";
                req.ContentType = "application/json; charset=utf-8";
                // Length counts encoded bytes, not characters: a character such as é takes two
                // UTF-8 bytes.
                req.ContentLength = requestParameterBytes.Length;
                using (var requestStream = req.GetRequestStream())
                    requestStream.Write(requestParameterBytes, 0, requestParameterBytes.Length);

                // Disposing the response releases the connection once the whole body has been
                // read.
                using (var resp = (HttpWebResponse)req.GetResponse())
                    result = new StreamReader(resp.GetResponseStream()).ReadToEnd();
            }
            catch(WebException wex)
            {
                Log.WriteErrorLog("WebException " + wex.Message, null, null, Model.ConfigModel.LogDirectory, Model.ConfigModel.AppMode);

            }
            catch(Exception e)
            {
                Log.WriteErrorLog("Webreq " + e.Message, null, null, Model.ConfigModel.LogDirectory, Model.ConfigModel.AppMode);
            }
            return result;
        }

       
        public static Stream Get(string url, string localAddress)
        {
            Stream result = null;
            try
            {
                Log.WriteErrorLog("start download file ", null, null, Model.ConfigModel.LogDirectory, Model.ConfigModel.AppMode);
                // Overwrites an existing file at localAddress; a failed download deletes it.
                using (var webClient = new WebClient())
                    webClient.DownloadFile(url, localAddress);
                Log.WriteErrorLog("end  download file ", null, null, Model.ConfigModel.LogDirectory, Model.ConfigModel.AppMode);
            }
            catch (WebException wex)
            {
                Log.WriteErrorLog("WebException " + wex.Message, null, null, Model.ConfigModel.LogDirectory, Model.ConfigModel.AppMode);

            }
            catch (Exception e)
            {
                Log.WriteErrorLog("Webreq " + e.Message, null, null, Model.ConfigModel.LogDirectory, Model.ConfigModel.AppMode);
            }
            return result;
        }
    }
}
