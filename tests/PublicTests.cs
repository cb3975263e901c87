/*
 * Checks FileHelper's chat file transfer against the object store that ServerStandIn.Program.Start
 * serves on port 18127. The constructor points the static OssConfig at that store with 102400-byte
 * parts, and every FileHelper built afterwards uses these settings. One test uploads in parts,
 * completes the upload from the progress handler, downloads from the returned URL and compares the
 * bytes. The other aborts right after init and checks that the upload neither completes nor can be
 * read back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Valnetor.PCsKeeper.Public.Helper;
using Xunit;

namespace Valnetor.PCsKeeper.Tests
{
    /// <summary>Chat file transfer (FileHelper) with the stand-in's object store.</summary>
    public class PublicTests
    {
        /// <summary>
        /// A fresh GUID in the folder name keeps each test instance's files apart from other runs.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "public-" + Guid.NewGuid().ToString("N"));

        public PublicTests()
        {
            ServerStandIn.Program.Start();
            OssConfig.END_POINT = "http://127.0.0.1:18127";
            OssConfig.BUCKET_NAME = "valnetor";
            OssConfig.FILE_PREFIX = "chat/";
            // With 102400-byte parts, the 250000-byte file below splits into 3 parts: 102400 +
            // 102400 + 45200.
            OssConfig.PART_SIZE = 102400;
            Directory.CreateDirectory(dir);
        }

        private string MakeFile(string name, int size)
        {
            var bytes = new byte[size];
            // Seeding with the size makes the content repeatable for a given size while still
            // varied, so any byte mismatch after the round trip shows up.
            new Random(size).NextBytes(bytes);
            var path = Path.Combine(dir, name);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        [Fact]
        public void Upload_InParts_ThenDownload_GivesTheSameFile()
        {
            var path = MakeFile("报告.pdf", 250000);
            var upload = new FileHelper("m1", path);
            var progress = new List<string>();
            string url = null;
            // The multipart upload is completed from this handler once a report says IsCompleted;
            // url is set only after that, through UploadFileCompletedEvent.
            upload.UpdateProgressStateEvent += (s, r) => { progress.Add(r.CompletedParts + "/" + r.TotalParts + (r.IsCompleted ? "!" : "")); if (r.IsCompleted) ((FileHelper)s).CompleteMultipartFile(); };
            upload.UploadFileCompletedEvent += (s, r) => url = r.OssFilePath;
            upload.InitUploadMultipart("SingleChat");
            upload.UploadMultipartFile();

            Assert.Equal(new[] { "1/3", "2/3", "3/3!" }, progress);
            // The key is the prefix and chat type, then an 8-digit group, then a 13-digit number
            // placed directly before the original file name.
            Assert.Matches(@"^chat/SingleChat/\d{8}/\d{13}报告\.pdf$", upload.Key);
            Assert.Equal("http://127.0.0.1:18127/valnetor/" + upload.Key, url);

            var copy = Path.Combine(dir, "down", "报告.pdf");
            var download = new FileHelper("m1", copy);
            var last = "";
            download.UpdateProgressStateEvent += (s, r) => last = r.CompletedParts + "/" + r.TotalParts;
            download.GetObjectProgress(url);
            Assert.Equal("3/3", last);
            Assert.Equal(File.ReadAllBytes(path), File.ReadAllBytes(copy));
        }

        [Fact]
        public void AbortedUpload_NeverCompletes()
        {
            var upload = new FileHelper("m2", MakeFile("a.txt", 10));
            var completed = false;
            upload.UpdateProgressStateEvent += (s, r) => completed |= r.IsCompleted;
            upload.InitUploadMultipart("GroupChat");
            // The abort uses a parameterless FileHelper and needs only the key and upload id that
            // InitUploadMultipart set on the first one.
            Assert.True(new FileHelper().AbortUploadMultipart(upload.Key, upload.UploadId));
            upload.UploadMultipartFile();
            Assert.False(completed);
            // Reading the aborted key back must fail with a WebException, so no object was left in
            // the store.
            Assert.Throws<WebException>(() => new FileHelper("m2", Path.Combine(dir, "b.txt")).GetObjectProgress("http://127.0.0.1:18127/valnetor/" + upload.Key));
        }
    }
}
