namespace ValdeZa.SpeechExec.UICommon.Forms.Recognition.SpeechKit
{
    using global::SpeechExec.Core.UI;
    using global::SpeechExec.Core.UI.WinForms;
    using global::SpeechExec.Recognition.Common.Data.SpeechKit;
    using global::SpeechExec.Recognition.SpeechMagic.UI;
    using global::SpeechExec.Recognition.UI.Common.Enums;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using ValdeZa.SpeechExec.Common.Utility;
    using ValdeZa.SpeechExec.UICommon.Controls;
    using ValdeZa.SpeechExec.UICommon.Resources;
    using System;
    using System.Linq;
    using System.Windows.Forms;
    public class FrmSpeechKitLogin : FrmBase
    {
        private System.ComponentModel.IContainer components;
        private UltraButton btnStartRecording;
        private UltraButton btnCancel;
        private CheckBox chkDoNotShowAgain;
        private ExecUltraGroupBoxCommonStyle grpSpeechKitUserProfileSettings;
        private ExecComboBoxCommonStyle cmbLanguageAndTopic;
        private ExecComboBoxCommonStyle cmbUser;
        private ExecUltraLabelCommonStyle lblLanguageAndTopic;
        private ExecUltraLabelCommonStyle lblUser;
        private System.Windows.Forms.PictureBox picProfileNameError;
        private System.Windows.Forms.ToolTip ttErrorProvider;
        private Infragistics.Win.Misc.UltraPanel panBottom;
        private System.Windows.Forms.Label lblWarning;

        public FrmSpeechKitLogin(string[] profiles, SpeechKitLanguageAndTopicCombinedItem[] languageAndTopics,
            bool layoutForFinishConfirmationDialog = false, bool showDoNotShowAgainCheckbox = true, EditorType editorType = EditorType.DictationEditor)
        {
            Trace.LogEnter(nameof(FrmSpeechKitLogin), nameof(FrmSpeechKitLogin));

            InitializeComponent();

            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            BackColor = System.Drawing.Color.White;

            cmbUser.DataSource = profiles;
            cmbLanguageAndTopic.DataSource = languageAndTopics;

            ttErrorProvider.SetToolTip(picProfileNameError, UICommonStrings.ERROR_SPEECHKIT_PROFILE_NAME_IS_NOT_VALID);
            picProfileNameError.Visible = false;

            if (layoutForFinishConfirmationDialog)
            {
                Text = UICommonStrings.TITLE_SPEECHKIT_DICTATION_PROPERTIES;

                int widthDelta = this.btnStartRecording.Width - this.btnCancel.Width;

                btnStartRecording.Width = btnCancel.Width;
                btnCancel.Left -= widthDelta;

                btnStartRecording.Text = UICommonStrings.TEXT_OK;

                if (!showDoNotShowAgainCheckbox)
                {
                    chkDoNotShowAgain.Visible = false;
                    Height -= (chkDoNotShowAgain.Height+5);
                }
            }
            else
            {
                lblWarning.Visible = false;
                panBottom.Top -= (lblWarning.Height + 10);
                Height -= (lblWarning.Height + 10);

                if (editorType == EditorType.CorrectEditor)
                {
                    this.Text = UICommonStrings.TITLE_SPEECHKIT_START_CORRECTION;
                    btnStartRecording.Text = UICommonStrings.TEXT_SPEECHKIT_START_CORRECTION;
                }
            }
        }

        public void InitializeDefaultSelection(string user, string languageAndTopic)
        {
            Trace.LogEnter(nameof(FrmSpeechKitLogin), nameof(InitializeDefaultSelection),
                "user = {0}, languageAndTopic = {1}", user, languageAndTopic);

            cmbUser.Text = user ?? String.Empty;

            this.cmbLanguageAndTopic.SelectedItem = ((SpeechKitLanguageAndTopicCombinedItem[])this.cmbLanguageAndTopic.DataSource).SingleOrDefault(x => x.ID == languageAndTopic) ?? SpeechKitProfileHelper.LanguageAndTopicPseudoItem;

            this.SetStartRecordingButtonEnabledState();
        }

