using System.ComponentModel;

namespace Valnetor.PCsKeeper.Entity
{
    /// <summary>
    /// 成员的类型
    /// </summary>
    public enum HeadType
    {
        /// <summary>
        /// 人员头像
        /// </summary>
        [Description("用户头像")]
        Head = 1,
        /// <summary>
        /// 添加一个人
        /// </summary>
        [Description("添加用户")]
        Add = 2,
        /// <summary>
        /// 减少一个人
        /// </summary>
        [Description("移除用户")]
        Reduce = 3,

      
        /// <summary>
        /// 转让自己
        /// </summary>
        [Description("转让用户")]
        ToUser = 4,

       
    }

   
}
