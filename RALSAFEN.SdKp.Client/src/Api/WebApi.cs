using RALSAFEN.SdKp.Client.Library;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Text;

namespace RALSAFEN.SdKp.Client.Api
{
    /// <summary>
    /// HTTP calls to the invoicing service. All paths are relative to the HttpServerUrl setting.
    /// </summary>
    public class WebApi
    {
        public static string HttpServerUrl => ConfigurationManager.AppSettings["HttpServerUrl"];

        /// <summary>
        /// The same address as HttpServerUrl, for callers that hold an instance.
        /// </summary>
        public string Address => HttpServerUrl;

        public static string Post(string url, Dictionary<string, string> data)
        {
            return Post(url, data, null);
        }

        /// <summary>
        /// Sends data as form fields and returns the body, or null when the server can't be reached.
        /// </summary>
        public static string Post(string url, Dictionary<string, string> data, Dictionary<string, string> headers)
        {
            try
            {
                using (var client = NewClient(headers))
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    string body = string.Join("&", (data ?? new Dictionary<string, string>()).Select(x => Uri.EscapeDataString(x.Key) + "=" + Uri.EscapeDataString(x.Value ?? "")));
                    return client.UploadString(url, body);
                }
            }
            catch (Exception ex)
            {
                LocalLog.Write("[WebApi]：" + url + " " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the JSON reply as T, or default when the request or the JSON fails.
        /// </summary>
        public static T Get<T>(string url, Dictionary<string, string> headers)
        {
            try
            {
                using (var client = NewClient(headers))
                {
                    return JsonConvert.DeserializeObject<T>(client.DownloadString(url));
                }
            }
            catch (Exception ex)
            {
                LocalLog.Write("[WebApi]：" + url + " " + ex.Message);
                return default(T);
            }
        }

        /// <summary>
        /// Writes title and fields to the log, only while the Debug setting is on.
        /// </summary>
        public static void DebugLog(string title, Dictionary<string, string> fields, int level)
        {
            if (CommonTools.Debug)
            {
                LocalLog.Write(title + " " + string.Join("，", fields.Select(x => x.Key + "：" + x.Value)), level);
            }
        }

        private static WebClient NewClient(Dictionary<string, string> headers)
        {
            var client = new WebClient { Encoding = Encoding.UTF8 };
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    client.Headers[header.Key] = header.Value;
                }
            }
            return client;
        }
    }
}
