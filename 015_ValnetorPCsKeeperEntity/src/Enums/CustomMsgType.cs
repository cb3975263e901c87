/*
 * Content kinds for custom messages, with system notices at -1.
 */
namespace Valnetor.PCsKeeper.Entity.Enums
{
public enum CustomMsgType
{
SystemMessage=-1,
Text=0,
File=1,
Picture=2,
Voice=3,
Video=4
}
}
