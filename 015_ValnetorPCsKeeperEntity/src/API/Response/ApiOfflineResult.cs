/*
 * Reply wrapper whose state and err arrive as strings, alongside a utc stamp and a total count;
 * the generic subclass adds the returned items as a list named data.
 */
using System.Collections.Generic;

namespace Valnetor.PCsKeeper.Entity.API.Response
{
    public class ApiOfflineResult
    {
        public string state { get; set; }
        public string err { get; set; }
        public long utc { get; set; }
        public int total { get; set; }
    }
    public class ApiOfflineResult<T> : ApiOfflineResult
    {
        /// <summary>
        /// Data
        /// </summary>
        public List<T> data { get; set; }
    }
}
