using System.Drawing;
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

        /// <summary>A picture read whole: its file stays free (Image.FromFile holds it open, and under Mono takes no backslash path).</summary>
        public static Image ReadImage(string path)
        {
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
        }
    }
}
