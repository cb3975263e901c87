/*
 * Holds the tray menu title, matched by the relative name Logic.NotifyIconHelper.
 */
namespace Valnetor.PCsKeeper.Language.Logic
{
    /// <summary>
    /// 电脑端右下角菜单，返回到Title
    /// </summary>
    public class NotifyIconHelper
    {
        public string Title { get; set; }
    }
}
