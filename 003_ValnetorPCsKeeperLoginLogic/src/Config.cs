/*
 * Holds the static settings shared across the login logic. GetConfig fills the directory paths
 * from the application base directory, and fills the SSO addresses and the QR switch from
 * appSettings. MachineCode, InstallationNumber and CurrentVersion are written later by QRCodeLogic
 * and MainLogic.
 */
using System;
using System.Configuration;
using System.IO;

namespace Valnetor.PCsKeeper.Login.Logic
{
    public static class Config
    {
        #region 服务器地址

        /// <summary>
        ///  SSO接口地址
        /// </summary>
        public static string SsoInterfaceAddress { get; set; } = string.Empty;
        /// <summary>
        /// SSO-WEB-ADDRESS
        /// </summary>
        public static string SsoWebAddress { get; set; } = string.Empty;
        #endregion 服务器地址

        #region 路径

        /// <summary>
        /// 当前目录地址
        /// </summary>
        public static string CurrentDirectory { get; set; }

        /// <summary>
        /// 上级目录
        /// </summary>
        public static string CurrentParentDirectory { get; set; }

        #endregion 路径

        #region 登录

        public static string MachineCode { get; set; } = string.Empty;

        /// <summary>
        /// 安装
        /// </summary>
        public static string InstallationNumber { get; set; } = string.Empty;

        /// <summary>
        /// 是否显示二维码
        /// </summary>
        public static bool IsShowQrCode { get; set; } = false;

        public static string CurrentVersion { get; set; } = string.Empty;

        #endregion 登录

        /// <summary>
        /// 获取appConfig键值对
        /// </summary>
        public static void GetConfig()
        {
            // Must be set before GetParentDirectory runs, because that method reads it.
            CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

            CurrentParentDirectory = GetParentDirectory().FullName;

            // A missing appSettings key yields null, which replaces the empty-string default.
            SsoInterfaceAddress = ConfigurationManager.AppSettings["SsoInterfaceAddress"];

            SsoWebAddress = ConfigurationManager.AppSettings["SsoWebAddress"];

            // Convert.ToBoolean gives false for a missing key. It throws FormatException for any
            // text other than true or false (in any letter case).
            IsShowQrCode = Convert.ToBoolean(ConfigurationManager.AppSettings["IsShowQrCode"]);
        }

        /// <summary>
        /// 得到上级目录
        /// </summary>
        private static DirectoryInfo GetParentDirectory()
        {
            // Parent of the application base directory. MainLogic builds the
            // Update\Version\Version.txt path under it.
            return new DirectoryInfo(CurrentDirectory).Parent;
        }
    }
}
