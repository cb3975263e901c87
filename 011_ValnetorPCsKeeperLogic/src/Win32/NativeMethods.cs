/*
 * Stand-in for the user32 calls the client makes (Mono has no user32): the same effects done with
 * Windows Forms on the application's own windows.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Logic.Win32
{
    public static class NativeMethods
    {
        /// <summary>当前激活窗体的句柄</summary>
        public static IntPtr GetForegroundWindow()
        {
            // Zero when none of the application's forms is active.
            return Form.ActiveForm?.Handle ?? IntPtr.Zero;
        }

        /// <summary>显示窗体(9 = 还原)</summary>
        public static bool ShowWindowEx(IntPtr hWnd, int nCmdShow)
        {
            // A handle that is not one of this application's Forms gives false.
            if (!(Control.FromHandle(hWnd) is Form form)) return false;
            // Only command 9 restores a minimized form; any other command just shows it.
            if (nCmdShow == 9 && form.WindowState == FormWindowState.Minimized) form.WindowState = FormWindowState.Normal;
            form.Show();
            return true;
        }

        public static bool SetCursorPos(int x, int y)
        {
            Cursor.Position = new Point(x, y);
            return true;
        }

        /// <summary>在屏幕坐标处单击:点击该处最内层的控件</summary>
        public static void MouseEventClick(int x, int y)
        {
            SetCursorPos(x, y);
            var point = new Point(x, y);
            // Takes the last visible open form whose bounds contain the point.
            Control control = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Bounds.Contains(point));
            // Descends to the innermost child under the point, stopping when GetChildAtPoint finds
            // none.
            for (Control child = control; child != null; child = child.GetChildAtPoint(child.PointToClient(point))) control = child;
            // Raises the protected OnClick by reflection. Nothing happens when no form contains
            // the point.
            control?.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
