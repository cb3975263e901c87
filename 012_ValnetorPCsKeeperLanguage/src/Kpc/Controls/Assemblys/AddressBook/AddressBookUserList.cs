namespace Valnetor.PCsKeeper.Language.Kpc.Controls.Assemblys.AddressBook
{
    /// <summary>
    /// 通讯录左侧列表页
    /// </summary>
    public class AddressBookUserList
    {
    }
}
