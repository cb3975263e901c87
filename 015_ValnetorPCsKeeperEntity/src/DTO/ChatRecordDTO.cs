using System.Collections.Generic;
using Valnetor.PCsKeeper.Entity.API.Response;

namespace Valnetor.PCsKeeper.Entity.DTO
{
    /// <summary>
    /// 聊天记录
    /// </summary>
    public class ChatRecordDTO
    {
        /// <summary>
        /// 日期
        /// </summary>
        public string Date { get; set; }

        /// <summary>
        /// 消息集合
        /// </summary>
        public List<ApiMessage> Messages { get; set; }
    }
}
