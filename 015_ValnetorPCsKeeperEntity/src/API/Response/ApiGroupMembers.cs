using System.Collections.Generic;
using Newtonsoft.Json;

namespace Valnetor.PCsKeeper.Entity.API.Response
{
    /// <summary>
    /// 群成员集合
    /// </summary>
    public class ApiGroupMembers : List<ApiGroupMember>
    {
        #region 构造函数
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public ApiGroupMembers()
        {
        }
        /// <summary>
        /// 带参构造函数
        /// </summary>
        /// <param name="models"></param>
        public ApiGroupMembers(List<ApiGroupMember> models) : base(models)
        {

        }
        #endregion
    }
}
