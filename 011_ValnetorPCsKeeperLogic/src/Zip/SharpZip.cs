/*
 * Unzips a (password-protected) zip into a folder with SharpZipLib.
 */
using ICSharpCode.SharpZipLib.Zip;

namespace Valnetor.PCsKeeper.Logic.Zip
{
    public static class SharpZip
    {
        /// <summary>解压文件</summary>
        public static void DecomparessFile(string zipFile, string targetDirectory, string password)
        {
            new FastZip { Password = password }.ExtractZip(zipFile, targetDirectory, null);
        }
    }
}
