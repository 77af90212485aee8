/*
 * Wraps HttpWebRequest in one blocking call for posting JSON text; logDirectory and appMode only
 * pass through to the error log.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Tools.Logger;

namespace Tools.WebHandler
{
    public static class WebRequestHandler
    {
        /// <summary>
        /// Posts body as JSON and returns the response text; a failure is logged and gives an
        /// empty string.
        /// </summary>
        public static string Post(string url, string body, string logDirectory, string appMode)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/json; charset=utf-8";
                // A null body posts zero bytes. ContentLength counts UTF-8 bytes, not characters,
                // so "é" counts as 2.
                var bytes = Encoding.UTF8.GetBytes(body ?? string.Empty);
                request.ContentLength = bytes.Length;
                using (var requestStream = request.GetRequestStream())
                    requestStream.Write(bytes, 0, bytes.Length);
                // GetResponse throws on an error status, so an error reply's body is never
                // returned; only the exception message is logged.
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                    return reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                Log.WriteErrorLog("Ex in WebRequestHandler:Post " + url + " " + ex.Message, null, null, logDirectory, appMode);
                return string.Empty;
            }
        }
    }
}
