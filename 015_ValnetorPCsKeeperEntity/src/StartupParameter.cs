/*
 * Groups the values the client starts with: a client code, user id, display and login names, a
 * password, a token and a SignalR connection address, followed by twenty generic extension
 * strings. Every property is initialised to an empty string, so a new instance never returns null.
 * Code that checks whether a value was supplied must therefore test for an empty string rather
 * than null.
 */
using System.Security.Cryptography;

namespace Valnetor.PCsKeeper.Entity
{
    public class StartupParameter
    {
        /// <summary>
        /// 客户端安全码
        /// </summary>
        public string SId { get; set; }=string.Empty;
        /// <summary>
        /// 用户Id
        /// </summary>
        public string UserId { get; set; } = string.Empty;
        /// <summary>
        /// 登录名
        /// </summary>
        public string UserName { get; set; } = string.Empty;
        /// <summary>
        /// 登录名
        /// </summary>
        public string LoginName { get; set; } = string.Empty;
        /// <summary>
        /// 用户登录密码
        /// </summary>
        public string PassWord { get; set; } = string.Empty;
        /// <summary>
        /// 客户端安全码
        /// </summary>
        public string Token { get; set; } = string.Empty;

        /// <summary>
        /// SignalR链接地址
        /// </summary>
        public string SignalRConnect { get; set; } = string.Empty;
        /// <summary>
        /// Extension1 through Extension20 have no fixed meaning in these files. They are positional
        /// slots any caller may fill, and each defaults to empty like the named fields.
        /// </summary>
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
