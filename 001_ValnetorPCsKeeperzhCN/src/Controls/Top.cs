/*
 * Title-bar text and window button tooltips; the constructor sets all five.
 */
namespace Valnetor.PCsKeeper.zh_CN.Controls
{
    public class Top
    {
        public string Text { get; set; }
        public string Less { get; set; }
        /// <summary>
        /// Small is the restore tooltip, for use while the window is maximized; Max is the
        /// opposite.
        /// </summary>
        public string Small { get; set; }
        public string Max { get; set; }
        public string Close { get; set; }
        public Top()
        {
            Text = "K信";
            Less = "最小化到任务栏";
            Small = "取消最大化，还原窗口大小";
            Max = "窗口最大化至全屏";
            Close = "退出程序";



        }
    }
}
