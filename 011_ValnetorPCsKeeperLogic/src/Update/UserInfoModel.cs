/*
 * Name and ID of the logged-in user, sent to the update server inside the client-type notice.
 */
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Logic.Update
    {
    public class UserInfoModel
    {
        /// <summary>
        /// 客户端用户名
        /// </summary>
        public string Nickname { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID { get; set; }
    }
}
