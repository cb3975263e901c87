namespace Valnetor.PCsKeeper.Language.Kpc.Controls.Assemblys
{
    /// <summary>
    /// 搜索框
    /// </summary>
    public class Search
    {
    }
}
