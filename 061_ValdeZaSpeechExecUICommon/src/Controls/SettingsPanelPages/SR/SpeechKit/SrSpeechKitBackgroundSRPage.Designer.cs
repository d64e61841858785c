using System;
using System.Collections.Generic;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR.SpeechKit
{
    internal class SrSpeechKitBackgroundSRPage : SettingsPanelPageBase
    {
        #region Fields

        private bool srOutputFolderPathIsInvalid;
        private System.ComponentModel.IContainer components;
        private ExecUltraGroupBoxCommonStyle grbSKBackgroundSROutputFolder;
        private ExecUltraLabelCommonStyle lblSKBackgroundSROutputFolderExplanation;
        private ExecCheckBoxCommonStyle chkSKBackgroundSROutputFolderEnabled;
        private ExecUltraLabelCommonStyle lblSKBackgroundSROutputFolder;
        private Infragistics.Win.Misc.UltraButton btnSKBackgroundSROutputFolderBrowse;
        private ExecUltraTextEditorCommonStyle txtSKBackgroundSROutputFolder;
        private Infragistics.Win.Misc.UltraPanel panSKBackgroundSROutputFolder;
        private System.Windows.Forms.ErrorProvider errProvider;
        private ExecToolTipManager toolTipManager;
        private ExecRadioButtonCommonStyle radSKBackgroundSRUseFinishedFolder;
        private ExecRadioButtonCommonStyle radSKBackgroundSRUseCustomFolder;
        private ExecUltraLabelCommonStyle lblSKOutputFolderPath;
        private ExecUltraLabelCommonStyle lblSKUseFinishedFolderWarning;
        
        #endregion

        #region Constructor

        public SrSpeechKitBackgroundSRPage(Interfaces.ISettingsPanel settingsPanel)
            : base(settingsPanel)
        {
            Trace.LogEnter(nameof(SrSpeechKitBackgroundSRPage), nameof(SrSpeechKitBackgroundSRPage));

            this.InitializeComponent();
        }

        #endregion

        #region Overriden Methods
        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnter(nameof(SrSpeechKitBackgroundSRPage), nameof(GetSettingControlDescriptionList));

            SettingControlDescriptionList result = new SettingControlDescriptionList();

            this.panSKBackgroundSROutputFolder.DataBindings.Clear();
            this.panSKBackgroundSROutputFolder.DataBindings.Add("Enabled", this.chkSKBackgroundSROutputFolderEnabled, "Checked");
            result.AddNew(Common.Constants.SettingIDs.SR_SpeechKit_EnableBackgroundSR, this.chkSKBackgroundSROutputFolderEnabled, true, true);

            SettingControlDescription sd = result.AddNew(Common.Constants.SettingIDs.SR_SpeechKit_BackgroundSRUseFinishedFolder, this.radSKBackgroundSRUseFinishedFolder, true, true);
            SettingControlDescription sd2 = result.AddNew(Common.Constants.SettingIDs.SR_SpeechKit_BackgroundSRUseCustomFolder, this.radSKBackgroundSRUseCustomFolder, true, false);
            sd.LockData.AddRelatedSettingControl(sd2);

            this.txtSKBackgroundSROutputFolder.DataBindings.Clear();
            this.txtSKBackgroundSROutputFolder.DataBindings.Add("Enabled", this.radSKBackgroundSRUseCustomFolder, "Checked");
            this.btnSKBackgroundSROutputFolderBrowse.DataBindings.Clear();
            this.btnSKBackgroundSROutputFolderBrowse.DataBindings.Add("Enabled", this.radSKBackgroundSRUseCustomFolder, "Checked");

            SettingControlDescription sd3 = result.AddNew(Common.Constants.SettingIDs.SR_SpeechKit_BackgroundSROutputFolderPath, this.txtSKBackgroundSROutputFolder, true, true);
            sd3.LockData.AddLockRelatedControl(this.lblSKOutputFolderPath, false);
            sd3.LockData.ControlWithLockIconPlacement = this.lblSKOutputFolderPath;

            return result;
        }

        public override void TransferSettingsFromControls()
        {
            Trace.LogEnter(nameof(SrSpeechKitBackgroundSRPage), nameof(TransferSettingsFromControls));
        }

        public override void TransferSettingsToControls()
        {
            Trace.LogEnter(nameof(SrSpeechKitBackgroundSRPage), nameof(TransferSettingsToControls));
            
        }

        public override void PageSelected()
        {
            Trace.LogEnter(nameof(SrSpeechKitBackgroundSRPage), nameof(PageSelected));
        }

        public override System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> ValidateFolderSettings()
        {
            Trace.LogEnter(nameof(SrSpeechKitBackgroundSRPage), nameof(ValidateFolderSettings));

            List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();

            if (this.SettingsPanel.IsAuthor)
            {
                if (this.srOutputFolderPathIsInvalid)
                {
                    result.Add(new KeyValuePair<string, string>(this.grbSKBackgroundSROutputFolder.Text, this.txtSKBackgroundSROutputFolder.Text));
                    this.txtSKBackgroundSROutputFolder.Focus();
                }
            }

            return result;
        }
        #endregion

        #region Event Handlers

        private void btnSKBackgroundSROutputFolderBrowse_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(SrSpeechKitBackgroundSRPage), nameof(btnSKBackgroundSROutputFolderBrowse_Click));

            string folderPath = this.SettingsPanel.BrowseForFolder(this.txtSKBackgroundSROutputFolder.Text);

            if (!string.IsNullOrEmpty(folderPath))
            {
                this.txtSKBackgroundSROutputFolder.Text = folderPath;
                ValidateSpeechKitOutputFolderPath();
            }
        }

        private void txtSKBackgroundSROutputFolder_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(SrSpeechKitBackgroundSRPage), nameof(txtSKBackgroundSROutputFolder_TextChanged));

            ValidateSpeechKitOutputFolderPath();
        }
        private void radSKBackgroundSRUseCustomFolder_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(SrSpeechKitBackgroundSRPage), nameof(radSKBackgroundSRUseCustomFolder_CheckedChanged));

            ToggleSpeechKitOutputFolderWarning();
        }

        private void radSKBackgroundSRUseFinishedFolder_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(SrSpeechKitBackgroundSRPage), nameof(radSKBackgroundSRUseFinishedFolder_CheckedChanged));

            ToggleSpeechKitOutputFolderWarning();
        }

        private void ToggleSpeechKitOutputFolderWarning()
        {
            Trace.LogEnter(nameof(SrSpeechKitBackgroundSRPage), nameof(ToggleSpeechKitOutputFolderWarning));

            if (this.radSKBackgroundSRUseFinishedFolder.Checked)
            {
                this.srOutputFolderPathIsInvalid = false;
                Common.Utility.CommonErrorHelper.ClearErrorProvider(this.errProvider, this.txtSKBackgroundSROutputFolder);
            }
            else if (this.radSKBackgroundSRUseCustomFolder.Checked)
            {
                ValidateSpeechKitOutputFolderPath();
            }
        }

        private void ValidateSpeechKitOutputFolderPath()
        {
            Trace.LogEnter(nameof(SrSpeechKitBackgroundSRPage), nameof(ValidateSpeechKitOutputFolderPath));
            this.srOutputFolderPathIsInvalid = false;
            if ((string.IsNullOrWhiteSpace(this.txtSKBackgroundSROutputFolder.Text)) || (!Common.Utility.DirectoryHelper.validateUNCPath(this.txtSKBackgroundSROutputFolder.Text)))
            {
                this.srOutputFolderPathIsInvalid = true;
            }

            Common.Utility.CommonErrorHelper.ClearErrorProvider(this.errProvider, this.txtSKBackgroundSROutputFolder);
            if (this.srOutputFolderPathIsInvalid)
            {
                Common.Utility.CommonErrorHelper.SetErrorProvider(this.errProvider,
                    this.txtSKBackgroundSROutputFolder,
                    Resources.UICommonStrings.ERROR_DIR_OR_FILE_PATH_IS_INVALID, System.Windows.Forms.ErrorIconAlignment.MiddleLeft, 3);
            }
        }

        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SrSpeechKitBackgroundSRPage));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.grbSKBackgroundSROutputFolder = new ExecUltraGroupBoxCommonStyle();
            this.panSKBackgroundSROutputFolder = new Infragistics.Win.Misc.UltraPanel();
            this.lblSKOutputFolderPath = new ExecUltraLabelCommonStyle();
            this.radSKBackgroundSRUseCustomFolder = new ExecRadioButtonCommonStyle();
            this.radSKBackgroundSRUseFinishedFolder = new ExecRadioButtonCommonStyle();
            this.btnSKBackgroundSROutputFolderBrowse = new Infragistics.Win.Misc.UltraButton();
            this.txtSKBackgroundSROutputFolder = new ExecUltraTextEditorCommonStyle();
            this.lblSKBackgroundSROutputFolder = new ExecUltraLabelCommonStyle();
            this.chkSKBackgroundSROutputFolderEnabled = new ExecCheckBoxCommonStyle();
            this.lblSKBackgroundSROutputFolderExplanation = new ExecUltraLabelCommonStyle();
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTipManager = new ExecToolTipManager(this.components);
            this.lblSKUseFinishedFolderWarning = new ExecUltraLabelCommonStyle();
            ((System.ComponentModel.ISupportInitialize)(this.grbSKBackgroundSROutputFolder)).BeginInit();
            this.grbSKBackgroundSROutputFolder.SuspendLayout();
            this.panSKBackgroundSROutputFolder.ClientArea.SuspendLayout();
            this.panSKBackgroundSROutputFolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSKBackgroundSROutputFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // grbSKBackgroundSROutputFolder
            // 
            resources.ApplyResources(this.grbSKBackgroundSROutputFolder, "grbSKBackgroundSROutputFolder");
            this.grbSKBackgroundSROutputFolder.Controls.Add(this.lblSKUseFinishedFolderWarning);
            this.grbSKBackgroundSROutputFolder.Controls.Add(this.panSKBackgroundSROutputFolder);
            this.grbSKBackgroundSROutputFolder.Controls.Add(this.chkSKBackgroundSROutputFolderEnabled);
            this.grbSKBackgroundSROutputFolder.Controls.Add(this.lblSKBackgroundSROutputFolderExplanation);
            this.grbSKBackgroundSROutputFolder.Name = "grbSKBackgroundSROutputFolder";
            this.grbSKBackgroundSROutputFolder.StyleLibraryName = "NEWSTYLESET";
            this.grbSKBackgroundSROutputFolder.StyleSetName = "ULTRAGRPBOX";
            // 
            // panSKBackgroundSROutputFolder
            // 
            resources.ApplyResources(this.panSKBackgroundSROutputFolder, "panSKBackgroundSROutputFolder");
            // 
            // panSKBackgroundSROutputFolder.ClientArea
            // 
            this.panSKBackgroundSROutputFolder.ClientArea.Controls.Add(this.lblSKOutputFolderPath);
            this.panSKBackgroundSROutputFolder.ClientArea.Controls.Add(this.radSKBackgroundSRUseCustomFolder);
            this.panSKBackgroundSROutputFolder.ClientArea.Controls.Add(this.radSKBackgroundSRUseFinishedFolder);
            this.panSKBackgroundSROutputFolder.ClientArea.Controls.Add(this.btnSKBackgroundSROutputFolderBrowse);
            this.panSKBackgroundSROutputFolder.ClientArea.Controls.Add(this.txtSKBackgroundSROutputFolder);
            this.panSKBackgroundSROutputFolder.ClientArea.Controls.Add(this.lblSKBackgroundSROutputFolder);
            this.panSKBackgroundSROutputFolder.Name = "panSKBackgroundSROutputFolder";
            // 
            // lblSKOutputFolderPath
            // 
            resources.ApplyResources(this.lblSKOutputFolderPath, "lblSKOutputFolderPath");
            this.lblSKOutputFolderPath.Name = "lblSKOutputFolderPath";
            this.lblSKOutputFolderPath.StyleLibraryName = "NEWSTYLESET";
            this.lblSKOutputFolderPath.StyleSetName = "ULTRALABEL";
            // 
            // radSKBackgroundSRUseCustomFolder
            // 
            resources.ApplyResources(this.radSKBackgroundSRUseCustomFolder, "radSKBackgroundSRUseCustomFolder");
            this.radSKBackgroundSRUseCustomFolder.BackColor = System.Drawing.Color.Transparent;
            this.radSKBackgroundSRUseCustomFolder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radSKBackgroundSRUseCustomFolder.Name = "radSKBackgroundSRUseCustomFolder";
            this.radSKBackgroundSRUseCustomFolder.UseVisualStyleBackColor = false;
            this.radSKBackgroundSRUseCustomFolder.CheckedChanged += new System.EventHandler(this.radSKBackgroundSRUseCustomFolder_CheckedChanged);
            // 
            // radSKBackgroundSRUseFinishedFolder
            // 
            resources.ApplyResources(this.radSKBackgroundSRUseFinishedFolder, "radSKBackgroundSRUseFinishedFolder");
            this.radSKBackgroundSRUseFinishedFolder.BackColor = System.Drawing.Color.Transparent;
            this.radSKBackgroundSRUseFinishedFolder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radSKBackgroundSRUseFinishedFolder.Name = "radSKBackgroundSRUseFinishedFolder";
            this.radSKBackgroundSRUseFinishedFolder.UseVisualStyleBackColor = false;
            this.radSKBackgroundSRUseFinishedFolder.CheckedChanged += new System.EventHandler(this.radSKBackgroundSRUseFinishedFolder_CheckedChanged);
            // 
            // btnSKBackgroundSROutputFolderBrowse
            // 
            resources.ApplyResources(this.btnSKBackgroundSROutputFolderBrowse, "btnSKBackgroundSROutputFolderBrowse");
            this.btnSKBackgroundSROutputFolderBrowse.Name = "btnSKBackgroundSROutputFolderBrowse";
            this.btnSKBackgroundSROutputFolderBrowse.Click += new System.EventHandler(this.btnSKBackgroundSROutputFolderBrowse_Click);
            // 
            // txtSKBackgroundSROutputFolder
            // 
            resources.ApplyResources(this.txtSKBackgroundSROutputFolder, "txtSKBackgroundSROutputFolder");
            this.txtSKBackgroundSROutputFolder.Name = "txtSKBackgroundSROutputFolder";
            this.txtSKBackgroundSROutputFolder.StyleLibraryName = "NEWSTYLESET";
            this.txtSKBackgroundSROutputFolder.StyleSetName = "ULTRATEXTEDITOR";
            this.txtSKBackgroundSROutputFolder.TextChanged += new System.EventHandler(this.txtSKBackgroundSROutputFolder_TextChanged);
            // 
            // lblSKBackgroundSROutputFolder
            // 
            resources.ApplyResources(this.lblSKBackgroundSROutputFolder, "lblSKBackgroundSROutputFolder");
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            ((Infragistics.Shared.SubObjectBase)(appearance1)).ForceApplyResources = "FontData|";
            this.lblSKBackgroundSROutputFolder.Appearance = appearance1;
            this.lblSKBackgroundSROutputFolder.Name = "lblSKBackgroundSROutputFolder";
            this.lblSKBackgroundSROutputFolder.StyleLibraryName = "NEWSTYLESET";
            this.lblSKBackgroundSROutputFolder.StyleSetName = "ULTRALABEL";
            // 
            // chkSKBackgroundSROutputFolderEnabled
            // 
            resources.ApplyResources(this.chkSKBackgroundSROutputFolderEnabled, "chkSKBackgroundSROutputFolderEnabled");
            this.chkSKBackgroundSROutputFolderEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkSKBackgroundSROutputFolderEnabled.Name = "chkSKBackgroundSROutputFolderEnabled";
            this.chkSKBackgroundSROutputFolderEnabled.UseVisualStyleBackColor = true;
            // 
            // lblSKBackgroundSROutputFolderExplanation
            // 
            resources.ApplyResources(this.lblSKBackgroundSROutputFolderExplanation, "lblSKBackgroundSROutputFolderExplanation");
            this.lblSKBackgroundSROutputFolderExplanation.Name = "lblSKBackgroundSROutputFolderExplanation";
            this.lblSKBackgroundSROutputFolderExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblSKBackgroundSROutputFolderExplanation.StyleSetName = "ULTRALABEL";
            // 
            // errProvider
            // 
            this.errProvider.BlinkRate = 0;
            this.errProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errProvider.ContainerControl = this;
            // 
            // toolTipManager
            // 
            this.toolTipManager.AutoPopDelay = 15000;
            this.toolTipManager.ContainingControl = this;
            this.toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            this.toolTipManager.MaxLength = 100;
            // 
            // lblSKUseFinishedFolderWarning
            // 
            resources.ApplyResources(this.lblSKUseFinishedFolderWarning, "lblSKUseFinishedFolderWarning");
            this.lblSKUseFinishedFolderWarning.Name = "lblSKUseFinishedFolderWarning";
            this.lblSKUseFinishedFolderWarning.StyleLibraryName = "NEWSTYLESET";
            this.lblSKUseFinishedFolderWarning.StyleSetName = "ULTRALABEL";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grbSKBackgroundSROutputFolder);
            this.Name = "SrSpeechKitBackgroundSRPage";
            ((System.ComponentModel.ISupportInitialize)(this.grbSKBackgroundSROutputFolder)).EndInit();
            this.grbSKBackgroundSROutputFolder.ResumeLayout(false);
            this.panSKBackgroundSROutputFolder.ClientArea.ResumeLayout(false);
            this.panSKBackgroundSROutputFolder.ClientArea.PerformLayout();
            this.panSKBackgroundSROutputFolder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSKBackgroundSROutputFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


    }
}
