/*
 * Handles username-and-password sign-in against the SSO service, plus the forgot-password link.
 * Load passes localized text to any subscriber and sets a 10-second timeout on the shared JSON
 * client. LoginAccount then posts through that client. LoginAccount validates and trims the input,
 * hashes the password, and posts it together with a machine code. Every outcome goes through
 * MainLogic: failures through ErrorFun with type 0, and success through LoginSuccessFun with an
 * AppStart built from the response.
 */
using System;
using System.Collections.Generic;
using Valnetor.PCsKeeper.Language;
using Valnetor.PCsKeeper.Language.Login.Controls;
using Valnetor.PCsKeeper.Login.Entity;
using Valnetor.PCsKeeper.Login.Entity.Result;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Public.Crypto;
using Valnetor.PCsKeeper.Public.Web;

namespace Valnetor.PCsKeeper.Login.Logic
{
    public class AccountLogic
    {
        public delegate void LoadLanguage(Account languageAccount);

        public static event LoadLanguage LoadLanguageEvent;

        /// <summary>
        /// One JSON client is shared by every LoginAccount call. Its timeout is set only in Load,
        /// so Load has to run before the first login for the 10-second limit to apply.
        /// </summary>
        private static readonly WebUtils _Http = new WebUtils(DataType.json);

        public static void Load()
        {
            LoadLanguageEvent?.Invoke(LanguageLogic.GetLanguage<Account>());

            _Http.SetTimeOut(10000);
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="account">account</param>
        /// <param name="password">password</param>
        /// <returns></returns>
        public static bool LoginAccount(string account, string password)
        {
            #region 判断与赋值

            // Emptiness is checked before trimming, so whitespace-only input is rejected here
            // instead of being sent as an empty string.
            if (string.IsNullOrWhiteSpace(account))
            {
                MainLogic.ErrorFun(0, "请输入帐号");
                return false;
            }

            if (string.IsNullOrWhiteSpace(password))
            {
                MainLogic.ErrorFun(0, "请输入密码");
                return false;
            }

            account = account.Trim();
            password = password.Trim();

            // The server receives the lowercase hex MD5 of the trimmed password, never the plain
            // text.
            string encodePassword = EnDecryptHelper.GetMd5Hash(password).ToLower();

            #endregion 判断与赋值

            #region 请求与判断

            //传入账户名密码进行验证
            Dictionary<string, object> dic = new Dictionary<string, object> {
                { "userName",account },
                { "password",encodePassword },
                {"loginType",1 },
                {"macCode",MacAddressHelper.ConvertInstallNo(MacAddressHelper.GetMacAddress()) }
            };

            string uri = Config.SsoInterfaceAddress + SsoApiAddress.UserPassLogin;

            WebUserRequest<SsoUser> dto = _Http.DoPost<SsoUser>(uri, dic, "UTF-8");
            // Any status other than 200 ends the login with false after exactly one ErrorFun call.
            // Known server messages (request timeout, unknown user name, wrong password) get fixed
            // texts. Status 901 shows the server's own message, and anything else shows a generic
            // server-error text.
            if (dto.httpStatus != 200)
            {
                switch (dto.Msg)
                {
                    case "请求被中止: 操作超时。":
                        MainLogic.ErrorFun(0, "登录失败，服务器异常,请重试");
                        break;

                    case "用户名不存在":
                        MainLogic.ErrorFun(0, "账号错误，请重新输入");
                        break;

                    case "密码错误":
                        MainLogic.ErrorFun(0, "密码错误，请重新输入");
                        break;

                    default:
                        if (dto.httpStatus == 901)  //后台业务异常
                        {
                            MainLogic.ErrorFun(0, dto.Msg);
                        }
                        else
                        {
                            MainLogic.ErrorFun(0, "登录失败，服务器异常");
                        }

                        break;
                }

                return false;
            }

            //登录返回信息
            AppStart app = new AppStart
            {
                Sig = dto.data.data.sig,
                SsoToken = dto.data.data.ssoToken,
                UserId = dto.data.data.userId,
                UserName = dto.data.data.userName,
                skipUrl = dto.data.data.skipUrl,
                Watermark = dto.data.data.Watermark
            };

            #endregion 请求与判断

            // Only the success path raises LoginSuccess. This password path fills Watermark and
            // leaves OldToken unset, while the QR paths do the opposite.
            MainLogic.LoginSuccessFun(app);

            return true;
        }

        /// <summary>
        /// 忘记密码
        /// </summary>
        public static void ForgePassword()
        {
            // Opens the forgot-password page on the SSO web address in the browser. Nothing is
            // sent to the interface address.
            BrowserRun.OpenUrl(Config.SsoWebAddress + SsoApiAddress.ForgePassword);
        }
    }
}
