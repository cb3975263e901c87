/*
 * Holds the single tip text for software activation.
 */
namespace Valnetor.PCsKeeper.Language.Login.Controls
{
    /// <summary>
    /// 软件激活提示
    /// </summary>
    public class SoftActivationTips
    {
        public string TipsText { get; set; }
    }
}
