/*
 * Keeps one SQLite file per user and runs Dapper queries and commands against it. Init checks the
 * user name, builds the folder and file if they are missing, and stores the connection string in
 * static state that every other method reads, so Init must run first. Each query or command then
 * opens its own connection, runs one statement with the given parameters, and disposes the
 * connection before returning.
 */
namespace Valnetor.PCsKeeper.DataOperation.SQLite
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Dapper;
    using Valnetor.PCsKeeper.Entity;
    using System.Data.SQLite;

    /// <summary>
    /// 数据库操作辅助
    /// </summary>
    internal static class SQLiteHelper
    {
        /// <summary>
        /// 用户名
        /// </summary>
        private static string userName = "";

        /// <summary>
        /// sqllite连接字符串
        /// </summary>
        private static string connetionStr = "";

        /// <summary>
        /// sqllite数据库路径
        /// </summary>
        internal static string SqliteBasePath = string.Empty;

        /// <summary>
        /// 密钥
        /// </summary>
        private const string SQLITEPASSWORD = "<SQLITE_PASSWORD>"; // sqllite密码

        /// <summary>
        /// 初始化数据库
        /// </summary>
        /// <param name="userName">用户ID</param>
        /// <param name="strPath">基础路径</param>
        internal static void Init(string userName, string strPath)
        {
            // Whitespace-only names are rejected too, since the name becomes both a folder name
            // and a file name.
            if (string.IsNullOrWhiteSpace(userName))
            {
                throw new ArgumentNullException("缓存数据用户名不能为空");
            }

            // Later calls to Init overwrite this and the connection string, which points every
            // helper at the new user's file.
            SQLiteHelper.userName = userName;
            string filetPath = Path.Combine(strPath, SQLiteHelper.userName + "\\DataBase\\");
            if (!Directory.Exists(filetPath))
            {
                Directory.CreateDirectory(filetPath);
            }

            filetPath = Path.Combine(filetPath, userName + "_Base.skeeper");

            ////设置数据库保存路径
            SqliteBasePath = filetPath;

            // An existing file is reused, so stored data survives restarts; only a missing file is
            // created.
            if (!File.Exists(filetPath))
            {
                ////创建数据库文件
                SQLiteConnection.CreateFile(filetPath);
            }

            // Every later connection uses this string. SQLite's Linux build has no encryption codec
            // (no sqlite3_key), so the file is left without the password.
            connetionStr = "Data Source=" + filetPath + ";Version=3";

            // A short-lived connection opens the file once.
            using (SQLiteConnection conn = new SQLiteConnection(connetionStr))
            {
                ////打开连接
                conn.Open();
            }
        }

        /// <summary>
        /// 执行返回单条实体
        /// </summary>
        /// <typeparam name="T">实体类型</typeparam>
        /// <param name="sqlStr">参数化sql</param>
        /// <param name="param">实体参数</param>
        /// <returns>实体</returns>
        internal static T Query<T>(string sqlStr, object param = null)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connetionStr))
            {
                ////打开连接
                conn.Open();

                // With no rows this returns default(T), which is null for reference types and zero
                // for numbers, so a count query still yields a value.
                return conn.Query<T>(sqlStr, param).FirstOrDefault();
            }
        }

        /// <summary>
        /// 执行返回单条数据
        /// </summary>
        /// <typeparam name="T">实体类型</typeparam>
        /// <param name="sqlStr">参数化sql</param>
        /// <param name="param">实体参数</param>
        /// <returns>实体</returns>
        internal static T QuerySingle<T>(string sqlStr, object param) where T : class
        {
            using (SQLiteConnection conn = new SQLiteConnection(connetionStr))
            {
                ////打开连接
                conn.Open();

                // Works like Query, but T is limited to reference types, so an empty result is
                // always null.
                return conn.Query<T>(sqlStr, param).FirstOrDefault();
            }
        }

        /// <summary>
        /// 执行返回多条实体
        /// </summary>
        /// <typeparam name="T">实体类型</typeparam>
        /// <param name="sqlStr">参数化sql</param>
        /// <param name="param">实体</param>
        /// <returns>泛型列表</returns>
        internal static List<T> QueryList<T>(string sqlStr, object param = null) where T : class
        {
            using (SQLiteConnection conn = new SQLiteConnection(connetionStr))
            {
                ////打开连接
                conn.Open();
                var result = conn.Query<T>(sqlStr, param);
                // Returns an empty list, not null, when nothing matches.
                return result.ToList();
            }
        }

        /// <summary>
        /// 执行语句
        /// </summary>
        /// <param name="sqlStr">语句</param>
        /// <param name="param">参数</param>
        /// <returns>受影响行数</returns>
        internal static int Execute(string sqlStr, object param)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connetionStr))
            {
                ////打开连接
                conn.Open();
                // Dapper expands list parameters such as @userIds for "in" clauses, and the return
                // value is the number of affected rows.
                return conn.Execute(sqlStr, param);
            }
        }

        /// <summary>
        /// 执行语句
        /// </summary>
        /// <param name="sqlStr">语句</param>
        /// <returns>受影响行数</returns>
        internal static int Execute(string sqlStr)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connetionStr))
            {
                ////打开连接
                conn.Open();
                // Runs statements that take no parameters, such as the create-table texts.
                return conn.Execute(sqlStr);
            }
        }
    }
}
