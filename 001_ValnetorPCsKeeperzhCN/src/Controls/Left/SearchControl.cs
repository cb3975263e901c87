/*
 * Placeholder for the search box at the top of the left pane, set in the constructor.
 */
namespace Valnetor.PCsKeeper.zh_CN.Controls.Left
{
    /// <summary>
    /// K信左窗口顶部搜索输入框
    /// </summary>
    public class SearchControl
    {
        public string Search { get; set; }

        public SearchControl()
        { 
            Search= "搜索";
        }

    }
}
