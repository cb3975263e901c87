/*
 * Title and search placeholder for the chat history panel, both assigned in the constructor.
 */
namespace Valnetor.PCsKeeper.zh_CN.Controls.Right
{
    /// <summary>
    /// 聊天记录
    /// </summary>
    public class ChatRecord
    {
        public string ChatRecordTitle { get; set; }
        public string SeachTitle { get; set; }

        public ChatRecord()
        {
            ChatRecordTitle = "消息记录";
            SeachTitle = "搜索";
        }
    }
}
