using System.Collections.Generic;

namespace Valnetor.PCsKeeper.Communication.WebApi
{
    /// <summary>The fields of an API request; the helpers add the user's im-uid/im-token headers to it on sending.</summary>
    public class TokenDictionary : Dictionary<string, string>
    {
    }
}
