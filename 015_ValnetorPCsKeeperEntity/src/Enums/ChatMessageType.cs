/*
 * Tells a one-to-one chat (0) from a group chat (1).
 */
namespace Valnetor.PCsKeeper.Entity.Enums
{
public enum ChatMessageType
{
C2C=0,//私聊
Group=1,//群聊
}
}
