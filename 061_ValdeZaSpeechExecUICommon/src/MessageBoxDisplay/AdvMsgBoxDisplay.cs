using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using SpeechExec.Core.UI.WinForms.MessageBoxCustom;

namespace ValdeZa.SpeechExec.UICommon.MessageBoxDisplay
{
    /// <summary>
    /// Default message box display implementation (to display error or information).
    /// </summary>
    public class AdvMsgBoxDisplay : IMsgBoxDisplay
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdvMsgBoxDisplay"/> class. 
        /// </summary>
        public AdvMsgBoxDisplay()
        {
            // Both captions start empty rather than null, so a caption is never null unless a
            // caller assigns null.
            DefaultErrorCaption = "";
            DefaultInfoCaption = "";
        }

        /// <summary>Gets or sets the default caption for error messages.</summary>
        /// <value>The default caption for error messages.</value>
        public string DefaultErrorCaption { get; set; }

        /// <summary>Gets or sets the default caption for information messages.</summary>
        /// <value>The default caption for information messages.</value>
        public string DefaultInfoCaption { get; set; }

        /// <summary>Displays an error message in a windows message box.</summary>
        /// <param name="Parent">The parent window (message box will be centred against it).</param>
        /// <param name="Text">The message box text.</param>
        /// <param name="Caption">The message box caption</param>
        /// <param name="DetailedMessage">The detailed message which will be shown aside Text.</param>
        /// <returns>Result of showing message box.</returns>
        public DialogResult ShowError(IWin32Window Parent, string Text, string Caption = null, string DetailedMessage = "")
        {
            // A null Caption selects the default error caption, but an explicit empty string is
            // kept and shown as is.
            return ShowMessageBoxInternal(Parent, Text, Caption ?? DefaultErrorCaption, DetailedMessage,
                MessageBoxButtons.OK, MessageBoxIcon.Hand, true);
        }

        /// <summary>Displays an informational message in a windows message box.</summary>
        /// <param name="Parent">The parent window (message box will be centred against it).</param>
        /// <param name="Text">The message box text.</param>
        /// <param name="Caption">The message box caption</param>
        /// <param name="DetailedMessage">The detailed message which will be shown aside Text.</param>
        /// <returns>Result of showing message box.</returns>
        public DialogResult ShowInfo(IWin32Window Parent, string Text, string Caption = null, string DetailedMessage = "")
        {
            // Same caption rule as ShowError, using the default information caption instead.
            return ShowMessageBoxInternal(Parent, Text, Caption ?? DefaultInfoCaption, DetailedMessage,
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
        }

        /// <summary>
        /// Shows the message box internally.
        /// </summary>
        /// <param name="Parent">The parent.</param>
        /// <param name="Text">The text.</param>
        /// <param name="Caption">The caption.</param>
        /// <param name="DetailedMessage">The detailed message.</param>
        /// <param name="Buttons">The buttons.</param>
        /// <param name="Icon">The icon.</param>
        /// <returns>Dialog result.</returns>
        private DialogResult ShowMessageBoxInternal(IWin32Window Parent, string Text, string Caption, string DetailedMessage, MessageBoxButtons Buttons, MessageBoxIcon Icon, bool expandDetails)
        {
            // The form is disposed as soon as the modal dialog closes, so nothing from it may be
            // used after this block.
            using (var frmDetailedMessageBox = new FrmDetailedMessageBox(Caption, Text, DetailedMessage))
            {
                // Errors open with the details section expanded and information messages
                // collapsed, so the detailed text of an error is visible without a click.
                frmDetailedMessageBox.SetDetailsMode(expandDetails);
                // Only Hand maps to the error icon; any other MessageBoxIcon value, including
                // Asterisk from ShowInfo, falls through to the information icon.
                frmDetailedMessageBox.MessageBoxIcon = 
                    Icon == MessageBoxIcon.Hand ? System.Drawing.SystemIcons.Error : System.Drawing.SystemIcons.Information;
                frmDetailedMessageBox.ShowDialog(Parent);
            }

            // The dialog's own result is discarded; callers always receive OK, since both public
            // paths offer only an OK button and the Buttons argument is never passed to the form.
            return DialogResult.OK;
        }
    }
}
