/*
 * Searches local recent conversations and chat records by keyword by passing the keyword to
 * SearchLogic.
 */
using Valnetor.PCsKeeper.DataOperation.DataLogic;
using Valnetor.PCsKeeper.Entity.DTO;

namespace Valnetor.PCsKeeper.Logic.IM
{
    /// <summary>
    /// 搜索业务类
    /// </summary>
    public class SearchBiz
    {
        /// <summary>
        /// 通过关键字搜索
        /// </summary>
        /// <param name="keyword">关键词</param>
        /// <returns>最近会话和聊天记录</returns>
        public SearchDTO Search(string keyword)
        {
            SearchLogic logic = new SearchLogic();
            return logic.Search(keyword);
        }
    }
}
