using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ValdeZa.SpeechExec.Common.Utility
{
    /// <summary>
    /// Image helpers for the screens: bitmaps scaled by the DPI scale factor.
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// Returns the bitmap scaled by the factor (1.0 gives the bitmap itself).
        /// </summary>
        public static Bitmap ResizeBitmap(Bitmap image, float scaleFactor)
        {
            if (image == null || scaleFactor == 1.0f || scaleFactor <= 0)
            {
                return image;
            }
            int width = Math.Max(1, (int)Math.Round(image.Width * scaleFactor));
            int height = Math.Max(1, (int)Math.Round(image.Height * scaleFactor));
            Bitmap result = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, 0, 0, width, height);
            }
            return result;
        }

        /// <summary>The overlay drawn over the image (e.g. a lock over a tool's icon), in the image's size.</summary>
        public static Bitmap MergeImages(Image image, Image overlay)
        {
            Bitmap result = new Bitmap(image.Width, image.Height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.DrawImage(image, 0, 0, image.Width, image.Height);
                g.DrawImage(overlay, 0, 0, image.Width, image.Height);
            }
            return result;
        }

        /// <summary>The part of the image from (x, y) to its right and bottom edges (an indented icon without its indent).</summary>
        public static Bitmap CutImage(Image image, int x, int y = 0)
        {
            Bitmap result = new Bitmap(Math.Max(1, image.Width - x), Math.Max(1, image.Height - y));
            using (Graphics g = Graphics.FromImage(result))
            {
                g.DrawImage(image, new Rectangle(0, 0, result.Width, result.Height), new Rectangle(x, y, result.Width, result.Height), GraphicsUnit.Pixel);
            }
            return result;
        }

        /// <summary>
        /// The two images side by side (first left), as tall as the taller one; e.g. two lock
        /// icons in one grid cell.
        /// </summary>
        public static Bitmap CombineImages(Image first, Image second)
        {
            Bitmap result = new Bitmap(first.Width + second.Width, Math.Max(first.Height, second.Height));
            using (Graphics g = Graphics.FromImage(result))
            {
                g.DrawImage(first, 0, 0, first.Width, first.Height);
                g.DrawImage(second, first.Width, 0, second.Width, second.Height);
            }
            return result;
        }

        /// <summary>
        /// The icon of an ErrorProvider at the screen's DPI: the icon itself at 96 DPI, above it
        /// one scaled up, taken from the large icon where there is one.
        /// </summary>
        public static Icon ResizeErrorProviderIcon(Icon icon, Icon largeIcon = null)
        {
            float scale;
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                scale = g.DpiX / 96f;
            }
            if (icon == null || scale <= 1.0f)
            {
                return icon;
            }
            int size = (int)Math.Round(icon.Width * scale);
            return new Icon(largeIcon ?? icon, size, size);
        }
    }
}
