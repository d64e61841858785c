namespace ValdeZa.SpeechExec.UICommon.Forms.Recognition
{
    partial class FrmDpmDragonTrainingIntro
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDpmDragonTrainingIntro));
            this.lblChooseOption = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblDescription = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.gbProfileInfo = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.lblSource = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblTopic = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblUserName = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblSourceText = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblTopicText = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblUserNameText = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblConnectedDpmText = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblSetUpDpm = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblTrainSource = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.btnSetUpDpm = new Infragistics.Win.Misc.UltraButton();
            this.btnTrainSource = new Infragistics.Win.Misc.UltraButton();
            this.btnCloseForm = new Infragistics.Win.Misc.UltraButton();
            this.lblConnectedDpm = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.pnlConnectedDevice = new Infragistics.Win.Misc.UltraPanel();
            ((System.ComponentModel.ISupportInitialize)(this.gbProfileInfo)).BeginInit();
            this.gbProfileInfo.SuspendLayout();
            this.pnlConnectedDevice.ClientArea.SuspendLayout();
            this.pnlConnectedDevice.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblChooseOption
            // 
            resources.ApplyResources(this.lblChooseOption, "lblChooseOption");
            this.lblChooseOption.Name = "lblChooseOption";
            this.lblChooseOption.StyleLibraryName = "NEWSTYLESET";
            this.lblChooseOption.StyleSetName = "ULTRALABEL";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblDescription.StyleSetName = "ULTRALABEL";
            // 
            // gbProfileInfo
            // 
            resources.ApplyResources(this.gbProfileInfo, "gbProfileInfo");
            this.gbProfileInfo.Controls.Add(this.lblSource);
            this.gbProfileInfo.Controls.Add(this.lblTopic);
            this.gbProfileInfo.Controls.Add(this.lblUserName);
            this.gbProfileInfo.Controls.Add(this.lblSourceText);
            this.gbProfileInfo.Controls.Add(this.lblTopicText);
            this.gbProfileInfo.Controls.Add(this.lblUserNameText);
            this.gbProfileInfo.Name = "gbProfileInfo";
            this.gbProfileInfo.StyleLibraryName = "NEWSTYLESET";
            this.gbProfileInfo.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblSource
            // 
            resources.ApplyResources(this.lblSource, "lblSource");
            this.lblSource.Name = "lblSource";
            this.lblSource.StyleLibraryName = "NEWSTYLESET";
            this.lblSource.StyleSetName = "ULTRALABEL";
            // 
            // lblTopic
            // 
            resources.ApplyResources(this.lblTopic, "lblTopic");
            this.lblTopic.Name = "lblTopic";
            this.lblTopic.StyleLibraryName = "NEWSTYLESET";
            this.lblTopic.StyleSetName = "ULTRALABEL";
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.StyleLibraryName = "NEWSTYLESET";
            this.lblUserName.StyleSetName = "ULTRALABEL";
            // 
            // lblSourceText
            // 
            resources.ApplyResources(this.lblSourceText, "lblSourceText");
            this.lblSourceText.Name = "lblSourceText";
            this.lblSourceText.StyleLibraryName = "NEWSTYLESET";
            this.lblSourceText.StyleSetName = "ULTRALABEL";
            // 
            // lblTopicText
            // 
            resources.ApplyResources(this.lblTopicText, "lblTopicText");
            this.lblTopicText.Name = "lblTopicText";
            this.lblTopicText.StyleLibraryName = "NEWSTYLESET";
            this.lblTopicText.StyleSetName = "ULTRALABEL";
            // 
            // lblUserNameText
            // 
            resources.ApplyResources(this.lblUserNameText, "lblUserNameText");
            this.lblUserNameText.Name = "lblUserNameText";
            this.lblUserNameText.StyleLibraryName = "NEWSTYLESET";
            this.lblUserNameText.StyleSetName = "ULTRALABEL";
            // 
            // lblConnectedDpmText
            // 
            resources.ApplyResources(this.lblConnectedDpmText, "lblConnectedDpmText");
            this.lblConnectedDpmText.Name = "lblConnectedDpmText";
            this.lblConnectedDpmText.StyleLibraryName = "NEWSTYLESET";
            this.lblConnectedDpmText.StyleSetName = "ULTRALABEL";
            // 
            // lblSetUpDpm
            // 
            resources.ApplyResources(this.lblSetUpDpm, "lblSetUpDpm");
            this.lblSetUpDpm.Name = "lblSetUpDpm";
            this.lblSetUpDpm.StyleLibraryName = "NEWSTYLESET";
            this.lblSetUpDpm.StyleSetName = "ULTRALABEL";
            // 
            // lblTrainSource
            // 
            resources.ApplyResources(this.lblTrainSource, "lblTrainSource");
            this.lblTrainSource.Name = "lblTrainSource";
            this.lblTrainSource.StyleLibraryName = "NEWSTYLESET";
            this.lblTrainSource.StyleSetName = "ULTRALABEL";
            // 
            // btnSetUpDpm
            // 
            resources.ApplyResources(this.btnSetUpDpm, "btnSetUpDpm");
            this.btnSetUpDpm.Name = "btnSetUpDpm";
            this.btnSetUpDpm.Click += new System.EventHandler(this.btnSetUpDpm_Click);
            // 
            // btnTrainSource
            // 
            resources.ApplyResources(this.btnTrainSource, "btnTrainSource");
            this.btnTrainSource.Name = "btnTrainSource";
            this.btnTrainSource.Click += new System.EventHandler(this.btnTrainSource_Click);
            // 
            // btnCloseForm
            // 
            resources.ApplyResources(this.btnCloseForm, "btnCloseForm");
            this.btnCloseForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCloseForm.Name = "btnCloseForm";
            // 
            // lblConnectedDpm
            // 
            resources.ApplyResources(this.lblConnectedDpm, "lblConnectedDpm");
            this.lblConnectedDpm.Name = "lblConnectedDpm";
            this.lblConnectedDpm.StyleLibraryName = "NEWSTYLESET";
            this.lblConnectedDpm.StyleSetName = "ULTRALABEL";
            // 
            // pnlConnectedDevice
            // 
            resources.ApplyResources(this.pnlConnectedDevice, "pnlConnectedDevice");
            // 
            // pnlConnectedDevice.ClientArea
            // 
            this.pnlConnectedDevice.ClientArea.Controls.Add(this.lblConnectedDpm);
            this.pnlConnectedDevice.ClientArea.Controls.Add(this.lblConnectedDpmText);
            this.pnlConnectedDevice.Name = "pnlConnectedDevice";
            // 
            // FrmDpmDragonTrainingIntro
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCloseForm;
            this.Controls.Add(this.pnlConnectedDevice);
            this.Controls.Add(this.btnCloseForm);
            this.Controls.Add(this.btnTrainSource);
            this.Controls.Add(this.btnSetUpDpm);
            this.Controls.Add(this.lblTrainSource);
            this.Controls.Add(this.lblSetUpDpm);
            this.Controls.Add(this.gbProfileInfo);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblChooseOption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmDpmDragonTrainingIntro";
            ((System.ComponentModel.ISupportInitialize)(this.gbProfileInfo)).EndInit();
            this.gbProfileInfo.ResumeLayout(false);
            this.gbProfileInfo.PerformLayout();
            this.pnlConnectedDevice.ClientArea.ResumeLayout(false);
            this.pnlConnectedDevice.ClientArea.PerformLayout();
            this.pnlConnectedDevice.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controls.ExecUltraLabelCommonStyle lblChooseOption;
        private Controls.ExecUltraLabelCommonStyle lblDescription;
        private Controls.ExecUltraGroupBoxCommonStyle gbProfileInfo;
        private Controls.ExecUltraLabelCommonStyle lblSourceText;
        private Controls.ExecUltraLabelCommonStyle lblTopicText;
        private Controls.ExecUltraLabelCommonStyle lblUserNameText;
        private Controls.ExecUltraLabelCommonStyle lblConnectedDpmText;
        private Controls.ExecUltraLabelCommonStyle lblSetUpDpm;
        private Controls.ExecUltraLabelCommonStyle lblTrainSource;
        private Infragistics.Win.Misc.UltraButton btnSetUpDpm;
        private Infragistics.Win.Misc.UltraButton btnTrainSource;
        private Infragistics.Win.Misc.UltraButton btnCloseForm;
        private Controls.ExecUltraLabelCommonStyle lblSource;
        private Controls.ExecUltraLabelCommonStyle lblTopic;
        private Controls.ExecUltraLabelCommonStyle lblUserName;
        private Controls.ExecUltraLabelCommonStyle lblConnectedDpm;
        private Infragistics.Win.Misc.UltraPanel pnlConnectedDevice;
    }
}
