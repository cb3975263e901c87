using System.IO;
using System.Text;

namespace Valnetor.PCsKeeper.Public
{
    public static class ReadcOrReadFile
    {
        public static string ReadFile(string path)
        {
            return File.ReadAllText(path, Encoding.UTF8);
        }
    }
}
