/*
 * Calls of the IM API. Posts carry the fields as a JSON object; gets put them in the query
 * string as they are (a value may already hold "&key=" pairs). Every request sends the user's
 * im-uid/im-token headers. The reply's JSON is read as T; on any failure the error is logged and
 * the result is default(T) (null), which the callers check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Valnetor.PCsKeeper.Public;

namespace Valnetor.PCsKeeper.Communication.WebApi
{
    public class WebUtils
    {
        public WebUtils(DataType dataType = DataType.Json) { }

        public T DoPost<T>(string url, IDictionary<string, string> parameters)
        {
            return Read<T>(DoPost(url, parameters));
        }

        public string DoPost(string url, IDictionary<string, string> parameters)
        {
            return Request("POST", url, null, JsonConvert.SerializeObject(parameters), "application/json");
        }

        public T DoPost<T>(string url, IDictionary<string, string> headers, IDictionary<string, string> parameters)
        {
            return Read<T>(Request("POST", url, headers, JsonConvert.SerializeObject(parameters), "application/json"));
        }

        public T DoGet<T>(string url, IDictionary<string, string> parameters)
        {
            return Read<T>(Request("GET", Query(url, parameters), null, null, null));
        }

        public T AcsGet<T>(string url, IDictionary<string, string> parameters, IDictionary<string, string> headers)
        {
            return Read<T>(Request("GET", Query(url, parameters), headers, null, null));
        }

        internal static T Read<T>(string text)
        {
            try
            {
                return text == null ? default(T) : JsonConvert.DeserializeObject<T>(text);
            }
            catch (JsonException ex)
            {
                ErrorHelper.WriteLog(ErrorHelper.GetExceptionMsg(ex, "接口返回格式错误:" + text));
                return default(T);
            }
        }

        internal static string Query(string url, IDictionary<string, string> parameters)
        {
            if (parameters == null || parameters.Count == 0) return url;
            return url + (url.Contains("?") ? "&" : "?") + string.Join("&", parameters.Select(p => p.Key + "=" + p.Value));
        }

        /// <summary>The reply's text, or null (logged) if the request failed.</summary>
        internal static string Request(string method, string url, IDictionary<string, string> headers, string body, string contentType)
        {
            // Mono's HttpWebRequest waits for work that resumes on the caller's SynchronizationContext: called on a
            // window's thread (Config.GetConfig in Main's Load) it could wait for that thread until its timeout.
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                request.Headers["im-uid"] = CommunicationConfig.Uid ?? "";
                request.Headers["im-token"] = CommunicationConfig.Token ?? "";
                if (headers != null)
                    foreach (var header in headers) request.Headers[header.Key] = header.Value;
                if (body != null)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    request.ContentType = contentType + "; charset=utf-8";
                    request.ContentLength = bytes.Length;
                    using (var stream = request.GetRequestStream()) stream.Write(bytes, 0, bytes.Length);
                }
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return reader.ReadToEnd();
            }
            catch (Exception ex) when (ex is WebException || ex is IOException || ex is UriFormatException)
            {
                ErrorHelper.WriteLog(ErrorHelper.GetExceptionMsg(ex, method + " " + url));
                return null;
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }
    }
}
