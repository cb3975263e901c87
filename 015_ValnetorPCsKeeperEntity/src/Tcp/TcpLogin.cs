/*
 * Login packet sent over the socket, carrying the token and account; the base class gives each
 * instance a new id.
 */
namespace Valnetor.PCsKeeper.Entity.Tcp
{
    public class TcpLogin: TcpId
    {
        /// <summary>
        /// 登录token
        /// </summary>
        public string token { get; set; }

        /// <summary>
        /// 发起登录时的账户
        /// </summary>
        public string uid { get; set; }
    }
}
