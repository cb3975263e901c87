/*
 * Result of a keyword search over chat history: the keyword, the matching messages and PageTotal.
 * The list stays null until assigned.
 */
using Valnetor.PCsKeeper.Entity.Im;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Valnetor.PCsKeeper.Entity.Dto
{
    public class ChatRecordDto
    {
        /// <summary>
        /// 关键词
        /// </summary>
        public string Keyword { get; set; }
        /// <summary>
        /// 聊天记录信息
        /// </summary>
        public List<ImMessage> Messages { get; set; }
        /// <summary>
        /// 总记录数
        /// </summary>
        public int PageTotal { get; set; }
    }
}
