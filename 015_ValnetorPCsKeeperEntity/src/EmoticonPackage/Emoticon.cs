/*
 * One emoticon entry read from XML. The constructor sets both names to empty strings, so missing
 * name elements stay non-null. Image has no default and stays null when it is absent.
 */
namespace Valnetor.PCsKeeper.Entity.EmoticonPackage
{
    /// <summary>
    /// 表情信息
    /// </summary>
    public class Emoticon
    {
        /// <summary>
        /// 图片
        /// </summary>
        public string Image { get; set; }

        /// <summary>
        /// 标签名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 英文标签名
        /// </summary>
        public string EnName { get; set; }

        public Emoticon()
        {
            EnName = string.Empty;
            Name = string.Empty;
        }
    }
}
