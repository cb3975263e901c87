/*
 * Holds the search text for the conversation list.
 */
namespace Valnetor.PCsKeeper.Language.Controls.Left
{
    /// <summary>
    /// 会话搜索
    /// </summary>
    public class SearchControl
    {
        public string Search { get; set; }
    }
}
