/*
 * Stand-in for MDIOperation's user32 calls (Get/SetWindowLong and SetWindowPos on the MdiClient's
 * WS_EX_CLIENTEDGE), which Mono lacks: Mono's own window-style setter (XplatUI.SetWindowStyle) is
 * handed the MdiClient's styles with or without the 3-D client edge.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper
{
    public static class MDIOperation
    {
        private const int WS_EX_CLIENTEDGE = 0x200;

        public static void SetBevel(Form form, bool show) => form.Invoke(new MethodInvoker(() =>
        {
            foreach (MdiClient client in form.Controls.OfType<MdiClient>())
            {
                var cp = (CreateParams)typeof(Control).GetProperty("CreateParams", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(client);
                cp.ExStyle = show ? cp.ExStyle | WS_EX_CLIENTEDGE : cp.ExStyle & ~WS_EX_CLIENTEDGE;
                typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI")
                    .GetMethod("SetWindowStyle", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { client.Handle, cp });
            }
        }));
    }
}
