using Valnetor.PCsKeeper.Entity;
using Valnetor.PCsKeeper.Entity.DTO;
using Valnetor.PCsKeeper.Language;
using Valnetor.PCsKeeper.Logic;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Controls
{
    /// <summary>
    /// HEAD 的级别
    /// </summary>
    public enum HeadType
    {
        /// <summary>
        /// 头像
        /// </summary>
        Head = 1,
        /// <summary>
        /// 加按钮
        /// </summary>
        Add = 2,
        /// <summary>
        /// 减按钮
        /// </summary>
        Reduce = 3,
        /// <summary>
        /// 按钮框
        /// </summary>
        ToUser = 4
    }

    /// <summary>
    /// 选择人员类型
    /// </summary>
    public enum SelectUserType
    {
        /// <summary>
        /// 选中
        /// </summary>
        Delete,
        /// <summary>
        /// 非选中
        /// </summary>
        Select
    }

    /// <summary>
    /// 打开组织架构方式
    /// </summary>
    public enum OpenOrganizationType
    {
        /// <summary>
        /// 查找人员,创建群组，创建云置顶，创建新讨论组
        /// </summary>
        Seach = 1,
        /// <summary>
        /// 查找个人
        /// </summary>
        Personal = 2,
        /// <summary>
        /// 获取详细的群组信息
        /// </summary>
        Group = 3,
        /// <summary>
        /// 消息转发
        /// </summary>
        MsgForward = 4
    }
}
