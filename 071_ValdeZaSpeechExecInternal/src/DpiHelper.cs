using System;
using System.Drawing;

namespace ValdeZa.SpeechExec.Internal
{
    /// <summary>
    /// The display scaling for the start-up banner: 1.0 at 96 DPI.
    /// </summary>
    public static class DpiHelper
    {
        /// <param name="vertical">true for the vertical scale, false for the horizontal one.</param>
        public static float GetScaleFactor(bool vertical)
        {
            try
            {
                using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
                    return (vertical ? graphics.DpiY : graphics.DpiX) / 96f;
            }
            catch (Exception)
            {
                return 1f;
            }
        }
    }
}
