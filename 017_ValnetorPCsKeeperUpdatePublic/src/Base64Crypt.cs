/*
 * Base64 of the UTF-8 text: the wrapping of every update-channel message and version file.
 */
using System;
using System.Text;

namespace Valnetor.PCsKeeper.Update.Public
{
    public class Base64Crypt
    {
        public string Encode(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        public string Decode(string text)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(text));
        }
    }
}
