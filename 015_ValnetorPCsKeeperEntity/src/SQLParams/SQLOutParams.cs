using System.Data;
using System.Data.SqlClient;

namespace Valnetor.PCsKeeper.Entity.SQLParams
{
    /// <summary>
    /// SQL出参
    /// </summary>
    public class SQLOutParams<T>
    {

        /// <summary>
        /// 数据库连接
        /// </summary>
        public IDbConnection DbConnection { get; set; }

        /// <summary>
        /// 数据库事物
        /// </summary>
        public IDbTransaction DbTransaction { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public T Data { get; set; }
    }
}
