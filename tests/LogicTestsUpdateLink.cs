using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Logic.Mail;
using Xunit;

namespace Valnetor.PCsKeeper.Tests
{
    /// <summary>
    /// The chat client's side of the update-service link, in an AppDomain of its own whose config is the
    /// client's exe.config (UpdateServerProt, ServerIP), as the client runs it.
    /// </summary>
    public sealed class UpdateLinkDomain : MarshalByRefObject
    {
        /// <summary>The splash's call; the update prompt is answered "later" as StartForm does.</summary>
        public string[] CheckVersion()
        {
            Config.ApiLoginInfo = new Entity.API.ApiLogin { uid = "u1001", token = "tok-u1001", UserName = "张三" };
            Main_Load.ShowUpdateTipEvent += info => { Config.LatestVersion = info.VersionNo; return DialogResult.Cancel; };
            Main_Load.LoadUpdateTcp(true);
            for (int i = 0; i < 200 && (Config.LatestVersion == "" || Entity.Config.AppConfig.IP != "127.0.0.1"); i++) Thread.Sleep(50);
            Main_Load.Close();
            return new[] { Config.LatestVersion, Entity.Config.AppConfig.IP };
        }
    }

    public partial class UpdateServiceTests
    {
        [Fact]
        public void Client_link_gets_the_version_and_the_settings_from_the_service()
        {
            StartService();
            string bin = AppDomain.CurrentDomain.BaseDirectory, config = root + "/client.exe.config";
            File.WriteAllText(config, File.ReadAllText(Path.Combine(bin, "Valnetor.PCsKeeper.exe.config")).Replace("\"18100\"", "\"" + servicePort + "\""));
            var client = AppDomain.CreateDomain("client", null, new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = config });
            try
            {
                var link = (UpdateLinkDomain)client.CreateInstanceFromAndUnwrap(typeof(UpdateLinkDomain).Assembly.Location, typeof(UpdateLinkDomain).FullName);
                Assert.Equal(new[] { "1.0.1", "127.0.0.1" }, link.CheckVersion());
            }
            finally { AppDomain.Unload(client); }
        }
    }
}
