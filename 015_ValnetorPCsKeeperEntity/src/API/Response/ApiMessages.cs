using System.Collections.Generic;
using Newtonsoft.Json;

namespace Valnetor.PCsKeeper.Entity.API.Response
{
    /// <summary>
    /// 消息JSON对象集合
    /// </summary>
    public class ApiMessages: List<ApiMessage>
    {
        #region 无参构造函数
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public ApiMessages()
        {
        }
        #endregion

        #region 带参构造函数
        /// <summary>
        /// 带参构造函数
        /// </summary>
        public ApiMessages(List<ApiMessage> models) : base(models)
        {
        }
        #endregion
    }
}
