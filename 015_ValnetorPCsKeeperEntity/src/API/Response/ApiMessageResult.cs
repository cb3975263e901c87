/*
 * One page of messages: Page is the current page, TotalPage is the number of pages, and Data holds
 * the messages on that page.
 */
using Valnetor.PCsKeeper.Entity.API.Response;

namespace Valnetor.PCsKeeper.Entity.API.Response
{
    public class ApiMessageResult
    {
        /// <summary>
        /// Page
        /// </summary>
        public int Page { get; set; }
        /// <summary>
        /// TotalPage
        /// </summary>
        public int TotalPage { get; set; }
        /// <summary>
        /// Data
        /// </summary>
        public ApiMessages Data { get; set; }
    }
}
