/*
 * Group name, image, member count as an int, and whether the name and image may be changed; a
 * missing flag reads as false.
 */
namespace Valnetor.PCsKeeper.Entity.API.Response
{
    public class ApiGroupLeaveInfo
    {
        /// <summary>
        /// 群名称
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// 群图片
        /// </summary>
        public string GroupPic { get; set; }

        /// <summary>
        /// 群成员总数
        /// </summary>
        public int GroupSum { get; set; }

        /// <summary>
        /// 群名称和头像是否可修改
        /// </summary>
        public bool ModifyState { get; set; }
    }
}
