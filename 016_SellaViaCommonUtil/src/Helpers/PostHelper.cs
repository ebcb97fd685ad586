/*
 * Sends HTTP POST requests with HttpWebRequest. Each public method picks a content type and
 * timeout and calls Post, which encodes the body as UTF-8, applies the proxy from HttpProxyFunc
 * when set, and reads the whole reply into memory. Error status codes surface as WebException from
 * GetResponse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace SellaVia.Common.Util.Helpers
{
    public static class PostHelper
    {
        /// <summary>
        /// When set, every post goes through the proxy it returns.
        /// </summary>
        public static Func<IWebProxy> HttpProxyFunc;

        /// <summary>
        /// The system proxy with the current user's credentials, suitable for HttpProxyFunc; Post
        /// never calls this method itself.
        /// </summary>
        public static IWebProxy GetHttpWebProxy()
        {
            IWebProxy proxy = WebRequest.GetSystemWebProxy();
            proxy.Credentials = CredentialCache.DefaultCredentials;
            return proxy;
        }

        /// <summary>
        /// key=value pairs joined by &amp;, values URL-encoded as UTF-8.
        /// </summary>
        public static string GetPostParam(Dictionary<string, string> paramList)
        {
            // Keys are not encoded and a null value becomes empty: {a: "x y"} gives "a=x+y".
            return string.Join("&", paramList.Select(p => p.Key + "=" + WebUtility.UrlEncode(p.Value ?? "")));
        }

        public static string PostJsonUtf8(string url, string data, int timeout)
        {
            return Encoding.UTF8.GetString(Post(url, data, "application/json;charset=UTF-8", timeout));
        }

        public static string PostFormUrlencodedUtf8(string url, string data)
        {
            // The timeout is in milliseconds, so 100000 is 100 seconds.
            return Encoding.UTF8.GetString(Post(url, data, "application/x-www-form-urlencoded;charset=UTF-8", 100000));
        }

        /// <summary>
        /// Posts a form and returns the reply body as bytes (e.g. a file).
        /// </summary>
        public static byte[] PosttFormUrlencodedStream(string url, string data)
        {
            return Post(url, data, "application/x-www-form-urlencoded;charset=UTF-8", 100000);
        }

        private static byte[] Post(string url, string data, string contentType, int timeout)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = contentType;
            request.Timeout = timeout;
            if (HttpProxyFunc != null) request.Proxy = HttpProxyFunc();
            // Null data sends an empty body; ContentLength must equal the bytes written, or the
            // request fails.
            byte[] body = Encoding.UTF8.GetBytes(data ?? "");
            request.ContentLength = body.Length;
            using (Stream rs = request.GetRequestStream())
            {
                rs.Write(body, 0, body.Length);
            }
            using (WebResponse response = request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (MemoryStream ms = new MemoryStream())
            {
                // The whole reply is buffered, so large downloads are held fully in memory.
                stream.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
