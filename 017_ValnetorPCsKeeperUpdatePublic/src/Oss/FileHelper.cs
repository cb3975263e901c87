/*
 * Fetches one file over HTTP with WebRequest and writes it to disk in fixed-size blocks, with the
 * response kept until Dispose closes it.
 */
using System;
using System.IO;
using System.Net;
using Valnetor.PCsKeeper.Update.Public.Eventarg;

namespace Valnetor.PCsKeeper.Update.Public.Oss
{
    /// <summary>
    /// Downloads one object of the object store by its URL into FilePath, in parts of
    /// OssConfig.PartSize bytes, and reports each part through UpdateProgressStateEvent. The last
    /// report (CompletedParts == TotalParts) comes after the file is closed. A failed request throws.
    /// </summary>
    public class FileHelper : IDisposable
    {
        public delegate void UpdateProgressStateDelegate(object sender, UploadFileResult result);

        public event UpdateProgressStateDelegate UpdateProgressStateEvent;

        public string Id { get; set; }

        public string FilePath { get; set; }

        private WebResponse _response;

        public void GetObjectProgress(string url)
        {
            _response = WebRequest.Create(url).GetResponse();
            // A zero or negative PartSize can't size the buffer, so the default of 153600 bytes is
            // used then.
            int partSize = OssConfig.PartSize > 0 ? OssConfig.PartSize : 153600;
            long length = _response.ContentLength;
            // TotalParts rounds up: a 400000-byte file with 153600-byte parts gives (400000 +
            // 153599) / 153600 = 3; an unknown length (-1) counts as one part.
            var result = new UploadFileResult
            {
                Id = Id,
                LocalFilePath = FilePath,
                TotalParts = length > 0 ? (int)((length + partSize - 1) / partSize) : 1
            };
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            using (Stream input = _response.GetResponseStream())
            using (FileStream output = File.Create(FilePath))
            {
                byte[] buffer = new byte[partSize];
                int filled = 0, read;
                // Read may return fewer bytes than asked, so one part is filled across several
                // reads and written only when full.
                while ((read = input.Read(buffer, filled, partSize - filled)) > 0)
                {
                    filled += read;
                    if (filled < partSize)
                        continue;
                    output.Write(buffer, 0, filled);
                    filled = 0;
                    // If the server sends more parts than its length promised, the extra parts are
                    // counted but not reported.
                    if (++result.CompletedParts < result.TotalParts)
                        UpdateProgressStateEvent?.Invoke(this, result);
                }
                // Writes the final short part; this is zero bytes when the length is an exact
                // multiple of the part size.
                output.Write(buffer, 0, filled);
            }
            result.CompletedParts = result.TotalParts;
            UpdateProgressStateEvent?.Invoke(this, result);
        }

        public void Dispose()
        {
            // Closes the response taken by GetObjectProgress; does nothing if no request was made.
            _response?.Close();
        }
    }
}
