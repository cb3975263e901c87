/*
 * XML settings root: the document element is Root, which wraps an EmoticonList element of Emoticon
 * entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Valnetor.PCsKeeper.Entity.EmoticonPackage
{
    [XmlRoot("Root")]
    public class EmoticonConfig
    {
        /// <summary>
        /// 表情元素
        /// </summary>
        public List<Emoticon> EmoticonList { get; set; }
    }
}
