namespace Valnetor.PCsKeeper.Language.Kpc.Controls.ImWindow
{
    /// <summary>
    /// 消息窗体
    /// </summary>
    public class ImForm
    {
    }
}
