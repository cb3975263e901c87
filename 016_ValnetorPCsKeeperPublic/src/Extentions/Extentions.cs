using System;
using System.Text;

namespace Valnetor.PCsKeeper.Public.Extentions
{
    public static class Extentions
    {
        /// <summary>The object's text, "" for null.</summary>
        public static string ToSafeString(this object obj)
        {
            return obj == null ? "" : obj.ToString();
        }

        /// <summary>The UTF-8 text a Base64 string holds (the API sends text messages so).</summary>
        public static string FromBase64String(this string text)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(text));
        }

        /// <summary>JSON text made fit to stand inside a single-quoted script string of the chat pages.</summary>
        public static string ReplaceOutputToHtml(this string text)
        {
            return text.Replace("\\", "\\\\").Replace("'", "\\'");
        }
    }
}
