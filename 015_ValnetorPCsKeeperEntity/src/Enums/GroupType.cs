/*
 * Lists the four chat-group kinds by visibility, joining rules and member limits.
 */
namespace Valnetor.PCsKeeper.Entity.Enums
{
public enum GroupType
{
/// <summary>
/// This is the first member, so it has value 0 and is the enum's default.
/// </summary>
Private,//私有群（即好友群）私有群不能搜索，不可以申请加入，创建时无最大群人数限制，外界不可见，群消息仅群内成员可收发。Tips：普通微信群升级为企业微信群时，群类型默认为私有群。
Public,//公开群（原@TGroup，即陌生人群）公开群支持搜索和快速加入，任何人都能看到并能快速加入；创建时最大群成员为2000人。群消息仅群内成员可收发。
ChatRoom,//聊天室（原@TChatRoom，多人群）聊天室不支持搜索和快速加入，需要邀请才能加入；创建时最大群人数为200人，可手动选择最大人数为300（没有明显需求，不建议选择）。群消息仅群内成员可收发。
AVChatRoom//音视频聊天室（原@TAVChatRoom，直播群）音视频聊天室支持搜索和快速加入，任何人都能看到并能快速加入；创建时无最大群人数限制。群消息全员验收发。
}
}
