/*
 * Supplies localized ExpiryOfAuthorization text. Load fetches it from LanguageLogic and passes it
 * to any LoadLanguageEvent subscribers.
 */
using Valnetor.PCsKeeper.Language;
using Valnetor.PCsKeeper.Language.Login.Controls;

namespace Valnetor.PCsKeeper.Login.Logic
{
    public class ExpiryOfAuthorizationLogic
    {
        public delegate void LoadLanguage(ExpiryOfAuthorization languageExpiryOfAuthorization);

        public static event LoadLanguage LoadLanguageEvent;

        public static void Load()
        {
            LoadLanguageEvent?.Invoke(LanguageLogic.GetLanguage<ExpiryOfAuthorization>());
        }
    }
}
