using System.Windows.Forms;

namespace SpeechExec.Core.UI.WinForms.Interfaces
{
    /// <summary>
    /// A window that can give its controls tool tips written as formatted text.
    /// </summary>
    public interface IToolTipProvider
    {
        void SetToolTipFormatted(Control control, string formattedToolTip);
    }
}
