/*
 * Three shapes for grouped message history: messages under a month number, messages under a date
 * string, and a wrapper that pairs the date groups with a Total.
 */
using Valnetor.PCsKeeper.Entity.Im;
using System.Collections.Generic;

namespace Valnetor.PCsKeeper.Entity.Dto
{
    public class MessageGroupDto
    {
        /// <summary>
        /// 月份
        /// </summary>
        public int Month { get; set; }

        /// <summary>
        /// 记录
        /// </summary>
        public List<Im.ImMessage> ImMessage { get; set; }
    }
    public class MessageGroupByDateDto
    {
        public string Date { get; set; }
        public List<ImMessage> Messages { get; set; }
    }
    public class MessageDataDto
    {
        public List<MessageGroupByDateDto> Data { get; set; }
        /// <summary>
        /// Total is its own value and is not derived from the number of entries in Data.
        /// </summary>
        public int Total { get; set; }
    }
}
