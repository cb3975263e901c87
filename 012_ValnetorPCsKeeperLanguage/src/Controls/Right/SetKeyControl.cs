namespace Valnetor.PCsKeeper.Language.Controls.Right
{
    /// <summary>
    /// 对应右侧控件语言
    /// </summary>
    public class SetKeyControl
    {
        public string ChatAtTheTop { get; set; }
        public string DonItDisturb { get; set; }
    }
}
