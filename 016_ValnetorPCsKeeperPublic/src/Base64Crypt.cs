/*
 * Base64 of the UTF-8 text: the wrapping of the startup files.
 */
using System;
using System.Text;

namespace Valnetor.PCsKeeper.Public
{
    public class Base64Crypt
    {
        public string Decode(string text)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(text));
        }
    }
}
