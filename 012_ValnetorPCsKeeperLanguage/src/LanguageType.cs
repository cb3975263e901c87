using System.ComponentModel;

namespace Valnetor.PCsKeeper.Language
{
    /// <summary>
    /// 语言枚举对象
    /// </summary>
    public enum LanguageType
    {
        /// <summary>
        /// 简体中文
        /// </summary>
        [Description("简体中文")]
        zh_CN = 0,
        /// <summary>
        /// 英语
        /// </summary>
        [Description("English")]
        en_US = 1,
    }
}
