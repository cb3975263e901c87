/*
 * Numbers the group management actions 1–9, from creating a group to checking that one exists.
 */
namespace Valnetor.PCsKeeper.Entity.Enums
{
public enum GroupManagerModular
{
GroupCreate=1,//创建群
GroupDestory=2,//销毁群
GroupInfo=3,//查看and修改
GroupOwner=4,//群主
GroupDelMember=5,//删除成员
GroupAddMember=6,//增加成员
GroupEditName=7,//修改名称
GroupEditFaceUrl=8,//修改群头像
GroupExist=9//判断是否存在
}
}
