/*
 * Dialog for choosing the role of a new user (author, transcriptionist or both) and whether the
 * displayed user name is used for dictation. The constructor builds the controls and preselects
 * both choices from its arguments. The caller reads SelectedNewRole and UseDisplayedUserName
 * afterwards. OK and Cancel carry DialogResult values, and the form maps them to Enter and Escape.
 */
namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinToolTip;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
    using ValdeZa.SpeechExec.UICommon.Forms;

    /// <summary>
    /// Form that allows user to select new role for new user.
    /// </summary>
    internal class FrmNewUserRoleSelection : FrmBase
    {
        #region Form-Specific

        /// <summary>
        /// Container that owns toolTipManager, so Dispose releases the tooltip manager along with
        /// it.
        /// </summary>
        private IContainer components;
        private RadioButton radBoth;
        private RadioButton radTranscriptionist;
        private RadioButton radAuthor;
        private Label lblSpecifyRole;
        private Button btnOK;
        private Button btnCancel;
        private UltraGroupBox grpNewUserRole;
        private Panel panUseDisplayedUserName;
        private PictureBox picUseDisplayedUserNameInfo;
        private CheckBox chkUseDisplayedUserName;
        /// <summary>
        /// Bound to the form through ContainingControl. It shows the info icon's text and hides it
        /// after 15000 ms.
        /// </summary>
        private UltraToolTipManager toolTipManager;

        #endregion Form-Specific

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmNewUserRoleSelection"/> class.
        /// Constructor.
        /// </summary>
        /// <param name="initialRole">Preselect this role.</param>
        /// <param name="useDisplayedUserNames">Preselect "Use Displayed Username for Dictation" option.</param>
        internal FrmNewUserRoleSelection(EMFunctionality.enNewUserRole initialRole, Boolean useDisplayedUserNames)
        {
            Trace.LogEnter("FrmNewUserRoleSelection", "FrmNewUserRoleSelection");
            InitializeComponent();

            // In the designer the form stops after building its controls, so no role is checked
            // and no tooltip is attached.
            if (DesignMode)
            {
                return;
            }

            // Preselect the role
            switch (initialRole)
            {
                // The three radio buttons share grpNewUserRole as parent, so checking one clears
                // the others.
                case EMFunctionality.enNewUserRole.AUTH:
                    radAuthor.Checked = true;
                    break;
                case EMFunctionality.enNewUserRole.TRAN:
                    radTranscriptionist.Checked = true;
                    break;
                case EMFunctionality.enNewUserRole.BOTH:
                    radBoth.Checked = true;
                    break;
                // Any enum value not listed above falls back to Author, so one role is checked
                // after construction.
                default:
                    radAuthor.Checked = true;
                    break;
            }

            // Preselect the "Use Displayed Username for Dictation" option
            chkUseDisplayedUserName.Checked = useDisplayedUserNames;

            // Info icon
            toolTipManager.SetUltraToolTip(picUseDisplayedUserNameInfo, new UltraToolTipInfo() { ToolTipText = EMStrings.INFO_TEXT_USE_DISPLAYED_USERNAMES });

            // Focus starts on OK, so pressing Enter accepts the preselected values at once.
            this.ActiveControl = btnOK;
        }

        #endregion Constructor

        #region Overridden Methods
        /// <summary>
        /// Show help.
        /// </summary>
        public override void ShowHelp()
        {
            Trace.LogEnter("FrmNewUserRoleSelection", "ShowHelp");
            // HelpID is assigned before the base call so the base implementation sees this form's
            // value.
            this.HelpID = 8;
            base.ShowHelp();
        }

        #endregion Overridden Methods

        #region Properties

        /// <summary>
        /// Gets selected new role.
        /// </summary>
        internal EMFunctionality.enNewUserRole SelectedNewRole
        {
            get
            {
                // Checks run Author, then Transcriptionist, with Both as the fallback. If no
                // button is checked, as in design mode, the result is BOTH rather than an error.
                if (radAuthor.Checked)
                {
                    return EMFunctionality.enNewUserRole.AUTH;
                }
                else if (radTranscriptionist.Checked)
                {
                    return EMFunctionality.enNewUserRole.TRAN;
                }
                else
                {
                    return EMFunctionality.enNewUserRole.BOTH;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether displayed user name should be used for dictation on client.
        /// </summary>
        internal Boolean UseDisplayedUserName
        {
            get
            {
                // Reflects the checkbox at the moment of reading, which is either the
                // constructor's preset value or the user's change.
                return chkUseDisplayedUserName.Checked;
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Dispose all resources used by object.
        /// </summary>
        /// <param name="disposing">Flag indicating whether object is being disposed.</param>
        protected override void Dispose(Boolean disposing)
        {
            // The container, and with it the tooltip manager, is released only on an explicit
            // Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The base call disposes the form and its child controls after the components
            // container.
            base.Dispose(disposing);
        }
        #endregion Protected Methods

        #region Designer

        /// <summary>
        /// Creates and lays out the controls of the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmNewUserRoleSelection));
            this.radBoth = new RadioButton();
            this.radTranscriptionist = new RadioButton();
            this.radAuthor = new RadioButton();
            this.lblSpecifyRole = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.grpNewUserRole = new UltraGroupBox();
            this.panUseDisplayedUserName = new Panel();
            this.picUseDisplayedUserNameInfo = new PictureBox();
            this.chkUseDisplayedUserName = new CheckBox();
            this.toolTipManager = new UltraToolTipManager(this.components);
            ((ISupportInitialize)this.grpNewUserRole).BeginInit();
            this.grpNewUserRole.SuspendLayout();
            this.panUseDisplayedUserName.SuspendLayout();
            ((ISupportInitialize)this.picUseDisplayedUserNameInfo).BeginInit();
            this.SuspendLayout();

            // radBoth
            resources.ApplyResources(this.radBoth, "radBoth");
            this.radBoth.BackColor = Color.Transparent;
            this.radBoth.Name = "radBoth";
            this.radBoth.TabStop = true;
            this.radBoth.UseVisualStyleBackColor = false;

            // radTranscriptionist
            resources.ApplyResources(this.radTranscriptionist, "radTranscriptionist");
            this.radTranscriptionist.BackColor = Color.Transparent;
            this.radTranscriptionist.Name = "radTranscriptionist";
            this.radTranscriptionist.TabStop = true;
            this.radTranscriptionist.UseVisualStyleBackColor = false;

            // radAuthor
            resources.ApplyResources(this.radAuthor, "radAuthor");
            this.radAuthor.BackColor = Color.Transparent;
            this.radAuthor.Name = "radAuthor";
            this.radAuthor.TabStop = true;
            this.radAuthor.UseVisualStyleBackColor = false;

            // lblSpecifyRole
            resources.ApplyResources(this.lblSpecifyRole, "lblSpecifyRole");
            this.lblSpecifyRole.BackColor = Color.Transparent;
            this.lblSpecifyRole.Name = "lblSpecifyRole";

            // btnOK
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;

            // btnCancel
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;

            // grpNewUserRole
            resources.ApplyResources(this.grpNewUserRole, "grpNewUserRole");
            this.grpNewUserRole.Controls.Add(this.panUseDisplayedUserName);
            this.grpNewUserRole.Controls.Add(this.radBoth);
            this.grpNewUserRole.Controls.Add(this.lblSpecifyRole);
            this.grpNewUserRole.Controls.Add(this.radTranscriptionist);
            this.grpNewUserRole.Controls.Add(this.radAuthor);
            this.grpNewUserRole.HeaderPosition = GroupBoxHeaderPosition.TopInsideBorder;
            this.grpNewUserRole.Name = "grpNewUserRole";
            this.grpNewUserRole.ViewStyle = GroupBoxViewStyle.Office2007;

            // panUseDisplayedUserName
            this.panUseDisplayedUserName.BackColor = Color.Transparent;
            this.panUseDisplayedUserName.Controls.Add(this.picUseDisplayedUserNameInfo);
            this.panUseDisplayedUserName.Controls.Add(this.chkUseDisplayedUserName);
            resources.ApplyResources(this.panUseDisplayedUserName, "panUseDisplayedUserName");
            this.panUseDisplayedUserName.Name = "panUseDisplayedUserName";

            // picUseDisplayedUserNameInfo
            resources.ApplyResources(this.picUseDisplayedUserNameInfo, "picUseDisplayedUserNameInfo");
            this.picUseDisplayedUserNameInfo.Name = "picUseDisplayedUserNameInfo";
            this.picUseDisplayedUserNameInfo.TabStop = false;

            // chkUseDisplayedUserName
            resources.ApplyResources(this.chkUseDisplayedUserName, "chkUseDisplayedUserName");
            this.chkUseDisplayedUserName.Name = "chkUseDisplayedUserName";
            this.chkUseDisplayedUserName.UseVisualStyleBackColor = true;

            // toolTipManager
            this.toolTipManager.AutoPopDelay = 15000;
            this.toolTipManager.ContainingControl = this;
            this.toolTipManager.DisplayStyle = ToolTipDisplayStyle.Office2007;

            // FrmNewUserRoleSelection
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.grpNewUserRole);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "FrmNewUserRoleSelection";
            ((ISupportInitialize)this.grpNewUserRole).EndInit();
            this.grpNewUserRole.ResumeLayout(false);
            this.grpNewUserRole.PerformLayout();
            this.panUseDisplayedUserName.ResumeLayout(false);
            this.panUseDisplayedUserName.PerformLayout();
            ((ISupportInitialize)this.picUseDisplayedUserNameInfo).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Designer
    }
}
