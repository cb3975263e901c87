/*
 * Extracts zip archives with SharpZipLib's FastZip and turns any failure into a logged false
 * result.
 */
using ICSharpCode.SharpZipLib.Zip;

namespace Valnetor.PCsKeeper.Update.Public.Zip
{
    public static class SharpZip
    {
        /// <summary>Extracts the zip into the folder (password optional); false if it fails.</summary>
        public static bool DecomparessFile(string zipFile, string targetFolder, string password)
        {
            try
            {
                // An empty password is passed as null, so FastZip reads the archive as
                // unencrypted.
                new FastZip { Password = string.IsNullOrEmpty(password) ? null : password }.ExtractZip(zipFile, targetFolder, null);
                return true;
            }
            catch (System.Exception ex)
            {
                ErrorHelper.WriteLog("解压失败:" + zipFile + " " + ex.Message);
                return false;
            }
        }
    }
}
