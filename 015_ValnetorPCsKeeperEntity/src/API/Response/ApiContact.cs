/*
 * Flat contact entry from the web service with two normalizing accessors: UserId trims on set, and
 * Sort reports an unset value as last. The backing _userId field is public, so writing it directly
 * skips the trim.
 */
namespace Valnetor.PCsKeeper.Entity.API.Response
{
    public class ApiContact
    {
        #region 账户ID
        /// <summary>
        /// 账户ID
        /// </summary>
        public string _userId;
        public string UserId
        {
            get
            {
                return _userId;
            }
            set
            {
                // Trims on every set, and a null value stays null through ?.; for example, " u1 "
                // is stored as "u1".
                _userId = value?.Trim();
            }
        }
        #endregion
        /// <summary>
        /// 账户名
        /// </summary>
        public string UserName { get; set; }
   
        public string Number { get; set; }
        /// <summary>
        /// 头像
        /// </summary>
        public string UserPir { get; set; }
        /// <summary>
        /// 上级节点 <= 0 时 则代表 Root Node 根节点
        /// </summary>
        public string Pid { get; set; }
        /// <summary>
        /// 显示列 例如 部门 | 岗位 | 姓名
        /// </summary>
        public string Col { get; set; }
        /// <summary>
        /// 岗位ID
        /// </summary>
        public string PositionId { get; set; }
        /// <summary>
        /// 岗位名称
        /// </summary>
        public string PositionName { get; set; }
        public string FirstPinYin { get; set; }
        private int _sort = 0;
   
        public int Sort
        {
            get
            {
                // A stored 0 means unset and reads as int.MaxValue, so such entries sort after
                // every set value; a stored 3 reads as 3. Because the getter never returns 0,
                // copying Sort from one instance to another turns 0 into int.MaxValue permanently.
                return _sort == 0 ? int.MaxValue : _sort;
            }
            set
            {
                _sort = value;
            }
        }
        /// <summary>
        /// 擅长
        /// </summary>
        public string Specialty { get; set; }

        /// <summary>
        ///用作指向本地头像地址
        /// </summary>
        public string LocalUrl { get; set; }
    }
}
