/*
 * Base of the client's borderless windows: whether the window shows in the taskbar, and setters for
 * visibility, window state, taskbar and top-most that may be called from any thread.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Controls
{
    public class ShadowForm : Form
    {
        public ShadowForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            Load += IrregularForm_Load;
        }

        public bool IsShowInTaskbar
        {
            get { return ShowInTaskbar; }
            set { ShowInTaskbar = value; }
        }

        private void Run(Action action)
        {
            // A window without a handle yet (e.g. built and first shown by a worker thread) gets it on the UI
            // thread, the first open window's: a handle made on a thread that ends is never painted nor invoked.
            Control ui = IsHandleCreated ? this : Application.OpenForms.Cast<Form>().FirstOrDefault() ?? (Control)this;
            if (ui.InvokeRequired) ui.Invoke(action); else action();
        }

        /// <summary>Shows or hides the window; a window shown is also activated, as showing one does on Windows.</summary>
        public void Visibility(bool visible) => Run(() => { Visible = visible; if (visible) Activate(); });

        public void SetFormFormWindowState(FormWindowState state) => Run(() => WindowState = state);

        /// <summary>
        /// Form.ShowInTaskbar gives a shown window a new handle, and Mono then raises Load again on the window and
        /// on each of its controls (Windows raises it once a window): so the setting is changed on the window as it
        /// is (Mono's field, then the window's styles and hints, UpdateStyles).
        /// </summary>
        public void WindowShowInTaskbar(bool show) => Run(() =>
        {
            if (ShowInTaskbar == show) return;
            typeof(Form).GetField("show_in_taskbar", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this, show);
            UpdateStyles();
        });

        public void SetTopMost(bool topMost) => Run(() => TopMost = topMost);

        /// <summary>Redraws the border after the size changed.</summary>
        public void FromSizeChanged() => Run(Invalidate);

        /// <summary>Brings the window to the front and gives it the focus.</summary>
        public void FormForegroundWindow() => Run(() => { Visible = true; Activate(); });

        /// <summary>Draws the border (again) for the current shape of the window.</summary>
        public void IrregularForm_Load(object sender, EventArgs e) => Invalidate();
    }
}
