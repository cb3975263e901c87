/*
 * Group found by a search: id, picture (GroupPir) and name, all null until set.
 */
namespace Valnetor.PCsKeeper.Entity.Dto
{
    public class SearchGroupDto
    {
        /// <summary>
        /// 群Id
        /// </summary>
        public string GroupId { get; set; }
        /// <summary>
        /// 群头像
        /// </summary>
        public string GroupPir { get; set; }
        /// <summary>
        /// 群名称
        /// </summary>
        public string GroupName { get; set; }
    }
}
