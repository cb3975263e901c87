/*
 * Sets control properties for code running off the UI thread: each setter runs on the thread that
 * owns the control (or, while the control has no handle yet, the thread of the helper's owner).
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Public
{
    /// <summary>
    /// Every setter goes through Run, so one instance, built with a form or other control as owner,
    /// can serve all worker threads that touch that owner's controls.
    /// </summary>
    public class ThreadEntrustment
    {
        /// <summary>
        /// Fallback target for marshalling: a control without a handle has no thread of its own to
        /// report, so its setter runs on the owner's thread instead.
        /// </summary>
        private readonly Control _owner;

        public ThreadEntrustment(Control owner) { _owner = owner; }

        private void Run(Control control, Action action)
        {
            // InvokeRequired is false for a control whose handle isn't created yet, even off the
            // UI thread, so such a control is not asked and the owner decides.
            Control target = control.IsHandleCreated ? control : _owner;
            // Invoke blocks until the action has run on the UI thread and passes its exception
            // back to the caller; on the UI thread itself the action runs inline.
            if (target.InvokeRequired) target.Invoke(action); else action();
        }

        /// <summary>
        /// Adding and removing children run on the parent's thread, since the parent's Controls
        /// collection is what changes.
        /// </summary>
        public void AddControlObject(Control parent, Control child) => Run(parent, () => parent.Controls.Add(child));
        public void ControlsRemove(Control parent, Control child) => Run(parent, () => parent.Controls.Remove(child));
        public void SetControlDispose(Control control) => Run(control, control.Dispose);
        public void SetControlBackColor(Control control, Color color) => Run(control, () => control.BackColor = color);
        public void SetControlForeColor(Control control, Color color) => Run(control, () => control.ForeColor = color);
        public void SetControlBackgroundImage(Control control, Image image) => Run(control, () => control.BackgroundImage = image);
        public void SetControlDockStyle(Control control, DockStyle dock) => Run(control, () => control.Dock = dock);
        public void SetControlEnabled(Control control, bool enabled) => Run(control, () => control.Enabled = enabled);
        /// <summary>
        /// Both properties change in one marshalled call, so no other UI work runs between them.
        /// </summary>
        public void SetControlVisibleandEnabled(Control control, bool value) => Run(control, () => { control.Visible = value; control.Enabled = value; });
        public void SetControlFont(Control control, Font font) => Run(control, () => control.Font = font);
        public void SetControlHeight(Control control, int height) => Run(control, () => control.Height = height);
        public void SetControlSize(Control control, Size size) => Run(control, () => control.Size = size);
        public void SetControlLocation(Control control, Point location) => Run(control, () => control.Location = location);
        public void SetControlMargin(Control control, Padding margin) => Run(control, () => control.Margin = margin);
        public void SetControlName(Control control, string name) => Run(control, () => control.Name = name);
        public void SetControlTag(Control control, object tag) => Run(control, () => control.Tag = tag);
        public void SetControlRegion(Control control, Region region) => Run(control, () => control.Region = region);
        public void SetControlText(Control control, string text) => Run(control, () => control.Text = text);
        public void SetLabelText(Control label, string text) => Run(label, () => label.Text = text);
        public void SetTextBoxText(Control textBox, string text) => Run(textBox, () => textBox.Text = text);
        public void SetControlMdi(Form child, Form parent) => Run(parent, () => child.MdiParent = parent);
        public void SetFormShow(Form form) => Run(form, form.Show);
        public void SetPictureBoxImage(PictureBox box, Image image) => Run(box, () => box.Image = image);
        /// <summary>
        /// The file is read inside the action, on the UI thread, through ReadImage, which copies it
        /// into memory so the picture box doesn't keep the file open.
        /// </summary>
        public void SetPictureBoxImage(PictureBox box, string path) => Run(box, () => box.Image = ReadcOrReadFile.ReadImage(path));
        public void SetPictureBoxEnableAndImage(PictureBox box, bool enabled, Image image) => Run(box, () => { box.Enabled = enabled; box.Image = image; });
    }
}
