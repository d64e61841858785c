#region Using directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;

#endregion Using directives

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
    /// <summary>
    /// This is the UI for the SpeechRecognition page SrAutoSaveSettings.
    /// </summary>
    internal abstract class SrAutoSavePageBase : SettingsPanelPageBase
    {
        #region Members

        private System.ComponentModel.IContainer components;

        #endregion Members

        #region Constructors & Destructor

        public SrAutoSavePageBase(ValdeZa.SpeechExec.UICommon.Interfaces.ISettingsPanel settingsPanel)
            : base(settingsPanel)
        {
            Trace.LogEnter("SrAutoSavePage", "SrAutoSavePage");

            this.InitializeComponent();
        }

        #endregion Constructors & Destructor

        #region Methods

        public override void TransferSettingsFromControls()
        {
            Trace.LogEnter("SrAutoSavePage", "TransferSettingsFromControls");
        }

        public override void TransferSettingsToControls()
        {
            Trace.LogEnter("SrAutoSavePage", "TransferSettingsFromControls");
        }

        public override void PageSelected()
        {
            Trace.LogEnter("SrAutoSavePage", "PageSelected");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SrAutoSavePageBase));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.grbSrAutoSave = new ExecUltraGroupBoxCommonStyle();
            this.lblAutoSavePeriodSeconds = new ExecUltraLabelCommonStyle();
            this.lblAutoSaveStartSeconds = new ExecUltraLabelCommonStyle();
            this.nupdAutoSavePeriod = new ExecUltraNumEditorCommonStyle();
            this.lblAutoSavePeriod = new ExecUltraLabelCommonStyle();
            this.nupdAutoSaveIntervalAfterStart = new ExecUltraNumEditorCommonStyle();
            this.lblAutoSaveIntervalAfterStart = new ExecUltraLabelCommonStyle();
            this.lblExplanation = new ExecUltraLabelCommonStyle();
            ((System.ComponentModel.ISupportInitialize)(this.grbSrAutoSave)).BeginInit();
            this.grbSrAutoSave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupdAutoSavePeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdAutoSaveIntervalAfterStart)).BeginInit();
            this.SuspendLayout();
            // 
            // grbSrAutoSave
            // 
            resources.ApplyResources(this.grbSrAutoSave, "grbSrAutoSave");
            this.grbSrAutoSave.Controls.Add(this.lblAutoSavePeriodSeconds);
            this.grbSrAutoSave.Controls.Add(this.lblAutoSaveStartSeconds);
            this.grbSrAutoSave.Controls.Add(this.nupdAutoSavePeriod);
            this.grbSrAutoSave.Controls.Add(this.lblAutoSavePeriod);
            this.grbSrAutoSave.Controls.Add(this.nupdAutoSaveIntervalAfterStart);
            this.grbSrAutoSave.Controls.Add(this.lblAutoSaveIntervalAfterStart);
            this.grbSrAutoSave.Controls.Add(this.lblExplanation);
            this.grbSrAutoSave.Name = "grbSrAutoSave";
            this.grbSrAutoSave.StyleLibraryName = "NEWSTYLESET";
            this.grbSrAutoSave.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblAutoSavePeriodSeconds
            // 
            resources.ApplyResources(this.lblAutoSavePeriodSeconds, "lblAutoSavePeriodSeconds");
            this.lblAutoSavePeriodSeconds.Name = "lblAutoSavePeriodSeconds";
            this.lblAutoSavePeriodSeconds.StyleLibraryName = "NEWSTYLESET";
            this.lblAutoSavePeriodSeconds.StyleSetName = "ULTRALABEL";
            // 
            // lblAutoSaveStartSeconds
            // 
            resources.ApplyResources(this.lblAutoSaveStartSeconds, "lblAutoSaveStartSeconds");
            this.lblAutoSaveStartSeconds.Name = "lblAutoSaveStartSeconds";
            this.lblAutoSaveStartSeconds.StyleLibraryName = "NEWSTYLESET";
            this.lblAutoSaveStartSeconds.StyleSetName = "ULTRALABEL";
            // 
            // nupdAutoSavePeriod
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "|FontData";
            this.nupdAutoSavePeriod.Appearance = appearance1;
            this.nupdAutoSavePeriod.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.nupdAutoSavePeriod, "nupdAutoSavePeriod");
            this.nupdAutoSavePeriod.MaskInput = "nnnnn";
            this.nupdAutoSavePeriod.MaxValue = 10000;
            this.nupdAutoSavePeriod.MinValue = 2;
            this.nupdAutoSavePeriod.Name = "nupdAutoSavePeriod";
            this.nupdAutoSavePeriod.PromptChar = ' ';
            this.nupdAutoSavePeriod.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.nupdAutoSavePeriod.StyleLibraryName = "NEWSTYLESET";
            this.nupdAutoSavePeriod.StyleSetName = "ULTRANUMEDITOR";
            this.nupdAutoSavePeriod.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            //
            // lblAutoSavePeriod
            // 
            resources.ApplyResources(this.lblAutoSavePeriod, "lblAutoSavePeriod");
            this.lblAutoSavePeriod.Name = "lblAutoSavePeriod";
            this.lblAutoSavePeriod.StyleLibraryName = "NEWSTYLESET";
            this.lblAutoSavePeriod.StyleSetName = "ULTRALABEL";
            // 
            // nupdAutoSaveIntervalAfterStart
            // 
            appearance2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "|FontData";
            this.nupdAutoSaveIntervalAfterStart.Appearance = appearance2;
            this.nupdAutoSaveIntervalAfterStart.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.nupdAutoSaveIntervalAfterStart, "nupdAutoSaveIntervalAfterStart");
            this.nupdAutoSaveIntervalAfterStart.MaskInput = "nnnnn";
            this.nupdAutoSaveIntervalAfterStart.MaxValue = 10000;
            this.nupdAutoSaveIntervalAfterStart.MinValue = 2;
            this.nupdAutoSaveIntervalAfterStart.Name = "nupdAutoSaveIntervalAfterStart";
            this.nupdAutoSaveIntervalAfterStart.PromptChar = ' ';
            this.nupdAutoSaveIntervalAfterStart.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.nupdAutoSaveIntervalAfterStart.StyleLibraryName = "NEWSTYLESET";
            this.nupdAutoSaveIntervalAfterStart.StyleSetName = "ULTRANUMEDITOR";
            this.nupdAutoSaveIntervalAfterStart.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.nupdAutoSaveIntervalAfterStart.Value = 4;
            //
            // lblAutoSaveIntervalAfterStart
            // 
            resources.ApplyResources(this.lblAutoSaveIntervalAfterStart, "lblAutoSaveIntervalAfterStart");
            this.lblAutoSaveIntervalAfterStart.Name = "lblAutoSaveIntervalAfterStart";
            this.lblAutoSaveIntervalAfterStart.StyleLibraryName = "NEWSTYLESET";
            this.lblAutoSaveIntervalAfterStart.StyleSetName = "ULTRALABEL";
            // 
            // lblExplanation
            // 
            resources.ApplyResources(this.lblExplanation, "lblExplanation");
            this.lblExplanation.Name = "lblExplanation";
            this.lblExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblExplanation.StyleSetName = "ULTRALABEL";
            // 
            // SrAutoSavePageBase
            // 
            this.Controls.Add(this.grbSrAutoSave);
            this.Name = "SrAutoSavePageBase";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ((System.ComponentModel.ISupportInitialize)(this.grbSrAutoSave)).EndInit();
            this.grbSrAutoSave.ResumeLayout(false);
            this.grbSrAutoSave.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupdAutoSavePeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdAutoSaveIntervalAfterStart)).EndInit();
            this.ResumeLayout(false);
        }

        protected ExecUltraGroupBoxCommonStyle grbSrAutoSave;
        protected ExecUltraLabelCommonStyle lblExplanation;
        protected ExecUltraNumEditorCommonStyle nupdAutoSavePeriod;
        protected ExecUltraLabelCommonStyle lblAutoSavePeriod;
        protected ExecUltraNumEditorCommonStyle nupdAutoSaveIntervalAfterStart;
        protected ExecUltraLabelCommonStyle lblAutoSaveIntervalAfterStart;
        protected ExecUltraLabelCommonStyle lblAutoSavePeriodSeconds;
        protected ExecUltraLabelCommonStyle lblAutoSaveStartSeconds;
    #endregion

        #endregion Methods
    }
}
