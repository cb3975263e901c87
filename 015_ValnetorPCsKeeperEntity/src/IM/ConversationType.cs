/*
 * Conversation kinds with readable labels in DescriptionAttribute; the values match TalkType's
 * Person and Group.
 */
using System.ComponentModel;

namespace Valnetor.PCsKeeper.Entity.Im
{
    //会话类型
    public enum ConversationType
    {
        [Description("个人")]
        Personal=1,
        [Description("群聊")]
        Group=2,
    }
}
