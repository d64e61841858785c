/*
 * A settings page control that shows four numeric SpeechKit SR server settings in two group boxes:
 * job limits, and job timeouts. GetSettingControlDescriptionList ties each editor to a SettingIDs
 * entry, together with its caption and unit labels, for lock display. When either timeout editor
 * changes, the page recomputes an example: the minimum timeout for a fixed five-minute recording.
 * The transfer and PageSelected overrides only write a trace entry.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.Misc;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.Common.Constants;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR.SpeechKit
{
    /// <summary>
    /// Specialized settings panel page to manage advanced speechkit SR server settings
    /// </summary>
    internal class SrSpeechKitAdvancedSRServerSettings : SettingsPanelPageBase
    {
        #region private members

        //member needed for designer support - do not change existing members
        private System.ComponentModel.IContainer components;
        private ExecUltraGroupBoxCommonStyle grbSrJobSettings;
        private System.Windows.Forms.PictureBox picMaxNumOfSrJobs;
        private ExecUltraLabelCommonStyle lblMaxNumOfSrJobs;
        /// <summary>
        /// The four protected numeric editors are the controls registered against setting IDs in
        /// GetSettingControlDescriptionList. Their ranges are set in InitializeComponent: jobs
        /// 1–50, retries 1–5, timeout factor 110–1000, extra seconds 0–600.
        /// </summary>
        protected ExecUltraNumEditorCommonStyle nupdMaxNumOfSrJobs;
        private ExecUltraLabelCommonStyle lblMaxNumOfRetries;
        protected ExecUltraNumEditorCommonStyle nupdMaxNumOfRetries;
        private ExecUltraGroupBoxCommonStyle grbSrJobTimeout;
        private Infragistics.Win.Misc.UltraPanel panExample2;
        private ExecUltraLabelCommonStyle lblExampleValue;
        private ExecUltraLabelCommonStyle lblExamplePart2Text;
        private ExecUltraLabelCommonStyle lblSeconds;
        private ExecUltraLabelCommonStyle lblPercent;
        private Infragistics.Win.Misc.UltraPanel panExample1;
        private ExecUltraLabelCommonStyle lblExampleTimeoutValues;
        private ExecUltraLabelCommonStyle lblExamplePart1Text;
        private ExecUltraLabelCommonStyle lblExample;
        private ExecUltraLabelCommonStyle lblExtraTimeoutAllowanceSeconds;
        protected ExecUltraNumEditorCommonStyle nupdExtraTimeoutAllowanceSeconds;
        private ExecUltraLabelCommonStyle lblSrJobTimeoutExplanation;
        private ExecUltraLabelCommonStyle lblAudioLengthBasedTimeoutFactor;
        protected ExecUltraNumEditorCommonStyle nupdAudioLengthBasedTimeoutFactor;
        /// <summary>
        /// Created with the components container in InitializeComponent, so it is disposed with
        /// that container in Dispose.
        /// </summary>
        private ExecToolTipManager toolTipManager;

        #endregion

        #region public methods

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="settingsPanel"></param>
        public SrSpeechKitAdvancedSRServerSettings(ISettingsPanel settingsPanel) : base(settingsPanel)
        {
            Trace.LogEnter("SrSpeechKitAdvancedSRServerSettings", "SrSpeechKitAdvancedSRServerSettings");
            this.InitializeComponent();
            // This must run after InitializeComponent, because both toolTipManager and
            // picMaxNumOfSrJobs are only created there. Attaching the tooltip earlier would
            // dereference null fields.
            var infoTooltipForMaximumNumberOfSrJobs = new UltraToolTipInfo
            {
                ToolTipTextFormatted = ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.INFO_MAX_NUMBER_OF_SPEECHKIT_SR_JOBS
            };
            this.toolTipManager.SetUltraToolTip(picMaxNumOfSrJobs, infoTooltipForMaximumNumberOfSrJobs);
        }

        /// <summary>
        /// See base class for details
        /// </summary>
        /// <returns></returns>
        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnter("SrSpeechKitAdvancedSRServerSettings", "GetSettingControlDescriptionList");
            var scdList = new SettingControlDescriptionList();

            // each "add" call will return an instance of a SettingControlDescription which may be used to set additional properties as needed

            // control and setting definition data
            const bool useLockAdornments = true;
            // Both flags are passed unchanged to every AddNew call below, so all four settings get
            // lock adornments and the same server-sync option.
            const bool keepDataInSyncWithServer = true;

            // Each description pairs a setting ID with its editor. The caption label is added as a
            // lock-related control and is also the spot where the lock icon is placed.
            SettingControlDescription maxNumberOfSrJobsDesc = scdList.AddNew(SettingIDs.SR_SpeechKit_SRServerMaxNumberOfJobs, nupdMaxNumOfSrJobs, useLockAdornments, keepDataInSyncWithServer);
            maxNumberOfSrJobsDesc.LockData.AddLockRelatedControl(lblMaxNumOfSrJobs, false);
            maxNumberOfSrJobsDesc.LockData.ControlWithLockIconPlacement = lblMaxNumOfSrJobs;

            SettingControlDescription maxnumberOfRetriesDesc = scdList.AddNew(SettingIDs.SR_SpeechKit_SRServerMaxNumberOfRetries, nupdMaxNumOfRetries, useLockAdornments, keepDataInSyncWithServer);
            maxnumberOfRetriesDesc.LockData.AddLockRelatedControl(lblMaxNumOfRetries, false);
            maxnumberOfRetriesDesc.LockData.ControlWithLockIconPlacement = lblMaxNumOfRetries;

            // Unlike the two job settings, the timeout settings also register their unit label
            // (percent here, seconds below) as lock-related. The unit then follows the editor's
            // lock state.
            SettingControlDescription serverAudioLengthBasedTimeoutDesc = scdList.AddNew(SettingIDs.SR_SpeechKit_SRServerAudioLengthBasedTimeoutFactor, nupdAudioLengthBasedTimeoutFactor, useLockAdornments, keepDataInSyncWithServer);
            serverAudioLengthBasedTimeoutDesc.LockData.AddLockRelatedControl(lblAudioLengthBasedTimeoutFactor, false);
            serverAudioLengthBasedTimeoutDesc.LockData.AddLockRelatedControl(lblPercent, false);
            serverAudioLengthBasedTimeoutDesc.LockData.ControlWithLockIconPlacement = lblAudioLengthBasedTimeoutFactor;

            SettingControlDescription extraTimeoutDesc = scdList.AddNew(SettingIDs.SR_SpeechKit_SRServerExtraTimeoutInSeconds, nupdExtraTimeoutAllowanceSeconds, useLockAdornments, keepDataInSyncWithServer);
            extraTimeoutDesc.LockData.AddLockRelatedControl(lblExtraTimeoutAllowanceSeconds, false);
            extraTimeoutDesc.LockData.AddLockRelatedControl(lblSeconds, false);
            extraTimeoutDesc.LockData.ControlWithLockIconPlacement = lblExtraTimeoutAllowanceSeconds;

            // return all of the descriptions we've created
            return scdList;
        }

        /// <summary>
        /// See base class for details
        /// </summary>
        public override void TransferSettingsFromControls()
        {
            // Only traces. No setting values are read from the controls here.
            Trace.LogEnter("SrSpeechKitAdvancedSRServerSettings", "TransferSettingsFromControls");
        }

        /// <summary>
        /// See base class for details
        /// </summary>
        public override void TransferSettingsToControls()
        {
            // Only traces. No values are written into the editors or example labels here.
            Trace.LogEnter("SrSpeechKitAdvancedSRServerSettings", "TransferSettingsToControls");
        }

        /// <summary>
        /// See base class for details
        /// </summary>
        public override void PageSelected()
        {
            Trace.LogEnter("SrSpeechKitAdvancedSRServerSettings", "PageSelected");
            return;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Wired to ValueChanged in InitializeComponent. Any change to the factor refreshes both
        /// example labels.
        /// </summary>
        private void nupdAudioLengthBasedTimeoutFactor_ValueChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechKitAdvancedSRServerSettings", "nupdAudioLengthBasedTimeoutFactor_ValueChanged");
            this.CalculateExampleTimeoutValues();
        }

        /// <summary>
        /// Wired to ValueChanged in InitializeComponent, like the factor handler. The example
        /// labels keep their designer text until one of these two events fires.
        /// </summary>
        private void nupdExtraTimeoutAllowanceSeconds_ValueChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechKitAdvancedSRServerSettings", "nupdExtraTimeoutAllowanceSeconds_ValueChanged");
            this.CalculateExampleTimeoutValues();
        }

        /// <summary>
        /// calculates example time-out values based on the value of audiolength and the extra allowance.
        /// </summary>
        private void CalculateExampleTimeoutValues()
        {
            Trace.LogEnter("SrSpeechKitAdvancedSRServerSettings", "CalculateExampleTimeoutValues");
            // Sample audio length used for the example. Both editor values are truncated to int.
            // The result is 300 × factor/100 + extra seconds. Example: factor 150 and extra 30
            // give 300 × 1.5 + 30 = 480. The formula label then shows "150% + 30" and the value
            // label shows "08:00" followed by the minutes text and "(480" plus the seconds text.
            // With the editor ranges, results span 330 (110%, 0 s, shown as "05:30") to 3600
            // (1000%, 600 s). Only that top value reaches the ≥ 3600 branch and uses the hh:mm:ss
            // format, shown as "01:00:00".
            const int audioLengthInSeconds = 300; // 5 minutes

            // display the example formula
            this.lblExampleTimeoutValues.Text = $"{(int)this.nupdAudioLengthBasedTimeoutFactor.Value}% + {(int)this.nupdExtraTimeoutAllowanceSeconds.Value}";
            // calculate the minimum timeout the service must comply to.
            double minimumNotificationTimeoutInSeconds = audioLengthInSeconds * ((int)this.nupdAudioLengthBasedTimeoutFactor.Value / 100.0) + (int)this.nupdExtraTimeoutAllowanceSeconds.Value;
            // display the minimum-timeout value
            this.lblExampleValue.Text = TimeSpan.FromSeconds(minimumNotificationTimeoutInSeconds).ToString(minimumNotificationTimeoutInSeconds >= 3600 ? @"hh\:mm\:ss" : @"mm\:ss") + $" {ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.TEXT_MINUTES} ({minimumNotificationTimeoutInSeconds} {ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.TEXT_SECONDS})";
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components, including toolTipManager, are released only on an explicit
            // Dispose, not from a finalizer. The null check covers a control disposed before
            // InitializeComponent created the container.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Always called last, whether or not disposing, so the base control releases its own
            // resources.
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SrSpeechKitAdvancedSRServerSettings));
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.grbSrJobSettings = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.picMaxNumOfSrJobs = new System.Windows.Forms.PictureBox();
            this.lblMaxNumOfSrJobs = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.nupdMaxNumOfSrJobs = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraNumEditorCommonStyle();
            this.lblMaxNumOfRetries = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.nupdMaxNumOfRetries = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraNumEditorCommonStyle();
            this.grbSrJobTimeout = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.panExample2 = new Infragistics.Win.Misc.UltraPanel();
            this.lblExampleValue = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblExamplePart2Text = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblSeconds = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblPercent = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.panExample1 = new Infragistics.Win.Misc.UltraPanel();
            this.lblExampleTimeoutValues = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblExamplePart1Text = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblExample = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblExtraTimeoutAllowanceSeconds = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.nupdExtraTimeoutAllowanceSeconds = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraNumEditorCommonStyle();
            this.lblSrJobTimeoutExplanation = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblAudioLengthBasedTimeoutFactor = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.nupdAudioLengthBasedTimeoutFactor = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraNumEditorCommonStyle();
            this.toolTipManager = new ValdeZa.SpeechExec.UICommon.Controls.ExecToolTipManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grbSrJobSettings)).BeginInit();
            this.grbSrJobSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMaxNumOfSrJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdMaxNumOfSrJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdMaxNumOfRetries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbSrJobTimeout)).BeginInit();
            this.grbSrJobTimeout.SuspendLayout();
            this.panExample2.ClientArea.SuspendLayout();
            this.panExample2.SuspendLayout();
            this.panExample1.ClientArea.SuspendLayout();
            this.panExample1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupdExtraTimeoutAllowanceSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdAudioLengthBasedTimeoutFactor)).BeginInit();
            this.SuspendLayout();
            // 
            // grbSrJobSettings
            // 
            resources.ApplyResources(this.grbSrJobSettings, "grbSrJobSettings");
            this.grbSrJobSettings.Controls.Add(this.picMaxNumOfSrJobs);
            this.grbSrJobSettings.Controls.Add(this.lblMaxNumOfSrJobs);
            this.grbSrJobSettings.Controls.Add(this.nupdMaxNumOfSrJobs);
            this.grbSrJobSettings.Controls.Add(this.lblMaxNumOfRetries);
            this.grbSrJobSettings.Controls.Add(this.nupdMaxNumOfRetries);
            this.grbSrJobSettings.Name = "grbSrJobSettings";
            this.grbSrJobSettings.StyleLibraryName = "NEWSTYLESET";
            this.grbSrJobSettings.StyleSetName = "ULTRAGRPBOX";
            // 
            // picMaxNumOfSrJobs
            // 
            resources.ApplyResources(this.picMaxNumOfSrJobs, "picMaxNumOfSrJobs");
            this.picMaxNumOfSrJobs.Name = "picMaxNumOfSrJobs";
            this.picMaxNumOfSrJobs.TabStop = false;
            // 
            // lblMaxNumOfSrJobs
            // 
            resources.ApplyResources(this.lblMaxNumOfSrJobs, "lblMaxNumOfSrJobs");
            this.lblMaxNumOfSrJobs.Name = "lblMaxNumOfSrJobs";
            this.lblMaxNumOfSrJobs.StyleLibraryName = "NEWSTYLESET";
            this.lblMaxNumOfSrJobs.StyleSetName = "ULTRALABEL";
            // 
            // nupdMaxNumOfSrJobs
            // 
            appearance3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance3, "appearance3");
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            appearance3.ForceApplyResources = "|FontData";
            this.nupdMaxNumOfSrJobs.Appearance = appearance3;
            this.nupdMaxNumOfSrJobs.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.nupdMaxNumOfSrJobs, "nupdMaxNumOfSrJobs");
            this.nupdMaxNumOfSrJobs.MaskInput = "nnnnn";
            this.nupdMaxNumOfSrJobs.MaxValue = 50;
            this.nupdMaxNumOfSrJobs.MinValue = 1;
            this.nupdMaxNumOfSrJobs.Name = "nupdMaxNumOfSrJobs";
            this.nupdMaxNumOfSrJobs.PromptChar = ' ';
            this.nupdMaxNumOfSrJobs.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.nupdMaxNumOfSrJobs.StyleLibraryName = "NEWSTYLESET";
            this.nupdMaxNumOfSrJobs.StyleSetName = "ULTRANUMEDITOR";
            this.nupdMaxNumOfSrJobs.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            // 
            // lblMaxNumOfRetries
            // 
            resources.ApplyResources(this.lblMaxNumOfRetries, "lblMaxNumOfRetries");
            this.lblMaxNumOfRetries.Name = "lblMaxNumOfRetries";
            this.lblMaxNumOfRetries.StyleLibraryName = "NEWSTYLESET";
            this.lblMaxNumOfRetries.StyleSetName = "ULTRALABEL";
            // 
            // nupdMaxNumOfRetries
            // 
            appearance7.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance7, "appearance7");
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            appearance7.ForceApplyResources = "|FontData";
            this.nupdMaxNumOfRetries.Appearance = appearance7;
            this.nupdMaxNumOfRetries.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.nupdMaxNumOfRetries, "nupdMaxNumOfRetries");
            this.nupdMaxNumOfRetries.MaskInput = "nnnnn";
            this.nupdMaxNumOfRetries.MaxValue = 5;
            this.nupdMaxNumOfRetries.MinValue = 1;
            this.nupdMaxNumOfRetries.Name = "nupdMaxNumOfRetries";
            this.nupdMaxNumOfRetries.PromptChar = ' ';
            this.nupdMaxNumOfRetries.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.nupdMaxNumOfRetries.StyleLibraryName = "NEWSTYLESET";
            this.nupdMaxNumOfRetries.StyleSetName = "ULTRANUMEDITOR";
            this.nupdMaxNumOfRetries.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            // 
            // grbSrJobTimeout
            // 
            resources.ApplyResources(this.grbSrJobTimeout, "grbSrJobTimeout");
            this.grbSrJobTimeout.Controls.Add(this.panExample2);
            this.grbSrJobTimeout.Controls.Add(this.lblSeconds);
            this.grbSrJobTimeout.Controls.Add(this.lblPercent);
            this.grbSrJobTimeout.Controls.Add(this.panExample1);
            this.grbSrJobTimeout.Controls.Add(this.lblExample);
            this.grbSrJobTimeout.Controls.Add(this.lblExtraTimeoutAllowanceSeconds);
            this.grbSrJobTimeout.Controls.Add(this.nupdExtraTimeoutAllowanceSeconds);
            this.grbSrJobTimeout.Controls.Add(this.lblSrJobTimeoutExplanation);
            this.grbSrJobTimeout.Controls.Add(this.lblAudioLengthBasedTimeoutFactor);
            this.grbSrJobTimeout.Controls.Add(this.nupdAudioLengthBasedTimeoutFactor);
            this.grbSrJobTimeout.Name = "grbSrJobTimeout";
            this.grbSrJobTimeout.StyleLibraryName = "NEWSTYLESET";
            this.grbSrJobTimeout.StyleSetName = "ULTRAGRPBOX";
            // 
            // panExample2
            // 
            resources.ApplyResources(this.panExample2, "panExample2");
            // 
            // panExample2.ClientArea
            // 
            this.panExample2.ClientArea.Controls.Add(this.lblExampleValue);
            this.panExample2.ClientArea.Controls.Add(this.lblExamplePart2Text);
            this.panExample2.Name = "panExample2";
            // 
            // lblExampleValue
            // 
            resources.ApplyResources(this.lblExampleValue, "lblExampleValue");
            this.lblExampleValue.Name = "lblExampleValue";
            this.lblExampleValue.StyleLibraryName = "NEWSTYLESET";
            this.lblExampleValue.StyleSetName = "ULTRALABEL";
            // 
            // lblExamplePart2Text
            // 
            resources.ApplyResources(this.lblExamplePart2Text, "lblExamplePart2Text");
            this.lblExamplePart2Text.Name = "lblExamplePart2Text";
            this.lblExamplePart2Text.Padding = new System.Drawing.Size(5, 0);
            this.lblExamplePart2Text.StyleLibraryName = "NEWSTYLESET";
            this.lblExamplePart2Text.StyleSetName = "ULTRALABEL";
            // 
            // lblSeconds
            // 
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "FontData|";
            this.lblSeconds.Appearance = appearance2;
            resources.ApplyResources(this.lblSeconds, "lblSeconds");
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.StyleLibraryName = "NEWSTYLESET";
            this.lblSeconds.StyleSetName = "ULTRALABEL";
            // 
            // lblPercent
            // 
            resources.ApplyResources(appearance11, "appearance11");
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            appearance11.ForceApplyResources = "FontData|";
            this.lblPercent.Appearance = appearance11;
            resources.ApplyResources(this.lblPercent, "lblPercent");
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.StyleLibraryName = "NEWSTYLESET";
            this.lblPercent.StyleSetName = "ULTRALABEL";
            // 
            // panExample1
            // 
            resources.ApplyResources(this.panExample1, "panExample1");
            // 
            // panExample1.ClientArea
            // 
            this.panExample1.ClientArea.Controls.Add(this.lblExampleTimeoutValues);
            this.panExample1.ClientArea.Controls.Add(this.lblExamplePart1Text);
            this.panExample1.Name = "panExample1";
            // 
            // lblExampleTimeoutValues
            // 
            resources.ApplyResources(this.lblExampleTimeoutValues, "lblExampleTimeoutValues");
            this.lblExampleTimeoutValues.Name = "lblExampleTimeoutValues";
            this.lblExampleTimeoutValues.StyleLibraryName = "NEWSTYLESET";
            this.lblExampleTimeoutValues.StyleSetName = "ULTRALABEL";
            // 
            // lblExamplePart1Text
            // 
            resources.ApplyResources(this.lblExamplePart1Text, "lblExamplePart1Text");
            this.lblExamplePart1Text.Name = "lblExamplePart1Text";
            this.lblExamplePart1Text.StyleLibraryName = "NEWSTYLESET";
            this.lblExamplePart1Text.StyleSetName = "ULTRALABEL";
            // 
            // lblExample
            // 
            resources.ApplyResources(this.lblExample, "lblExample");
            this.lblExample.Name = "lblExample";
            this.lblExample.StyleLibraryName = "NEWSTYLESET";
            this.lblExample.StyleSetName = "ULTRALABEL";
            // 
            // lblExtraTimeoutAllowanceSeconds
            // 
            resources.ApplyResources(this.lblExtraTimeoutAllowanceSeconds, "lblExtraTimeoutAllowanceSeconds");
            this.lblExtraTimeoutAllowanceSeconds.Name = "lblExtraTimeoutAllowanceSeconds";
            this.lblExtraTimeoutAllowanceSeconds.StyleLibraryName = "NEWSTYLESET";
            this.lblExtraTimeoutAllowanceSeconds.StyleSetName = "ULTRALABEL";
            // 
            // nupdExtraTimeoutAllowanceSeconds
            // 
            appearance28.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance28, "appearance28");
            resources.ApplyResources(appearance28.FontData, "appearance28.FontData");
            appearance28.ForceApplyResources = "|FontData";
            this.nupdExtraTimeoutAllowanceSeconds.Appearance = appearance28;
            this.nupdExtraTimeoutAllowanceSeconds.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.nupdExtraTimeoutAllowanceSeconds, "nupdExtraTimeoutAllowanceSeconds");
            this.nupdExtraTimeoutAllowanceSeconds.MaskInput = "nnnnn";
            this.nupdExtraTimeoutAllowanceSeconds.MaxValue = 600;
            this.nupdExtraTimeoutAllowanceSeconds.MinValue = 0;
            this.nupdExtraTimeoutAllowanceSeconds.Name = "nupdExtraTimeoutAllowanceSeconds";
            this.nupdExtraTimeoutAllowanceSeconds.PromptChar = ' ';
            this.nupdExtraTimeoutAllowanceSeconds.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.nupdExtraTimeoutAllowanceSeconds.StyleLibraryName = "NEWSTYLESET";
            this.nupdExtraTimeoutAllowanceSeconds.StyleSetName = "ULTRANUMEDITOR";
            this.nupdExtraTimeoutAllowanceSeconds.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.nupdExtraTimeoutAllowanceSeconds.ValueChanged += new System.EventHandler(this.nupdExtraTimeoutAllowanceSeconds_ValueChanged);
            // 
            // lblSrJobTimeoutExplanation
            // 
            resources.ApplyResources(this.lblSrJobTimeoutExplanation, "lblSrJobTimeoutExplanation");
            this.lblSrJobTimeoutExplanation.Name = "lblSrJobTimeoutExplanation";
            this.lblSrJobTimeoutExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblSrJobTimeoutExplanation.StyleSetName = "ULTRALABEL";
            // 
            // lblAudioLengthBasedTimeoutFactor
            // 
            resources.ApplyResources(this.lblAudioLengthBasedTimeoutFactor, "lblAudioLengthBasedTimeoutFactor");
            this.lblAudioLengthBasedTimeoutFactor.Name = "lblAudioLengthBasedTimeoutFactor";
            this.lblAudioLengthBasedTimeoutFactor.StyleLibraryName = "NEWSTYLESET";
            this.lblAudioLengthBasedTimeoutFactor.StyleSetName = "ULTRALABEL";
            // 
            // nupdAudioLengthBasedTimeoutFactor
            // 
            appearance5.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance5, "appearance5");
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            appearance5.ForceApplyResources = "|FontData";
            this.nupdAudioLengthBasedTimeoutFactor.Appearance = appearance5;
            this.nupdAudioLengthBasedTimeoutFactor.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.nupdAudioLengthBasedTimeoutFactor, "nupdAudioLengthBasedTimeoutFactor");
            this.nupdAudioLengthBasedTimeoutFactor.MaskInput = "nnnnn";
            this.nupdAudioLengthBasedTimeoutFactor.MaxValue = 1000;
            this.nupdAudioLengthBasedTimeoutFactor.MinValue = 110;
            this.nupdAudioLengthBasedTimeoutFactor.Name = "nupdAudioLengthBasedTimeoutFactor";
            this.nupdAudioLengthBasedTimeoutFactor.PromptChar = ' ';
            this.nupdAudioLengthBasedTimeoutFactor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.nupdAudioLengthBasedTimeoutFactor.StyleLibraryName = "NEWSTYLESET";
            this.nupdAudioLengthBasedTimeoutFactor.StyleSetName = "ULTRANUMEDITOR";
            this.nupdAudioLengthBasedTimeoutFactor.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.nupdAudioLengthBasedTimeoutFactor.ValueChanged += new System.EventHandler(this.nupdAudioLengthBasedTimeoutFactor_ValueChanged);
            // 
            // toolTipManager
            // 
            this.toolTipManager.AutoPopDelay = 15000;
            this.toolTipManager.ContainingControl = this;
            this.toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            this.toolTipManager.MaxLength = 100;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grbSrJobSettings);
            this.Controls.Add(this.grbSrJobTimeout);
            this.Name = "SrSpeechKitAdvancedSRServerSettings";
            ((System.ComponentModel.ISupportInitialize)(this.grbSrJobSettings)).EndInit();
            this.grbSrJobSettings.ResumeLayout(false);
            this.grbSrJobSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMaxNumOfSrJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdMaxNumOfSrJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdMaxNumOfRetries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbSrJobTimeout)).EndInit();
            this.grbSrJobTimeout.ResumeLayout(false);
            this.grbSrJobTimeout.PerformLayout();
            this.panExample2.ClientArea.ResumeLayout(false);
            this.panExample2.ClientArea.PerformLayout();
            this.panExample2.ResumeLayout(false);
            this.panExample1.ClientArea.ResumeLayout(false);
            this.panExample1.ClientArea.PerformLayout();
            this.panExample1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nupdExtraTimeoutAllowanceSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdAudioLengthBasedTimeoutFactor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code
    }
}
