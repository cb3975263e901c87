namespace Valnetor.PCsKeeper.Language.Kpc.Controls.Assemblys
{
    /// <summary>
    /// 选择框
    /// </summary>
    public class AddressBookWindow
    {
    }
}
