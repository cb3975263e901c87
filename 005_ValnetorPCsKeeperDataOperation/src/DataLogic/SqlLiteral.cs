/*
 * Doubles every single quote in a value's text so it can sit inside a quoted SQL literal; a null
 * value yields null.
 */
namespace Valnetor.PCsKeeper.DataOperation.DataLogic
{
    /// <summary>
    /// SQL 字符串字面量转义
    /// </summary>
    internal static class SqlLiteral
    {
        /// <summary>
        /// 单引号转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Escape( object value )
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
