using System.Drawing;

namespace Valnetor.PCsKeeper.Update.Logic
{
    /// <summary>The fill of a 300×3 progress bar: the first px pixels green, the rest clear.</summary>
    public class UploadProgress
    {
        public Image PressImg { get; private set; }

        public UploadProgress(int px)
        {
            var bmp = new Bitmap(300, 3);
            using (Graphics g = Graphics.FromImage(bmp))
            using (var brush = new SolidBrush(Color.FromArgb(0, 165, 89)))
            {
                g.FillRectangle(brush, 0, 0, px, 3);
            }
            PressImg = bmp;
        }
    }
}
