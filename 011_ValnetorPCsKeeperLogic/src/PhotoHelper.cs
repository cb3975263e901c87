/*
 * Stretches a bitmap to exactly the requested size, without keeping its aspect ratio, using
 * high-quality bicubic interpolation on a white canvas. Height comes before width in the parameter
 * list. The result is a new bitmap owned by the caller; if anything throws, the input bitmap
 * itself is returned unchanged, so callers cannot tell failure from success.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Valnetor.PCsKeeper.Logic
{
    public class PhotoHelper
    {
        public static Bitmap ZoomImage(Bitmap bitmap, int destHeight, int destWidth)
        {
            try
            {
                System.Drawing.Image sourImage = bitmap;

                //画布
                Bitmap bit = new Bitmap(destWidth, destHeight);
                bit.MakeTransparent(Color.Transparent);
                Graphics g = Graphics.FromImage(bit);
                // Filling the canvas with opaque white means transparent parts of the source show
                // as white in the result.
                g.Clear(Color.FromArgb(255, 255, 255));
                //设置合成图像的呈现质量
                g.CompositingQuality = CompositingQuality.HighQuality;
                //设定平滑模式
                g.SmoothingMode = SmoothingMode.HighQuality;
                //设定内插模式
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                //缩放
                g.DrawImage(sourImage, new Rectangle((destWidth - destWidth) / 2, (destHeight - destHeight) / 2, destWidth, destHeight), 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel);
                g.Dispose();

                return bit;
            }
            catch
            {
                // Returns the same instance that was passed in, not a copy.
                return bitmap;
            }
        }
    }
}
