/*
 * Plain HTTP GET returning the page text, with an optional raw Cookie header and an optional
 * proxy. Any failure is logged and gives null.
 */
using System;
using System.IO;
using System.Net;

namespace ZentaNor.App_Code
{
    class HttpProtocol
    {
        private WebProxy proxy;

        public HttpProtocol()
        {
        }

        /// <summary>
        /// An empty proxyIp means a direct connection; user and password are the proxy login.
        /// </summary>
        public HttpProtocol(string user, string password, string proxyIp, int proxyPort)
        {
            if (!string.IsNullOrEmpty(proxyIp))
            {
                proxy = new WebProxy(proxyIp, proxyPort);
                if (!string.IsNullOrEmpty(user))
                {
                    proxy.Credentials = new NetworkCredential(user, password);
                }
            }
        }

        public string GetRequest(string url)
        {
            return GetRequest(url, null);
        }

        /// <summary>
        /// The cookie is sent as given, e.g. the "a=1; b=2" of document.cookie.
        /// </summary>
        public string GetRequest(string url, string cookie)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                if (proxy != null)
                {
                    request.Proxy = proxy;
                }
                if (!string.IsNullOrEmpty(cookie))
                {
                    request.Headers[HttpRequestHeader.Cookie] = cookie;
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                LogController.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// True when a request gave a page.
        /// </summary>
        public bool CheckAnswer(string response)
        {
            return !string.IsNullOrWhiteSpace(response);
        }
    }
}
