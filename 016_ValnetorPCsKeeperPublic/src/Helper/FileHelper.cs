/*
 * Chat file transfer with the object store (OssConfig), in parts of OssConfig.PART_SIZE bytes.
 * Upload: InitUploadMultipart gives Key and UploadId, UploadMultipartFile sends the parts and reports
 * each through UpdateProgressStateEvent (IsCompleted on the last), CompleteMultipartFile joins them
 * and raises UploadFileCompletedEvent with the object's URL. Download: GetObjectProgress.
 * Object URL = END_POINT/BUCKET_NAME/key; key = FILE_PREFIX + folder/yyyyMMdd/<ms timestamp><file name>.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Valnetor.PCsKeeper.Public.Helper
{
    public class FileHelper
    {
        public delegate void UploadFileDelegate(object sender, UploadFileResult result);

        public event UploadFileDelegate UpdateProgressStateEvent;

        public event UploadFileDelegate UploadFileCompletedEvent;

        public string Key { get; private set; }

        public string UploadId { get; private set; }

        private readonly UploadFileResult _result = new UploadFileResult();

        public FileHelper() { }

        public FileHelper(string id, string filePath)
        {
            _result.Id = id;
            _result.LocalFilePath = filePath;
        }

        private static string ObjectUrl(string key)
        {
            return OssConfig.END_POINT.TrimEnd('/') + "/" + OssConfig.BUCKET_NAME + "/" + key;
        }

        private static string Call(string method, string url, byte[] body = null)
        {
            var request = WebRequest.Create(url);
            request.Method = method;
            if (body != null)
            {
                request.ContentLength = body.Length;
                using (var stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            }
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }

        /// <summary>Starts a multipart upload of the file under folder (e.g. "SingleChat").</summary>
        public void InitUploadMultipart(string folder)
        {
            long ms = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            Key = OssConfig.FILE_PREFIX + folder + "/" + DateTime.Now.ToString("yyyyMMdd") + "/" + ms + Path.GetFileName(_result.LocalFilePath);
            UploadId = (string)JObject.Parse(Call("POST", ObjectUrl(Key) + "?uploads", new byte[0]))["UploadId"];
        }

        /// <summary>Sends the file's parts; a failed part (e.g. after an abort) ends the upload without completing it.</summary>
        public void UploadMultipartFile()
        {
            try
            {
                using (var file = File.OpenRead(_result.LocalFilePath))
                {
                    _result.TotalParts = Math.Max(1, (int)((file.Length + OssConfig.PART_SIZE - 1) / OssConfig.PART_SIZE));
                    var buffer = new byte[OssConfig.PART_SIZE];
                    for (int part = 1; part <= _result.TotalParts; part++)
                    {
                        int filled = 0, read;
                        while (filled < buffer.Length && (read = file.Read(buffer, filled, buffer.Length - filled)) > 0) filled += read;
                        var body = new byte[filled];
                        Array.Copy(buffer, body, filled);
                        Call("PUT", ObjectUrl(Key) + "?partNumber=" + part + "&uploadId=" + UploadId, body);
                        _result.CompletedParts = part;
                        _result.IsCompleted = part == _result.TotalParts;
                        UpdateProgressStateEvent?.Invoke(this, _result);
                    }
                }
            }
            catch (Exception ex) when (ex is WebException || ex is IOException)
            {
                ErrorHelper.WriteLog(ErrorHelper.GetExceptionMsg(ex, "上传文件出错:" + Key));
            }
        }

        /// <summary>Joins the uploaded parts into the object and reports its URL.</summary>
        public void CompleteMultipartFile()
        {
            _result.OssFilePath = (string)JObject.Parse(Call("POST", ObjectUrl(Key) + "?uploadId=" + UploadId, new byte[0]))["Url"];
            UploadFileCompletedEvent?.Invoke(this, _result);
        }

        /// <summary>Drops a started multipart upload; false if the store could not be reached.</summary>
        public bool AbortUploadMultipart(string key, string uploadId)
        {
            try
            {
                Call("DELETE", ObjectUrl(key) + "?uploadId=" + uploadId);
                return true;
            }
            catch (WebException ex)
            {
                ErrorHelper.WriteLog(ErrorHelper.GetExceptionMsg(ex, "取消上传出错:" + key));
                return false;
            }
        }

        /// <summary>
        /// Downloads the object at url into the local file, reporting each part; the last report
        /// (CompletedParts == TotalParts) comes after the file is closed. A failed request throws.
        /// </summary>
        public void GetObjectProgress(string url)
        {
            using (var response = WebRequest.Create(url).GetResponse())
            {
                int partSize = OssConfig.PART_SIZE;
                _result.TotalParts = Math.Max(1, (int)((response.ContentLength + partSize - 1) / partSize));
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_result.LocalFilePath)));
                using (var input = response.GetResponseStream())
                using (var output = File.Create(_result.LocalFilePath))
                {
                    var buffer = new byte[partSize];
                    int filled = 0, read;
                    while ((read = input.Read(buffer, filled, partSize - filled)) > 0)
                    {
                        filled += read;
                        if (filled < partSize) continue;
                        output.Write(buffer, 0, filled);
                        filled = 0;
                        if (++_result.CompletedParts < _result.TotalParts)
                            UpdateProgressStateEvent?.Invoke(this, _result);
                    }
                    output.Write(buffer, 0, filled);
                }
            }
            _result.CompletedParts = _result.TotalParts;
            _result.IsCompleted = true;
            UpdateProgressStateEvent?.Invoke(this, _result);
        }
    }
}
