using Valnetor.PCsKeeper.Entity.API.Response;
using System.Collections.Generic;

namespace Valnetor.PCsKeeper.Entity.DTO
{
    /// <summary>
    /// 历史聊天记录
    /// </summary>
    public class HistoryChatRecordDTO
    {
        /// <summary>
        /// 关键字
        /// </summary>
        public string Keyword { get; set; }

        /// <summary>
        /// 消息记录
        /// </summary>
        public List<ApiMessage> Messages { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        public int PageTotal { get; set; }
    }
}
