// Stand-in for Obremex.CommonLib.Image.ImageHelper (maker's library, not available): image scaling and size on System.Drawing.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Obremex.CommonLib.Image
{
    public static class ImageHelper
    {
        public static Bitmap Zoom(System.Drawing.Image src, int width, int height)
        {
            if (width <= 0 && height <= 0)
            {
                width = src.Width;
                height = src.Height;
            }
            else if (width <= 0)
            {
                width = (int)System.Math.Round((double)src.Width * height / src.Height);
            }
            else if (height <= 0)
            {
                height = (int)System.Math.Round((double)src.Height * width / src.Width);
            }
            Bitmap bmp = new Bitmap(System.Math.Max(width, 1), System.Math.Max(height, 1));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.DrawImage(src, new Rectangle(0, 0, bmp.Width, bmp.Height));
            }
            return bmp;
        }

        public static void Zoom(string srcFile, string destFile, int width, int height)
        {
            using (System.Drawing.Image src = System.Drawing.Image.FromFile(srcFile))
            {
                ImageFormat format = src.RawFormat;
                using (Bitmap bmp = Zoom(src, width, height))
                {
                    bmp.Save(destFile, format);
                }
            }
        }

        public static Size getImageSize(string file)
        {
            using (System.Drawing.Image img = System.Drawing.Image.FromFile(file))
            {
                return img.Size;
            }
        }
    }
}
