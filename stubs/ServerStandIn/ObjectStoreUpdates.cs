/*
 * Server stand-in: the update packages of the object store (stands in for the update files the
 * company keeps in its object storage for the updater to download). At start every folder
 * UpdateFiles/<version>/<name>/ beside the program is packed into the object
 * <bucket>/UpdateFiles/<version>/<name>.zip; the updater's list UpdateFiles/<version>.xml names
 * these objects by URL and unpacks each zip into the program folder.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace ServerStandIn
{
    public static class ObjectStoreUpdates
    {
        public static void Publish()
        {
            var source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateFiles");
            if (!Directory.Exists(source)) return;
            foreach (var version in Directory.GetDirectories(source))
                foreach (var package in Directory.GetDirectories(version))
                {
                    var zip = Path.Combine(ObjectStore.Root, ObjectStore.Bucket, "UpdateFiles", Path.GetFileName(version), Path.GetFileName(package) + ".zip");
                    Directory.CreateDirectory(Path.GetDirectoryName(zip));
                    File.Delete(zip);
                    ZipFile.CreateFromDirectory(package, zip);
                }
        }
    }
}
