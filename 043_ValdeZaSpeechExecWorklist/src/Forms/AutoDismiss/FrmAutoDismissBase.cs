using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.Worklist.Forms.AutoDismiss
{
    /// <summary>A dialog that answers itself when its countdown ends: AutoDismissDialogResult is then its result.</summary>
    internal class FrmAutoDismissBase : FrmBase
    {
        internal DialogResult AutoDismissDialogResult { get; set; } = DialogResult.Cancel;
    }
}
