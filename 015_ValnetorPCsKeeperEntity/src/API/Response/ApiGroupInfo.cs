using Newtonsoft.Json;

namespace Valnetor.PCsKeeper.Entity.API.Response
{
    /// <summary>
    /// 群基本信息
    /// </summary>
    public class ApiGroupInfo
    {
        /// <summary>
        /// 创建人
        /// </summary>
        public string GroupManager { get; set; }

        /// <summary>
        /// 群聊标识
        /// </summary>
        public string GroupId { get; set; }

        /// <summary>
        /// 群名称
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// 群头像
        /// </summary>
        public string GroupPir { get; set; }

        /// <summary>
        /// 群成员数量
        /// </summary>
        public int GroupSum { get; set; }

        /// <summary>
        /// 标记
        /// </summary>
        public int GroupState { get; set; }
    }
}
