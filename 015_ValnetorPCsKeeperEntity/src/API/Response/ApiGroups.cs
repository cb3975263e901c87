using System.Collections.Generic;
using Newtonsoft.Json;

namespace Valnetor.PCsKeeper.Entity.API.Response
{
    /// <summary>
    /// 群集
    /// </summary>
    public class ApiGroups : List<ApiGroup>
    {
        #region 构造函数
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public ApiGroups()
        {
        }
        #endregion
    }
}
