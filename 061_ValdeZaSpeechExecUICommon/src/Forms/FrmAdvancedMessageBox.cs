using SpeechExec.Core.UI.WinForms.Forms;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// The results of the training question of FrmAdvancedMessageBox (SettingsPanel's Dragon source creation).
    /// </summary>
    public static class ButtonPressed
    {
        public const int btnClickTrainingNow = 0;
        public const int btnClickTrainingLater = 1;
    }

    /// <summary>
    /// A question with a few large answer buttons, each a caption with a description below it, an
    /// optional "don't show again" box; ShowDialog gives the result value of the answer chosen. It is
    /// the task dialog of SpeechExec.Core.UI.WinForms under the name this assembly's callers use.
    /// </summary>
    public class FrmAdvancedMessageBox : FrmTaskDialog
    {
    }
}
