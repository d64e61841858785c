using System.Drawing;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// Picks a colour (e.g. the recorder's background while recording) under the given title; Color is
    /// the colour chosen, or the one set before when the dialog is cancelled.
    /// </summary>
    public class FrmColorDialog : System.ComponentModel.Component
    {
        private readonly ColorDialog m_dialog = new ColorDialog { FullOpen = true, AnyColor = true };

        public FrmColorDialog(string title)
        {
            Title = title;
        }

        public string Title { get; }

        public Color Color
        {
            get { return m_dialog.Color; }
            set { m_dialog.Color = value; }
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            Trace.LogEnter("FrmColorDialog", "ShowDialog", "{0}", Title);
            return m_dialog.ShowDialog(owner);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_dialog.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
