/*
 * A list type of backlog entries, each linking a message id to its sender, a head picture and a
 * Unix time kept as a string.
 */
using System.Collections.Generic;

namespace Valnetor.PCsKeeper.Entity.API.Response
{
    public class ApiMessageBacklogs : List<ApiMessageBacklog>
    {
    }
    public class ApiMessageBacklog
    {
        public string MessageBacklogId { get; set; }
        public string MessageId { get; set; }
        public string SendUserId { get; set; }
        public string Unix { get; set; }
        public string HeadPicture { get; set; }

    }
}
