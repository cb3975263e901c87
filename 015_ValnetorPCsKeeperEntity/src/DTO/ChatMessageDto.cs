/*
 * Transport shape of one chat message with lower-case property names. The numeric fields are
 * nullable ints, so an absent value stays null instead of zero.
 */
using Newtonsoft.Json;

namespace Valnetor.PCsKeeper.Entity.Dto
{
    /// <summary>
    /// MessageDto
    /// </summary>
    public class ChatMessageDto
    {
        public string msgId { get; set; }
        public string chatType { get; set; }
        public int? bizType { get; set; }
        public int? bizKey { get; set; }
        public string msgContent { get; set; }
        public string senderId { get; set; }
        public string receiverId { get; set; }
        public int? msgTimeStamp { get; set; }
        public int? msgSeq { get; set; }
    }
}
