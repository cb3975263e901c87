/*
 * Holds the tray icon title, assigned in the constructor.
 */
namespace Valnetor.PCsKeeper.zh_CN.Logic
{
    public class NotifyIconHelper
    {
        public string Title { get; set; }

        public NotifyIconHelper()
        {
            Title = "K信PC客户端";
        }

    }
}
