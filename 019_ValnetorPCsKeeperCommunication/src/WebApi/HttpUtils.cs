/*
 * Calls of the IM API that send their fields as a form (Post) or in the query string (Get);
 * the rules of WebUtils apply (headers, reading the reply, null on failure).
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valnetor.PCsKeeper.Communication.WebApi
{
    public static class HttpUtils
    {
        public static T Post<T>(string url, IDictionary<string, string> parameters)
        {
            string form = string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
            return WebUtils.Read<T>(WebUtils.Request("POST", url, null, form, "application/x-www-form-urlencoded"));
        }

        public static T Get<T>(string url, IDictionary<string, string> parameters)
        {
            return WebUtils.Read<T>(WebUtils.Request("GET", WebUtils.Query(url, parameters), null, null, null));
        }
    }
}
