/*
 * Shows a dialog that asks for a replacement name when an exported profile's name collides with an
 * existing one. The caller sets OldProfileName, subscribes to ValidateNewProfileName and shows the
 * form. Pressing OK raises that event with a fresh CancelEventArgs. If a handler sets Cancel, an
 * error icon appears beside the text box and the dialog stays open. Otherwise the result is OK and
 * the caller reads NewProfileName. OK is enabled only while the text box holds at least one
 * character.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Resources;

namespace ValdeZa.SpeechExec.UICommon.Forms.Recognition
{
    /// <summary>
    /// Form for setting a new profile name for a conflicting profile being exported.
    /// </summary>
    public partial class FrmProfileExportRename : FrmBase
    {
        /// <summary>
        /// ValidateNewProfileName event.
        /// Raised when the New Profile name should be validated against existing profiles.
        /// </summary>
        public event CancelEventHandler ValidateNewProfileName;

        /// <summary>
        /// Constructor of the FrmProfileExportRename.
        /// </summary>
        /// <param name="parentForm">Indicate the parent form.</param>
        public FrmProfileExportRename(Form parentForm)
        {
            Trace.LogEnter("FrmProfileExportRename", "FrmProfileExportRename");
            InitializeComponent();
            this.BackColor = System.Drawing.Color.White;
            this.RestorePositionInFirstPaint = false;
            this.RestoreSizeInFirstPaint = false;
            // Without a parent form, the form keeps the icon set up by the designer.
            if (parentForm != null)
            {
                Icon = parentForm.Icon;
            }
            // The text box starts empty, so OK stays disabled until txtNewProfileName_ValueChanged
            // sees text.
            btnOK.Enabled = false;
        }

        /// <summary>
        /// ErrorProvider
        /// </summary>
        public ErrorProvider ErrorProvider
        {
            get { return errorProvider; }
        }

        /// <summary>
        /// OldProfileName
        /// </summary>
        public string OldProfileName
        {
            get
            {
                return lblOldProfileName.Text;
            }
            set
            {
                lblOldProfileName.Text = value;
                // Setting the name also rewrites the collision message, formatting the resource
                // string with the same value.
                lblProfileCollisionDescription.Text = String.Format(UICommonStrings.SR_EXPORT_PROFILE_ALREADY_EXISTS, value);
            }
        }

        /// <summary>
        /// NewProfileName.
        /// </summary>
        public string NewProfileName
        {
            get
            {
                return txtNewProfileName.Text;
            }
        }

        /// <summary>
        /// On Validate New ProfileName.
        /// </summary>
        private void OnValidateNewProfileName(CancelEventArgs args)
        {
            Trace.LogEnter("FrmProfileExportRename", "OnValidateNewProfileName");
            // With no subscriber, args.Cancel stays false, so btnOK_Click accepts any non-empty
            // name.
            if (ValidateNewProfileName != null)
            {
                ValidateNewProfileName(this, args);
            }
        }

        /// <summary>
        /// On btnCancel_Click.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmProfileExportRename", "btnCancel_Click");
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// On btnOK Click.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmProfileExportRename", "btnOK_Click");
            CancelEventArgs args = new CancelEventArgs();
            OnValidateNewProfileName(args);
            if (args.Cancel)
            {
                // The dialog stays open for another try. The icon remains until the box is emptied
                // or a later OK is accepted.
                errorProvider.SetError(txtNewProfileName, UICommonStrings.ERROR_THE_SPECIFIED_PROFILE_NAME_ALREADY_EXISTS);
                errorProvider.SetIconAlignment(txtNewProfileName, ErrorIconAlignment.MiddleLeft);
                errorProvider.SetIconPadding(txtNewProfileName, 5);
            }
            else
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// On FrmProfileExportRename Load.
        /// </summary>
        private void FrmProfileExportRename_Load(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmProfileExportRename", "FrmProfileExportRename_Load");
            // Gives the name box focus on load, so typing goes straight into it.
            txtNewProfileName.Select();
        }

        /// <summary>
        /// On txtNewProfileName_ValueChanged.
        /// </summary>
        private void txtNewProfileName_ValueChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmProfileExportRename", "txtNewProfileName_ValueChanged");
            btnOK.Enabled = (txtNewProfileName.Text.Length > 0);
            // Emptying the box removes the error icon. Changing to other non-empty text leaves it
            // visible until the next OK press.
            if (txtNewProfileName.Text.Length == 0)
            {
                errorProvider.Clear();
            }
        }
    }
}
