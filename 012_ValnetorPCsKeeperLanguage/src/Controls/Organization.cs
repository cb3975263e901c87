/*
 * Holds the search text for the main window's contact list.
 */
namespace Valnetor.PCsKeeper.Language.Controls
{
    /// <summary>
    /// 主窗口通讯录
    /// </summary>
    public class Organization
    {
        public string Search { get; set; }
    }
}
