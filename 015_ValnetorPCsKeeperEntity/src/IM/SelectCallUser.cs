using System;

namespace Valnetor.PCsKeeper.Entity.Im
{
    /// <summary>
    /// 选中用户登录信息实体
    /// </summary>
    public class SelectCallUser
    {
        /// <summary>
        /// 用户账户
        /// </summary>
        public string UserId { get; set; } = string.Empty;

        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName { get; set; } = string.Empty;

        /// <summary>
        /// start行
        /// </summary>
        public LineIndex StartIndex { get; set; } = new LineIndex();

        /// <summary>
        /// end行
        /// </summary>
        public LineIndex EndIndex { get; set; } = new LineIndex();

    }

    /// <summary>
    ///行索引
    /// </summary>
    public class LineIndex
    {
        //索引值，第几个识别区域
        public int Index { get; set; } = 0;

        //行号
        public int Line { get; set; } = 0;
    }
}
