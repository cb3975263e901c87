using System.Data;
using System.Data.SqlClient;

namespace Valnetor.PCsKeeper.Entity.SQLParams
{
    /// <summary>
    /// SQL执行语句输入
    /// </summary>
    public class SQLInParams
    {
        /// <summary>
        /// SQL
        /// </summary>
        public string SqlText { get; set; }

        /// <summary>
        /// 参数
        /// </summary>
        public object Params { get; set; }

        /// <summary>
        /// 数据库连接
        /// </summary>
        public IDbConnection DbConnection { get; set; }

        /// <summary>
        /// 数据库事物
        /// </summary>
        public IDbTransaction DbTransaction { get; set; }
    }
}
