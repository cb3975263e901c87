/*
 * Addresses of the IM API: each is a base address of Entity.Config.AppConfig (as Config.SetConfig
 * sets it, read at each use) followed by the member's own name as the last path segment.
 */
using System.Runtime.CompilerServices;
using Valnetor.PCsKeeper.Entity.Config;

namespace Valnetor.PCsKeeper.Communication.WebApi
{
    public static class WebApiUrl
    {
        private static string Url(string baseUrl, [CallerMemberName] string name = null)
        {
            return baseUrl.TrimEnd('/') + "/" + name;
        }

        private static string Uni([CallerMemberName] string name = null) => Url(AppConfig.UNI_APP_URL, name);

        public static string getOfflineUrl => Url(AppConfig.OFF_LINE_URL);
        public static string userConversationUrl => Url(AppConfig.CONVERSATION_APP_URL);
        public static string GetAcsContacts => Url(AppConfig.AUTH_APP_URL);
        public static string userInfoUrl => Url(AppConfig.NewPlatform_API_Address);

        public static string singleChatUrl => Uni();
        public static string groupChatUrl => Uni();
        public static string groupMemberUrl => Uni();
        public static string buildGroupUrl => Uni();
        public static string addGroupUrl => Uni();
        public static string goOutGroupUrl => Uni();
        public static string groupManagerTransferUrl => Uni();
        public static string modifyGroupNameUrl => Uni();
        public static string modifyGroupPortraitUrl => Uni();
        public static string deleteDissolveGroupUrl => Uni();
        public static string scanQrCodeUrl => Uni();
        public static string modifySessionTopStatusUrl => Uni();
        public static string modifySessionDisturbStatusUrl => Uni();
        public static string modifySingleTopStatusUrl => Uni();
        public static string modifySingleDisturbStatusUrl => Uni();
        public static string singleMemberUrl => Uni();
        public static string deleteSingleUrl => Uni();
        public static string uploadPicUrl => Uni();
        public static string addMessageBacklogUrl => Uni();
        public static string messageBacklogUrl => Uni();
        public static string beforeAndAfterMessageBacklogUrl => Uni();
        public static string remindMessagesUrl => Uni();
        public static string skeeperContactsUrl => Uni();
    }
}
