using System;

namespace Valnetor.PCsKeeper.Communication.WebApi
{
    /// <summary>Notices of the API about the signed-in account (a new token; an account that no longer exists).</summary>
    public static class ApiEvent
    {
        public static event Action<string> SetTokenEvent;

        public static event Action<string> AccountDoesNotExist;
    }
}
