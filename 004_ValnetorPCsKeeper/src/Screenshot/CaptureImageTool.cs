/*
 * The screenshot tool: a full-screen picture of the screen on which the user drags a rectangle
 * (SelectCursor before, DrawCursor while dragging). Releasing the mouse closes it with OK and Image
 * holding the rectangle; Escape or the right button closes it with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Screenshot
{
    /// <summary>
    /// Setting DialogResult closes this form when it is shown with ShowDialog, so Escape, a right
    /// click and a completed drag each end the dialog at once.
    /// </summary>
    public class CaptureImageTool : Form
    {
        /// <summary>
        /// The primary screen is captured once in the constructor. It is both the picture painted
        /// on every repaint and the source that Image is cut from, and this form disposes it.
        /// </summary>
        private readonly Bitmap _screen;
        /// <summary>
        /// Null while no drag is under way. A press of any button but the right one sets it, and a
        /// release clears it.
        /// </summary>
        private Point? _start;
        private Rectangle _selection;

        public CaptureImageTool()
        {
            Rectangle bounds = Screen.PrimaryScreen.Bounds;
            _screen = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics g = Graphics.FromImage(_screen)) g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = bounds;
            TopMost = true;
            ShowInTaskbar = false;
            DoubleBuffered = true;
            KeyPreview = true;
        }

        public Cursor SelectCursor { get; set; }
        public Cursor DrawCursor { get; set; }
        public Image Image { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Cursor = SelectCursor ?? Cursors.Default;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape) DialogResult = DialogResult.Cancel;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Right) { DialogResult = DialogResult.Cancel; return; }
            _start = e.Location;
            Cursor = DrawCursor ?? Cursors.Cross;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_start == null) return;
            Point s = _start.Value;
            // Builds the rectangle from the smaller and larger coordinates, so dragging up or left
            // also works. For example, a start at (100,80) with the pointer at (40,120) gives left
            // 40, top 80, right 100 and bottom 120, which is a 60x40 rectangle.
            _selection = Rectangle.FromLTRB(Math.Min(s.X, e.X), Math.Min(s.Y, e.Y), Math.Max(s.X, e.X), Math.Max(s.Y, e.Y));
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_start == null) return;
            // Recomputes the selection at the release point itself, because the last move event
            // can come before it.
            OnMouseMove(e);
            // A click without movement gives zero width or height. The form then stays open, and
            // the user can drag again.
            if (_selection.Width > 0 && _selection.Height > 0)
            {
                // Cloning gives Image its own bitmap, so it stays usable after Dispose frees
                // _screen.
                Image = _screen.Clone(_selection, _screen.PixelFormat);
                DialogResult = DialogResult.OK;
            }
            _start = null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(_screen, Point.Empty);
            if (_start != null) e.Graphics.DrawRectangle(Pens.DodgerBlue, _selection);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _screen.Dispose();
            base.Dispose(disposing);
        }
    }
}
