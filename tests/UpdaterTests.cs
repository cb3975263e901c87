/*
 * Runs the built updater as its own mono process, with a SignalCommunication SocketManager on a
 * free port as the service's local server. Every message the updater sends is decoded into
 * reports, and Next returns the first with a given code. Two tests watch a full run and a run
 * without its update list. The rest install a list naming an object the store lacks, then drive
 * UpdateHelper through UpdaterDomain in an AppDomain of its own to check what a failed download
 * does.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json;
using Valnetor.PCsKeeper.Update.Entity;
using Valnetor.PCsKeeper.Update.Logic;
using Valnetor.PCsKeeper.Update.Public;
using Xunit;
using ServerSocket = Valnetor.PCsKeeper.SignalCommunication.Server.SocketManager;

namespace Valnetor.PCsKeeper.Tests
{
    /// <summary>
    /// Job 20, the updater window: the built updater runs as the service launches it, from its own
    /// folder (Update/) below the program folder, downloading from the server stand-in's object
    /// store. The service's local TCP server is the SignalCommunication SocketManager on a free port.
    /// </summary>
    public class UpdaterTests : IDisposable
    {
        private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        private readonly string root = Path.Combine(Path.GetTempPath(), "updater-" + Guid.NewGuid().ToString("N"));
        private readonly string dir;
        private readonly BlockingCollection<TcpResponse> reports = new BlockingCollection<TcpResponse>();
        private ServerSocket service;
        private Process updater;

        public UpdaterTests()
        {
            ServerStandIn.Program.Start();
            dir = Path.Combine(root, "Update");
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when the process has already exited, and that
            // is ignored. The updater goes before the server so it does not outlive the test.
            try { updater?.Kill(); updater?.WaitForExit(5000); } catch (InvalidOperationException) { }
            service?.Stop();
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        /// <summary>Copies the built updater into Update/ and lets prepare change it.</summary>
        private void Install(Action prepare)
        {
            string build = Bin;
            while (!File.Exists(Path.Combine(build, "Valnetor.PCsKeeper.sln"))) build = Path.GetDirectoryName(build.TrimEnd('/'));
            build = Path.Combine(build, "007_ValnetorPCsKeeperUpdate", "bin", "Debug");
            foreach (string file in Directory.GetFiles(build, "*", SearchOption.AllDirectories))
            {
                // Keeps each file's path relative to the build folder, so build/x/y.dll becomes
                // Update/x/y.dll; the + 1 drops the separator.
                string target = Path.Combine(dir, file.Substring(build.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // prepare runs after the copy so it can change or delete shipped files before the
            // updater starts.
            prepare?.Invoke();
        }

        /// <summary>Installs the updater, then runs it against a free port.</summary>
        private void RunUpdater(Action prepare = null)
        {
            Install(prepare);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string config = Path.Combine(dir, "Valnetor.PCsKeeper.Update.exe.config");
            // The same substitution as for the service: the updater connects to whatever port
            // replaces "18100" in its config.
            File.WriteAllText(config, File.ReadAllText(config).Replace("\"18100\"", "\"" + port + "\""));

            service = new ServerSocket(10, 102400);
            service.Init();
            // Each frame is read as UTF-8, decoded with Base64Crypt and deserialized into a
            // TcpResponse before it is queued.
            service.ReceiveClientData += (token, data) =>
                reports.Add(JsonConvert.DeserializeObject<TcpResponse>(new Base64Crypt().Decode(Encoding.UTF8.GetString(data))));
            service.Start(new IPEndPoint(IPAddress.Loopback, port));

            // Runs under mono with Update/ as working directory, as the service launches it;
            // MONO_IOMAP=all makes Mono ignore case and backslash differences in file paths.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "Valnetor.PCsKeeper.Update.exe") + "\"") { UseShellExecute = false, WorkingDirectory = dir };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            updater = Process.Start(start);
        }

        private TcpResponse Next(TcpCode code, int ms)
        {
            var watch = Stopwatch.StartNew();
            // Reports with other codes are discarded, and the wait shrinks each round, so the
            // whole search ends within ms.
            while (reports.TryTake(out TcpResponse report, Math.Max(0, ms - (int)watch.ElapsedMilliseconds)))
                if (report.Code == code) return report;
            return null;
        }

        [Fact]
        public void Job20_DownloadsUnzipsIntoProgramFolderAndReportsUpdateFinished()
        {
            RunUpdater();

            // It identifies itself as the service's updater client (登录标识 with the user-info key) ...
            TcpResponse identity = Next(TcpCode.登录标识, 20000);
            Assert.NotNull(identity);
            Assert.Equal(ServerType.Client, identity.Type);
            Assert.True(identity.Data.ContainsKey(Constant.USER_INFO_KEY));

            // ... and, after "更新完成", reports the installed version as the service's 106 handler reads it.
            TcpResponse done = Next(TcpCode.CSKEET_SRV_106_UPT_OR_NTUPT, 60000);
            Assert.NotNull(done);
            Assert.Equal(ServerType.Client, done.Type);
            // The UpdateInfo entry is turned back into JSON text with ToString and parsed as
            // ClientUpdateInfo.
            Assert.Equal("1.0.1", JsonConvert.DeserializeObject<ClientUpdateInfo>(done.Data["UpdateInfo"].ToString()).VersionNo);

            // The unzipped program files land in root, the folder above Update/.
            Assert.Equal("Valnetor PCsKeeper 1.0.1\n", File.ReadAllText(Path.Combine(root, "Version.txt")));
            Assert.True(File.Exists(Path.Combine(root, "Docs", "UpdateNotes.txt")));
            Assert.Equal("1.0.1", new Base64Crypt().Decode(File.ReadAllText(Path.Combine(dir, "VERSION_FILE_1"))));
        }

        [Fact]
        public void Job20_WithoutUpdateList_ReportsTheErrorAndInstallsNothing()
        {
            // Without ClientUpdateInfo.xml the updater must report a DislodgeLogin error naming
            // the file. It must not create InstallTem, send a finish report within 3 s, or write
            // the version file.
            RunUpdater(() => File.Delete(Path.Combine(dir, "UpdateFiles", "ClientUpdateInfo.xml")));

            TcpResponse error = Next(TcpCode.DislodgeLogin, 20000);
            Assert.NotNull(error);
            Assert.Contains("ClientUpdateInfo.xml", JsonConvert.DeserializeObject<ExceptionInfo>(error.Data["ExceptionInfo"].ToString()).MessageInfo);
            Assert.False(Directory.Exists(Path.Combine(dir, "InstallTem")));
            Assert.Null(Next(TcpCode.CSKEET_SRV_106_UPT_OR_NTUPT, 3000));
            Assert.False(File.Exists(Path.Combine(dir, "VERSION_FILE_1")));
        }

        [Fact]
        public void UpdateHelper_FailedDownload_StartsOverInsteadOfInstalling() => WithAMissingFile(helper =>
        {
            // ReInstallationEvent must be the first event, ahead of installing or done, and the
            // missing zip must not be written to the program folder.
            Assert.Equal("start over", helper.Download());
            Assert.False(File.Exists(Path.Combine(root, "Missing.zip")));
        });

        [Fact]
        public void UpdateHelper_RestartAfterAFailedDownload_DownloadsEachFileOnce() => WithAMissingFile(helper =>
            Assert.Equal(new[] { "Missing.zip", "Program.zip", "Docs.zip" }, helper.DownloadRestartingOnce()));

        /// <summary>Installs a list naming an object the object store does not hold (HTTP 404), keeps the shipped
        /// 1.0.1 list for a restart, and runs the test on UpdateHelper in the updater's folder.</summary>
        private void WithAMissingFile(Action<UpdaterDomain> test)
        {
            Install(() =>
            {
                string lists = Path.Combine(dir, "UpdateFiles");
                // The shipped list is kept under another name so the restart can put it back.
                File.Copy(Path.Combine(lists, "ClientUpdateInfo.xml"), Path.Combine(lists, "ClientUpdateInfo.1.0.1"));
                // The list now names version 0.0.404, whose file list holds a single entry.
                XmlUtil.Serializer(new ClientUpdateInfo { VersionNo = "0.0.404", IsUpdate = true }, lists, "ClientUpdateInfo.xml");
                var info = new UpdateInfo { VersionNo = "0.0.404" };
                info.FileList.Add(new UpdateFileInfo { ID = 1, FileName = "Missing.zip", HttpUrl = ServerStandIn.ObjectStore.Url("UpdateFiles/0.0.404/Missing.zip") });
                XmlUtil.Serializer(info, lists, "0.0.404.xml");
            });
            // The trailing separator makes UpdateHelper's paths, built from the base directory,
            // resolve inside Update/.
            AppDomain domain = AppDomain.CreateDomain("updater", null, new AppDomainSetup { ApplicationBase = dir + "/" });
            try
            {
                // UpdateHelper's static events and state live in this new domain, so each test
                // starts with fresh handlers and drops them on unload.
                test((UpdaterDomain)domain.CreateInstanceFromAndUnwrap(typeof(UpdaterDomain).Assembly.Location, typeof(UpdaterDomain).FullName));
            }
            finally
            {
                // Unload runs on a task capped at 5 s, so a domain that does not unload cannot
                // stall the test.
                System.Threading.Tasks.Task.Run(() => AppDomain.Unload(domain)).Wait(5000);
            }
        }
    }

    /// <summary>UpdateHelper's download in an AppDomain whose base is the updater's folder, as the program has it.</summary>
    public sealed class UpdaterDomain : MarshalByRefObject
    {
        public string Download()
        {
            var result = new BlockingCollection<string>();
            UpdateHelper.DownFileInfo += (name, count, number) => { };
            // Whichever of the three events fires first decides the returned text.
            UpdateHelper.ReInstallationEvent += () => result.Add("start over");
            UpdateHelper.InstallationProgressEvent += (name, count, number, ok) => result.Add("installing");
            UpdateHelper.UpdateOkEveent += () => result.Add("done");
            // ReadUpdateData loads the 0.0.404 list before DownFile works through it.
            UpdateHelper.ReadUpdateData();
            UpdateHelper.DownFile();
            // Only the first result within 15 s counts; "nothing" means none of the three events
            // fired.
            return result.TryTake(out string first, 15000) ? first : "nothing";
        }

        /// <summary>As UpdateMain: the failed download's ReInstallationEvent runs Init on that thread, then the timer downloads again.</summary>
        public string[] DownloadRestartingOnce()
        {
            var files = new BlockingCollection<string>();
            var done = new System.Threading.ManualResetEventSlim();
            UpdateHelper.DownFileInfo += (name, count, number) => files.Add(name);
            UpdateHelper.UpdateOkEveent += () => done.Set();
            UpdateHelper.ReInstallationEvent += () =>
            {
                // Puts the 1.0.1 list back over the 0.0.404 one before Init, so the restarted
                // download reads it.
                string lists = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateFiles");
                File.Copy(Path.Combine(lists, "ClientUpdateInfo.1.0.1"), Path.Combine(lists, "ClientUpdateInfo.xml"), true);
                UpdateHelper.Init();
                // The new download starts on a task after 500 ms, so the failing call returns
                // first.
                System.Threading.Tasks.Task.Run(() => { System.Threading.Thread.Sleep(500); UpdateHelper.DownFile(); });
            };
            UpdateHelper.ReadUpdateData();
            UpdateHelper.DownFile();
            // The wait is capped at 15 s, so the file list is returned even if done is never set.
            done.Wait(15000);
            System.Threading.Thread.Sleep(3000); // a run left waiting goes on within 1.5 s of the restarted one ending
            // ToArray returns the names in the order they were added, which the test compares as a
            // sequence.
            return files.ToArray();
        }
    }
}