        public void InitializeSettingsLockedState(bool userLocked, bool languageAndTopicLocked)
        {
            Trace.LogEnter(nameof(FrmSpeechKitLogin), nameof(InitializeSettingsLockedState));

            this.cmbUser.Enabled = !userLocked;
            this.cmbLanguageAndTopic.Enabled = !languageAndTopicLocked;
        }

        protected override void OnFirstPaint(PaintEventArgs e)
        {
            base.OnFirstPaint(e);

            if (!this.cmbUser.Enabled)
            {
                this.cmbUser.Select(0, 0); // deselect the content in case it's disabled
            }
        }

        private void SetStartRecordingButtonEnabledState()
        {
            Trace.LogEnter(nameof(FrmSpeechKitLogin), nameof(SetStartRecordingButtonEnabledState));

            bool isUserValid = !String.IsNullOrEmpty(cmbUser.Text) /* when the ComboBox is editable, the selected item is not updated immediately, we need to check on the text too */ || !String.IsNullOrEmpty((string)cmbUser.SelectedItem);

            this.picProfileNameError.Visible = !isUserValid;

            if (this.cmbLanguageAndTopic.SelectedItem != null)
            {
                this.btnStartRecording.Enabled = isUserValid &&
                    (string)this.cmbLanguageAndTopic.SelectedValue != SpeechKitProfileHelper.LanguageAndTopicPseudoItem.ID;
            }
        }

