/*
 * Starts the chat client: the startup checks (startup files, single instance), then the main window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HarmonyLib;
using Valnetor.PCsKeeper.Logic;

namespace Valnetor.PCsKeeper
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // The windows are laid out in pixels for the fonts they were drawn with (宋体 9pt: 6x12, 微软雅黑 13px: 8x19).
            // Mono has neither, and its own fonts measure larger: AutoScaleMode.Font would move and grow every control
            // while MinimumSize/MaximumSize hold the windows and panels at their designer size. So the fonts measure
            // as the designer's, and nothing is scaled.
            if (Type.GetType("Mono.Runtime") != null)
                new Harmony("Valnetor.PCsKeeper").Patch(AccessTools.PropertyGetter(typeof(ContainerControl), nameof(ContainerControl.CurrentAutoScaleDimensions)),
                    new HarmonyMethod(typeof(Program), nameof(DesignerFontSize)));
            if (!StartUpLogic.StartUp(args)) return;
            Application.Run(new Main());
        }

        /// <summary>What a container's font measures: its designer's dimensions.</summary>
        static bool DesignerFontSize(ContainerControl __instance, ref SizeF __result)
        {
            __result = __instance.AutoScaleDimensions;
            return false;
        }
    }
}
