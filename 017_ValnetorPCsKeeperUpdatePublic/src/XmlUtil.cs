/*
 * XML helpers: flat dictionaries stored as <root><add key="K" value="V" /></root>, and
 * XmlSerializer files.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Valnetor.PCsKeeper.Update.Public
{
    public static class XmlUtil
    {
        /// <summary>
        /// A later add with the same key overwrites an earlier one, and every value comes back as a
        /// string (null if the value attribute is missing), whatever type was saved.
        /// </summary>
        public static Dictionary<string, object> XmlToDictionary(string path)
        {
            var dict = new Dictionary<string, object>();
            foreach (XElement add in XDocument.Load(path).Root.Elements("add"))
            {
                // A missing key attribute yields a null key, which the dictionary rejects with an
                // exception.
                dict[(string)add.Attribute("key")] = (string)add.Attribute("value");
            }
            return dict;
        }

        public static void DicToXml(Dictionary<string, object> dict, string path, string root)
        {
            var doc = new XElement(root);
            foreach (var pair in dict)
            {
                // Values are written with ToString and null becomes an empty string, so a null
                // saved here reads back as empty text.
                doc.Add(new XElement("add", new XAttribute("key", pair.Key), new XAttribute("value", pair.Value == null ? "" : pair.Value.ToString())));
            }
            // The parent folder is created first, with backslashes read as the platform's
            // separator.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar))));
            doc.Save(path);
        }

        public static void Serializer<T>(T obj, string directory, string fileName)
        {
            Directory.CreateDirectory(directory);
            // File.Create truncates an existing file of that name.
            using (var stream = File.Create(Path.Combine(directory, fileName)))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, obj);
            }
        }

        public static T Deserialize<T>(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
