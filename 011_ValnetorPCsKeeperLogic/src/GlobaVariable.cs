/*
 * Process-wide static flags that forms and logic classes read and write to coordinate UI state.
 * HooKHelper reads IsCaptureImage to stop forwarding input while a screenshot is in progress.
 * TalkInfo reads IsOneLoad to decide whether incoming messages raise a conversation's unread
 * count. There is no locking, so each flag holds only the value last written by any thread.
 */
using System;

namespace Valnetor.PCsKeeper.Logic
{
    /// <summary>
    /// 全局变量
    /// </summary>
    public static class GlobaVariable
    {
        /// <summary>检查是否是第一次启动程序</summary>
        public static bool IsOneLoad { get; set; }= false;
        /// <summary>当程序正在关闭的时候为false</summary>
        public static bool IsMainClose { get; set; }= false;
        /// <summary>程序是否右侧关闭按钮进行关闭</summary>
        public static bool IsCloseRight { get; set; }= false;
        /// <summary>是否显示启动窗体</summary>
        public static bool IsShowStartFrom { get; set; }= true;
        /// <summary>sharpZip是否下载</summary>
        public static bool IsSharpZipOk { get; set; }= false;
        /// <summary>组织结构是否加载过</summary>
        public static bool IsLoadOrg { get; set; }= false;
        /// <summary>是否显示组织结构右侧列表</summary>
        public static bool IsShowOrganization { get; set; }
        /// <summary>
        /// 是否显正在截图
        /// </summary>
        public static bool IsCaptureImage { get; set; }= false;
        /// <summary>
        /// 是否激活聊天主窗体
        /// </summary>
        public static bool MainFormActivated { get; set; }= true;

        /// <summary>
        /// Native window handle of the main chat form, stored as a pointer-sized integer.
        /// </summary>
        public static nint MainFormhWnd { get; set; }
        /// <summary>
        /// 是否打开聊天记录窗体
        /// </summary>
        public static bool IsLoadChatRecordShow { get; set; }= false;
        ///<summary>搜索框里的文字</summary>
        public static string LeftSeachKeyWord { get; set; }= string.Empty;
        /// <summary>
        /// 是否加载为图片的窗体
        /// </summary>
        public static bool IsLoadImWindow { get; set; }= false;
        /// <summary>
        /// 是否是截图三种快捷键隐藏窗体
        /// </summary>
        public static bool IsScreenshotHideWindow = false;

        /// <summary>是否提示更新</summary>
        public static bool IsUpdateTip = false;
        /// <summary>当前是否点击的单聊</summary>
        public static bool IsSingleTalkClick = false;

        /// <summary>是否提示发送图片</summary>
        public static bool IsSendPhotoTip = false;
    }
}
