using System.Collections.Generic;
using Newtonsoft.Json;

namespace Valnetor.PCsKeeper.Entity.API.Response
{
    /// <summary>
    /// 群基本信息集合
    /// </summary>
    public class ApiGroupInfos : List<ApiGroupInfo>
    {
        #region 构造函数
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public ApiGroupInfos()
        {
        }
        #endregion
    }
}
