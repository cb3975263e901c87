namespace Valnetor.PCsKeeper.Language.Kpc.Controls.Assemblys.AddressBook
{
    /// <summary>
    /// 通讯录
    /// </summary>
    public class AddressBookUser
    {
    }
}
