/*
 * A settings page for the SpeechKit SR server, with two groups: the folder of incoming dictations
 * (a queue path and how many subfolder levels to watch), and where the profile name for offline SR
 * comes from (two radio buttons). The host panel calls GetSettingControlDescriptionList to
 * register the controls with their setting IDs. It moves the subfolder level in and out through
 * TransferSettingsToControls and TransferSettingsFromControls. Editing or browsing the queue path
 * runs ValidateSpeechKitSrQueuePath, which sets srQueuePathIsInvalid and the error icon.
 * ValidateFolderSettings later reads that flag. The constructor fills the combo box before any
 * transfer, because TransferSettingsToControls can only select an item that is already in the
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.Enums;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.UICommon.Resources;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR.SpeechKit
{
    /// <summary>
    /// SrSpeechKitSRServerSettings.
    /// </summary>
    internal class SrSpeechKitSRServerSettings : SettingsPanelPageBase
    {
        #region Fields

        /// <summary>
        /// Result of the last ValidateSpeechKitSrQueuePath run; it stays at its default of false
        /// until the path text changes or a folder is browsed.
        /// </summary>
        private bool srQueuePathIsInvalid;
        /// <summary>
        /// Keeps the localized enum collection that is bound to cmbSubfolderLevels as its data
        /// source.
        /// </summary>
        private EnumValueCollection enumValuesSubfolderLevels;

#pragma warning disable 649
        /// <summary>
        /// Container that owns errProvider and toolTipManager, both created with it in
        /// InitializeComponent, so that Dispose releases them together.
        /// </summary>
        private IContainer components;
#pragma warning restore 649
        private ExecUltraGroupBoxCommonStyle grbFolderOfIncomingDictations;
        private ExecUltraLabelCommonStyle lblSrQueuePath;
        private Infragistics.Win.Misc.UltraButton btnSrQueueBrowsePath;
        private ExecUltraTextEditorCommonStyle txtSrQueuePath;
        private ErrorProvider errProvider;
        private ExecUltraLabelCommonStyle lblIncomingDictationsFolderExplanation;
        private ExecToolTipManager toolTipManager;
        private ExecComboBoxCommonStyle cmbSubfolderLevels;
        private ExecUltraLabelCommonStyle lblAddDictationsFromSubfolders;
        private ExecUltraGroupBoxCommonStyle grpSKProfileNameForOfflineSR;
        private ExecUltraLabelCommonStyle lblSKProfileNameForOfflineSRExplanation;
        private ExecRadioButtonCommonStyle radSKUsePredefinedSpeechKitProfileNameForOfflineSR;
        private ExecRadioButtonCommonStyle radSKUseAuthorPropertyForOfflineSR;

        #endregion // Fields

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="SrSpeechKitSRServerSettings"/> class.
        /// </summary>
        /// <param name="settingsPanel">with methods that should be used to transfer settings</param>
        public SrSpeechKitSRServerSettings(ISettingsPanel settingsPanel)
            : base(settingsPanel)
        {
            // InitializeComponent has to run before the binding below, because cmbSubfolderLevels
            // is created inside it.
            Trace.LogEnter("SrSpeechKitSRServerSettings", "SrSpeechKitSRServerSettings");
            InitializeComponent();

            // Fill in combobox with potentially localized enum text values
            LocalizedEnumValues<FileSystemWatcherSubfolderHierarchyLevelsEnum> subfolderLevels = new LocalizedEnumValues<FileSystemWatcherSubfolderHierarchyLevelsEnum>("FileSystemWatcherSubfolderHierarchyLevelsEnum_");
            // Each item in the collection is an EnumValue whose Value.Id is the integer stored for
            // the watched subfolder levels setting.
            enumValuesSubfolderLevels = subfolderLevels.AllValues;
            cmbSubfolderLevels.DataSource = enumValuesSubfolderLevels;

            // response to combobox value changes
            cmbSubfolderLevels.SelectionChangeCommitted += new EventHandler(cmbSubfolderLevels_SelectionChangeCommitted);
        }

        #endregion Construction

        #region Base implementation

        /// <summary>
        /// GetSettingControlDescriptionList.
        /// Return the list of setting control descriptions used for this settings panel page
        /// </summary>
        /// <returns>SettingControlDescriptionList</returns>
        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            // Pairs the controls of this page with their setting IDs; the two boolean arguments
            // are passed to AddNew unchanged and are interpreted there.
            Trace.LogEnter("SrSpeechKitSRServerSettings", "GetSettingControlDescriptionList");

            SettingControlDescriptionList list = new SettingControlDescriptionList();

            // prepare list of explanation controls
            SettingControlDescription radUseAuthorPropertyForOfflineSR = list.AddNew(SettingIDs.SR_SpeechKit_UseAuthorPropertyForOfflineSR, radSKUseAuthorPropertyForOfflineSR, true, true);
            // The predefined profile name radio button is registered with different flag arguments
            // than the author property one.
            SettingControlDescription radUsePredefinedProfileNameForOfflineSR = list.AddNew(SettingIDs.SR_SpeechKit_UsePredefinedProfileNameForOfflineSR, radSKUsePredefinedSpeechKitProfileNameForOfflineSR, true, false);
            // Links the predefined profile name radio button to the author property radio button's
            // lock data, so the two options of the offline SR group are tied together for locking.
            radUseAuthorPropertyForOfflineSR.LockData.AddRelatedSettingControl(radUsePredefinedProfileNameForOfflineSR);

            SettingControlDescription txtsrqueuepath = list.AddNew(SettingIDs.SR_SpeechKit_SRServerQueuedDictationsPath, txtSrQueuePath, true, true);
            // The label is locked together with the text box, and the lock icon is placed at the
            // label rather than beside the editor.
            txtsrqueuepath.LockData.AddLockRelatedControl(lblSrQueuePath, false);
            txtsrqueuepath.LockData.ControlWithLockIconPlacement = lblSrQueuePath;

            // Registered here with its own setting ID, while its value is also copied by hand in
            // the two transfer methods below.
            list.AddNew(SettingIDs.SR_SpeechKit_SRServerWatchedSubfolderLevels, cmbSubfolderLevels, false, true);

            return list;
        }

        /// <summary>
        /// Transfer setting from controls.
        /// </summary>
        public override void TransferSettingsFromControls()
        {
            // Only the subfolder level is written here; the other controls on the page are covered
            // by their entries in GetSettingControlDescriptionList.
            Trace.LogEnter("SrSpeechKitSRServerSettings", "TransferSettingsFromControls");
             
            // When nothing is selected or the item is not an EnumValue, the stored setting is left
            // as it is.
            if (cmbSubfolderLevels.SelectedItem is EnumValue)
            {
                SettingsPanel.SetIntValue(SettingIDs.SR_SpeechKit_SRServerWatchedSubfolderLevels, ((EnumValue)cmbSubfolderLevels.SelectedItem).Value.Id);
            }
        }

        /// <summary>
        /// Transfer setting to controls.
        /// </summary>
        public override void TransferSettingsToControls()
        {
            Trace.LogEnter("SrSpeechKitSRServerSettings", "TransferSettingsToControls");

            // Stays null when reading fails or no item matches, so the combo box keeps its current
            // selection.
            EnumValue selected = null;

            try
            {
                int subfolderLevel = SettingsPanel.GetIntValue(SettingIDs.SR_SpeechKit_SRServerWatchedSubfolderLevels);
                // Compares the stored integer with each item's Value.Id; for a stored 2, the first
                // item whose Id is 2 is chosen and the loop stops.
                foreach (EnumValue selectedSubfolderLevel in cmbSubfolderLevels.Items)
                {
                    if (selectedSubfolderLevel.Value.Id == subfolderLevel)
                    {
                        selected = selectedSubfolderLevel;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while reading the setting or walking the items is logged and
                // swallowed, so the page still loads.
                Trace.LogError(ex);
            }

            if (selected != null)
            {
                cmbSubfolderLevels.SelectedItem = selected;
            }
        }

        /// <summary>
        /// Page Selected
        /// </summary>
        public override void PageSelected()
        {
            // Only traces the call; nothing on this page needs refreshing when it is shown.
            Trace.LogEnter("SrSpeechKitSRServerSettings", "PageSelected");
        }

        /// <summary>
        /// ValidateFolderSettings
        /// </summary>
        /// <returns>List of invalid Folder Names.</returns>
        public override IEnumerable<KeyValuePair<string, string>> ValidateFolderSettings()
        {
            List<KeyValuePair<string, string>> invalidFolders = new List<KeyValuePair<string, string>>();

            // The check applies only when the panel is not in author mode.
            if ((!SettingsPanel.IsAuthor) &&
                 (srQueuePathIsInvalid))
            {
                // The key is the group box caption with & characters removed by
                // StringHelper.RemoveAndCharactersFromString, and the value is the rejected path
                // text.
                invalidFolders.Add(new KeyValuePair<string, string>(StringHelper.RemoveAndCharactersFromString(grbFolderOfIncomingDictations.Text), txtSrQueuePath.Text));
                // Moves focus to the rejected path so the user lands on the field to correct.
                txtSrQueuePath.Focus();
            }

            return invalidFolders;
        }

        #endregion Base Implementation

        #region Implementation

        #region System.Windows.Forms.Control event handlers

        #region Control events
        /// <summary>
        /// Response to click event on btnSrQueueBrowsePath control.
        /// Opens the FolderBrowserDialog to allow the user to browse for the path and then selects what the user selected.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event args</param>
        private void btnSrQueueBrowsePath_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechKitSRServerSettings", "btnSrQueueBrowsePath_Click");
            // An empty or null result from the folder browser leaves the current path untouched.
            string folderPath = SettingsPanel.BrowseForFolder(txtSrQueuePath.Text);
            if (!string.IsNullOrEmpty(folderPath))
            {
                txtSrQueuePath.Text = folderPath;
                // Validates directly so the flag and the error icon are refreshed even if setting
                // the text raises no TextChanged event.
                ValidateSpeechKitSrQueuePath();
            }
        }

        /// <summary>
        /// Response to the txtSrQueuePath_TextChanged event.
        /// Make validation checks.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs e</param>
        private void txtSrQueuePath_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechKitSRServerSettings", "txtSrQueuePath_TextChanged");

            ValidateSpeechKitSrQueuePath();
        }

        /// <summary>
        /// Check whether the path for the SR queue is empty or not a valid UNC path. And mark it as invalid if yes.
        /// </summary>
        private void ValidateSpeechKitSrQueuePath()
        {
            Trace.LogEnter("SrSpeechKitSRServerSettings", "ValidateSpeechKitSrQueuePath");

            // Resets the flag first so that a path that has become valid clears an earlier
            // failure.
            srQueuePathIsInvalid = false;

            // Whitespace only, such as "   ", fails at once; any other text must pass
            // DirectoryHelper.validateUNCPath.
            if (string.IsNullOrWhiteSpace(txtSrQueuePath.Text) || !DirectoryHelper.validateUNCPath(txtSrQueuePath.Text))
            {
                srQueuePathIsInvalid = true;
            }

            // clear any previous error message
            CommonErrorHelper.ClearErrorProvider(errProvider, txtSrQueuePath);

            // if folder is invalid, show an error symbol with explanatory tooltip text
            if (srQueuePathIsInvalid)
            {
                // Shows the icon to the middle left of the text box with the invalid path message
                // as its tooltip.
                CommonErrorHelper.SetErrorProvider(errProvider, txtSrQueuePath, UICommonStrings.ERROR_DIR_OR_FILE_PATH_IS_INVALID, ErrorIconAlignment.MiddleLeft, 3);
            }
        }

        /// <summary>
        /// Response to the cmbSubfolderLevels_SelectionChangeCommitted event.
        /// Informs the settings panel that an explicit user action was made to change a setting on this page
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs e</param>
        private void cmbSubfolderLevels_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechKitSRServerSettings", "cmbSubfolderLevels_SelectionChangeCommitted");
            try
            {
                // Lets the settings panel know that the user changed a setting on this page; an
                // exception is logged instead of escaping the event handler.
                OnSettingsChanged();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }
        #endregion Control events
        #endregion System.Windows.Forms.Control event handlers

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if disposing</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not during finalization, and
            // only if it was created.
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Form designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might need it to load and modify this code.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SrSpeechKitSRServerSettings));
            grbFolderOfIncomingDictations = new ExecUltraGroupBoxCommonStyle();
            cmbSubfolderLevels = new ExecComboBoxCommonStyle();
            lblAddDictationsFromSubfolders = new ExecUltraLabelCommonStyle();
            lblIncomingDictationsFolderExplanation = new ExecUltraLabelCommonStyle();
            lblSrQueuePath = new ExecUltraLabelCommonStyle();
            btnSrQueueBrowsePath = new Infragistics.Win.Misc.UltraButton();
            txtSrQueuePath = new ExecUltraTextEditorCommonStyle();
            errProvider = new ErrorProvider(components);
            toolTipManager = new ExecToolTipManager(components);
            grpSKProfileNameForOfflineSR = new ExecUltraGroupBoxCommonStyle();
            lblSKProfileNameForOfflineSRExplanation = new ExecUltraLabelCommonStyle();
            radSKUsePredefinedSpeechKitProfileNameForOfflineSR = new ExecRadioButtonCommonStyle();
            radSKUseAuthorPropertyForOfflineSR = new ExecRadioButtonCommonStyle();
            ((ISupportInitialize)grbFolderOfIncomingDictations).BeginInit();
            grbFolderOfIncomingDictations.SuspendLayout();
            ((ISupportInitialize)txtSrQueuePath).BeginInit();
            ((ISupportInitialize)errProvider).BeginInit();
            ((ISupportInitialize)grpSKProfileNameForOfflineSR).BeginInit();
            grpSKProfileNameForOfflineSR.SuspendLayout();
            SuspendLayout();
            // 
            // grbFolderOfIncomingDictations
            // 
            resources.ApplyResources(grbFolderOfIncomingDictations, "grbFolderOfIncomingDictations");
            grbFolderOfIncomingDictations.Controls.Add(cmbSubfolderLevels);
            grbFolderOfIncomingDictations.Controls.Add(lblAddDictationsFromSubfolders);
            grbFolderOfIncomingDictations.Controls.Add(lblIncomingDictationsFolderExplanation);
            grbFolderOfIncomingDictations.Controls.Add(lblSrQueuePath);
            grbFolderOfIncomingDictations.Controls.Add(btnSrQueueBrowsePath);
            grbFolderOfIncomingDictations.Controls.Add(txtSrQueuePath);
            grbFolderOfIncomingDictations.Name = "grbFolderOfIncomingDictations";
            grbFolderOfIncomingDictations.StyleLibraryName = "NEWSTYLESET";
            grbFolderOfIncomingDictations.StyleSetName = "ULTRAGRPBOX";
            // 
            // cmbSubfolderLevels
            // 
            resources.ApplyResources(cmbSubfolderLevels, "cmbSubfolderLevels");
            cmbSubfolderLevels.BackColor = System.Drawing.Color.White;
            cmbSubfolderLevels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSubfolderLevels.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            cmbSubfolderLevels.FormattingEnabled = true;
            cmbSubfolderLevels.Name = "cmbSubfolderLevels";
            cmbSubfolderLevels.SelectionChangeCommitted += new System.EventHandler(cmbSubfolderLevels_SelectionChangeCommitted);
            // 
            // lblAddDictationsFromSubfolders
            // 
            resources.ApplyResources(lblAddDictationsFromSubfolders, "lblAddDictationsFromSubfolders");
            lblAddDictationsFromSubfolders.Name = "lblAddDictationsFromSubfolders";
            lblAddDictationsFromSubfolders.StyleLibraryName = "NEWSTYLESET";
            lblAddDictationsFromSubfolders.StyleSetName = "ULTRALABEL";
            // 
            // lblIncomingDictationsFolderExplanation
            // 
            resources.ApplyResources(lblIncomingDictationsFolderExplanation, "lblIncomingDictationsFolderExplanation");
            lblIncomingDictationsFolderExplanation.Name = "lblIncomingDictationsFolderExplanation";
            lblIncomingDictationsFolderExplanation.StyleLibraryName = "NEWSTYLESET";
            lblIncomingDictationsFolderExplanation.StyleSetName = "ULTRALABEL";
            // 
            // lblSrQueuePath
            // 
            resources.ApplyResources(lblSrQueuePath, "lblSrQueuePath");
            lblSrQueuePath.Name = "lblSrQueuePath";
            lblSrQueuePath.StyleLibraryName = "NEWSTYLESET";
            lblSrQueuePath.StyleSetName = "ULTRALABEL";
            // 
            // btnSrQueueBrowsePath
            // 
            resources.ApplyResources(btnSrQueueBrowsePath, "btnSrQueueBrowsePath");
            btnSrQueueBrowsePath.Name = "btnSrQueueBrowsePath";
            btnSrQueueBrowsePath.Click += new System.EventHandler(btnSrQueueBrowsePath_Click);
            // 
            // txtSrQueuePath
            // 
            resources.ApplyResources(txtSrQueuePath, "txtSrQueuePath");
            txtSrQueuePath.Name = "txtSrQueuePath";
            txtSrQueuePath.StyleLibraryName = "NEWSTYLESET";
            txtSrQueuePath.StyleSetName = "ULTRATEXTEDITOR";
            txtSrQueuePath.TextChanged += new System.EventHandler(txtSrQueuePath_TextChanged);
            // 
            // errProvider
            // 
            errProvider.BlinkRate = 0;
            errProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            errProvider.ContainerControl = this;
            // 
            // toolTipManager
            // 
            toolTipManager.AutoPopDelay = 15000;
            toolTipManager.ContainingControl = this;
            toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            toolTipManager.MaxLength = 100;
            // 
            // grpSKProfileNameForOfflineSR
            // 
            resources.ApplyResources(grpSKProfileNameForOfflineSR, "grpSKProfileNameForOfflineSR");
            grpSKProfileNameForOfflineSR.Controls.Add(lblSKProfileNameForOfflineSRExplanation);
            grpSKProfileNameForOfflineSR.Controls.Add(radSKUsePredefinedSpeechKitProfileNameForOfflineSR);
            grpSKProfileNameForOfflineSR.Controls.Add(radSKUseAuthorPropertyForOfflineSR);
            grpSKProfileNameForOfflineSR.Name = "grpSKProfileNameForOfflineSR";
            grpSKProfileNameForOfflineSR.StyleLibraryName = "NEWSTYLESET";
            grpSKProfileNameForOfflineSR.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblSKProfileNameForOfflineSRExplanation
            // 
            resources.ApplyResources(lblSKProfileNameForOfflineSRExplanation, "lblSKProfileNameForOfflineSRExplanation");
            lblSKProfileNameForOfflineSRExplanation.Name = "lblSKProfileNameForOfflineSRExplanation";
            lblSKProfileNameForOfflineSRExplanation.StyleLibraryName = "NEWSTYLESET";
            lblSKProfileNameForOfflineSRExplanation.StyleSetName = "ULTRALABEL";
            // 
            // radSKUsePredefinedSpeechKitProfileNameForOfflineSR
            // 
            resources.ApplyResources(radSKUsePredefinedSpeechKitProfileNameForOfflineSR, "radSKUsePredefinedSpeechKitProfileNameForOfflineSR");
            radSKUsePredefinedSpeechKitProfileNameForOfflineSR.BackColor = System.Drawing.Color.Transparent;
            radSKUsePredefinedSpeechKitProfileNameForOfflineSR.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            radSKUsePredefinedSpeechKitProfileNameForOfflineSR.Name = "radSKUsePredefinedSpeechKitProfileNameForOfflineSR";
            radSKUsePredefinedSpeechKitProfileNameForOfflineSR.UseVisualStyleBackColor = false;
            // 
            // radSKUseAuthorPropertyForOfflineSR
            // 
            resources.ApplyResources(radSKUseAuthorPropertyForOfflineSR, "radSKUseAuthorPropertyForOfflineSR");
            radSKUseAuthorPropertyForOfflineSR.BackColor = System.Drawing.Color.Transparent;
            radSKUseAuthorPropertyForOfflineSR.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            radSKUseAuthorPropertyForOfflineSR.Name = "radSKUseAuthorPropertyForOfflineSR";
            radSKUseAuthorPropertyForOfflineSR.UseVisualStyleBackColor = false;
            // 
            // SrSpeechKitSRServerSettings
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grpSKProfileNameForOfflineSR);
            Controls.Add(grbFolderOfIncomingDictations);
            Name = "SrSpeechKitSRServerSettings";
            ((ISupportInitialize)grbFolderOfIncomingDictations).EndInit();
            grbFolderOfIncomingDictations.ResumeLayout(false);
            grbFolderOfIncomingDictations.PerformLayout();
            ((ISupportInitialize)txtSrQueuePath).EndInit();
            ((ISupportInitialize)errProvider).EndInit();
            ((ISupportInitialize)grpSKProfileNameForOfflineSR).EndInit();
            grpSKProfileNameForOfflineSR.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code
        #endregion Implementation
    }
}
