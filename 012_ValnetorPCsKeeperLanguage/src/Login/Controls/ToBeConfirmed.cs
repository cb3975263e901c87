/*
 * Holds the texts for the screen that waits for confirmation after a scan.
 */
namespace Valnetor.PCsKeeper.Language.Login.Controls
{
    /// <summary>
    /// 扫码后等待确认
    /// </summary>
    public class ToBeConfirmed
    {
        public string Text { get; set; }
        public string ConfirmText { get; set; }
        public string ReturnTipsText { get; set; }
    }
}
