/*
 * Holds relative paths for creating a group and listing groups as read-only static strings.
 */
namespace Valnetor.PCsKeeper.Entity
{
    public static class ImApiAddress
    {
        /// <summary>
        /// 创建群
        /// </summary>
        public static readonly string GroupCreate = "/api/im/Hrs/group/create";
        /// <summary>
        /// 群组管理
        /// </summary>
        public static readonly string GroupAll = "/api/im/kpc/group/all";
       
    }
}
