/*
 * Registers the service with Windows at install time: one installer sets the process account,
 * another sets names, description and automatic start, and both go into Installers so install
 * tools run them together.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
namespace Valnetor.PCsKeeper.UpdateService
{
    /// <summary>
    /// RunInstaller(true) lets install tools discover and run this class.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private System.ComponentModel.IContainer components;
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller;
        private System.ServiceProcess.ServiceInstaller serviceInstaller;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ProjectInstaller()
        {
            App.Startup.Bootstrap2.Initialize();
            InitializeComponent();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (null != components))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// DisplayName and ServiceName both come from elIYLVPQc(48), so they always match;
        /// LocalSystem needs no credentials, hence the null username and password.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            serviceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            serviceInstaller = new System.ServiceProcess.ServiceInstaller();
            serviceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            serviceProcessInstaller.Password = null;
            serviceProcessInstaller.Username = null;
            serviceInstaller.Description = fAbeECiEEXNgnTyhuX.I78aogwRFGIm6ffv1U.elIYLVPQc(0);  
            serviceInstaller.DisplayName = fAbeECiEEXNgnTyhuX.I78aogwRFGIm6ffv1U.elIYLVPQc(48);
            serviceInstaller.ServiceName = fAbeECiEEXNgnTyhuX.I78aogwRFGIm6ffv1U.elIYLVPQc(48);
            serviceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            Installers.AddRange(new System.Configuration.Install.Installer[] {
            serviceProcessInstaller,
            serviceInstaller
            });
        }
    }
}
