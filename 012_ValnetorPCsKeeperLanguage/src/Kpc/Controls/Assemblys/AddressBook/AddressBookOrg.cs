namespace Valnetor.PCsKeeper.Language.Kpc.Controls.Assemblys.AddressBook
{
    /// <summary>
    /// 通讯录组织
    /// </summary>
    public class AddressBookOrg
    {
    }
}
