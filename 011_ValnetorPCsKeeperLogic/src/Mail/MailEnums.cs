/*
 * Kinds the main-window hub passes to the window: the dialog kind of ShowFormDialog and what to do
 * with a conversation's chat window.
 */
namespace Valnetor.PCsKeeper.Logic.Mail
{
    /// <summary>弹出窗体类型</summary>
    public enum FormType
    {
        USERCARD, UserInfo = USERCARD, Title = USERCARD,
        FORMTIP, Fixed = FORMTIP, QQdialog = FORMTIP, Tips = FORMTIP,
        FORMTIP_OK, Remind = FORMTIP_OK,
        PICTURETIP, SendPhotoTip = PICTURETIP,
        ResourcesDisplay,
    }

    /// <summary>聊天窗口操作</summary>
    public enum WindowOperationType
    {
        Show, Add, Remove,
    }
}
