/*
 * Hosts the update logic as a Windows service: the service control manager calls OnStart and
 * OnStop, and these hand off to UpdateServiceHelper.Start and UpdateServiceHelper.Stop. All update
 * work lives in that helper, and this class only maps service lifecycle events onto it.
 */
using System.ComponentModel;
using System.ServiceProcess;
using Valnetor.PCsKeeper.UpdateService.Logic;
namespace Valnetor.PCsKeeper.UpdateService
{
    public class ServiceUpdate : System.ServiceProcess.ServiceBase
    {
        private System.ComponentModel.IContainer components;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ServiceUpdate()
        {
            App.Startup.Bootstrap2.Initialize();
            InitializeComponent();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnStart(string[] args)
        {
            // The control manager treats the service as started once this returns, and an
            // exception thrown here fails the start.
            UpdateServiceHelper.Start();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnStop()
        {
            UpdateServiceHelper.Stop();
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
        /// ServiceName is set during construction, from elIYLVPQc(66), so it is in place before
        /// ServiceBase.Run uses it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ServiceName = fAbeECiEEXNgnTyhuX.I78aogwRFGIm6ffv1U.elIYLVPQc(66);
        }
    }
}
