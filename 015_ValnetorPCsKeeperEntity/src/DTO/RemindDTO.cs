using System.Collections.Generic;
using Valnetor.PCsKeeper.Entity.API.Response;

namespace Valnetor.PCsKeeper.Entity.DTO
{
    /// <summary>
    /// 提醒DTO
    /// </summary>
    public class RemindDTO
    {
        /// <summary>
        /// 年月
        /// </summary>
        public string Date { get; set; }

        /// <summary>
        /// 提醒记录
        /// </summary>
        public List<ApiRemindMessage> Reminds { get; set; }
    }
}
