/*
 * Labels for the pin-chat and do-not-disturb switches in the chat settings panel.
 */
namespace Valnetor.PCsKeeper.zh_CN.Controls.Right
{
    public class SetKeyControl
    {
        public string ChatAtTheTop { get; set; }
        public string DonItDisturb { get; set; }

        public SetKeyControl()
        {
            ChatAtTheTop = "置顶聊天";
            DonItDisturb = "消息免打扰";
        }
    }
}
