/*
 * Signs a JWT (HS256) with the JWT package. The token goes back in a dictionary under the same
 * hidden key the caller reads it by (LocalizedStrings 1814, the token field of the web API).
 */
using System.Collections.Generic;
using JWT;
using JWT.Algorithms;
using JWT.Serializers;
using StringTable;

namespace Valnetor.Token
{
    public class ValnetorJwt
    {
        public object CreateToken(IDictionary<string, object> extraHeaders, IDictionary<string, object> payload, string key)
        {
            var encoder = new JwtEncoder(new HMACSHA256Algorithm(), new JsonNetSerializer(), new JwtBase64UrlEncoder());
            return new Dictionary<string, object> { { LocalizedStrings.GetString(1814), encoder.Encode(extraHeaders, payload, key) } };
        }
    }
}
