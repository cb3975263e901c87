using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Valnetor.PCsKeeper.Entity.API.Response
{
    /// <summary>
    /// 会话集
    /// </summary>
    [Serializable]
    public class ApiConversations : List<ApiConversation>
    {
        #region 无参构造函数
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public ApiConversations()
        {
        }
        #endregion

        #region 带参构造函数
        /// <summary>
        /// 带参构造函数
        /// </summary>
        /// <param name="models">T集合</param>
        public ApiConversations(List<ApiConversation> models) : base(models)
        {
        }
        #endregion
    }
}
