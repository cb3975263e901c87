/*
 * Actions offered on a conversation's right-click menu, mostly in set and cancel pairs such as
 * SetTop (1) and CancelTOp (2). The values are explicit, so reordering the members keeps each
 * member's number unchanged.
 */
namespace Valnetor.PCsKeeper.Entity.Im.Talk
{
    //定义可用的右键类型
    public enum RightMenuType
    {
        /// <summary>
        /// 置顶
        /// </summary>
        SetTop = 1,
        /// <summary>
        /// 取消置顶
        /// </summary>
        CancelTOp = 2,
        /// <summary>
        /// 消息免打扰
        /// </summary>
        SetNoDisturb = 3,
        /// <summary>
        /// 取消消息免打扰
        /// </summary>
        CancelNoDisturb = 4,
        /// <summary>
        /// 会话或群
        /// </summary>
        DeleteConversation = 5,
        /// <summary>
        /// 会话 或者转发 标识
        /// </summary>
        SetSetFlag = 6,
        /// <summary>
        /// 取消处理
        /// </summary>
        CancelFlag = 7,//取消待办
        SendMsg = 8//发送消息                  
    }
}
