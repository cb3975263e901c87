using System.Collections.Generic;
using Newtonsoft.Json;

namespace Valnetor.PCsKeeper.Entity.API.Response
{
    /// <summary>
    /// 用户集
    /// </summary>
    public class ApiContacts : List<ApiContact>
    {
        #region 构造函数
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public ApiContacts()
        {
        }
        #endregion
    }
}