        private void cmbUser_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSpeechKitLogin), nameof(cmbUser_TextChanged));

            SetStartRecordingButtonEnabledState();
        }

        private void cmbLanguageAndTopic_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSpeechKitLogin), nameof(cmbLanguageAndTopic_SelectedIndexChanged));

            SetStartRecordingButtonEnabledState();
        }

        public SpeechKitUserProfile SelectedUserProfile
        {
            get { return SpeechKitProfileHelper.CreateSpeechKitUserProfile(this.cmbUser.Text, (string)this.cmbLanguageAndTopic.SelectedValue); }
        }

        public bool DoNotShowAgain
        {
            get { return this.chkDoNotShowAgain.Checked; }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSpeechKitLogin));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.btnStartRecording = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.chkDoNotShowAgain = new System.Windows.Forms.CheckBox();
            this.grpSpeechKitUserProfileSettings = new ExecUltraGroupBoxCommonStyle();
            this.picProfileNameError = new System.Windows.Forms.PictureBox();
            this.cmbLanguageAndTopic = new ExecComboBoxCommonStyle();
            this.cmbUser = new ExecComboBoxCommonStyle();
            this.lblLanguageAndTopic = new ExecUltraLabelCommonStyle();
            this.lblUser = new ExecUltraLabelCommonStyle();
            ttErrorProvider = new System.Windows.Forms.ToolTip(this.components);
            panBottom = new UltraPanel();
            lblWarning = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.grpSpeechKitUserProfileSettings)).BeginInit();
            this.grpSpeechKitUserProfileSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProfileNameError)).BeginInit();
            panBottom.ClientArea.SuspendLayout();
            panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnStartRecording
            // 
            this.btnStartRecording.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnStartRecording, "btnStartRecording");
            this.btnStartRecording.Name = "btnStartRecording";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // chkDoNotShowAgain
            // 
            resources.ApplyResources(this.chkDoNotShowAgain, "chkDoNotShowAgain");
            this.chkDoNotShowAgain.Name = "chkDoNotShowAgain";
            this.chkDoNotShowAgain.UseVisualStyleBackColor = true;
            // 
            // grpSpeechKitUserProfileSettings
            // 
            resources.ApplyResources(this.grpSpeechKitUserProfileSettings, "grpSpeechKitUserProfileSettings");
            this.grpSpeechKitUserProfileSettings.Controls.Add(this.picProfileNameError);
            this.grpSpeechKitUserProfileSettings.Controls.Add(this.cmbLanguageAndTopic);
            this.grpSpeechKitUserProfileSettings.Controls.Add(this.cmbUser);
            this.grpSpeechKitUserProfileSettings.Controls.Add(this.lblLanguageAndTopic);
            this.grpSpeechKitUserProfileSettings.Controls.Add(this.lblUser);
            this.grpSpeechKitUserProfileSettings.Name = "grpSpeechKitUserProfileSettings";
            this.grpSpeechKitUserProfileSettings.StyleLibraryName = "NEWSTYLESET";
            this.grpSpeechKitUserProfileSettings.StyleSetName = "ULTRAGRPBOX";
            // 
            // picProfileNameError
            // 
            resources.ApplyResources(this.picProfileNameError, "picProfileNameError");
            this.picProfileNameError.Name = "picProfileNameError";
            this.picProfileNameError.TabStop = false;
            // 
            // cmbLanguageAndTopic
            // 
            resources.ApplyResources(this.cmbLanguageAndTopic, "cmbLanguageAndTopic");
            this.cmbLanguageAndTopic.BackColor = System.Drawing.Color.White;
            this.cmbLanguageAndTopic.DisplayMember = "Name";
            this.cmbLanguageAndTopic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguageAndTopic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cmbLanguageAndTopic.FormattingEnabled = true;
            this.cmbLanguageAndTopic.Name = "cmbLanguageAndTopic";
            this.cmbLanguageAndTopic.ValueMember = "ID";
            this.cmbLanguageAndTopic.SelectedIndexChanged += new System.EventHandler(this.cmbLanguageAndTopic_SelectedIndexChanged);
            // 
            // cmbUser
            // 
            resources.ApplyResources(this.cmbUser, "cmbUser");
            this.cmbUser.BackColor = System.Drawing.Color.White;
            this.cmbUser.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cmbUser.FormattingEnabled = true;
            this.cmbUser.Name = "cmbUser";
            this.cmbUser.TextChanged += new System.EventHandler(this.cmbUser_TextChanged);
            // 
            // appearance1
            // 
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData|";
            this.lblLanguageAndTopic.Appearance = appearance1;
            resources.ApplyResources(this.lblLanguageAndTopic, "lblLanguageAndTopic");
            this.lblLanguageAndTopic.Name = "lblLanguageAndTopic";
            this.lblLanguageAndTopic.StyleLibraryName = "NEWSTYLESET";
            this.lblLanguageAndTopic.StyleSetName = "ULTRALABEL";
            // 
            // lblUser
            // 
            resources.ApplyResources(this.lblUser, "lblUser");
            this.lblUser.Name = "lblUser";
            this.lblUser.StyleLibraryName = "NEWSTYLESET";
            this.lblUser.StyleSetName = "ULTRALABEL";
            // 
            // panBottom
            // 
            resources.ApplyResources(panBottom, "panBottom");
            // 
            // panBottom.ClientArea
            // 
            panBottom.ClientArea.Controls.Add(this.btnStartRecording);
            panBottom.ClientArea.Controls.Add(this.btnCancel);
            panBottom.ClientArea.Controls.Add(this.chkDoNotShowAgain);
            panBottom.Name = "panBottom";
            // 
            // lblWarning
            // 
            resources.ApplyResources(lblWarning, "lblWarning");
            lblWarning.Name = "lblWarning";
            // 
            // FrmSpeechKitLogin
            // 
            this.AcceptButton = this.btnStartRecording;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(lblWarning);
            this.Controls.Add(panBottom);
            this.Controls.Add(this.grpSpeechKitUserProfileSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmSpeechKitLogin";
            ((System.ComponentModel.ISupportInitialize)(this.grpSpeechKitUserProfileSettings)).EndInit();
            this.grpSpeechKitUserProfileSettings.ResumeLayout(false);
            this.grpSpeechKitUserProfileSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProfileNameError)).EndInit();
            panBottom.ClientArea.ResumeLayout(false);
            panBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
