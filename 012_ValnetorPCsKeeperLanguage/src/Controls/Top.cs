/*
 * Holds the top bar texts: a title plus one text per window button.
 */
namespace Valnetor.PCsKeeper.Language.Controls
{
    /// <summary>
    /// 顶部菜单
    /// </summary>
    public class Top
    {
        public string Text { get; set; }
        public string Less { get; set; }
        public string Small { get; set; }
        public string Max { get; set; }
        public string Close { get; set; }
    }
}
