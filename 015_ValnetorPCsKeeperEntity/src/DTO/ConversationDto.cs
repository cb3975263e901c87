/*
 * One conversation: the related user, id, ConversationTypeEnum type, pinned and mute flags, image
 * and an optional count of items to handle. HandleItemsCount is nullable, so a missing count reads
 * as null, whereas TalkInfo.HandleCount is a plain int.
 */
namespace Valnetor.PCsKeeper.Entity.Dto
{
    public class ConversationDto
    {
        public string Name { get; set; }
        /// <summary>
        /// 与当前用户相关的用户账号Id
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// 会话Id
        /// </summary>
        public string ConvId { get; set; }
        /// <summary>
        /// 会话类型
        /// </summary>
        public ConversationTypeEnum ConvType { get; set; }
        /// <summary>
        /// 是否置顶
        /// </summary>
        public bool IsTop { get; set; }
        /// <summary>
        /// 是否禁视
        /// </summary>
        public bool IsNoTips { get; set; }
        /// <summary>
        /// 会话头像
        /// </summary>
        public string Image { get; set; }
        /// <summary>
        /// 未处理条数
        /// </summary>
        public int? HandleItemsCount { get; set; }
    }
}
