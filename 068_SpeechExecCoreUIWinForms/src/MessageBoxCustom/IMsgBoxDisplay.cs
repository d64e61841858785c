using System.Windows.Forms;

namespace SpeechExec.Core.UI.WinForms.MessageBoxCustom
{
    /// <summary>
    /// Shows error and information messages; the plain message box and the detailed one both stand
    /// behind it.
    /// </summary>
    public interface IMsgBoxDisplay
    {
        string DefaultErrorCaption { get; set; }
        string DefaultInfoCaption { get; set; }
        DialogResult ShowError(IWin32Window Parent, string Text, string Caption = null, string DetailedMessage = "");
        DialogResult ShowInfo(IWin32Window Parent, string Text, string Caption = null, string DetailedMessage = "");
    }
}
