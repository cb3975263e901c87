/*
 * Holds settable progress-display strings for a title, item count, progress and current work; all
 * start null.
 */
namespace Valnetor.PCsKeeper.Language.Kpc.Controls
{
    /// <summary>
    /// 缓存数据
    /// </summary>
    public class CacheData
    {
        /// <summary>
        /// 当前标题
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 正在----个项目
        /// </summary>
        public string CurrentExecutionItems { get; set; }
        /// <summary>
        /// Progress text; like the others it has no default value.
        /// </summary>
        public string CurrentProgress { get; set; }
        /// <summary>
        /// 正在进行的内容
        /// </summary>
        public string BeingCarriedOut { get; set; }

    }
}
