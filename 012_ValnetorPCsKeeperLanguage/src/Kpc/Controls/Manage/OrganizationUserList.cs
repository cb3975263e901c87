namespace Valnetor.PCsKeeper.Language.Kpc.Controls.Manage
{
    /// <summary>
    /// 组织资料管理
    /// </summary>
    public class OrganizationUserList
    {
    }
}
