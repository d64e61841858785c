/*
 * A dialog for editing the text command tied to a function button, with an optional warning shown
 * above it. The constructor stores the initial command in a field and then binds the text box's
 * Text to DragonCommand, so the user's edits flow back into that field, where the caller can read
 * the trimmed result.
 */
namespace ValdeZa.SpeechExec.UICommon.Forms.Recognition
{
    using ValdeZa.SpeechExec.Common;
    using ValdeZa.SpeechExec.UICommon.Resources;

    public partial class FrmCommandEditor : FrmBase
    {
        #region Fields
        private string _dragonCommand = "";
        #endregion

        #region Constructors and destructors
        public FrmCommandEditor(string command, string warningMessage, string functionButton)
        {
            Trace.LogEnter("FrmCommandEditor", "FrmCommandEditor", "{0}, {1}, {2}", command, warningMessage, functionButton);
            InitializeComponent();

            RestoreSizeInFirstPaint = false;
            this.BackColor = global::SpeechExec.Core.UI.WinForms.Styling.StyleConstants.DefaultWindowBackgroundColor; 

        // set label text with the function button
            this.lblCommand.Text = string.Format(UICommonStrings.WL_SHORTCUT_COMMAND_FOR_SPMIKE_FUNC_BUTTON, functionButton);
        // set the value initially, not as databinding
            _dragonCommand = command;
            // set the textbox value from a databinding
            this.txtCommand.DataBindings.Add("Text", this, "DragonCommand");
            this.lblWarning.Text = warningMessage;
            if (!string.IsNullOrEmpty(warningMessage))
            {
                this.lblWarning.Visible = true;
                this.lblWarning.Text = warningMessage;
            }
            else
            {
                // With no warning, the form shrinks by the label's height, so no empty gap is left
                // where the label would sit.
                this.Height -= lblWarning.Height;
                this.lblWarning.Visible = false;
            }

        }
        #endregion

        #region Public properties

        public string DragonCommand
        {
            // Only the getter trims. The stored value keeps surrounding whitespace, so an
            // all-space entry reads back as empty.
            get { return _dragonCommand.Trim(); }
            set { _dragonCommand = value; }
        }
        #endregion
    }
}
