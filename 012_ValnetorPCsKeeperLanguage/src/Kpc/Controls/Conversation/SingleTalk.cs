namespace Valnetor.PCsKeeper.Language.Kpc.Controls.Conversation
{
    /// <summary>
    /// 单聊
    /// </summary>
    public class SingleTalk
    {
    }
}
