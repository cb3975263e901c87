using System.Text.RegularExpressions;

namespace Valnetor.PCsKeeper.Entity.DataBase
{
    /// <summary>
    /// 群映射类(table:Group)
    /// </summary>
    public class Group
    {
        /// <summary>
        /// 群Id
        /// </summary>
        public string GroupId { get; set; }

        /// <summary>
        /// 群名称
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// 群图片
        /// </summary>
        public string GroupPic { get; set; }

        /// <summary>
        /// 群二维码
        /// </summary>
        public string QRCode { get; set; }
    }
}
