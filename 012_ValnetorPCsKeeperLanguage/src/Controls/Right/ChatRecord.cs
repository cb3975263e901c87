/*
 * Holds chat history texts; the pack type must sit under Controls.Right, not RightControls.
 */
namespace Valnetor.PCsKeeper.Language.Controls.Right
{
    /// <summary>
    /// 聊天记录
    /// </summary>
    public class ChatRecord
    {
        public string ChatRecordTitle { get; set; }
        public string SeachTitle { get; set; }
    }
}
