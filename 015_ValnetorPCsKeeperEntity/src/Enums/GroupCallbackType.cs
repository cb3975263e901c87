/*
 * Numbers the group events reported back, from Create (1) to SetFace (8).
 */
namespace Valnetor.PCsKeeper.Entity.Enums
{
public enum GroupCallbackType
{
Create=1,
MemberAdd=2,
MemberRemove=3,
MemberList=4,
OwnerChange=5,
Exit=6,
Dissolve=7,
SetFace=8
}
}
