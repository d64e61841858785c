/*
 * Builds a settings page where SpeechKit profile names and speech-recognition language and topic
 * are either predefined or left for the user to choose. GetSettingControlDescriptionList maps the
 * radio buttons, the text editor and the combo box to setting IDs. It also binds each editor's
 * Enabled state to its "use predefined" radio button. TransferSettingsToControls fills the combo
 * from a list setting and selects the stored entry, and TransferSettingsFromControls writes the
 * selected entry's ID back. The language and topic group is hidden when the panel is not for an
 * author.
 */
using System;
using System.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Data;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.UICommon.Resources;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR;

internal class SrSpeechKitProfileSettings : SettingsPanelPageBase
{
    #region Private Members

    /// <summary>
    /// Starts false and becomes true on the first PageSelected call; the shown code only uses it as
    /// that method's guard.
    /// </summary>
    private bool _initialized;

    /// <summary>
    /// Owns toolTipManager, which is created with this container, so disposing the container in
    /// Dispose also disposes the tooltip manager.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private ExecUltraGroupBoxCommonStyle grpSKUserProfileName;
    private ExecUltraLabelCommonStyle lblSKUserProfileNameExplanation;
    private ExecRadioButtonCommonStyle radSKUsePredefinedProfileName;
    private ExecRadioButtonCommonStyle radSKLetUserChooseProfileName;
    private ExecUltraTextEditorCommonStyle txtSKPredefinedProfileName;
    private ExecUltraGroupBoxCommonStyle grpSKSRLanguageAndTopic;
    private ExecUltraLabelCommonStyle lblSKSRLanguageAndTopicExplanation;
    private ExecRadioButtonCommonStyle radSKUsePredefinedLanguageAndTopic;
    private ExecRadioButtonCommonStyle radSKLetUserChooseLanguageAndTopic;
    private ExecComboBoxCommonStyle cmbSKPredefinedLanguageAndTopic;
    /// <summary>
    /// Shown by txtSKPredefinedProfileName_ValueChanged when the profile name is blank.
    /// </summary>
    private System.Windows.Forms.PictureBox picSKProfileNameWarning;
    private ExecToolTipManager toolTipManager;
    private System.Windows.Forms.Label lblSKPredefinedProfileName;

    #endregion

    #region Constructor

    public SrSpeechKitProfileSettings(ISettingsPanel settingsPanel) : base(settingsPanel)
    {
        Trace.LogEnter("SrSpeechKitProfileSettings", "SrSpeechKitProfileSettings");

        InitializeComponent();

        // The tooltip explains the warning icon, which stays hidden until the profile name text is
        // blank.
        toolTipManager.SetUltraToolTip(picSKProfileNameWarning, new UltraToolTipInfo { ToolTipTextFormatted = UICommonStrings.ERROR_SPEECHKIT_PROFILE_NAME_IS_NOT_VALID });

        // Show the language and topic selection only for authors
        if (!settingsPanel.IsAuthor)
        {
            grpSKSRLanguageAndTopic.Visible = false;
        }

        _initialized = false;
    }

    #endregion

    #region SettingsPanelPageBase Overrides

    public override SettingControlDescriptionList GetSettingControlDescriptionList()
    {
        Trace.LogEnter("SrSpeechKitProfileSettings", "GetSettingControlDescriptionList");

        SettingControlDescriptionList descriptionList = new();

        // The two radio buttons of each pair are stored as separate settings; the predefined one
        // is then attached to the show-select description's LockData so the pair is tied together.
        SettingControlDescription descSrSpeechKitShowSelectProfile = descriptionList.AddNew(SettingIDs.SR_SpeechKit_ShowSelectProfile, radSKLetUserChooseProfileName, true, true);
        SettingControlDescription descSrSpeechKitUsePredefinedProfile = descriptionList.AddNew(SettingIDs.SR_SpeechKit_UsePredefinedProfile, radSKUsePredefinedProfileName, true, false);
        descSrSpeechKitShowSelectProfile.LockData.AddRelatedSettingControl(descSrSpeechKitUsePredefinedProfile);

        // Only enable the textbox when the radiobutton is selected as this enabling is not in datamode
        txtSKPredefinedProfileName.DataBindings.Clear();
        // Clearing first matters because WinForms throws if a second binding is added for the same
        // "Enabled" property, which would happen if this list were built again.
        txtSKPredefinedProfileName.DataBindings.Add("Enabled", radSKUsePredefinedProfileName, "Checked");

        // The caption label is registered with the text box's lock data so it follows the text
        // box's lock handling.
        descriptionList.AddNew(SettingIDs.SR_SpeechKit_ProfileName, txtSKPredefinedProfileName, true, true).
            LockData.AddLockRelatedControl(lblSKPredefinedProfileName, false);

        SettingControlDescription descSrSpeechKitShowSelectLangAndTopic = descriptionList.AddNew(SettingIDs.SR_SpeechKit_ShowSelectLanguageAndTopic, radSKLetUserChooseLanguageAndTopic, true, true);
        SettingControlDescription descSrSpeechKitUsePredefinedLangAndTopic = descriptionList.AddNew(SettingIDs.SR_SpeechKit_UsePredefinedLanguageAndTopic, radSKUsePredefinedLanguageAndTopic, true, false);
        descSrSpeechKitShowSelectLangAndTopic.LockData.AddRelatedSettingControl(descSrSpeechKitUsePredefinedLangAndTopic);

        // Only enable the dropdown when the radiobutton is selected as this enabling is not in datamode
        cmbSKPredefinedLanguageAndTopic.DataBindings.Clear();
        cmbSKPredefinedLanguageAndTopic.DataBindings.Add("Enabled", radSKUsePredefinedLanguageAndTopic, "Checked");

        // Unlike the profile name entry, this description passes false as its first flag.
        descriptionList.AddNew(SettingIDs.SR_SpeechKit_LanguageAndTopic, cmbSKPredefinedLanguageAndTopic, false, true);

        return descriptionList;
    }

