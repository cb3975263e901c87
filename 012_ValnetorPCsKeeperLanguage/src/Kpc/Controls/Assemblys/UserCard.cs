namespace Valnetor.PCsKeeper.Language.Kpc.Controls.Assemblys
{
    /// <summary>
    /// 使用者名片
    /// </summary>
    public class UserCard
    {
    }
}
