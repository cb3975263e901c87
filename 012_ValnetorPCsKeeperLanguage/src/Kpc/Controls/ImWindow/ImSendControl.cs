namespace Valnetor.PCsKeeper.Language.Kpc.Controls.ImWindow
{
    /// <summary>
    /// 消息发送控件
    /// </summary>
    public class ImSendControl
    {
        /// <summary>
        /// 发送消息提示内容
        /// </summary>
        public string TipsText { get; set; }
        /// <summary>
        /// 插入表情图标提示信息
        /// </summary>
        public string FaceTips { get; set; }
        /// <summary>
        /// 插入文件提示信息
        /// </summary>
        public string FileTips { get; set; }
        /// <summary>
        /// 截屏工具提示信息
        /// </summary>
        public string ScreenshotTips { get; set; }
        /// <summary>
        /// 截图魔盒提示信息
        /// </summary>
        public string ScreenshotMoneTips { get; set; }

    }
}
