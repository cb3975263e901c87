/*
 * Starts the updater: UpdateHelper's handlers for UI-thread and unhandled exceptions are attached
 * first, then UpdateMain runs.
 */
using System;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Update.Logic;

namespace Valnetor.PCsKeeper.Update
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.ThreadException += UpdateHelper.Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += UpdateHelper.CurrentDomain_UnhandledException;
            Application.Run(new UpdateMain());
        }
    }
}
