/*
 * Says why the organization picker opens: search, command target, forwarding or mass send.
 */
namespace Valnetor.PCsKeeper.Entity.Enums
{
public enum OpenOrganizationType
{
Seach=1,//搜索
Personal=2,//发指令对象
Group=3,//选者发送对象（指令用
MsgForward=4,//转发
GroupSend=5//群发
}
}
