/*
 * Draws an anti-aliased rounded-rectangle outline over a normally painted panel, built from four
 * corner arcs of radius Curvature joined into one closed path. No border is drawn when BorderStyle
 * is None or BorderWidth is not positive. ResizeRedraw makes the whole outline repaint on every
 * resize.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// Panel whose border is drawn with rounded corners (the face of RoundedPanelButton):
    /// Curvature is the corner radius, BorderWidth and BorderColor the pen of the border.
    /// </summary>
    public class RoundedPanel : Panel
    {
        public RoundedPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BorderColor = SystemColors.ControlDark;
        }

        public int Curvature { get; set; }

        public int BorderWidth { get; set; } = 1;

        public Color BorderColor { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BorderStyle == BorderStyle.None || BorderWidth <= 0)
            {
                return;
            }
            // The pen is centred on the path, so insetting by half the width keeps the stroke
            // inside. With BorderWidth 4, the rectangle starts at 2,2 and is 4 pixels smaller,
            // ending at Width-2.
            int inset = BorderWidth / 2;
            Rectangle rect = new Rectangle(inset, inset, Width - BorderWidth, Height - BorderWidth);
            // A Curvature of 0 would give zero-size arcs; the minimum diameter of 1 keeps the
            // corners nearly square.
            int diameter = System.Math.Max(1, 2 * Curvature);
            using (GraphicsPath path = new GraphicsPath())
            using (Pen pen = new Pen(BorderColor, BorderWidth))
            {
                path.AddArc(rect.Left, rect.Top, diameter, diameter, 180, 90);
                path.AddArc(rect.Right - diameter, rect.Top, diameter, diameter, 270, 90);
                path.AddArc(rect.Right - diameter, rect.Bottom - diameter, diameter, diameter, 0, 90);
                path.AddArc(rect.Left, rect.Bottom - diameter, diameter, diameter, 90, 90);
                path.CloseFigure();
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.DrawPath(pen, path);
            }
        }
    }
}
