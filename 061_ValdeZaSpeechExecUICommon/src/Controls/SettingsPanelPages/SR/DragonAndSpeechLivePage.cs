/*
 * Presents the Dragon and SpeechLive speech-recognition settings page and moves values between its
 * controls and the settings store behind SettingsPanel. TransferSettingsToControls reads integer
 * codes and a "PropertyName;PropertyValue" filter string into radio buttons, the criteria combo
 * and the text box, and TransferSettingsFromControls writes the same settings back in the same
 * encoding. The _srCriteriaMapping list, filled in the constructor, translates between stored
 * property names and the display names in the combo, so it must exist before either transfer runs.
 * GetSettingControlDescriptionList binds the checkbox setting and ties panel enablement to the
 * checkbox and the filtered-queue radio button. SetPageDisabled and SetPageEnabled switch the
 * warning and error icons and the top-level checkbox on and off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolTip;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.ViewModel;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
    /// <summary>
    /// Settings page whose controls come from InitializeComponent and whose logic keeps the
    /// dictation-state radio buttons exclusive, forces RTF for the correction-pending state and
    /// converts between control states and stored integer codes.
    /// </summary>
    internal class DragonAndSpeechLivePage : SettingsPanelPageBase
    {
        #region Properties

        /// <summary>
        /// Holds the mapping from SRCriteria property names to display names that will appear in the combo box.
        /// </summary>
        private List<SRCriteriaItem> _srCriteriaMapping;

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DragonAndSpeechLivePage"/> class.
        /// </summary>
        /// <param name="settingsPanel">The settings panel.</param>
        public DragonAndSpeechLivePage(ISettingsPanel settingsPanel)
            : base(settingsPanel)
        {
            Trace.LogEnterC();
            // Must run first: every control field stays null until InitializeComponent creates it,
            // and all of the following statements touch those fields.
            InitializeComponent();

            // Hide the "Not Enabled" and "No Dragon Installed" warning icons...
            picSRDragonAndSpeechLiveNotEnabled.Visible = picSRDragonAndSpeechLiveNoDragonFound.Visible = false;

            // The three radio buttons deciding the dictation state after the recognition are mutually exclusive,
            // but do not belong to the same parent. Hence the need to handle the mutual exclusion in code;
            // chain the click event handler of all the relevant radio buttons to make this happen.
            List<RadioButton> rbuttons = new List<RadioButton>()
                                             {
                                                 radSRSpeechLiveDictationStateCorrectionPending,
                                                 radSRSpeechLiveDictationStateTranscriptionPending,
                                                 radSRSpeechLiveDictationStateTranscriptionFinished
                                             };

            // For each of the radio buttons, set the click event to make the other radio buttons unselected as required...
            rbuttons.ForEach(r =>
                                 {
                                     // The handler also fires on programmatic changes, such as
                                     // those made in TransferSettingsToControls. Unchecking the
                                     // other buttons fires their handlers, but those return at
                                     // once because they are not checked, and re-checking r is no
                                     // change, so the handlers do not recurse.
                                     r.CheckedChanged += (o, e) =>
                                                             {
                                                                 // If the current radio button is the one that is checked...
                                                                 if (r.Checked)
                                                                 {
                                                                     // Make each of the other radio buttons unchecked...
                                                                     rbuttons.ForEach(rb => rb.Checked = rb == r);

                                                                     // If the selected state is the correction pending state, set the
                                                                     // document format to RTF, and disable the document format radio buttons...
                                                                     if (r == radSRSpeechLiveDictationStateCorrectionPending)
                                                                     {
                                                                         // Set the document format to RTF and disable the options...
                                                                         radSRSpeechLiveDocumentFormatRTF.Checked = true;
                                                                         // Disabling the panel keeps the user from switching
                                                                         // to TXT while correction pending is selected.
                                                                         // Choosing either other state enables the panel
                                                                         // again but leaves RTF checked.
                                                                         panSRSpeechLiveDocumentFormatOptions.Enabled = false;
                                                                     }
                                                                     else
                                                                     {
                                                                         // Enable the document format options...
                                                                         panSRSpeechLiveDocumentFormatOptions.Enabled = true;
                                                                     }
                                                                 }
                                                             };
                                 });

            // Populate the criteria combo...
            _srCriteriaMapping = new List<SRCriteriaItem>
                                     {
                                         new SRCriteriaItem("Author", UICommonStrings.TEXT_SR_CRITERIA_PROPERTY_NAME_AUTHOR),
                                         new SRCriteriaItem("Worktype", UICommonStrings.TEXT_SR_CRITERIA_PROPERTY_NAME_WORKTYPE),
                                         new SRCriteriaItem("Comments", UICommonStrings.TEXT_SR_CRITERIA_PROPERTY_NAME_COMMENT),
                                         new SRCriteriaItem("Transcriptionist", UICommonStrings.TEXT_SR_CRITERIA_PROPERTY_NAME_TYPIST),
                                         new SRCriteriaItem("Category", UICommonStrings.TEXT_SR_CRITERIA_PROPERTY_NAME_CATEGORY),
                                     };
            // The combo is a DropDownList over the mapping, so its Text is always one of the
            // display names, and both transfer methods look items up by that text.
            cmbSRCriteriaForSpeechLiveDictations.DataSource = _srCriteriaMapping;
            cmbSRCriteriaForSpeechLiveDictations.DisplayMember = "PropertyValue";

            // Set the tool tips...
            toolTipManager.SetUltraToolTip(picSRSpeechLiveDictationStateAfterOfflineSRInfo, new UltraToolTipInfo { ToolTipTextFormatted = UICommonStrings.TOOLTIP_SR_SPEECHLIVE_DICTATION_STATE_INFO });
            // Each info icon gets its own tooltip through the shared toolTipManager, which
            // InitializeComponent created with the components container.
            toolTipManager.SetUltraToolTip(picSRSpeechLiveDocumentFormatAfterOfflineSRInfo, new UltraToolTipInfo { ToolTipTextFormatted = UICommonStrings.TOOLTIP_SR_SPEECHLIVE_DOCUMENT_FORMAT_INFO });

            // Hide the warning icons...
            picSRSpeechLiveDictationStateTranscriptionPendingWarning.Visible = picSRSpeechLiveDictationStateTranscriptionFinishedWarning.Visible = picSRSpeechLiveDocumentFormatTXTWarning.Visible = false;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Transfers the current settings from controls to settings list.
        /// </summary>
        public override void TransferSettingsFromControls()
        {
            // Each radio group is turned into an integer by a conditional chain whose last branch
            // is the default, so a group with nothing checked is stored as 0.
            Trace.LogEnterC();

            // Convert the mutually exclusive group radio button states to the required integer...
            int queueMode = radSRSendAllSpeechLiveDictationsToOfflineSR.Checked ? 0
                           :radSRSendFilteredSpeechLiveDictationsToOfflineSR.Checked ? 1
                           :0;  /* default: Send All SpeechLiveDictations */

            // Update the setting...
            SettingsPanel.SetIntValue(SettingIDs.SR_Dragon_SpeechLiveQueueMode, queueMode);
            
            // Get the chosen combo box item's property name...
            SRCriteriaItem item = _srCriteriaMapping.SingleOrDefault(x => x.PropertyValue == cmbSRCriteriaForSpeechLiveDictations.Text);
            // A combo text that matches no display name gives an empty property name.
            // SingleOrDefault throws if two mapping items share a display name, so display names
            // must stay unique. Example: display "Worktype" with text " PM Recordings " is joined
            // and trimmed into "Worktype;PM Recordings".
            string propName = item != null ? item.PropertyName : "";

            // Build up the property name + property value filter string...
            string filter = String.Join(";", new string[] { propName, txtSRCriteriaForSpeechLiveDictations.Text.Trim() });

            // Update the setting...
            SettingsPanel.SetStringValue(SettingIDs.SR_Dragon_SpeechLiveQueueFilterCriteria, filter);

            // Convert the mutually exclusive group radio button states to the required integer...
            int recognitionState = radSRSpeechLiveDictationStateCorrectionPending.Checked ? 0
                                  :radSRSpeechLiveDictationStateTranscriptionPending.Checked ? 1
                                  :radSRSpeechLiveDictationStateTranscriptionFinished.Checked ? 2
                                  :0;   /* default: Correction Pending */

            // Update the setting...
            SettingsPanel.SetIntValue(SettingIDs.SR_Dragon_SpeechLiveStateAfterRecognition, recognitionState);

            // Convert the mutually exclusive group radio button states to the required integer...
            int documentFormat = radSRSpeechLiveDocumentFormatRTF.Checked ? 0
                                :radSRSpeechLiveDocumentFormatTXT.Checked ? 1
                                :0;   /* default: RTF */

            // Update the setting...
            SettingsPanel.SetIntValue(SettingIDs.SR_Dragon_SpeechLiveTargetDocumentFormat, documentFormat);
        }

        /// <summary>
        /// Transfers the current settings from settings list to controls.
        /// </summary>
        public override void TransferSettingsToControls()
        {
            // Applies the stored values to the controls. It only checks buttons and never unchecks
            // them, so a stored code outside the handled cases leaves that group exactly as it
            // was.
            Trace.LogEnterC();

            // Code 0 means send all dictations and 1 means send only those matching the filter;
            // any other value is ignored.
            int intSetting = SettingsPanel.GetIntValue(SettingIDs.SR_Dragon_SpeechLiveQueueMode);
            switch (intSetting)
            {
                // Send All SpeechLiveDictations (default)
                case 0:
                    radSRSendAllSpeechLiveDictationsToOfflineSR.Checked = true;
                    break;
                // Only Send SpeechLiveDictations that match my Filter Criteria
                case 1:
                    radSRSendFilteredSpeechLiveDictationsToOfflineSR.Checked = true;
                    break;
            }

            // Get the line that concatenates the criteria, i.e. 
            // "PropertyName;PropertyValue" (e.g. "Worktype;PM Recordings" or "Comments;Radiology")...
            string strSetting = SettingsPanel.GetStringValue(SettingIDs.SR_Dragon_SpeechLiveQueueFilterCriteria);

            // The stored string is split on ';' in the same way TransferSettingsFromControls joins
            // it.
            string[] srQueueFilter = strSetting.Split(';');
            // The filter is only applied when there are exactly two parts. A string without ';',
            // or a value that itself contained ';', leaves the combo and text box unchanged.
            if (srQueueFilter.Length == 2)
            {
                SRCriteriaItem srCriteriaItem = _srCriteriaMapping.SingleOrDefault(x => x.PropertyName == srQueueFilter[0]);
                // A property name missing from the mapping falls back to the first item, "Author".
                // Setting Text on the DropDownList combo selects the item with that display text.
                cmbSRCriteriaForSpeechLiveDictations.Text = srCriteriaItem != null ? srCriteriaItem.PropertyValue : _srCriteriaMapping[0].PropertyValue;
                txtSRCriteriaForSpeechLiveDictations.Text = srQueueFilter[1];
            }

            // Checking a state button here runs the constructor's handler. Code 0 (correction
            // pending) therefore checks RTF and disables the format panel before the document
            // format below is read.
            intSetting = SettingsPanel.GetIntValue(SettingIDs.SR_Dragon_SpeechLiveStateAfterRecognition);
            switch (intSetting)
            {
                // Correction Pending (default)
                case 0:
                    radSRSpeechLiveDictationStateCorrectionPending.Checked = true;
                    break;
                // Transcription Pending
                case 1:
                    radSRSpeechLiveDictationStateTranscriptionPending.Checked = true;
                    break;
                // Transcription Finished
                case 2:
                    radSRSpeechLiveDictationStateTranscriptionFinished.Checked = true;
                    break;
            }

            // Code 0 checks RTF and code 1 checks TXT. This runs after the recognition state is
            // loaded, so it may check a different button than the one the handler just forced.
            intSetting = SettingsPanel.GetIntValue(SettingIDs.SR_Dragon_SpeechLiveTargetDocumentFormat);
            switch (intSetting)
            {
                // RTF (default)
                case 0:
                    radSRSpeechLiveDocumentFormatRTF.Checked = true;
                    break;
                // TXT
                case 1:
                    radSRSpeechLiveDocumentFormatTXT.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Called when page is selected.
        /// </summary>
        public override void PageSelected()
        {
            // Has no action beyond the trace call.
            Trace.LogEnterC();
        }

        /// <summary>
        /// Gets the settings' control descriptions.
        /// </summary>
        /// <returns>list with controls' descriptions - settings IDs, controls</returns>
        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnterC();

            // Only the auto-queue checkbox goes through the description list. The other settings
            // on this page are written by hand in the transfer methods.
            SettingControlDescriptionList retList = new SettingControlDescriptionList();

            // The Add SpeechLive Dictations checkbox is bound to a setting...
            retList.AddNew(SettingIDs.SR_Dragon_SpeechLiveAutoQueueDictations, chkSRAutoQueueSpeechLiveDictations, true, true);

            // Switch on the PanSRAutoQueueSpeechLiveDictations panel if the Add SpeechLive Dictations checkbox is checked...
            panSRAutoQueueSpeechLiveDictations.DataBindings.Clear();
            // Clearing first is required because WinForms throws when a second binding is added to
            // the same property, which would happen if this method were called again. With the
            // binding in place, the panel's Enabled value follows the checkbox's Checked state.
            panSRAutoQueueSpeechLiveDictations.DataBindings.Add("Enabled", chkSRAutoQueueSpeechLiveDictations, "Checked");

            // Switch on the PanSRCriteriaForSpeechLiveDictations panel if the relevant radio button is checked...
            panSRCriteriaForSpeechLiveDictations.DataBindings.Clear();
            // The criteria panel is enabled only while "send filtered dictations" is checked.
            panSRCriteriaForSpeechLiveDictations.DataBindings.Add("Enabled", radSRSendFilteredSpeechLiveDictationsToOfflineSR, "Checked");

            return retList;
        }

        /// <summary>
        /// Sets the page to its disabled state.
        /// </summary>
        /// <param name="warningMessage">the message explaining why the page is disabled</param>
        /// <param name="isError">if set to <c>true</c>, the message is an error (using "no Dragon installed")
        /// else the message is a warning (as opposed to an error, "Dragon and SpeechLive settings are not enabled for this cluster"
        /// </param>
        public void SetPageDisabled(string warningMessage, bool isError)
        {
            // Shows exactly one icon, chosen by isError, and never hides the other one. Only
            // SetPageEnabled hides both icons.
            Trace.LogEnterC();

            // A warning means that the cluster has Dragon in it, but Dragon is not enabled, or SpeechLive register integration
            // is not enabled.
            // An error means that the cluster has no Dragon at all, which means that the whole Dragon+SpeechLive
            // tab is inaccessible.
            if (isError)
            {
                // An error shows the error icon, whose tooltip carries the caller's message.
                picSRDragonAndSpeechLiveNoDragonFound.Visible = true;
                toolTipManager.SetUltraToolTip(picSRDragonAndSpeechLiveNoDragonFound, new UltraToolTipInfo { ToolTipTextFormatted = warningMessage });
            }
            else
            {
                // A warning shows the warning icon with the message. Both branches then disable
                // the checkbox and the panel, so no setting on the page can be edited.
                picSRDragonAndSpeechLiveNotEnabled.Visible = true;
                toolTipManager.SetUltraToolTip(picSRDragonAndSpeechLiveNotEnabled, new UltraToolTipInfo { ToolTipTextFormatted = warningMessage });
            }

            // Update the panels' enabled states...
            chkSRAutoQueueSpeechLiveDictations.Enabled = panSRAutoQueueSpeechLiveDictations.Enabled = false;
        }

        /// <summary>
        /// Sets the page to its enabled state. If the checkbox "Auto Queue SpeechLive Dictations" is checked,
        /// the panel panSRAutoQueueSpeechLiveDictations will be displayed in enabled state so that the
        /// radio buttons are clickable etc.
        /// </summary>
        public void SetPageEnabled()
        {
            Trace.LogEnterC();

            // At least Dragon is installed and SpeechLive integration is properly licensed for this cluster;
            // hide all warnings and switch the Add SpeechLive Dictations checkbox, and the related panel if it's feasible..
            picSRDragonAndSpeechLiveNotEnabled.Visible = picSRDragonAndSpeechLiveNoDragonFound.Visible = false;
            chkSRAutoQueueSpeechLiveDictations.Enabled = true;
            // The panel is re-enabled only if the checkbox is still checked. This keeps the same
            // rule as the data binding set in GetSettingControlDescriptionList.
            panSRAutoQueueSpeechLiveDictations.Enabled = chkSRAutoQueueSpeechLiveDictations.Checked;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Every paint pass pins the combo to the top-left corner, replacing any anchor applied
            // earlier, such as one from the resource file.
            cmbSRCriteriaForSpeechLiveDictations.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
        }

        #endregion Methods

        #region Component Designer generated code

        /// <summary>
        /// Owns toolTipManager, which is created with this container, and is disposed together with
        /// it in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ExecUltraGroupBoxCommonStyle grbSRSettingsForSpeechLive;
        private ExecUltraLabelCommonStyle lblSRQueueModeForSpeechLiveDictations;
        private ExecRadioButtonCommonStyle radSRSendFilteredSpeechLiveDictationsToOfflineSR;
        private ExecRadioButtonCommonStyle radSRSendAllSpeechLiveDictationsToOfflineSR;
        private ExecCheckBoxCommonStyle chkSRAutoQueueSpeechLiveDictations;
        private ExecRadioButtonCommonStyle radSRSpeechLiveDictationStateTranscriptionFinished;
        private ExecUltraLabelCommonStyle lblSRSpeechLiveDocumentFormatAfterOfflineSR;
        private ExecRadioButtonCommonStyle radSRSpeechLiveDocumentFormatTXT;
        private ExecRadioButtonCommonStyle radSRSpeechLiveDocumentFormatRTF;
        private ExecUltraLabelCommonStyle lblSRSpeechLiveDictationStateAfterOfflineSR;
        private ExecRadioButtonCommonStyle radSRSpeechLiveDictationStateTranscriptionPending;
        private ExecRadioButtonCommonStyle radSRSpeechLiveDictationStateCorrectionPending;
        /// <summary>
        /// Criteria combo bound to _srCriteriaMapping and showing each item's PropertyValue.
        /// </summary>
        private ExecComboBoxCommonStyle cmbSRCriteriaForSpeechLiveDictations;
        private ExecUltraLabelCommonStyle lblSRCriteriaForSpeechLiveText1;
        /// <summary>
        /// Free-text filter value. Its trimmed text becomes the second part of the stored filter
        /// string.
        /// </summary>
        private ExecUltraTextEditorCommonStyle txtSRCriteriaForSpeechLiveDictations;
        /// <summary>
        /// Holds all queue, state, format and criteria controls. Its Enabled value is bound to the
        /// auto-queue checkbox.
        /// </summary>
        private Infragistics.Win.Misc.UltraPanel panSRAutoQueueSpeechLiveDictations;
        private Infragistics.Win.Misc.UltraPanel panSRCriteriaForSpeechLiveDictations;
        private Infragistics.Win.Misc.UltraPanel panSRSpeechLiveDictationStateOptions;
        private Infragistics.Win.Misc.UltraPanel panSRQueueModeForSpeechLiveDictations;
        /// <summary>
        /// Holds the RTF and TXT buttons. The dictation-state handler disables it while correction
        /// pending is selected.
        /// </summary>
        private Infragistics.Win.Misc.UltraPanel panSRSpeechLiveDocumentFormatOptions;
        private Infragistics.Win.Misc.UltraPanel panSRSpeechLiveDictationStateAfterOfflineSR;
        private System.Windows.Forms.PictureBox picSRSpeechLiveDictationStateAfterOfflineSRInfo;
        private Infragistics.Win.Misc.UltraPanel panSRSpeechLiveDocumentFormatAfterOfflineSR;
        private Infragistics.Win.Misc.UltraPanel panSRSpeechLiveDictationStateTranscriptionPending;
        private System.Windows.Forms.PictureBox picSRSpeechLiveDocumentFormatAfterOfflineSRInfo;
        /// <summary>
        /// This icon and the two below are hidden in the constructor.
        /// </summary>
        private System.Windows.Forms.PictureBox picSRSpeechLiveDictationStateTranscriptionPendingWarning;
        private Infragistics.Win.Misc.UltraPanel panSRSpeechLiveDictationStateTranscriptionFinished;
        private System.Windows.Forms.PictureBox picSRSpeechLiveDictationStateTranscriptionFinishedWarning;
        private System.Windows.Forms.PictureBox picSRSpeechLiveDocumentFormatTXTWarning;
        private Infragistics.Win.Misc.UltraPanel panSRSpeechLiveSpacer1;
        private Infragistics.Win.Misc.UltraPanel panSRSpeechLiveSpacer2;
        private Infragistics.Win.Misc.UltraPanel panSRSpeechLiveSpacer3;
        private Infragistics.Win.Misc.UltraPanel panSRSpeechLiveSpacer4;
        /// <summary>
        /// Shared tooltip provider for the info icons and for the messages passed to
        /// SetPageDisabled.
        /// </summary>
        private ExecToolTipManager toolTipManager;
        /// <summary>
        /// Warning icon shown by SetPageDisabled when isError is false, hidden in the constructor
        /// and by SetPageEnabled.
        /// </summary>
        private System.Windows.Forms.PictureBox picSRDragonAndSpeechLiveNotEnabled;
        private ExecUltraLabelCommonStyle lblSRCriteriaForSpeechLiveText2;
        /// <summary>
        /// Error icon shown by SetPageDisabled when isError is true, hidden in the constructor and
        /// by SetPageEnabled.
        /// </summary>
        private System.Windows.Forms.PictureBox picSRDragonAndSpeechLiveNoDragonFound;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components, including the tooltip manager, are released only on an explicit
            // dispose and only if the container was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base class disposes the controls themselves in every case.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DragonAndSpeechLivePage));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            grbSRSettingsForSpeechLive = new ExecUltraGroupBoxCommonStyle();
            panSRAutoQueueSpeechLiveDictations = new Infragistics.Win.Misc.UltraPanel();
            panSRSpeechLiveDocumentFormatAfterOfflineSR = new Infragistics.Win.Misc.UltraPanel();
            picSRSpeechLiveDocumentFormatAfterOfflineSRInfo = new System.Windows.Forms.PictureBox();
            panSRSpeechLiveSpacer4 = new Infragistics.Win.Misc.UltraPanel();
            lblSRSpeechLiveDocumentFormatAfterOfflineSR = new ExecUltraLabelCommonStyle();
            panSRSpeechLiveDictationStateAfterOfflineSR = new Infragistics.Win.Misc.UltraPanel();
            picSRSpeechLiveDictationStateAfterOfflineSRInfo = new System.Windows.Forms.PictureBox();
            panSRSpeechLiveSpacer1 = new Infragistics.Win.Misc.UltraPanel();
            lblSRSpeechLiveDictationStateAfterOfflineSR = new ExecUltraLabelCommonStyle();
            panSRQueueModeForSpeechLiveDictations = new Infragistics.Win.Misc.UltraPanel();
            radSRSendAllSpeechLiveDictationsToOfflineSR = new ExecRadioButtonCommonStyle();
            radSRSendFilteredSpeechLiveDictationsToOfflineSR = new ExecRadioButtonCommonStyle();
            panSRSpeechLiveDictationStateOptions = new Infragistics.Win.Misc.UltraPanel();
            panSRSpeechLiveDictationStateTranscriptionFinished = new Infragistics.Win.Misc.UltraPanel();
            picSRSpeechLiveDictationStateTranscriptionFinishedWarning = new System.Windows.Forms.PictureBox();
            panSRSpeechLiveSpacer3 = new Infragistics.Win.Misc.UltraPanel();
            radSRSpeechLiveDictationStateTranscriptionFinished = new ExecRadioButtonCommonStyle();
            panSRSpeechLiveDictationStateTranscriptionPending = new Infragistics.Win.Misc.UltraPanel();
            picSRSpeechLiveDictationStateTranscriptionPendingWarning = new System.Windows.Forms.PictureBox();
            panSRSpeechLiveSpacer2 = new Infragistics.Win.Misc.UltraPanel();
            radSRSpeechLiveDictationStateTranscriptionPending = new ExecRadioButtonCommonStyle();
            radSRSpeechLiveDictationStateCorrectionPending = new ExecRadioButtonCommonStyle();
            panSRSpeechLiveDocumentFormatOptions = new Infragistics.Win.Misc.UltraPanel();
            picSRSpeechLiveDocumentFormatTXTWarning = new System.Windows.Forms.PictureBox();
            radSRSpeechLiveDocumentFormatRTF = new ExecRadioButtonCommonStyle();
            radSRSpeechLiveDocumentFormatTXT = new ExecRadioButtonCommonStyle();
            panSRCriteriaForSpeechLiveDictations = new Infragistics.Win.Misc.UltraPanel();
            lblSRCriteriaForSpeechLiveText2 = new ExecUltraLabelCommonStyle();
            txtSRCriteriaForSpeechLiveDictations = new ExecUltraTextEditorCommonStyle();
            cmbSRCriteriaForSpeechLiveDictations = new ExecComboBoxCommonStyle();
            lblSRCriteriaForSpeechLiveText1 = new ExecUltraLabelCommonStyle();
            lblSRQueueModeForSpeechLiveDictations = new ExecUltraLabelCommonStyle();
            chkSRAutoQueueSpeechLiveDictations = new ExecCheckBoxCommonStyle();
            toolTipManager = new ExecToolTipManager(components);
            picSRDragonAndSpeechLiveNotEnabled = new System.Windows.Forms.PictureBox();
            picSRDragonAndSpeechLiveNoDragonFound = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)grbSRSettingsForSpeechLive).BeginInit();
            grbSRSettingsForSpeechLive.SuspendLayout();
            panSRAutoQueueSpeechLiveDictations.ClientArea.SuspendLayout();
            panSRAutoQueueSpeechLiveDictations.SuspendLayout();
            panSRSpeechLiveDocumentFormatAfterOfflineSR.ClientArea.SuspendLayout();
            panSRSpeechLiveDocumentFormatAfterOfflineSR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picSRSpeechLiveDocumentFormatAfterOfflineSRInfo).BeginInit();
            panSRSpeechLiveSpacer4.SuspendLayout();
            panSRSpeechLiveDictationStateAfterOfflineSR.ClientArea.SuspendLayout();
            panSRSpeechLiveDictationStateAfterOfflineSR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picSRSpeechLiveDictationStateAfterOfflineSRInfo).BeginInit();
            panSRSpeechLiveSpacer1.SuspendLayout();
            panSRQueueModeForSpeechLiveDictations.ClientArea.SuspendLayout();
            panSRQueueModeForSpeechLiveDictations.SuspendLayout();
            panSRSpeechLiveDictationStateOptions.ClientArea.SuspendLayout();
            panSRSpeechLiveDictationStateOptions.SuspendLayout();
            panSRSpeechLiveDictationStateTranscriptionFinished.ClientArea.SuspendLayout();
            panSRSpeechLiveDictationStateTranscriptionFinished.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picSRSpeechLiveDictationStateTranscriptionFinishedWarning).BeginInit();
            panSRSpeechLiveSpacer3.SuspendLayout();
            panSRSpeechLiveDictationStateTranscriptionPending.ClientArea.SuspendLayout();
            panSRSpeechLiveDictationStateTranscriptionPending.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picSRSpeechLiveDictationStateTranscriptionPendingWarning).BeginInit();
            panSRSpeechLiveSpacer2.SuspendLayout();
            panSRSpeechLiveDocumentFormatOptions.ClientArea.SuspendLayout();
            panSRSpeechLiveDocumentFormatOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picSRSpeechLiveDocumentFormatTXTWarning).BeginInit();
            panSRCriteriaForSpeechLiveDictations.ClientArea.SuspendLayout();
            panSRCriteriaForSpeechLiveDictations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtSRCriteriaForSpeechLiveDictations).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picSRDragonAndSpeechLiveNotEnabled).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picSRDragonAndSpeechLiveNoDragonFound).BeginInit();
            SuspendLayout();
            // 
            // grbSRSettingsForSpeechLive
            // 
            resources.ApplyResources(grbSRSettingsForSpeechLive, "grbSRSettingsForSpeechLive");
            grbSRSettingsForSpeechLive.Controls.Add(panSRAutoQueueSpeechLiveDictations);
            grbSRSettingsForSpeechLive.Controls.Add(chkSRAutoQueueSpeechLiveDictations);
            grbSRSettingsForSpeechLive.Name = "grbSRSettingsForSpeechLive";
            grbSRSettingsForSpeechLive.StyleLibraryName = "NEWSTYLESET";
            grbSRSettingsForSpeechLive.StyleSetName = "ULTRAGRPBOX";
            // 
            // panSRAutoQueueSpeechLiveDictations
            // 
            resources.ApplyResources(panSRAutoQueueSpeechLiveDictations, "panSRAutoQueueSpeechLiveDictations");
            panSRAutoQueueSpeechLiveDictations.ClientArea.Controls.Add(panSRSpeechLiveDocumentFormatAfterOfflineSR);
            panSRAutoQueueSpeechLiveDictations.ClientArea.Controls.Add(panSRSpeechLiveDictationStateAfterOfflineSR);
            panSRAutoQueueSpeechLiveDictations.ClientArea.Controls.Add(panSRQueueModeForSpeechLiveDictations);
            panSRAutoQueueSpeechLiveDictations.ClientArea.Controls.Add(panSRSpeechLiveDictationStateOptions);
            panSRAutoQueueSpeechLiveDictations.ClientArea.Controls.Add(panSRSpeechLiveDocumentFormatOptions);
            panSRAutoQueueSpeechLiveDictations.ClientArea.Controls.Add(panSRCriteriaForSpeechLiveDictations);
            panSRAutoQueueSpeechLiveDictations.ClientArea.Controls.Add(lblSRQueueModeForSpeechLiveDictations);
            panSRAutoQueueSpeechLiveDictations.Name = "panSRAutoQueueSpeechLiveDictations";
            // 
            // panSRSpeechLiveDocumentFormatAfterOfflineSR
            // 
            resources.ApplyResources(panSRSpeechLiveDocumentFormatAfterOfflineSR, "panSRSpeechLiveDocumentFormatAfterOfflineSR");
            panSRSpeechLiveDocumentFormatAfterOfflineSR.ClientArea.Controls.Add(picSRSpeechLiveDocumentFormatAfterOfflineSRInfo);
            panSRSpeechLiveDocumentFormatAfterOfflineSR.ClientArea.Controls.Add(panSRSpeechLiveSpacer4);
            panSRSpeechLiveDocumentFormatAfterOfflineSR.ClientArea.Controls.Add(lblSRSpeechLiveDocumentFormatAfterOfflineSR);
            panSRSpeechLiveDocumentFormatAfterOfflineSR.Name = "panSRSpeechLiveDocumentFormatAfterOfflineSR";
            // 
            // picSRSpeechLiveDocumentFormatAfterOfflineSRInfo
            // 
            resources.ApplyResources(picSRSpeechLiveDocumentFormatAfterOfflineSRInfo, "picSRSpeechLiveDocumentFormatAfterOfflineSRInfo");
            picSRSpeechLiveDocumentFormatAfterOfflineSRInfo.Name = "picSRSpeechLiveDocumentFormatAfterOfflineSRInfo";
            picSRSpeechLiveDocumentFormatAfterOfflineSRInfo.TabStop = false;
            // 
            // panSRSpeechLiveSpacer4
            // 
            resources.ApplyResources(panSRSpeechLiveSpacer4, "panSRSpeechLiveSpacer4");
            panSRSpeechLiveSpacer4.Name = "panSRSpeechLiveSpacer4";
            // 
            // lblSRSpeechLiveDocumentFormatAfterOfflineSR
            // 
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "FontData|";
            lblSRSpeechLiveDocumentFormatAfterOfflineSR.Appearance = appearance2;
            resources.ApplyResources(lblSRSpeechLiveDocumentFormatAfterOfflineSR, "lblSRSpeechLiveDocumentFormatAfterOfflineSR");
            lblSRSpeechLiveDocumentFormatAfterOfflineSR.Name = "lblSRSpeechLiveDocumentFormatAfterOfflineSR";
            lblSRSpeechLiveDocumentFormatAfterOfflineSR.StyleLibraryName = "NEWSTYLESET";
            lblSRSpeechLiveDocumentFormatAfterOfflineSR.StyleSetName = "ULTRALABEL";
            // 
            // panSRSpeechLiveDictationStateAfterOfflineSR
            // 
            resources.ApplyResources(panSRSpeechLiveDictationStateAfterOfflineSR, "panSRSpeechLiveDictationStateAfterOfflineSR");
            panSRSpeechLiveDictationStateAfterOfflineSR.ClientArea.Controls.Add(picSRSpeechLiveDictationStateAfterOfflineSRInfo);
            panSRSpeechLiveDictationStateAfterOfflineSR.ClientArea.Controls.Add(panSRSpeechLiveSpacer1);
            panSRSpeechLiveDictationStateAfterOfflineSR.ClientArea.Controls.Add(lblSRSpeechLiveDictationStateAfterOfflineSR);
            panSRSpeechLiveDictationStateAfterOfflineSR.Name = "panSRSpeechLiveDictationStateAfterOfflineSR";
            // 
            // picSRSpeechLiveDictationStateAfterOfflineSRInfo
            // 
            resources.ApplyResources(picSRSpeechLiveDictationStateAfterOfflineSRInfo, "picSRSpeechLiveDictationStateAfterOfflineSRInfo");
            picSRSpeechLiveDictationStateAfterOfflineSRInfo.Name = "picSRSpeechLiveDictationStateAfterOfflineSRInfo";
            picSRSpeechLiveDictationStateAfterOfflineSRInfo.TabStop = false;
            // 
            // panSRSpeechLiveSpacer1
            // 
            resources.ApplyResources(panSRSpeechLiveSpacer1, "panSRSpeechLiveSpacer1");
            panSRSpeechLiveSpacer1.Name = "panSRSpeechLiveSpacer1";
            // 
            // lblSRSpeechLiveDictationStateAfterOfflineSR
            // 
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData|";
            lblSRSpeechLiveDictationStateAfterOfflineSR.Appearance = appearance1;
            resources.ApplyResources(lblSRSpeechLiveDictationStateAfterOfflineSR, "lblSRSpeechLiveDictationStateAfterOfflineSR");
            lblSRSpeechLiveDictationStateAfterOfflineSR.Name = "lblSRSpeechLiveDictationStateAfterOfflineSR";
            lblSRSpeechLiveDictationStateAfterOfflineSR.StyleLibraryName = "NEWSTYLESET";
            lblSRSpeechLiveDictationStateAfterOfflineSR.StyleSetName = "ULTRALABEL";
            // 
            // panSRQueueModeForSpeechLiveDictations
            // 
            resources.ApplyResources(panSRQueueModeForSpeechLiveDictations, "panSRQueueModeForSpeechLiveDictations");
            panSRQueueModeForSpeechLiveDictations.ClientArea.Controls.Add(radSRSendAllSpeechLiveDictationsToOfflineSR);
            panSRQueueModeForSpeechLiveDictations.ClientArea.Controls.Add(radSRSendFilteredSpeechLiveDictationsToOfflineSR);
            panSRQueueModeForSpeechLiveDictations.Name = "panSRQueueModeForSpeechLiveDictations";
            // 
            // radSRSendAllSpeechLiveDictationsToOfflineSR
            // 
            resources.ApplyResources(radSRSendAllSpeechLiveDictationsToOfflineSR, "radSRSendAllSpeechLiveDictationsToOfflineSR");
            radSRSendAllSpeechLiveDictationsToOfflineSR.BackColor = System.Drawing.Color.Transparent;
            radSRSendAllSpeechLiveDictationsToOfflineSR.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            radSRSendAllSpeechLiveDictationsToOfflineSR.Name = "radSRSendAllSpeechLiveDictationsToOfflineSR";
            radSRSendAllSpeechLiveDictationsToOfflineSR.UseVisualStyleBackColor = false;
            // 
            // radSRSendFilteredSpeechLiveDictationsToOfflineSR
            // 
            resources.ApplyResources(radSRSendFilteredSpeechLiveDictationsToOfflineSR, "radSRSendFilteredSpeechLiveDictationsToOfflineSR");
            radSRSendFilteredSpeechLiveDictationsToOfflineSR.BackColor = System.Drawing.Color.Transparent;
            radSRSendFilteredSpeechLiveDictationsToOfflineSR.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            radSRSendFilteredSpeechLiveDictationsToOfflineSR.Name = "radSRSendFilteredSpeechLiveDictationsToOfflineSR";
            radSRSendFilteredSpeechLiveDictationsToOfflineSR.UseVisualStyleBackColor = false;
            // 
            // panSRSpeechLiveDictationStateOptions
            // 
            resources.ApplyResources(panSRSpeechLiveDictationStateOptions, "panSRSpeechLiveDictationStateOptions");
            panSRSpeechLiveDictationStateOptions.ClientArea.Controls.Add(panSRSpeechLiveDictationStateTranscriptionFinished);
            panSRSpeechLiveDictationStateOptions.ClientArea.Controls.Add(panSRSpeechLiveDictationStateTranscriptionPending);
            panSRSpeechLiveDictationStateOptions.ClientArea.Controls.Add(radSRSpeechLiveDictationStateCorrectionPending);
            panSRSpeechLiveDictationStateOptions.Name = "panSRSpeechLiveDictationStateOptions";
            // 
            // panSRSpeechLiveDictationStateTranscriptionFinished
            // 
            resources.ApplyResources(panSRSpeechLiveDictationStateTranscriptionFinished, "panSRSpeechLiveDictationStateTranscriptionFinished");
            panSRSpeechLiveDictationStateTranscriptionFinished.ClientArea.Controls.Add(picSRSpeechLiveDictationStateTranscriptionFinishedWarning);
            panSRSpeechLiveDictationStateTranscriptionFinished.ClientArea.Controls.Add(panSRSpeechLiveSpacer3);
            panSRSpeechLiveDictationStateTranscriptionFinished.ClientArea.Controls.Add(radSRSpeechLiveDictationStateTranscriptionFinished);
            panSRSpeechLiveDictationStateTranscriptionFinished.Name = "panSRSpeechLiveDictationStateTranscriptionFinished";
            // 
            // picSRSpeechLiveDictationStateTranscriptionFinishedWarning
            // 
            resources.ApplyResources(picSRSpeechLiveDictationStateTranscriptionFinishedWarning, "picSRSpeechLiveDictationStateTranscriptionFinishedWarning");
            picSRSpeechLiveDictationStateTranscriptionFinishedWarning.Image = Properties.Resources.warning_16x16;
            picSRSpeechLiveDictationStateTranscriptionFinishedWarning.Name = "picSRSpeechLiveDictationStateTranscriptionFinishedWarning";
            picSRSpeechLiveDictationStateTranscriptionFinishedWarning.TabStop = false;
            // 
            // panSRSpeechLiveSpacer3
            // 
            resources.ApplyResources(panSRSpeechLiveSpacer3, "panSRSpeechLiveSpacer3");
            panSRSpeechLiveSpacer3.Name = "panSRSpeechLiveSpacer3";
            // 
            // radSRSpeechLiveDictationStateTranscriptionFinished
            // 
            resources.ApplyResources(radSRSpeechLiveDictationStateTranscriptionFinished, "radSRSpeechLiveDictationStateTranscriptionFinished");
            radSRSpeechLiveDictationStateTranscriptionFinished.BackColor = System.Drawing.Color.Transparent;
            radSRSpeechLiveDictationStateTranscriptionFinished.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            radSRSpeechLiveDictationStateTranscriptionFinished.Name = "radSRSpeechLiveDictationStateTranscriptionFinished";
            radSRSpeechLiveDictationStateTranscriptionFinished.UseVisualStyleBackColor = false;
            // 
            // panSRSpeechLiveDictationStateTranscriptionPending
            // 
            resources.ApplyResources(panSRSpeechLiveDictationStateTranscriptionPending, "panSRSpeechLiveDictationStateTranscriptionPending");
            panSRSpeechLiveDictationStateTranscriptionPending.ClientArea.Controls.Add(picSRSpeechLiveDictationStateTranscriptionPendingWarning);
            panSRSpeechLiveDictationStateTranscriptionPending.ClientArea.Controls.Add(panSRSpeechLiveSpacer2);
            panSRSpeechLiveDictationStateTranscriptionPending.ClientArea.Controls.Add(radSRSpeechLiveDictationStateTranscriptionPending);
            panSRSpeechLiveDictationStateTranscriptionPending.Name = "panSRSpeechLiveDictationStateTranscriptionPending";
            // 
            // picSRSpeechLiveDictationStateTranscriptionPendingWarning
            // 
            resources.ApplyResources(picSRSpeechLiveDictationStateTranscriptionPendingWarning, "picSRSpeechLiveDictationStateTranscriptionPendingWarning");
            picSRSpeechLiveDictationStateTranscriptionPendingWarning.Image = Properties.Resources.warning_16x16;
            picSRSpeechLiveDictationStateTranscriptionPendingWarning.Name = "picSRSpeechLiveDictationStateTranscriptionPendingWarning";
            picSRSpeechLiveDictationStateTranscriptionPendingWarning.TabStop = false;
            // 
            // panSRSpeechLiveSpacer2
            // 
            resources.ApplyResources(panSRSpeechLiveSpacer2, "panSRSpeechLiveSpacer2");
            panSRSpeechLiveSpacer2.Name = "panSRSpeechLiveSpacer2";
            // 
            // radSRSpeechLiveDictationStateTranscriptionPending
            // 
            resources.ApplyResources(radSRSpeechLiveDictationStateTranscriptionPending, "radSRSpeechLiveDictationStateTranscriptionPending");
            radSRSpeechLiveDictationStateTranscriptionPending.BackColor = System.Drawing.Color.Transparent;
            radSRSpeechLiveDictationStateTranscriptionPending.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            radSRSpeechLiveDictationStateTranscriptionPending.Name = "radSRSpeechLiveDictationStateTranscriptionPending";
            radSRSpeechLiveDictationStateTranscriptionPending.UseVisualStyleBackColor = false;
            // 
            // radSRSpeechLiveDictationStateCorrectionPending
            // 
            resources.ApplyResources(radSRSpeechLiveDictationStateCorrectionPending, "radSRSpeechLiveDictationStateCorrectionPending");
            radSRSpeechLiveDictationStateCorrectionPending.BackColor = System.Drawing.Color.Transparent;
            radSRSpeechLiveDictationStateCorrectionPending.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            radSRSpeechLiveDictationStateCorrectionPending.Name = "radSRSpeechLiveDictationStateCorrectionPending";
            radSRSpeechLiveDictationStateCorrectionPending.UseVisualStyleBackColor = false;
            // 
            // panSRSpeechLiveDocumentFormatOptions
            // 
            resources.ApplyResources(panSRSpeechLiveDocumentFormatOptions, "panSRSpeechLiveDocumentFormatOptions");
            panSRSpeechLiveDocumentFormatOptions.ClientArea.Controls.Add(picSRSpeechLiveDocumentFormatTXTWarning);
            panSRSpeechLiveDocumentFormatOptions.ClientArea.Controls.Add(radSRSpeechLiveDocumentFormatRTF);
            panSRSpeechLiveDocumentFormatOptions.ClientArea.Controls.Add(radSRSpeechLiveDocumentFormatTXT);
            panSRSpeechLiveDocumentFormatOptions.Name = "panSRSpeechLiveDocumentFormatOptions";
            // 
            // picSRSpeechLiveDocumentFormatTXTWarning
            // 
            resources.ApplyResources(picSRSpeechLiveDocumentFormatTXTWarning, "picSRSpeechLiveDocumentFormatTXTWarning");
            picSRSpeechLiveDocumentFormatTXTWarning.Image = Properties.Resources.warning_16x16;
            picSRSpeechLiveDocumentFormatTXTWarning.Name = "picSRSpeechLiveDocumentFormatTXTWarning";
            picSRSpeechLiveDocumentFormatTXTWarning.TabStop = false;
            // 
            // radSRSpeechLiveDocumentFormatRTF
            // 
            resources.ApplyResources(radSRSpeechLiveDocumentFormatRTF, "radSRSpeechLiveDocumentFormatRTF");
            radSRSpeechLiveDocumentFormatRTF.BackColor = System.Drawing.Color.Transparent;
            radSRSpeechLiveDocumentFormatRTF.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            radSRSpeechLiveDocumentFormatRTF.Name = "radSRSpeechLiveDocumentFormatRTF";
            radSRSpeechLiveDocumentFormatRTF.UseVisualStyleBackColor = false;
            // 
            // radSRSpeechLiveDocumentFormatTXT
            // 
            resources.ApplyResources(radSRSpeechLiveDocumentFormatTXT, "radSRSpeechLiveDocumentFormatTXT");
            radSRSpeechLiveDocumentFormatTXT.BackColor = System.Drawing.Color.Transparent;
            radSRSpeechLiveDocumentFormatTXT.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            radSRSpeechLiveDocumentFormatTXT.Name = "radSRSpeechLiveDocumentFormatTXT";
            radSRSpeechLiveDocumentFormatTXT.UseVisualStyleBackColor = false;
            // 
            // panSRCriteriaForSpeechLiveDictations
            // 
            resources.ApplyResources(panSRCriteriaForSpeechLiveDictations, "panSRCriteriaForSpeechLiveDictations");
            panSRCriteriaForSpeechLiveDictations.ClientArea.Controls.Add(lblSRCriteriaForSpeechLiveText2);
            panSRCriteriaForSpeechLiveDictations.ClientArea.Controls.Add(txtSRCriteriaForSpeechLiveDictations);
            panSRCriteriaForSpeechLiveDictations.ClientArea.Controls.Add(cmbSRCriteriaForSpeechLiveDictations);
            panSRCriteriaForSpeechLiveDictations.ClientArea.Controls.Add(lblSRCriteriaForSpeechLiveText1);
            panSRCriteriaForSpeechLiveDictations.Name = "panSRCriteriaForSpeechLiveDictations";
            // 
            // lblSRCriteriaForSpeechLiveText2
            // 
            resources.ApplyResources(lblSRCriteriaForSpeechLiveText2, "lblSRCriteriaForSpeechLiveText2");
            lblSRCriteriaForSpeechLiveText2.Name = "lblSRCriteriaForSpeechLiveText2";
            lblSRCriteriaForSpeechLiveText2.StyleLibraryName = "NEWSTYLESET";
            lblSRCriteriaForSpeechLiveText2.StyleSetName = "ULTRALABEL";
            // 
            // txtSRCriteriaForSpeechLiveDictations
            // 
            resources.ApplyResources(txtSRCriteriaForSpeechLiveDictations, "txtSRCriteriaForSpeechLiveDictations");
            txtSRCriteriaForSpeechLiveDictations.Name = "txtSRCriteriaForSpeechLiveDictations";
            txtSRCriteriaForSpeechLiveDictations.StyleLibraryName = "NEWSTYLESET";
            txtSRCriteriaForSpeechLiveDictations.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // cmbSRCriteriaForSpeechLiveDictations
            // 
            resources.ApplyResources(cmbSRCriteriaForSpeechLiveDictations, "cmbSRCriteriaForSpeechLiveDictations");
            cmbSRCriteriaForSpeechLiveDictations.BackColor = System.Drawing.Color.White;
            cmbSRCriteriaForSpeechLiveDictations.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSRCriteriaForSpeechLiveDictations.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            cmbSRCriteriaForSpeechLiveDictations.FormattingEnabled = true;
            cmbSRCriteriaForSpeechLiveDictations.Name = "cmbSRCriteriaForSpeechLiveDictations";
            // 
            // lblSRCriteriaForSpeechLiveText1
            // 
            resources.ApplyResources(lblSRCriteriaForSpeechLiveText1, "lblSRCriteriaForSpeechLiveText1");
            lblSRCriteriaForSpeechLiveText1.Name = "lblSRCriteriaForSpeechLiveText1";
            lblSRCriteriaForSpeechLiveText1.StyleLibraryName = "NEWSTYLESET";
            lblSRCriteriaForSpeechLiveText1.StyleSetName = "ULTRALABEL";
            // 
            // lblSRQueueModeForSpeechLiveDictations
            // 
            resources.ApplyResources(lblSRQueueModeForSpeechLiveDictations, "lblSRQueueModeForSpeechLiveDictations");
            lblSRQueueModeForSpeechLiveDictations.Name = "lblSRQueueModeForSpeechLiveDictations";
            lblSRQueueModeForSpeechLiveDictations.StyleLibraryName = "NEWSTYLESET";
            lblSRQueueModeForSpeechLiveDictations.StyleSetName = "ULTRALABEL";
            // 
            // chkSRAutoQueueSpeechLiveDictations
            // 
            resources.ApplyResources(chkSRAutoQueueSpeechLiveDictations, "chkSRAutoQueueSpeechLiveDictations");
            chkSRAutoQueueSpeechLiveDictations.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            chkSRAutoQueueSpeechLiveDictations.Name = "chkSRAutoQueueSpeechLiveDictations";
            chkSRAutoQueueSpeechLiveDictations.UseVisualStyleBackColor = true;
            // 
            // toolTipManager
            // 
            toolTipManager.AutoPopDelay = 15000;
            toolTipManager.ContainingControl = this;
            toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            toolTipManager.MaxLength = 100;
            // 
            // picSRDragonAndSpeechLiveNotEnabled
            // 
            picSRDragonAndSpeechLiveNotEnabled.Image = Properties.Resources.warning_16x16;
            resources.ApplyResources(picSRDragonAndSpeechLiveNotEnabled, "picSRDragonAndSpeechLiveNotEnabled");
            picSRDragonAndSpeechLiveNotEnabled.Name = "picSRDragonAndSpeechLiveNotEnabled";
            picSRDragonAndSpeechLiveNotEnabled.TabStop = false;
            // 
            // picSRDragonAndSpeechLiveNoDragonFound
            // 
            picSRDragonAndSpeechLiveNoDragonFound.Image = Properties.Resources.Error_16x16;
            resources.ApplyResources(picSRDragonAndSpeechLiveNoDragonFound, "picSRDragonAndSpeechLiveNoDragonFound");
            picSRDragonAndSpeechLiveNoDragonFound.Name = "picSRDragonAndSpeechLiveNoDragonFound";
            picSRDragonAndSpeechLiveNoDragonFound.TabStop = false;
            // 
            // DragonAndSpeechLivePage
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(picSRDragonAndSpeechLiveNoDragonFound);
            Controls.Add(picSRDragonAndSpeechLiveNotEnabled);
            Controls.Add(grbSRSettingsForSpeechLive);
            Name = "DragonAndSpeechLivePage";
            ((System.ComponentModel.ISupportInitialize)grbSRSettingsForSpeechLive).EndInit();
            grbSRSettingsForSpeechLive.ResumeLayout(false);
            panSRAutoQueueSpeechLiveDictations.ClientArea.ResumeLayout(false);
            panSRAutoQueueSpeechLiveDictations.ResumeLayout(false);
            panSRSpeechLiveDocumentFormatAfterOfflineSR.ClientArea.ResumeLayout(false);
            panSRSpeechLiveDocumentFormatAfterOfflineSR.ClientArea.PerformLayout();
            panSRSpeechLiveDocumentFormatAfterOfflineSR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picSRSpeechLiveDocumentFormatAfterOfflineSRInfo).EndInit();
            panSRSpeechLiveSpacer4.ResumeLayout(false);
            panSRSpeechLiveDictationStateAfterOfflineSR.ClientArea.ResumeLayout(false);
            panSRSpeechLiveDictationStateAfterOfflineSR.ClientArea.PerformLayout();
            panSRSpeechLiveDictationStateAfterOfflineSR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picSRSpeechLiveDictationStateAfterOfflineSRInfo).EndInit();
            panSRSpeechLiveSpacer1.ResumeLayout(false);
            panSRQueueModeForSpeechLiveDictations.ClientArea.ResumeLayout(false);
            panSRQueueModeForSpeechLiveDictations.ResumeLayout(false);
            panSRSpeechLiveDictationStateOptions.ClientArea.ResumeLayout(false);
            panSRSpeechLiveDictationStateOptions.ResumeLayout(false);
            panSRSpeechLiveDictationStateTranscriptionFinished.ClientArea.ResumeLayout(false);
            panSRSpeechLiveDictationStateTranscriptionFinished.ClientArea.PerformLayout();
            panSRSpeechLiveDictationStateTranscriptionFinished.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picSRSpeechLiveDictationStateTranscriptionFinishedWarning).EndInit();
            panSRSpeechLiveSpacer3.ResumeLayout(false);
            panSRSpeechLiveDictationStateTranscriptionPending.ClientArea.ResumeLayout(false);
            panSRSpeechLiveDictationStateTranscriptionPending.ClientArea.PerformLayout();
            panSRSpeechLiveDictationStateTranscriptionPending.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picSRSpeechLiveDictationStateTranscriptionPendingWarning).EndInit();
            panSRSpeechLiveSpacer2.ResumeLayout(false);
            panSRSpeechLiveDocumentFormatOptions.ClientArea.ResumeLayout(false);
            panSRSpeechLiveDocumentFormatOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picSRSpeechLiveDocumentFormatTXTWarning).EndInit();
            panSRCriteriaForSpeechLiveDictations.ClientArea.ResumeLayout(false);
            panSRCriteriaForSpeechLiveDictations.ClientArea.PerformLayout();
            panSRCriteriaForSpeechLiveDictations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtSRCriteriaForSpeechLiveDictations).EndInit();
            ((System.ComponentModel.ISupportInitialize)picSRDragonAndSpeechLiveNotEnabled).EndInit();
            ((System.ComponentModel.ISupportInitialize)picSRDragonAndSpeechLiveNoDragonFound).EndInit();
            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
