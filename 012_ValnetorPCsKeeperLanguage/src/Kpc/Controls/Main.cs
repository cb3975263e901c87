namespace Valnetor.PCsKeeper.Language.Kpc.Controls
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public class Main
    {
    }
}
