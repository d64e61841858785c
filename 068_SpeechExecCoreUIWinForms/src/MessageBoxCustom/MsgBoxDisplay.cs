/*
 * Shows Windows Forms message boxes for errors and information. Both public methods pass through
 * one private helper that calls MessageBox.Show with an OK button and a fixed icon. A missing
 * caption is filled from a settable default.
 */
using System.Windows.Forms;

namespace SpeechExec.Core.UI.WinForms.MessageBoxCustom
{
    public class MsgBoxDisplay : IMsgBoxDisplay
    {
        /// <summary>
        /// Both defaults start empty, so a null caption gives an empty title bar unless a default
        /// is set.
        /// </summary>
        public MsgBoxDisplay()
        {
            DefaultErrorCaption = "";
            DefaultInfoCaption = "";
        }
        public string DefaultErrorCaption { get; set; }
        public string DefaultInfoCaption { get; set; }
        public DialogResult ShowError(IWin32Window Parent, string Text, string Caption = null, string DetailedMessage = "")
        {
            // Only null falls back to the default. An explicitly empty caption stays empty.
            return ShowMessageBoxInternal(Parent, Text, Caption ?? DefaultErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public DialogResult ShowInfo(IWin32Window Parent, string Text, string Caption = null, string DetailedMessage = "")
        {
            return ShowMessageBoxInternal(Parent, Text, Caption ?? DefaultInfoCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private DialogResult ShowMessageBoxInternal(IWin32Window Parent, string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon)
        {
            return MessageBox.Show(Parent, Text, Caption, Buttons, Icon);
        }
    }
}
