/*
 * Success message shown once serial-number verification passes.
 */
namespace Valnetor.PCsKeeper.zh_CN.Login.Controls
{
    public class SoftActivationTips
    {
        public string TipsText { get; set; } = "验证成功";
    }
}
