/*
 * Reads and writes UTF-8 text files; writes leave out the byte order mark and create the missing
 * folder first.
 */
using System.IO;
using System.Text;

namespace Valnetor.PCsKeeper.Update.Public
{
    public static class ReadcOrReadFile
    {
        public static string ReadFile(string path)
        {
            return File.ReadAllText(path, Encoding.UTF8);
        }

        public static void WriteFile(string path, string text)
        {
            // Backslashes are read as the platform's separator when the folder is made.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar))));
            File.WriteAllText(path, text, new UTF8Encoding(false));
        }
    }
}
