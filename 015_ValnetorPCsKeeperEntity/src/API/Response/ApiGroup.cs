using Newtonsoft.Json;

namespace Valnetor.PCsKeeper.Entity.API.Response
{
    /// <summary>
    /// 群
    /// </summary>
    public class ApiGroup
    {
        /// <summary>
        /// 群聊Id
        /// </summary>
        public string GroupId { get; set; } = string.Empty;

        /// <summary>
        /// 群名称
        /// </summary>
        public string GroupName { get; set; } = string.Empty;

        /// <summary>
        /// 二维码
        /// </summary>
        public string QrCode { get; set; } = string.Empty;

        /// <summary>
        /// 群图片
        /// </summary>
        public string GroupPic { get; set; } = string.Empty;

        /// <summary>
        /// 群创建者
        /// </summary>
        public string Creater { get; set; } = string.Empty;

        /// <summary>
        /// 群是否置顶
        /// </summary>
        public int TopStatus { get; set; } = 0;

        /// <summary>
        /// 群是开启免打扰
        /// </summary>
        public int DisturbStatus { get; set; } = 0;

        /// <summary>
        /// 群成员总数
        /// </summary>
        public int MemberSum { get; set; } = 0;

        /// <summary>
        /// 群名称和头像是否可修改
        /// </summary>
        public bool ModifyState { get; set; } = false;

        /// <summary>
        /// 本地图片
        /// </summary>
        public string LocalUrl { get; set; } = string.Empty;

        /// <summary>
        /// 本地二维码
        /// </summary>
        public string QRCodeLocalUrl { get; set; } = string.Empty;

        /// <summary>
        /// 群成员集合
        /// </summary>
        public ApiGroupMembers GroupMember { get; set; } = new ApiGroupMembers();
    }
}