    public override void TransferSettingsFromControls()
    {
        Trace.LogEnter("SrSpeechKitProfileSettings", "TransferSettingsFromControls");

        // Ensure that the combobox value is correctly reflected in Ini-Settings
        if (cmbSKPredefinedLanguageAndTopic.DataSource != null && cmbSKPredefinedLanguageAndTopic.SelectedItem != null)
        {
            // The stored value is the item's ID as a string, not its display Name; for example,
            // selecting an item with ID "7" stores "7".
            SettingsPanel.SetStringValue(SettingIDs.SR_SpeechKit_LanguageAndTopic, ((SpeechKitLanguageAndTopicCombinedItem)cmbSKPredefinedLanguageAndTopic.SelectedItem).ID.ToString());
        }
    }

    public override void TransferSettingsToControls()
    {
        Trace.LogEnter("SrSpeechKitProfileSettings", "TransferSettingsToControls");

        // First add all possible SpeechKit Language and Topics
        DSSKLanguageAndTopics skLangAndTopics = SpeechKitProfileHelper.LoadSpeechKitLanguageAndTopics(SettingsPanel.GetStringValue(SettingIDs.SR_SpeechKit_LanguageAndTopicsList));
        // When the helper returns null, the combo keeps whatever DataSource it already had, and
        // the save step skips the write if that is still null.
        if (skLangAndTopics != null)
        {
            SpeechKitLanguageAndTopicCombinedItem[] combinedList = SpeechKitProfileHelper.GetSpeechKitLanguageAndTopicsAsCombinedList(skLangAndTopics);
            // DataSource must be set before SelectedItem because the selected item has to belong
            // to the new list. SingleOrDefault throws if two items share the stored ID. When no
            // item matches, the first item is selected, or nothing is selected if the list is
            // empty.
            cmbSKPredefinedLanguageAndTopic.DataSource = combinedList;

            // Now select the corresponding value in Settings
            cmbSKPredefinedLanguageAndTopic.SelectedItem = combinedList.SingleOrDefault(x => x.ID == SettingsPanel.GetStringValue(SettingIDs.SR_SpeechKit_LanguageAndTopic))
                ?? combinedList.FirstOrDefault();
        }
    }

    public override void PageSelected()
    {
        Trace.LogEnter("SrSpeechKitProfileSettings", "PageSelected");

        // Later selections return at once, so any one-time setup placed after the guard runs only
        // on the first selection.
        if (_initialized) return;
        _initialized = true;
    }

    /// <summary>
    /// There is no background work on this page, so only the trace call runs.
    /// </summary>
    public override void CancelAnyRunningTask()
    {
        Trace.LogEnter("SrSpeechKitProfileSettings", "CancelAnyRunningTask");
    }

    #endregion

    #region Private Event Handlers

