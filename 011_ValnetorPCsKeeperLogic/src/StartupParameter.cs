/*
 * Holds the startup values deserialized from Startup\StartupParameter.txt by StartUpLogic. Every
 * property starts as an empty string, so a property missing from the JSON is left empty rather
 * than null. UserId and UserName go into Config.ApiLoginInfo, while Token and PassWord are copied
 * into CommunicationConfig. Token is also overwritten whenever the API reports a refreshed token.
 */
namespace Valnetor.PCsKeeper.Logic
{
    /// <summary>
    /// 启动参数
    /// </summary>
    public class StartupParameter
    {
        public string SId { get; set; } = string.Empty;
        /// <summary>
        /// 用户账号ID
        /// </summary>
        public string UserId { get; set; } = string.Empty;

        public string UserName { get; set; } = string.Empty;

        public string LoginName { get; set; } = string.Empty;

        /// <summary>
        /// Copied into CommunicationConfig.PassWord each time SetCommunicationConfig runs.
        /// </summary>
        public string PassWord { get; set; } = string.Empty;
        /// <summary>
        /// Replaced by Config's token handler when the API reports a new token, then copied to
        /// CommunicationConfig.
        /// </summary>
        public string Token { get; set; } = string.Empty;
        public string SignalRConnect { get; set; } = string.Empty;

        public string Extension1 { get; set; } = string.Empty;
        public string Extension2 { get; set; } = string.Empty;
        public string Extension3 { get; set; } = string.Empty;
        public string Extension4 { get; set; } = string.Empty;
        public string Extension5 { get; set; } = string.Empty;
        public string Extension6 { get; set; } = string.Empty;
        public string Extension7 { get; set; } = string.Empty;
        public string Extension8 { get; set; } = string.Empty;
        public string Extension9 { get; set; } = string.Empty;
        public string Extension10 { get; set; } = string.Empty;
        public string Extension11 { get; set; } = string.Empty;
        public string Extension12 { get; set; } = string.Empty;
        public string Extension13 { get; set; } = string.Empty;
        public string Extension14 { get; set; } = string.Empty;
        public string Extension15 { get; set; } = string.Empty;
        public string Extension16 { get; set; } = string.Empty;
        public string Extension17 { get; set; } = string.Empty;
        public string Extension18 { get; set; } = string.Empty;
        public string Extension19 { get; set; } = string.Empty;
        public string Extension20 { get; set; } = string.Empty;
    }
}
