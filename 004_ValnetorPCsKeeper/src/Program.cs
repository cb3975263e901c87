/*
 * Starts the chat client: the startup checks (startup files, single instance), then the main window.
 */
using System;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Logic;

namespace Valnetor.PCsKeeper
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (!StartUpLogic.StartUp(args)) return;
            Application.Run(new Main());
        }
    }
}
