namespace Valnetor.PCsKeeper.Update.Public
{
    public static class Constant
    {
        /// <summary>
        /// Key of the UserInfoModel in a client's identification message (登录标识).
        /// </summary>
        public const string USER_INFO_KEY = "UserInfoModel";
    }
}
