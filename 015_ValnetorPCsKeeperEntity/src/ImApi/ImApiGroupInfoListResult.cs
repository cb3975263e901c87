using System.Collections.Generic;


namespace Valnetor.PCsKeeper.Entity.ImApi
{
    /// <summary>
    /// 获取群成员请求返回结果
    /// </summary>
    public class ImApiGroupInfoListResult
    {
        /// <summary>
        /// 群组信息
        /// </summary>
        public List<Entity.Im.Group> GroupInfo { get; set; }
    }

    /// <summary>
    /// 创建和查询群成员返回返回请求结果
    /// </summary>
    public class ImApiGroupResult
    {
        /// <summary>
        /// 群Id
        /// </summary>
        public string groupId { get; set; }
        /// <summary>
        /// 群图标
        /// </summary>
        public string FaceUrl { get; set; }
        /// <summary>
        /// 群名称
        /// </summary>
        public string GroupName { get; set; }
    }
}
