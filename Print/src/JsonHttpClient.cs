/*
 * Sends synchronous JSON requests with WebRequest and wraps each outcome in an HttpResponse<T>.
 * The constructor sets JSON content and accept types and a base URL. Request joins that base with
 * a relative URI and an escaped query string, writes a JSON body for POST and PUT, and
 * deserializes the response body into T. A WebException does not reach the caller; it becomes an
 * HttpResponse that carries either the server's status and error body or a null status. The
 * timeout is static, so one value applies to every instance.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;

namespace Print
{
    public class JsonHttpClient
    {
        /// <summary>
        /// Request timeout in milliseconds, copied into WebRequest.Timeout; the static constructor
        /// sets 20000, which is 20 seconds.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static int timeOut;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string contentType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string acceptType;

        /// <summary>
        /// Stays null unless assigned, and the Accept-Encoding header is sent only when it has a
        /// value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string acceptEncoding;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string url;

        static JsonHttpClient()
        {
            JsonHttpClient.TimeOut = 20000;
        }

        public JsonHttpClient(string URL)
        {
            this.ContentType = "application/json";
            this.AcceptType = "application/json";
            this.URL = URL;
        }

        public static int TimeOut
        {
            get {
                return JsonHttpClient.timeOut;
            }
            set {
                JsonHttpClient.timeOut = value;
            }
        }

        public string ContentType
        {
            get {
                return this.contentType;
            }
            set {
                this.contentType = value;
            }
        }

        public string AcceptType
        {
            get {
                return this.acceptType;
            }
            set {
                this.acceptType = value;
            }
        }

        public string AcceptEncoding
        {
            get {
                return this.acceptEncoding;
            }
            set {
                this.acceptEncoding = value;
            }
        }

        public string URL
        {
            get {
                return this.url;
            }
            set {
                this.url = value;
            }
        }

        /// <summary>
        /// Joins baseUrl and uri with no separator, so one of them must supply the slash. Only
        /// values are escaped, not keys: {a=1, b="x y"} gives "?a=1&amp;b=x%20y". A null or empty
        /// dictionary adds no '?'.
        /// </summary>
        private static string BuildUrl(string baseUrl, string uri, Dictionary<string, object> queryString) {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(baseUrl);
            stringBuilder.Append(uri);
            int count = 0;
            if (queryString != null) {
                foreach (KeyValuePair<string, object> parameter in queryString) {
                    if (count == 0) {
                        stringBuilder.Append("?");
                        stringBuilder.Append(parameter.Key + "=" + Uri.EscapeDataString(Convert.ToString(parameter.Value)));
                    } else {
                        stringBuilder.Append("&");
                        stringBuilder.Append(parameter.Key + "=" + Uri.EscapeDataString(Convert.ToString(parameter.Value)));
                    }
                    count++;
                }
            }
            return stringBuilder.ToString();
        }

        public HttpResponse<T> Request<T>(string URI, HttpMethode Methode, object Bodydata = null, Dictionary<string, object> QueryString = null) {
            HttpResponse<T> result;
            try {
                string requestUri = JsonHttpClient.BuildUrl(this.URL, URI, QueryString);
                WebRequest webRequest = WebRequest.Create(requestUri);
                webRequest.Timeout = JsonHttpClient.TimeOut;
                webRequest.ContentType = this.ContentType;
                ((HttpWebRequest)webRequest).Accept = this.AcceptType;
                if (this.AcceptEncoding != null)
                    webRequest.Headers[HttpRequestHeader.AcceptEncoding] = this.AcceptEncoding;
                // The HTTP verb is the enum member's name, for example HttpMethode.POST becomes
                // "POST".
                webRequest.Method = Enum.GetName(typeof(HttpMethode), Methode);
                // A body passed with any other method is ignored and not sent.
                if (Bodydata != null && (HttpMethode.POST == Methode || HttpMethode.PUT == Methode)) {
                    string value = JsonConvert.SerializeObject(Bodydata);
                    byte[] bytes = Encoding.UTF8.GetBytes(value);
                    // The length is set before the request stream is opened, because it cannot be
                    // changed after writing starts.
                    webRequest.ContentLength = bytes.Length;
                    using (Stream requestStream = webRequest.GetRequestStream()) {
                        requestStream.Write(bytes, 0, bytes.Length);
                        requestStream.Close();
                    }
                }
                using (WebResponse response = webRequest.GetResponse()) {
                    using (Stream stream = response.GetResponseStream()) {
                        StreamReader streamReader = new StreamReader(stream);
                        string json = streamReader.ReadToEnd();
                        T data = JsonConvert.DeserializeObject<T>(json);
                        result = new HttpResponse<T>(((HttpWebResponse)response).StatusCode, ((HttpWebResponse)response).StatusDescription, string.Empty, data);
                    }
                }
            } catch (WebException ex) {
                // An HTTP error status such as 404 still carries a response, and its body text
                // goes into StatusDescriptionServer with Data left at default(T).
                if (ex.Response != null) {
                    using (Stream stream = ((HttpWebResponse)ex.Response).GetResponseStream()) {
                        StreamReader streamReader = new StreamReader(stream);
                        string statusDescriptionServer = streamReader.ReadToEnd();
                        result = new HttpResponse<T>(((HttpWebResponse)ex.Response).StatusCode, ex.Message + " ( " + ((HttpWebResponse)ex.Response).StatusDescription + " ) ", statusDescriptionServer, default(T));
                        return result;
                    }
                }
                // No response at all, for example on a timeout, gives a null StatusCode and the
                // exception messages, with any inner message in parentheses.
                result = new HttpResponse<T>(null, ex.Message + "(" + ((ex.InnerException != null) ? ex.InnerException.Message : "") + ")", string.Empty, default(T));
            }
            return result;
        }
    }
    /// <summary>
    /// Has no members beyond an empty constructor.
    /// </summary>
    public class HttpMediaType
    {
        public HttpMediaType() {
        }
    }
    public class HttpResponse<T>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HttpStatusCode? statusCode;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string statusDescription;

        /// <summary>
        /// Holds the error body returned by the server, or an empty string on success and when
        /// there is no response.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string statusDescriptionServer;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private T responseData;

        public HttpResponse(HttpStatusCode? StatusCode, string StatusDescription, string StatusDescriptionServer, T data) {
            this.StatusCode = StatusCode;
            this.StatusDescription = StatusDescription;
            this.StatusDescriptionServer = StatusDescriptionServer;
            this.Data = data;
        }

        public HttpStatusCode? StatusCode
        {
            get {
                return this.statusCode;
            }
            set {
                this.statusCode = value;
            }
        }

        public string StatusDescription
        {
            get {
                return this.statusDescription;
            }
            set {
                this.statusDescription = value;
            }
        }

        public string StatusDescriptionServer
        {
            get {
                return this.statusDescriptionServer;
            }
            set {
                this.statusDescriptionServer = value;
            }
        }

        public T Data
        {
            get {
                return this.responseData;
            }
            set {
                this.responseData = value;
            }
        }
    }
}
