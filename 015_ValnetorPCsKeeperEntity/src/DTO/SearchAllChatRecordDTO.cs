/*
 * One chat record search hit. Every field is a string that defaults to empty, so a missing value
 * reads as "" rather than null.
 */
namespace Valnetor.PCsKeeper.Entity.DTO
{
    public class SearchAllChatRecordDTO
    {
        public string GroupId { get; set; } = string.Empty;
        public string GroupName { get; set; } = string.Empty;
        public string GroupPic { get; set; } = string.Empty;
        public string Id { get; set; } = string.Empty;
        public string ReceiverUid { get; set; } = string.Empty;
        public string Uid { get; set; } = string.Empty;
        public string Nick { get; set; } = string.Empty;
        public string Avatar { get; set; } = string.Empty;
        public string Msg { get; set; } = string.Empty;
        /// <summary>
        /// UTC is text, so string order matches time order only when every value has the same digit
        /// count; for example, "9" sorts after "10".
        /// </summary>
        public string UTC { get; set; } = string.Empty;
        public string ReceiverName { get; set; } = string.Empty;
        public string ReceiverAvatar { get; set; } = string.Empty;
    }
}
