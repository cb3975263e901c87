/*
 * XmlSerializer files (the cached conversation list, the emoticon settings).
 */
using System.IO;
using System.Xml.Serialization;

namespace Valnetor.PCsKeeper.Public
{
    public static class XmlUtil
    {
        /// <summary>
        /// Creates the folder if needed; File.Create replaces any existing file of that name, so
        /// the whole object is written fresh.
        /// </summary>
        public static void Serializer<T>(T obj, string directory, string fileName)
        {
            Directory.CreateDirectory(directory);
            using (var stream = File.Create(Path.Combine(directory, fileName)))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, obj);
            }
        }

        /// <summary>
        /// The file's root element must match what XmlSerializer writes for T, or Deserialize
        /// throws.
        /// </summary>
        public static T Deserialize<T>(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
