/*
 * Entry point: hooks the unhandled-exception reporter before anything else runs, then passes a
 * single ServiceUpdate to ServiceBase.Run, which blocks until the service stops.
 */
using System;
using System.ServiceProcess;
using Valnetor.PCsKeeper.UpdateService;
using Valnetor.PCsKeeper.UpdateService.Logic;

namespace Bootstrap
{
    static class Program
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void Main()
        {
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UpdateServiceHelper.CurrentDomain_UnhandledException);
            ServiceBase.Run(new ServiceBase[] { new ServiceUpdate() });
        }
    }
}
