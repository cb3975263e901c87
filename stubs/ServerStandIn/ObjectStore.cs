/*
 * Server stand-in: the object store (stands in for the Aliyun OSS bucket that FileHelper uploads
 * chat files to and downloads them from, and that serves avatars and update packages).
 * http://127.0.0.1:18127/<bucket>/<key>, files kept under <base dir>/oss/<bucket>/<key>:
 *   PUT  key                          whole object
 *   POST key?uploads                  start a multipart upload   -> {"UploadId"}
 *   PUT  key?partNumber=N&uploadId=U  one part                   -> {"ETag"}
 *   POST key?uploadId=U               complete (parts in order)  -> {"Url"}
 *   DELETE key?uploadId=U             abort
 *   GET / HEAD key                    object (Range bytes=a-b gives 206)
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;

namespace ServerStandIn
{
    public static class ObjectStore
    {
        public const int Port = 18127;
        public const string Bucket = "valnetor";
        public static string Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "oss");
        static readonly Dictionary<string, SortedDictionary<int, byte[]>> uploads = new Dictionary<string, SortedDictionary<int, byte[]>>();

        /// <summary>The address of a key of the default bucket.</summary>
        public static string Url(string key) => Address(Bucket + "/" + key);

        static string Address(string objectPath) => "http://127.0.0.1:" + Port + "/" + objectPath;

        public static Action Start()
        {
            lock (Store.Sync)
            {
                foreach (var u in Store.Users) Placeholder("avatar/" + u.UserId + ".png");
                foreach (var g in Store.Groups.Values) { Placeholder("avatar/" + g.GroupId + ".png"); Placeholder("qr/" + g.GroupId + ".png"); }
            }
            return HttpHost.Serve(Port, Handle);
        }

        /// <summary>Writes a blank square PNG under the key of the default bucket unless one is there.</summary>
        public static void Placeholder(string key)
        {
            var path = FilePath(Bucket + "/" + key);
            if (File.Exists(path)) return;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var bmp = new Bitmap(64, 64))
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.FromArgb(255, 0x5b, 0x8d, 0xd9));
                bmp.Save(path, ImageFormat.Png);
            }
        }

        static string FilePath(string objectPath)
        {
            var full = Path.GetFullPath(Path.Combine(Root, objectPath));
            if (!full.StartsWith(Path.GetFullPath(Root) + Path.DirectorySeparatorChar)) throw new ArgumentException("bad key");
            return full;
        }

        static void Handle(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            var objectPath = Uri.UnescapeDataString(req.Url.AbsolutePath.TrimStart('/'));
            var path = FilePath(objectPath);
            var uploadId = req.QueryString["uploadId"];
            switch (req.HttpMethod)
            {
                case "PUT":
                    var body = ReadAll(req.InputStream);
                    // A whole-object PUT answers with a JSON body that gives the object's address,
                    // while OSS PutObject answers with an empty body and gives the ETag in a
                    // response header.
                    if (uploadId == null) { Save(path, body); HttpHost.SendJson(ctx, new { Url = Address(objectPath) }); return; }
                    lock (uploads)
                    {
                        if (!uploads.TryGetValue(uploadId, out var parts)) { HttpHost.SendJson(ctx, new { Error = "NoSuchUpload" }, 404); return; }
                        parts[int.Parse(req.QueryString["partNumber"])] = body;
                    }
                    using (var md5 = MD5.Create())
                        HttpHost.SendJson(ctx, new { ETag = BitConverter.ToString(md5.ComputeHash(body)).Replace("-", "") });
                    return;
                case "POST":
                    if (req.Url.Query.Contains("uploads"))
                    {
                        var id = Guid.NewGuid().ToString("N");
                        lock (uploads) uploads[id] = new SortedDictionary<int, byte[]>();
                        // Starting an upload answers with JSON here, while OSS answers with an XML
                        // result.
                        HttpHost.SendJson(ctx, new { UploadId = id, Key = objectPath });
                        return;
                    }
                    SortedDictionary<int, byte[]> done;
                    lock (uploads)
                        if (uploadId == null || !uploads.TryGetValue(uploadId, out done) || !uploads.Remove(uploadId)) { HttpHost.SendJson(ctx, new { Error = "NoSuchUpload" }, 404); return; }
                    // Completion ignores the request body and joins every part received so far in
                    // part-number order, while OSS takes the list of parts and their ETags from an
                    // XML body.
                    Save(path, done.Values.SelectMany(p => p).ToArray());
                    HttpHost.SendJson(ctx, new { Url = Address(objectPath) });
                    return;
                case "DELETE":
                    // An unknown uploadId still gets 204 here, while OSS AbortMultipartUpload
                    // answers 404 NoSuchUpload.
                    if (uploadId != null) lock (uploads) uploads.Remove(uploadId);
                    else if (File.Exists(path)) File.Delete(path);
                    ctx.Response.StatusCode = 204;
                    return;
                case "GET":
                case "HEAD":
                    if (!File.Exists(path)) { HttpHost.SendJson(ctx, new { Error = "NoSuchKey" }, 404); return; }
                    var data = File.ReadAllBytes(path);
                    long from = 0, to = data.Length - 1;
                    var range = req.Headers["Range"];
                    if (range != null && range.StartsWith("bytes="))
                    {
                        var ab = range.Substring(6).Split('-');
                        from = ab[0] == "" ? Math.Max(0, data.Length - long.Parse(ab[1])) : long.Parse(ab[0]);
                        if (ab[0] != "" && ab[1] != "") to = Math.Min(to, long.Parse(ab[1]));
                        ctx.Response.StatusCode = 206;
                        ctx.Response.AddHeader("Content-Range", "bytes " + from + "-" + to + "/" + data.Length);
                    }
                    ctx.Response.ContentType = path.EndsWith(".png") ? "image/png" : "application/octet-stream";
                    ctx.Response.ContentLength64 = Math.Max(0, to - from + 1);
                    if (req.HttpMethod == "GET" && to >= from) ctx.Response.OutputStream.Write(data, (int)from, (int)(to - from + 1));
                    return;
            }
            ctx.Response.StatusCode = 405;
        }

        static void Save(string path, byte[] body)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, body);
        }

        static byte[] ReadAll(Stream s)
        {
            using (var ms = new MemoryStream()) { s.CopyTo(ms); return ms.ToArray(); }
        }
    }
}
