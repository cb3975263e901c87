/*
 * Summary of one conversation: id, name, type, last message text and time, avatar, unread count
 * and flag bits. Dtime defaults to the local time at construction, and Type defaults to Personal.
 */
using System;

namespace Valnetor.PCsKeeper.Entity.Im
{
    public class Conversation
    {
        public string Id { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;
        
        public ConversationType Type { get; set; } = ConversationType.Personal;
        
        public string MsgContent { get; set; }= string.Empty;
        
        public DateTime Dtime { get; set; } = DateTime.Now;
        
        public string HeadPortrait { get; set; } = string.Empty;
        
        public int NoReadMessageCount { get; set; }
        
        public int MessageType { get; set; }

        public ulong Flag { get; set; }
    }
}
