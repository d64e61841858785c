/*
 * A Label that sets the Graphics to antialiased, grid-fitted text rendering before the base class
 * draws its text.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public class AntialiasedLabel : Label
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            base.OnPaint(e);
        }
    }
}
