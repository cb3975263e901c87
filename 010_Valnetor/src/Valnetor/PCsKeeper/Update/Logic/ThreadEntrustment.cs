using System;
using System.Drawing;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Update.Logic
{
    /// <summary>
    /// Sets control properties of a form from any thread: off the form's thread the change is
    /// posted to it, on it the change is made at once.
    /// </summary>
    public class ThreadEntrustment
    {
        private readonly Form _form;

        public ThreadEntrustment(Form form)
        {
            _form = form;
        }

        private void Run(Action action)
        {
            if (_form.InvokeRequired)
                _form.BeginInvoke(action);
            else
                action();
        }

        public void SetControlRegion(Control control, Region region)
        {
            Run(() => control.Region = region);
        }

        public void SetPictureBoxImage(PictureBox pictureBox, Image image)
        {
            Run(() => pictureBox.Image = image);
        }

        public void SetLabelText(Label label, string text)
        {
            Run(() => label.Text = text);
        }

        public void SetControlVisibleandEnabled(Control control, bool value)
        {
            Run(() => control.Visible = control.Enabled = value);
        }
    }
}
