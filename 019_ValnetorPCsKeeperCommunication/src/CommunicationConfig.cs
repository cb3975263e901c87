/*
 * The signed-in user's identity for the API calls (filled by Config.SetCommunicationConfig).
 */
namespace Valnetor.PCsKeeper.Communication
{
    public static class CommunicationConfig
    {
        public static string Uid;
        public static string Token;
        public static string PassWord;
    }
}
