/*
 * HTTP calls of the web launch: GET sends the parameters as a query string, POST as a body in
 * the DataType's form (form fields, or JSON) with the given charset named in its content type.
 * The reply's JSON is read into T.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace Valnetor.PCsKeeper.UpdateService.Logic
{
    public class WebUtils
    {
        private readonly DataType _dataType;

        public WebUtils(DataType dataType)
        {
            _dataType = dataType;
        }

        public T DoGet<T>(string url, IDictionary<string, string> parameters)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                return JsonConvert.DeserializeObject<T>(client.DownloadString(url + (url.Contains("?") ? "&" : "?") + BuildQuery(parameters)));
            }
        }

        public T DoPost<T>(string url, IDictionary<string, string> parameters, string charset)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                bool json = _dataType == DataType.Json;
                client.Headers[HttpRequestHeader.ContentType] = (json ? "application/json" : "application/x-www-form-urlencoded") + ";charset=" + charset;
                return JsonConvert.DeserializeObject<T>(client.UploadString(url, json ? JsonConvert.SerializeObject(parameters) : BuildQuery(parameters)));
            }
        }

        private static string BuildQuery(IDictionary<string, string> parameters)
        {
            return string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
        }
    }
}
