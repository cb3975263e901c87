/*
 * Holds the main window's texts, matched to the pack type named Main.
 */
namespace Valnetor.PCsKeeper.Language
{
    /// <summary>
    /// 返回Valnetor.PCsKeeper窗口
    /// </summary>
    public class Main
    {
        public string Text { get; set; }
        public string TCPLoadError { get; set; }
    }
}
