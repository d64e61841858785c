namespace ValdeZa.SpeechExec.UICommon.Forms.Recognition.SpeechKit
{
    partial class FrmLanguageAndTopicEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLanguageAndTopicEditor));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.cmbLanguageCode = new ValdeZa.SpeechExec.UICommon.Controls.ExecComboBoxCommonStyle();
            this.lblLanguageName = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblLanguageCode = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.txtLanguageName = new ValdeZa.SpeechExec.UICommon.Controls.TextBoxWithWatermark();
            this.txtTopicName = new ValdeZa.SpeechExec.UICommon.Controls.TextBoxWithWatermark();
            this.lblTopicName = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblTopicID = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.btnSave = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.txtShortKeyword = new ValdeZa.SpeechExec.UICommon.Controls.TextBoxWithWatermark();
            this.lblShortKeyword = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.chkUseDefaultForSRServer = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.cmbTopicID = new global::SpeechExec.Core.UI.WinForms.Controls.GroupedComboBox();
            this.lnkGenerateShortKeyword = new System.Windows.Forms.LinkLabel();
            this.lblShortKeywordExplanation = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.txtLanguageName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTopicName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShortKeyword)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbLanguageCode
            // 
            this.cmbLanguageCode.BackColor = System.Drawing.Color.White;
            this.cmbLanguageCode.DisplayMember = "Code";
            this.cmbLanguageCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cmbLanguageCode.FormattingEnabled = true;
            resources.ApplyResources(this.cmbLanguageCode, "cmbLanguageCode");
            this.cmbLanguageCode.Name = "cmbLanguageCode";
            this.cmbLanguageCode.TextChanged += new System.EventHandler(this.cmbLanguageCode_TextChanged);
            // 
            // lblLanguageName
            // 
            resources.ApplyResources(this.lblLanguageName, "lblLanguageName");
            this.lblLanguageName.Name = "lblLanguageName";
            this.lblLanguageName.StyleLibraryName = "NEWSTYLESET";
            this.lblLanguageName.StyleSetName = "ULTRALABEL";
            // 
            // lblLanguageCode
            // 
            resources.ApplyResources(this.lblLanguageCode, "lblLanguageCode");
            this.lblLanguageCode.Name = "lblLanguageCode";
            this.lblLanguageCode.StyleLibraryName = "NEWSTYLESET";
            this.lblLanguageCode.StyleSetName = "ULTRALABEL";
            // 
            // txtLanguageName
            // 
            this.txtLanguageName.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            resources.ApplyResources(this.txtLanguageName, "txtLanguageName");
            this.txtLanguageName.Name = "txtLanguageName";
            this.txtLanguageName.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.txtLanguageName.WaterMarkText = null;
            this.txtLanguageName.TextChanged += new System.EventHandler(this.txtLanguageName_TextChanged);
            // 
            // txtTopicName
            // 
            this.txtTopicName.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            resources.ApplyResources(this.txtTopicName, "txtTopicName");
            this.txtTopicName.Name = "txtTopicName";
            this.txtTopicName.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.txtTopicName.WaterMarkText = null;
            this.txtTopicName.TextChanged += new System.EventHandler(this.txtTopicName_TextChanged);
            // 
            // lblTopicName
            // 
            resources.ApplyResources(this.lblTopicName, "lblTopicName");
            this.lblTopicName.Name = "lblTopicName";
            this.lblTopicName.StyleLibraryName = "NEWSTYLESET";
            this.lblTopicName.StyleSetName = "ULTRALABEL";
            // 
            // lblTopicID
            // 
            resources.ApplyResources(this.lblTopicID, "lblTopicID");
            this.lblTopicID.Name = "lblTopicID";
            this.lblTopicID.StyleLibraryName = "NEWSTYLESET";
            this.lblTopicID.StyleSetName = "ULTRALABEL";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // txtShortKeyword
            // 
            this.txtShortKeyword.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            resources.ApplyResources(this.txtShortKeyword, "txtShortKeyword");
            this.txtShortKeyword.MaxLength = 30;
            this.txtShortKeyword.Name = "txtShortKeyword";
            this.txtShortKeyword.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.txtShortKeyword.WaterMarkText = null;
            this.txtShortKeyword.TextChanged += new System.EventHandler(this.txtShortKeyword_TextChanged);
            // 
            // lblShortKeyword
            // 
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData|";
            this.lblShortKeyword.Appearance = appearance1;
            resources.ApplyResources(this.lblShortKeyword, "lblShortKeyword");
            this.lblShortKeyword.Name = "lblShortKeyword";
            this.lblShortKeyword.StyleLibraryName = "NEWSTYLESET";
            this.lblShortKeyword.StyleSetName = "ULTRALABEL";
            // 
            // chkUseDefaultForSRServer
            // 
            resources.ApplyResources(this.chkUseDefaultForSRServer, "chkUseDefaultForSRServer");
            this.chkUseDefaultForSRServer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkUseDefaultForSRServer.Name = "chkUseDefaultForSRServer";
            this.chkUseDefaultForSRServer.UseVisualStyleBackColor = true;
            this.chkUseDefaultForSRServer.CheckedChanged += new System.EventHandler(this.chkUseDefaultForSRServer_CheckedChanged);
            // 
            // cmbTopicID
            // 
            this.cmbTopicID.BackColor = System.Drawing.Color.White;
            this.cmbTopicID.DataSource = null;
            this.cmbTopicID.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cmbTopicID.FormattingEnabled = true;
            resources.ApplyResources(this.cmbTopicID, "cmbTopicID");
            this.cmbTopicID.Name = "cmbTopicID";
            this.cmbTopicID.TextChanged += new System.EventHandler(this.cmbTopicID_TextChanged);
            // 
            // lnkGenerateShortKeyword
            // 
            resources.ApplyResources(this.lnkGenerateShortKeyword, "lnkGenerateShortKeyword");
            this.lnkGenerateShortKeyword.Name = "lnkGenerateShortKeyword";
            this.lnkGenerateShortKeyword.TabStop = true;
            this.lnkGenerateShortKeyword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGenerateShortKeyword_LinkClicked);
            // 
            // lblShortKeywordExplanation
            // 
            resources.ApplyResources(this.lblShortKeywordExplanation, "lblShortKeywordExplanation");
            this.lblShortKeywordExplanation.Name = "lblShortKeywordExplanation";
            this.lblShortKeywordExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblShortKeywordExplanation.StyleSetName = "ULTRAFORMATTEDLINKLABEL";
            this.lblShortKeywordExplanation.TabStop = true;
            // 
            // FrmLanguageAndTopicEditor
            // 
            this.AcceptButton = this.btnSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblShortKeywordExplanation);
            this.Controls.Add(this.lnkGenerateShortKeyword);
            this.Controls.Add(this.cmbTopicID);
            this.Controls.Add(this.chkUseDefaultForSRServer);
            this.Controls.Add(this.txtShortKeyword);
            this.Controls.Add(this.lblShortKeyword);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtTopicName);
            this.Controls.Add(this.lblTopicName);
            this.Controls.Add(this.lblTopicID);
            this.Controls.Add(this.txtLanguageName);
            this.Controls.Add(this.cmbLanguageCode);
            this.Controls.Add(this.lblLanguageName);
            this.Controls.Add(this.lblLanguageCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmLanguageAndTopicEditor";
            ((System.ComponentModel.ISupportInitialize)(this.txtLanguageName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTopicName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShortKeyword)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ValdeZa.SpeechExec.UICommon.Controls.ExecComboBoxCommonStyle cmbLanguageCode;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblLanguageName;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblLanguageCode;
        private ValdeZa.SpeechExec.UICommon.Controls.TextBoxWithWatermark txtLanguageName;
        private ValdeZa.SpeechExec.UICommon.Controls.TextBoxWithWatermark txtTopicName;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblTopicName;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblTopicID;
        private Infragistics.Win.Misc.UltraButton btnSave;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private ValdeZa.SpeechExec.UICommon.Controls.TextBoxWithWatermark txtShortKeyword;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblShortKeyword;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle chkUseDefaultForSRServer;
        private global::SpeechExec.Core.UI.WinForms.Controls.GroupedComboBox cmbTopicID;
        private System.Windows.Forms.LinkLabel lnkGenerateShortKeyword;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel lblShortKeywordExplanation;
    }
}
