/*
 * Group name, image and member count; GroupSum is a string here, while ApiGroupLeaveInfo holds it
 * as an int.
 */
namespace Valnetor.PCsKeeper.Entity.API.Response
{
    public class ApiGroupAddInfo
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
        public string GroupSum { get; set; }
    }
}
