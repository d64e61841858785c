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
    }
}
