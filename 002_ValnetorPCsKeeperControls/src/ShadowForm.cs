/*
 * Base of the client's borderless windows: whether the window shows in the taskbar, and setters for
 * visibility, window state, taskbar and top-most that may be called from any thread.
 */
using System;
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
            if (InvokeRequired) Invoke(action); else action();
        }

        public void Visibility(bool visible) => Run(() => Visible = visible);

        public void SetFormFormWindowState(FormWindowState state) => Run(() => WindowState = state);

        public void WindowShowInTaskbar(bool show) => Run(() => ShowInTaskbar = show);

        public void SetTopMost(bool topMost) => Run(() => TopMost = topMost);

        /// <summary>Redraws the border after the size changed.</summary>
        public void FromSizeChanged() => Run(Invalidate);

        /// <summary>Brings the window to the front and gives it the focus.</summary>
        public void FormForegroundWindow() => Run(() => { Visible = true; Activate(); });

        /// <summary>Draws the border (again) for the current shape of the window.</summary>
        public void IrregularForm_Load(object sender, EventArgs e) => Invalidate();
    }
}
