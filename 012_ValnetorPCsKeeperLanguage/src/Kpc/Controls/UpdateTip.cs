namespace Valnetor.PCsKeeper.Language.Kpc.Controls
{
    /// <summary>
    /// 跟新提示
    /// </summary>
    public class UpdateTip
    {
    }
}