    /// <summary>
    /// Trim followed by IsNullOrWhiteSpace shows the warning for text made only of spaces, such as
    /// "   ", as well as for empty text.
    /// </summary>
    private void txtSKPredefinedProfileName_ValueChanged(object sender, System.EventArgs e)
    {
        // Warn about an empty profile name
        picSKProfileNameWarning.Visible = string.IsNullOrWhiteSpace(txtSKPredefinedProfileName.Text.Trim());
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Disposes the container's components, including the tooltip manager, before the base control
    /// releases its own resources.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: the combo displays each item's Name with ID as its value, the profile text
    /// box's ValueChanged event is wired to the warning handler, and tooltips stay visible for
    /// 15000 ms.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SrSpeechKitProfileSettings));
        this.grpSKSRLanguageAndTopic = new ExecUltraGroupBoxCommonStyle();
        this.cmbSKPredefinedLanguageAndTopic = new ExecComboBoxCommonStyle();
        this.lblSKSRLanguageAndTopicExplanation = new ExecUltraLabelCommonStyle();
        this.radSKUsePredefinedLanguageAndTopic = new ExecRadioButtonCommonStyle();
        this.radSKLetUserChooseLanguageAndTopic = new ExecRadioButtonCommonStyle();
        this.grpSKUserProfileName = new ExecUltraGroupBoxCommonStyle();
        this.lblSKPredefinedProfileName = new System.Windows.Forms.Label();
        this.picSKProfileNameWarning = new System.Windows.Forms.PictureBox();
        this.txtSKPredefinedProfileName = new ExecUltraTextEditorCommonStyle();
        this.lblSKUserProfileNameExplanation = new ExecUltraLabelCommonStyle();
        this.radSKUsePredefinedProfileName = new ExecRadioButtonCommonStyle();
        this.radSKLetUserChooseProfileName = new ExecRadioButtonCommonStyle();
        this.toolTipManager = new ExecToolTipManager(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.grpSKSRLanguageAndTopic)).BeginInit();
        this.grpSKSRLanguageAndTopic.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grpSKUserProfileName)).BeginInit();
        this.grpSKUserProfileName.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picSKProfileNameWarning)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtSKPredefinedProfileName)).BeginInit();
        this.SuspendLayout();
        // 
        // grpSKSRLanguageAndTopic
        // 
        resources.ApplyResources(this.grpSKSRLanguageAndTopic, "grpSKSRLanguageAndTopic");
        this.grpSKSRLanguageAndTopic.Controls.Add(this.cmbSKPredefinedLanguageAndTopic);
        this.grpSKSRLanguageAndTopic.Controls.Add(this.lblSKSRLanguageAndTopicExplanation);
        this.grpSKSRLanguageAndTopic.Controls.Add(this.radSKUsePredefinedLanguageAndTopic);
        this.grpSKSRLanguageAndTopic.Controls.Add(this.radSKLetUserChooseLanguageAndTopic);
        this.grpSKSRLanguageAndTopic.Name = "grpSKSRLanguageAndTopic";
        this.grpSKSRLanguageAndTopic.StyleLibraryName = "NEWSTYLESET";
        this.grpSKSRLanguageAndTopic.StyleSetName = "ULTRAGRPBOX";
        // 
        // cmbSKPredefinedLanguageAndTopic
        // 
        resources.ApplyResources(this.cmbSKPredefinedLanguageAndTopic, "cmbSKPredefinedLanguageAndTopic");
        this.cmbSKPredefinedLanguageAndTopic.BackColor = System.Drawing.Color.White;
        this.cmbSKPredefinedLanguageAndTopic.DisplayMember = "Name";
        this.cmbSKPredefinedLanguageAndTopic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbSKPredefinedLanguageAndTopic.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        this.cmbSKPredefinedLanguageAndTopic.FormattingEnabled = true;
        this.cmbSKPredefinedLanguageAndTopic.Name = "cmbSKPredefinedLanguageAndTopic";
        this.cmbSKPredefinedLanguageAndTopic.ValueMember = "ID";
        // 
        // lblSKSRLanguageAndTopicExplanation
        // 
        resources.ApplyResources(this.lblSKSRLanguageAndTopicExplanation, "lblSKSRLanguageAndTopicExplanation");
        this.lblSKSRLanguageAndTopicExplanation.Name = "lblSKSRLanguageAndTopicExplanation";
        this.lblSKSRLanguageAndTopicExplanation.StyleLibraryName = "NEWSTYLESET";
        this.lblSKSRLanguageAndTopicExplanation.StyleSetName = "ULTRALABEL";
        // 
        // radSKUsePredefinedLanguageAndTopic
        // 
        resources.ApplyResources(this.radSKUsePredefinedLanguageAndTopic, "radSKUsePredefinedLanguageAndTopic");
        this.radSKUsePredefinedLanguageAndTopic.BackColor = System.Drawing.Color.Transparent;
        this.radSKUsePredefinedLanguageAndTopic.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        this.radSKUsePredefinedLanguageAndTopic.Name = "radSKUsePredefinedLanguageAndTopic";
        this.radSKUsePredefinedLanguageAndTopic.UseVisualStyleBackColor = false;
        // 
        // radSKLetUserChooseLanguageAndTopic
        // 
        resources.ApplyResources(this.radSKLetUserChooseLanguageAndTopic, "radSKLetUserChooseLanguageAndTopic");
        this.radSKLetUserChooseLanguageAndTopic.BackColor = System.Drawing.Color.Transparent;
        this.radSKLetUserChooseLanguageAndTopic.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        this.radSKLetUserChooseLanguageAndTopic.Name = "radSKLetUserChooseLanguageAndTopic";
        this.radSKLetUserChooseLanguageAndTopic.UseVisualStyleBackColor = false;
        // 
        // grpSKUserProfileName
        // 
        resources.ApplyResources(this.grpSKUserProfileName, "grpSKUserProfileName");
        this.grpSKUserProfileName.Controls.Add(this.lblSKPredefinedProfileName);
        this.grpSKUserProfileName.Controls.Add(this.picSKProfileNameWarning);
        this.grpSKUserProfileName.Controls.Add(this.txtSKPredefinedProfileName);
        this.grpSKUserProfileName.Controls.Add(this.lblSKUserProfileNameExplanation);
        this.grpSKUserProfileName.Controls.Add(this.radSKUsePredefinedProfileName);
        this.grpSKUserProfileName.Controls.Add(this.radSKLetUserChooseProfileName);
        this.grpSKUserProfileName.Name = "grpSKUserProfileName";
        this.grpSKUserProfileName.StyleLibraryName = "NEWSTYLESET";
        this.grpSKUserProfileName.StyleSetName = "ULTRAGRPBOX";
        // 
        // lblSKPredefinedProfileName
        // 
        resources.ApplyResources(this.lblSKPredefinedProfileName, "lblSKPredefinedProfileName");
        this.lblSKPredefinedProfileName.Name = "lblSKPredefinedProfileName";
        // 
        // picSKProfileNameWarning
        // 
        resources.ApplyResources(this.picSKProfileNameWarning, "picSKProfileNameWarning");
        this.picSKProfileNameWarning.Image = ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_16x16;
        this.picSKProfileNameWarning.Name = "picSKProfileNameWarning";
        this.picSKProfileNameWarning.TabStop = false;
        // 
        // txtSKPredefinedProfileName
        // 
        resources.ApplyResources(this.txtSKPredefinedProfileName, "txtSKPredefinedProfileName");
        this.txtSKPredefinedProfileName.Name = "txtSKPredefinedProfileName";
        this.txtSKPredefinedProfileName.StyleLibraryName = "NEWSTYLESET";
        this.txtSKPredefinedProfileName.StyleSetName = "ULTRATEXTEDITOR";
        this.txtSKPredefinedProfileName.ValueChanged += new System.EventHandler(this.txtSKPredefinedProfileName_ValueChanged);
        // 
        // lblSKUserProfileNameExplanation
        // 
        resources.ApplyResources(this.lblSKUserProfileNameExplanation, "lblSKUserProfileNameExplanation");
        this.lblSKUserProfileNameExplanation.Name = "lblSKUserProfileNameExplanation";
        this.lblSKUserProfileNameExplanation.StyleLibraryName = "NEWSTYLESET";
        this.lblSKUserProfileNameExplanation.StyleSetName = "ULTRALABEL";
        // 
        // radSKUsePredefinedProfileName
        // 
        resources.ApplyResources(this.radSKUsePredefinedProfileName, "radSKUsePredefinedProfileName");
        this.radSKUsePredefinedProfileName.BackColor = System.Drawing.Color.Transparent;
        this.radSKUsePredefinedProfileName.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        this.radSKUsePredefinedProfileName.Name = "radSKUsePredefinedProfileName";
        this.radSKUsePredefinedProfileName.UseVisualStyleBackColor = false;
        // 
        // radSKLetUserChooseProfileName
        // 
        resources.ApplyResources(this.radSKLetUserChooseProfileName, "radSKLetUserChooseProfileName");
        this.radSKLetUserChooseProfileName.BackColor = System.Drawing.Color.Transparent;
        this.radSKLetUserChooseProfileName.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
        this.radSKLetUserChooseProfileName.Name = "radSKLetUserChooseProfileName";
        this.radSKLetUserChooseProfileName.UseVisualStyleBackColor = false;
        // 
        // toolTipManager
        // 
        this.toolTipManager.AutoPopDelay = 15000;
        this.toolTipManager.ContainingControl = this;
        this.toolTipManager.DisplayStyle = ToolTipDisplayStyle.Office2007;
        this.toolTipManager.MaxLength = 100;
        // 
        // SrSpeechKitProfileSettings
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.grpSKSRLanguageAndTopic);
        this.Controls.Add(this.grpSKUserProfileName);
        this.Name = "SrSpeechKitProfileSettings";
        ((System.ComponentModel.ISupportInitialize)(this.grpSKSRLanguageAndTopic)).EndInit();
        this.grpSKSRLanguageAndTopic.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.grpSKUserProfileName)).EndInit();
        this.grpSKUserProfileName.ResumeLayout(false);
        this.grpSKUserProfileName.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picSKProfileNameWarning)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtSKPredefinedProfileName)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion
}
