namespace Valnetor.PCsKeeper.Language.Kpc.Controls.Manage
{
    /// <summary>
    /// 聊天记录
    /// </summary>
    public class ChatRecord
    {
    }
}
