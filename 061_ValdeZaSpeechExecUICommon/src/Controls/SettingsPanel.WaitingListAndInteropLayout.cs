/*
 * Builds part of the settings panel's layout: it fills several tab pages with group boxes and
 * controls, and applies localized resources and named style sets to them. It also attaches
 * appearance images to the browse buttons and wires click, link and change handlers to methods of
 * this class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;

using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.Recognition;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.Recognition.Settings.UI;


using SpeechExec.Core.UI.WinForms.Interfaces;
using SpeechExec.Core.UI;
using SpeechExec.Core.UI.WinForms;
using SpeechExec.Recognition.Common;
using SpeechExec.Recognition.UI.Common;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    #region SettingsPanel

    public partial class SettingsPanel : TreeSettingsPanelBase, ISettingsPanel, IToolTipProvider
    {
        #region Code from Designer

        /// <summary>
        /// Each ApplyResources call looks up resource entries by the string key passed with it.
        /// Renaming a control without renaming its keys loses its resource-file text and layout.
        /// </summary>
        private void InitializeComponentPart10()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPanel));
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();

((Infragistics.Win.UltraControlBase)(this.txtSrQueuePath)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.txtSrQueuePath)).StyleSetName = "ULTRATEXTEDITOR";
       
            // 
            // picSROfflineRecSettings
            // 
            resources.ApplyResources(this.picSROfflineRecSettings, "picSROfflineRecSettings");
            this.picSROfflineRecSettings.Name = "picSROfflineRecSettings";
            this.picSROfflineRecSettings.TabStop = false;
            // 
            // chkSROfflineRecSettings
            // 
            resources.ApplyResources(this.chkSROfflineRecSettings, "chkSROfflineRecSettings");
            this.chkSROfflineRecSettings.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.chkSROfflineRecSettings.Name = "chkSROfflineRecSettings";
            this.chkSROfflineRecSettings.UseVisualStyleBackColor = true;
            // 
            // tpEnterpriseWaitingList
            // 
            resources.ApplyResources(this.tpEnterpriseWaitingList, "tpEnterpriseWaitingList");
            this.tpEnterpriseWaitingList.Controls.Add(this.grpWaitingList);
            this.tpEnterpriseWaitingList.Name = "tpEnterpriseWaitingList";
            // 
            // grpWaitingList
            // 
            resources.ApplyResources(this.grpWaitingList, "grpWaitingList");
            this.grpWaitingList.Controls.Add(this.btnWaitingListPath);
            this.grpWaitingList.Controls.Add(this.chkWaitingListAutoStartNewDictOwnOnly);
            this.grpWaitingList.Controls.Add(this.chkWaitingListAutoStartNewDict);
            this.grpWaitingList.Controls.Add(this.chkWaitingListEnabled);
            this.grpWaitingList.Controls.Add(this.lblWaitingListExplanation);
            this.grpWaitingList.Controls.Add(this.lblWaitingListPath);
            this.grpWaitingList.Controls.Add(this.txtWaitingListPath);
            this.grpWaitingList.Name = "grpWaitingList";
((Infragistics.Win.UltraControlBase)(this.grpWaitingList)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.grpWaitingList)).StyleSetName = "ULTRAGRPBOX";            
           // 
            // btnWaitingListPath
            // 
            resources.ApplyResources(this.btnWaitingListPath, "btnWaitingListPath");
            appearance38.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.browse_for_folder_normal_20x20;
            this.btnWaitingListPath.Appearance = appearance38;
            this.btnWaitingListPath.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ThemedStandardSquareButton;
            appearance3.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.browse_for_folder_hottrack_20x20;
            this.btnWaitingListPath.HotTrackAppearance = appearance3;
            this.btnWaitingListPath.ImageSize = new System.Drawing.Size(20, 20);
            this.btnWaitingListPath.Name = "btnWaitingListPath";
            this.btnWaitingListPath.ShowFocusRect = false;
            this.btnWaitingListPath.ShowOutline = false;
            this.btnWaitingListPath.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.btnWaitingListPath.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnWaitingListPath.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnWaitingListPath.Click += new System.EventHandler(this.btnWaitingListPath_Click);
            // 
            // chkWaitingListAutoStartNewDictOwnOnly
            // 
            resources.ApplyResources(this.chkWaitingListAutoStartNewDictOwnOnly, "chkWaitingListAutoStartNewDictOwnOnly");
            this.chkWaitingListAutoStartNewDictOwnOnly.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.chkWaitingListAutoStartNewDictOwnOnly.Name = "chkWaitingListAutoStartNewDictOwnOnly";
            this.chkWaitingListAutoStartNewDictOwnOnly.UseVisualStyleBackColor = true;
            // 
            // chkWaitingListAutoStartNewDict
            // 
            this.chkWaitingListAutoStartNewDict.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            resources.ApplyResources(this.chkWaitingListAutoStartNewDict, "chkWaitingListAutoStartNewDict");
            this.chkWaitingListAutoStartNewDict.Name = "chkWaitingListAutoStartNewDict";
            this.chkWaitingListAutoStartNewDict.UseVisualStyleBackColor = true;
            // 
            // chkWaitingListEnabled
            // 
            this.chkWaitingListEnabled.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            resources.ApplyResources(this.chkWaitingListEnabled, "chkWaitingListEnabled");
            this.chkWaitingListEnabled.Name = "chkWaitingListEnabled";
            this.chkWaitingListEnabled.UseVisualStyleBackColor = true;
            // 
            // lblWaitingListExplanation
            // 
            resources.ApplyResources(this.lblWaitingListExplanation, "lblWaitingListExplanation");
            this.lblWaitingListExplanation.Name = "lblWaitingListExplanation";
((Infragistics.Win.UltraControlBase)(this.lblWaitingListExplanation)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblWaitingListExplanation)).StyleSetName = "ULTRALABEL";
            // 
            // lblWaitingListPath
            // 
            resources.ApplyResources(this.lblWaitingListPath, "lblWaitingListPath");
            this.lblWaitingListPath.Name = "lblWaitingListPath";
((Infragistics.Win.UltraControlBase)(this.lblWaitingListPath)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblWaitingListPath)).StyleSetName = "ULTRALABEL";
            // 
            // txtWaitingListPath
            // 
            resources.ApplyResources(this.txtWaitingListPath, "txtWaitingListPath");
            this.txtWaitingListPath.Name = "txtWaitingListPath";
((Infragistics.Win.UltraControlBase)(this.txtWaitingListPath)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.txtWaitingListPath)).StyleSetName = "ULTRATEXTEDITOR";
            // 
            // tpWLLanguageSettings
            // 
            resources.ApplyResources(this.tpWLLanguageSettings, "tpWLLanguageSettings");
            this.tpWLLanguageSettings.Controls.Add(this.grpLanguageSettings);
            this.tpWLLanguageSettings.Name = "tpWLLanguageSettings";
            // 
            // grpLanguageSettings
            // 
            resources.ApplyResources(this.grpLanguageSettings, "grpLanguageSettings");
            this.grpLanguageSettings.Controls.Add(this.lblLanguageSettingsWarning);
            this.grpLanguageSettings.Controls.Add(this.cmbLanguageSettings);
            this.grpLanguageSettings.Controls.Add(this.lblLanguageSettingsLanguageSelected);
            this.grpLanguageSettings.Controls.Add(this.lblLanguageSettingsDescription);
            this.grpLanguageSettings.Name = "grpLanguageSettings";
((Infragistics.Win.UltraControlBase)(this.grpLanguageSettings)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.grpLanguageSettings)).StyleSetName = "ULTRAGRPBOX";
            // 
            // lblLanguageSettingsWarning
            // 
            resources.ApplyResources(this.lblLanguageSettingsWarning, "lblLanguageSettingsWarning");
            this.lblLanguageSettingsWarning.Name = "lblLanguageSettingsWarning";
((Infragistics.Win.UltraControlBase)(this.lblLanguageSettingsWarning)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblLanguageSettingsWarning)).StyleSetName = "ULTRALABEL";
            // 
            // cmbLanguageSettings
            // 
            this.cmbLanguageSettings.BackColor = System.Drawing.Color.White;
            this.cmbLanguageSettings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguageSettings.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.cmbLanguageSettings.FormattingEnabled = true;
            resources.ApplyResources(this.cmbLanguageSettings, "cmbLanguageSettings");
            this.cmbLanguageSettings.Name = "cmbLanguageSettings";
            // 
            // lblLanguageSettingsLanguageSelected
            // 
            resources.ApplyResources(this.lblLanguageSettingsLanguageSelected, "lblLanguageSettingsLanguageSelected");
            this.lblLanguageSettingsLanguageSelected.Name = "lblLanguageSettingsLanguageSelected";
((Infragistics.Win.UltraControlBase)(this.lblLanguageSettingsLanguageSelected)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblLanguageSettingsLanguageSelected)).StyleSetName = "ULTRALABEL";
            // 
            // lblLanguageSettingsDescription
            // 
            resources.ApplyResources(this.lblLanguageSettingsDescription, "lblLanguageSettingsDescription");
            this.lblLanguageSettingsDescription.Name = "lblLanguageSettingsDescription";
((Infragistics.Win.UltraControlBase)(this.lblLanguageSettingsDescription)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblLanguageSettingsDescription)).StyleSetName = "ULTRALABEL";
            // 
            // tpSrDragonCorrection
            // 
            resources.ApplyResources(this.tpSrDragonCorrection, "tpSrDragonCorrection");
            this.tpSrDragonCorrection.Controls.Add(this.grbSrCorrectionWorkflowSettings);
            this.tpSrDragonCorrection.Controls.Add(this.grbCorrectionWindowSettings);
            this.tpSrDragonCorrection.Name = "tpSrDragonCorrection";
            // 
            // grbSrCorrectionWorkflowSettings
            // 
            resources.ApplyResources(this.grbSrCorrectionWorkflowSettings, "grbSrCorrectionWorkflowSettings");
            this.grbSrCorrectionWorkflowSettings.Controls.Add(this.lnklblSrCorrectionTransAppLink);
            this.grbSrCorrectionWorkflowSettings.Controls.Add(this.chkSrUseTranscriptionWorkflowForCorrectionPending);
            this.grbSrCorrectionWorkflowSettings.Name = "grbSrCorrectionWorkflowSettings";
((Infragistics.Win.UltraControlBase)(this.grbSrCorrectionWorkflowSettings)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.grbSrCorrectionWorkflowSettings)).StyleSetName = "ULTRAGRPBOX";
// 
            // lnklblSrCorrectionTransAppLink
            // 
            resources.ApplyResources(this.lnklblSrCorrectionTransAppLink, "lnklblSrCorrectionTransAppLink");
            this.lnklblSrCorrectionTransAppLink.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.lnklblSrCorrectionTransAppLink.Name = "lnklblSrCorrectionTransAppLink";
            this.lnklblSrCorrectionTransAppLink.TabStop = true;
            this.lnklblSrCorrectionTransAppLink.UseCompatibleTextRendering = true;
            this.lnklblSrCorrectionTransAppLink.UseLinkAreaTags = true;
            this.lnklblSrCorrectionTransAppLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblSrCorrectionTransAppLink_LinkClicked);
            // 
            // chkSrUseTranscriptionWorkflowForCorrectionPending
            // 
            resources.ApplyResources(this.chkSrUseTranscriptionWorkflowForCorrectionPending, "chkSrUseTranscriptionWorkflowForCorrectionPending");
            this.chkSrUseTranscriptionWorkflowForCorrectionPending.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.chkSrUseTranscriptionWorkflowForCorrectionPending.Name = "chkSrUseTranscriptionWorkflowForCorrectionPending";
            // 
            // grbCorrectionWindowSettings
            // 
            resources.ApplyResources(this.grbCorrectionWindowSettings, "grbCorrectionWindowSettings");
            this.grbCorrectionWindowSettings.Controls.Add(this.unumSrCorrectionAutoBackspaceWords);
            this.grbCorrectionWindowSettings.Controls.Add(this.lblSrCorrectionAutoBackspaceWords);
            this.grbCorrectionWindowSettings.Controls.Add(this.lblSrCorrectionAutoBackspaceExplanation);
            this.grbCorrectionWindowSettings.Controls.Add(this.chkSrCorrectionEnableAutoBackspace);
            this.grbCorrectionWindowSettings.Controls.Add(this.chkSRCorrectionEnableHighlight);
            this.grbCorrectionWindowSettings.Controls.Add(this.grpSRCorrectionExportSettings);
            this.grbCorrectionWindowSettings.Name = "grbCorrectionWindowSettings";
((Infragistics.Win.UltraControlBase)(this.grbCorrectionWindowSettings)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.grbCorrectionWindowSettings)).StyleSetName = "ULTRAGRPBOX";

           //
            // unumSrCorrectionAutoBackspaceWords
            // 
            appearance2.BackColor = System.Drawing.Color.White;
            this.unumSrCorrectionAutoBackspaceWords.Appearance = appearance2;
            this.unumSrCorrectionAutoBackspaceWords.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.unumSrCorrectionAutoBackspaceWords, "unumSrCorrectionAutoBackspaceWords");
            this.unumSrCorrectionAutoBackspaceWords.MaxValue = 10;
            this.unumSrCorrectionAutoBackspaceWords.MinValue = 1;
            this.unumSrCorrectionAutoBackspaceWords.Name = "unumSrCorrectionAutoBackspaceWords";
            this.unumSrCorrectionAutoBackspaceWords.PromptChar = ' ';
            this.unumSrCorrectionAutoBackspaceWords.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
((Infragistics.Win.UltraControlBase)(this.unumSrCorrectionAutoBackspaceWords)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.unumSrCorrectionAutoBackspaceWords)).StyleSetName = "ULTRANUMEDITOR";
            this.unumSrCorrectionAutoBackspaceWords.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            // 
            // lblSrCorrectionAutoBackspaceWords
            // 
            resources.ApplyResources(this.lblSrCorrectionAutoBackspaceWords, "lblSrCorrectionAutoBackspaceWords");
            this.lblSrCorrectionAutoBackspaceWords.Name = "lblSrCorrectionAutoBackspaceWords";
((Infragistics.Win.UltraControlBase)(this.lblSrCorrectionAutoBackspaceWords)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblSrCorrectionAutoBackspaceWords)).StyleSetName = "ULTRALABEL";
            // 
            // lblSrCorrectionAutoBackspaceExplanation
            // 
            resources.ApplyResources(this.lblSrCorrectionAutoBackspaceExplanation, "lblSrCorrectionAutoBackspaceExplanation");
            this.lblSrCorrectionAutoBackspaceExplanation.Name = "lblSrCorrectionAutoBackspaceExplanation";
((Infragistics.Win.UltraControlBase)(this.lblSrCorrectionAutoBackspaceExplanation)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblSrCorrectionAutoBackspaceExplanation)).StyleSetName = "ULTRALABEL";
            // 
            // chkSrCorrectionEnableAutoBackspace
            // 
            resources.ApplyResources(this.chkSrCorrectionEnableAutoBackspace, "chkSrCorrectionEnableAutoBackspace");
            this.chkSrCorrectionEnableAutoBackspace.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.chkSrCorrectionEnableAutoBackspace.Name = "chkSrCorrectionEnableAutoBackspace";
            // 
            // chkSRCorrectionEnableHighlight
            // 
            this.chkSRCorrectionEnableHighlight.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            resources.ApplyResources(this.chkSRCorrectionEnableHighlight, "chkSRCorrectionEnableHighlight");
            this.chkSRCorrectionEnableHighlight.Name = "chkSRCorrectionEnableHighlight";
            this.chkSRCorrectionEnableHighlight.UseVisualStyleBackColor = true;
            // 
            // grpSRCorrectionExportSettings
            // 
            resources.ApplyResources(this.grpSRCorrectionExportSettings, "grpSRCorrectionExportSettings");
            this.grpSRCorrectionExportSettings.Controls.Add(this.lblSRFinishCorrectionExportPath);
            this.grpSRCorrectionExportSettings.Controls.Add(this.lblSRFinishCorrectionExportActionDescription);
            this.grpSRCorrectionExportSettings.Controls.Add(this.picSRFinishCorrectionExportPathError);
            this.grpSRCorrectionExportSettings.Controls.Add(this.btnSRFinishCorrectionExportPathBrowse);
            this.grpSRCorrectionExportSettings.Controls.Add(this.cmbSRFinishCorrectionExportAction);
            this.grpSRCorrectionExportSettings.Controls.Add(this.txtSRFinishCorrectionExportPath);
            this.grpSRCorrectionExportSettings.Name = "grpSRCorrectionExportSettings";
((Infragistics.Win.UltraControlBase)(this.grpSRCorrectionExportSettings)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.grpSRCorrectionExportSettings)).StyleSetName = "ULTRAGRPBOX";
// 
            // lblSRFinishCorrectionExportPath
            // 
            resources.ApplyResources(this.lblSRFinishCorrectionExportPath, "lblSRFinishCorrectionExportPath");
            this.lblSRFinishCorrectionExportPath.Name = "lblSRFinishCorrectionExportPath";
((Infragistics.Win.UltraControlBase)(this.lblSRFinishCorrectionExportPath)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblSRFinishCorrectionExportPath)).StyleSetName = "ULTRALABEL";
            // 
            // lblSRFinishCorrectionExportActionDescription
            // 
            resources.ApplyResources(this.lblSRFinishCorrectionExportActionDescription, "lblSRFinishCorrectionExportActionDescription");
            this.lblSRFinishCorrectionExportActionDescription.Name = "lblSRFinishCorrectionExportActionDescription";
((Infragistics.Win.UltraControlBase)(this.lblSRFinishCorrectionExportActionDescription)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblSRFinishCorrectionExportActionDescription)).StyleSetName = "ULTRALABEL";
            // 
            // picSRFinishCorrectionExportPathError
            // 
            resources.ApplyResources(this.picSRFinishCorrectionExportPathError, "picSRFinishCorrectionExportPathError");
            this.picSRFinishCorrectionExportPathError.Name = "picSRFinishCorrectionExportPathError";
            this.picSRFinishCorrectionExportPathError.TabStop = false;
            // 
            // btnSRFinishCorrectionExportPathBrowse
            // 
            resources.ApplyResources(this.btnSRFinishCorrectionExportPathBrowse, "btnSRFinishCorrectionExportPathBrowse");
            this.btnSRFinishCorrectionExportPathBrowse.Name = "btnSRFinishCorrectionExportPathBrowse";
            this.btnSRFinishCorrectionExportPathBrowse.Click += new System.EventHandler(this.btnSRFinishCorrectionExportPathBrowse_Click);
            // 
            // cmbSRFinishCorrectionExportAction
            // 
            this.cmbSRFinishCorrectionExportAction.BackColor = System.Drawing.Color.White;
            this.cmbSRFinishCorrectionExportAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSRFinishCorrectionExportAction.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            resources.ApplyResources(this.cmbSRFinishCorrectionExportAction, "cmbSRFinishCorrectionExportAction");
            this.cmbSRFinishCorrectionExportAction.Name = "cmbSRFinishCorrectionExportAction";
            // 
            // txtSRFinishCorrectionExportPath
            // 
            resources.ApplyResources(this.txtSRFinishCorrectionExportPath, "txtSRFinishCorrectionExportPath");
            this.txtSRFinishCorrectionExportPath.Name = "txtSRFinishCorrectionExportPath";
((Infragistics.Win.UltraControlBase)(this.txtSRFinishCorrectionExportPath)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.txtSRFinishCorrectionExportPath)).StyleSetName = "ULTRATEXTEDITOR";
//
            // tpSRExternal
            // 
            resources.ApplyResources(this.tpSRExternal, "tpSRExternal");
            this.tpSRExternal.Controls.Add(this.grbSRExternal);
            this.tpSRExternal.Name = "tpSRExternal";
            // 
            // grbSRExternal
            // 
            resources.ApplyResources(this.grbSRExternal, "grbSRExternal");
            this.grbSRExternal.Controls.Add(this.btnSrExternalReset);
            this.grbSRExternal.Controls.Add(this.lblSRExternalReset);
            this.grbSRExternal.Controls.Add(this.lblSRExternalInProgress);
            this.grbSRExternal.Name = "grbSRExternal";
((Infragistics.Win.UltraControlBase)(this.grbSRExternal)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.grbSRExternal)).StyleSetName = "ULTRAGRPBOX";
            // 
            // btnSrExternalReset
            // 
            resources.ApplyResources(this.btnSrExternalReset, "btnSrExternalReset");
            this.btnSrExternalReset.Name = "btnSrExternalReset";
            this.btnSrExternalReset.Click += new System.EventHandler(this.btnSrExternalReset_Click);
            // 
            // lblSRExternalReset
            // 
            resources.ApplyResources(this.lblSRExternalReset, "lblSRExternalReset");
            this.lblSRExternalReset.Name = "lblSRExternalReset";
((Infragistics.Win.UltraControlBase)(this.lblSRExternalReset)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblSRExternalReset)).StyleSetName = "ULTRALABEL";
            // 
            // lblSRExternalInProgress
            // 
            this.lblSRExternalInProgress.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.lblSRExternalInProgress, "lblSRExternalInProgress");
            this.lblSRExternalInProgress.Name = "lblSRExternalInProgress";
((Infragistics.Win.UltraControlBase)(this.lblSRExternalInProgress)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblSRExternalInProgress)).StyleSetName = "ULTRALABEL";
//
            // tpSrRecordingSettings
            // 
            resources.ApplyResources(this.tpSrRecordingSettings, "tpSrRecordingSettings");
            this.tpSrRecordingSettings.Controls.Add(this.groupBoxSrRecordingColor);
            this.tpSrRecordingSettings.Name = "tpSrRecordingSettings";
            // 
            // groupBoxSrRecordingColor
            // 
            resources.ApplyResources(this.groupBoxSrRecordingColor, "groupBoxSrRecordingColor");
            this.groupBoxSrRecordingColor.Controls.Add(this.panChooseRecordingColor);
            this.groupBoxSrRecordingColor.Controls.Add(this.grpSRFinishRecordingExportAction);
            this.groupBoxSrRecordingColor.Controls.Add(this.chkSRShowRecordingColors);
            this.groupBoxSrRecordingColor.Controls.Add(this.pnlSrRecordingColorSettings);
            this.groupBoxSrRecordingColor.Name = "groupBoxSrRecordingColor";
((Infragistics.Win.UltraControlBase)(this.groupBoxSrRecordingColor)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.groupBoxSrRecordingColor)).StyleSetName = "ULTRAGRPBOX";
            // 
            // panChooseRecordingColor
            // 
            this.panChooseRecordingColor.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.panChooseRecordingColor.ClientArea.Controls.Add(this.btnChooseRecordingColor);
            resources.ApplyResources(this.panChooseRecordingColor, "panChooseRecordingColor");
            this.panChooseRecordingColor.Name = "panChooseRecordingColor";
            // 
            // btnChooseRecordingColor
            // 
            this.btnChooseRecordingColor.BackColorInternal = System.Drawing.SystemColors.Window;
            this.btnChooseRecordingColor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            resources.ApplyResources(this.btnChooseRecordingColor, "btnChooseRecordingColor");
            this.btnChooseRecordingColor.Name = "btnChooseRecordingColor";
            this.btnChooseRecordingColor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnChooseRecordingColor.Click += new System.EventHandler(this.btnChooseRecordingColor_Click);
            // 
            // grpSRFinishRecordingExportAction
            // 
            resources.ApplyResources(this.grpSRFinishRecordingExportAction, "grpSRFinishRecordingExportAction");
            this.grpSRFinishRecordingExportAction.Controls.Add(this.lblSRFinishRecordingExportPath);
            this.grpSRFinishRecordingExportAction.Controls.Add(this.lblSRFinishRecordingExportActionDescription);
            this.grpSRFinishRecordingExportAction.Controls.Add(this.picSRFinishRecordingExportPathError);
            this.grpSRFinishRecordingExportAction.Controls.Add(this.btnSRFinishRecordingExportPathBrowse);
            this.grpSRFinishRecordingExportAction.Controls.Add(this.cmbSRFinishRecordingExportAction);
            this.grpSRFinishRecordingExportAction.Controls.Add(this.txtSRFinishRecordingExportPath);
            this.grpSRFinishRecordingExportAction.Name = "grpSRFinishRecordingExportAction";
((Infragistics.Win.UltraControlBase)(this.grpSRFinishRecordingExportAction)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.grpSRFinishRecordingExportAction)).StyleSetName = "ULTRAGRPBOX";
            // 
            // lblSRFinishRecordingExportPath
            // 
            resources.ApplyResources(this.lblSRFinishRecordingExportPath, "lblSRFinishRecordingExportPath");
            this.lblSRFinishRecordingExportPath.Name = "lblSRFinishRecordingExportPath";
((Infragistics.Win.UltraControlBase)(this.lblSRFinishRecordingExportPath)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblSRFinishRecordingExportPath)).StyleSetName = "ULTRALABEL";
            // 
            // lblSRFinishRecordingExportActionDescription
            // 
            resources.ApplyResources(this.lblSRFinishRecordingExportActionDescription, "lblSRFinishRecordingExportActionDescription");
            this.lblSRFinishRecordingExportActionDescription.Name = "lblSRFinishRecordingExportActionDescription";
((Infragistics.Win.UltraControlBase)(this.lblSRFinishRecordingExportActionDescription)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblSRFinishRecordingExportActionDescription)).StyleSetName = "ULTRALABEL";
            // 
            // picSRFinishRecordingExportPathError
            // 
            resources.ApplyResources(this.picSRFinishRecordingExportPathError, "picSRFinishRecordingExportPathError");
            this.picSRFinishRecordingExportPathError.Name = "picSRFinishRecordingExportPathError";
            this.picSRFinishRecordingExportPathError.TabStop = false;
            // 
            // btnSRFinishRecordingExportPathBrowse
            // 
            resources.ApplyResources(this.btnSRFinishRecordingExportPathBrowse, "btnSRFinishRecordingExportPathBrowse");
            this.btnSRFinishRecordingExportPathBrowse.Name = "btnSRFinishRecordingExportPathBrowse";
            this.btnSRFinishRecordingExportPathBrowse.Click += new System.EventHandler(this.btnSRFinishRecordingExportPathBrowse_Click);
            // 
            // cmbSRFinishRecordingExportAction
            // 
            this.cmbSRFinishRecordingExportAction.BackColor = System.Drawing.Color.White;
            this.cmbSRFinishRecordingExportAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSRFinishRecordingExportAction.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            resources.ApplyResources(this.cmbSRFinishRecordingExportAction, "cmbSRFinishRecordingExportAction");
            this.cmbSRFinishRecordingExportAction.Name = "cmbSRFinishRecordingExportAction";
            // 
            // txtSRFinishRecordingExportPath
            // 
            resources.ApplyResources(this.txtSRFinishRecordingExportPath, "txtSRFinishRecordingExportPath");
            this.txtSRFinishRecordingExportPath.Name = "txtSRFinishRecordingExportPath";
((Infragistics.Win.UltraControlBase)(this.txtSRFinishRecordingExportPath)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.txtSRFinishRecordingExportPath)).StyleSetName = "ULTRATEXTEDITOR";
            // 
            // chkSRShowRecordingColors
            // 
            resources.ApplyResources(this.chkSRShowRecordingColors, "chkSRShowRecordingColors");
            this.chkSRShowRecordingColors.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.chkSRShowRecordingColors.Name = "chkSRShowRecordingColors";
            this.chkSRShowRecordingColors.UseVisualStyleBackColor = true;
            // 
            // pnlSrRecordingColorSettings
            // 
            this.pnlSrRecordingColorSettings.ClientArea.Controls.Add(this.picSrRecordingColorOcsi);
            this.pnlSrRecordingColorSettings.ClientArea.Controls.Add(this.lblSrRecordingColorDescription);
            resources.ApplyResources(this.pnlSrRecordingColorSettings, "pnlSrRecordingColorSettings");
            this.pnlSrRecordingColorSettings.Name = "pnlSrRecordingColorSettings";
            // 
            // picSrRecordingColorOcsi
            // 
            resources.ApplyResources(this.picSrRecordingColorOcsi, "picSrRecordingColorOcsi");
            this.picSrRecordingColorOcsi.Name = "picSrRecordingColorOcsi";
            this.picSrRecordingColorOcsi.TabStop = false;
            // 
            // lblSrRecordingColorDescription
            // 
            resources.ApplyResources(this.lblSrRecordingColorDescription, "lblSrRecordingColorDescription");
            this.lblSrRecordingColorDescription.Name = "lblSrRecordingColorDescription";
((Infragistics.Win.UltraControlBase)(this.lblSrRecordingColorDescription)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblSrRecordingColorDescription)).StyleSetName = "ULTRALABEL";
            // 
            // tpSrTroubleshooting
            // 
            resources.ApplyResources(this.tpSrTroubleshooting, "tpSrTroubleshooting");
            this.tpSrTroubleshooting.Controls.Add(this.grbDragonProfilesTroubleshooting);
            this.tpSrTroubleshooting.Controls.Add(this.grbSrTroubleshooting);
            this.tpSrTroubleshooting.Name = "tpSrTroubleshooting";
            // 
            // grbDragonProfilesTroubleshooting
            // 
            resources.ApplyResources(this.grbDragonProfilesTroubleshooting, "grbDragonProfilesTroubleshooting");
            this.grbDragonProfilesTroubleshooting.Controls.Add(this.lbSkipIntegrityCheckOfDragonProfilesExplanation);
            this.grbDragonProfilesTroubleshooting.Controls.Add(this.chkSkipIntegrityCheckOfDragonProfiles);
            this.grbDragonProfilesTroubleshooting.Name = "grbDragonProfilesTroubleshooting";
((Infragistics.Win.UltraControlBase)(this.grbDragonProfilesTroubleshooting)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.grbDragonProfilesTroubleshooting)).StyleSetName = "ULTRAGRPBOX";
            // 
            // lbSkipIntegrityCheckOfDragonProfilesExplanation
            // 
            resources.ApplyResources(this.lbSkipIntegrityCheckOfDragonProfilesExplanation, "lbSkipIntegrityCheckOfDragonProfilesExplanation");
            this.lbSkipIntegrityCheckOfDragonProfilesExplanation.Name = "lbSkipIntegrityCheckOfDragonProfilesExplanation";
((Infragistics.Win.UltraControlBase)(this.lbSkipIntegrityCheckOfDragonProfilesExplanation)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lbSkipIntegrityCheckOfDragonProfilesExplanation)).StyleSetName = "ULTRALABEL";
            // 
            // chkSkipIntegrityCheckOfDragonProfiles
            // 
            resources.ApplyResources(this.chkSkipIntegrityCheckOfDragonProfiles, "chkSkipIntegrityCheckOfDragonProfiles");
            this.chkSkipIntegrityCheckOfDragonProfiles.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.chkSkipIntegrityCheckOfDragonProfiles.Name = "chkSkipIntegrityCheckOfDragonProfiles";
            this.chkSkipIntegrityCheckOfDragonProfiles.UseVisualStyleBackColor = true;
            // 
            // grbSrTroubleshooting
            // 
            resources.ApplyResources(this.grbSrTroubleshooting, "grbSrTroubleshooting");
            this.grbSrTroubleshooting.Controls.Add(this.panel1);
            this.grbSrTroubleshooting.Controls.Add(this.lblResetDragon);
            this.grbSrTroubleshooting.Controls.Add(this.btnModifyDragonsUITracking);
            this.grbSrTroubleshooting.Controls.Add(this.btnSrResetDragon);
            this.grbSrTroubleshooting.Controls.Add(this.panSrActiveAcc);
            this.grbSrTroubleshooting.Name = "grbSrTroubleshooting";
((Infragistics.Win.UltraControlBase)(this.grbSrTroubleshooting)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.grbSrTroubleshooting)).StyleSetName = "ULTRAGRPBOX";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.ClientArea.Controls.Add(this.picSrKillDragonOcsi);
            this.panel1.ClientArea.Controls.Add(this.chkSrAllowToShutDownDragon);
            this.panel1.Name = "panel1";
            // 
            // picSrKillDragonOcsi
            // 
            resources.ApplyResources(this.picSrKillDragonOcsi, "picSrKillDragonOcsi");
            this.picSrKillDragonOcsi.Name = "picSrKillDragonOcsi";
            this.picSrKillDragonOcsi.TabStop = false;
            // 
            // chkSrAllowToShutDownDragon
            // 
            resources.ApplyResources(this.chkSrAllowToShutDownDragon, "chkSrAllowToShutDownDragon");
            this.chkSrAllowToShutDownDragon.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.chkSrAllowToShutDownDragon.Name = "chkSrAllowToShutDownDragon";
            // 
            // lblResetDragon
            // 
            resources.ApplyResources(this.lblResetDragon, "lblResetDragon");
            this.lblResetDragon.Name = "lblResetDragon";
((Infragistics.Win.UltraControlBase)(this.lblResetDragon)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblResetDragon)).StyleSetName = "ULTRALABEL";
            // 
            // btnModifyDragonsUITracking
            // 
            resources.ApplyResources(this.btnModifyDragonsUITracking, "btnModifyDragonsUITracking");
            this.btnModifyDragonsUITracking.Name = "btnModifyDragonsUITracking";
            this.btnModifyDragonsUITracking.Click += new System.EventHandler(this.btnModifyDragonsUITracking_Click);
            // 
            // btnSrResetDragon
            // 
            resources.ApplyResources(this.btnSrResetDragon, "btnSrResetDragon");
            this.btnSrResetDragon.Name = "btnSrResetDragon";
            this.btnSrResetDragon.Click += new System.EventHandler(this.btnSrResetDragon_Click);
            // 
            // panSrActiveAcc
            // 
            resources.ApplyResources(this.panSrActiveAcc, "panSrActiveAcc");
            this.panSrActiveAcc.ClientArea.Controls.Add(this.picSrActiveAccOcsi);
            this.panSrActiveAcc.ClientArea.Controls.Add(this.lblSrActiveAccessibility);
            this.panSrActiveAcc.Name = "panSrActiveAcc";
            // 
            // picSrActiveAccOcsi
            // 
            resources.ApplyResources(this.picSrActiveAccOcsi, "picSrActiveAccOcsi");
            this.picSrActiveAccOcsi.Name = "picSrActiveAccOcsi";
            this.picSrActiveAccOcsi.TabStop = false;
            // 
            // lblSrActiveAccessibility
            // 
            resources.ApplyResources(appearance5, "appearance38");
            appearance5.ForceApplyResources = "";
            this.lblSrActiveAccessibility.Appearance = appearance5;
            resources.ApplyResources(this.lblSrActiveAccessibility, "lblSrActiveAccessibility");
            this.lblSrActiveAccessibility.Name = "lblSrActiveAccessibility";
((Infragistics.Win.UltraControlBase)(this.lblSrActiveAccessibility)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblSrActiveAccessibility)).StyleSetName = "ULTRALABEL";
            // 
            // tpSROffline
            // 
            resources.ApplyResources(this.tpSROffline, "tpSROffline");
            this.tpSROffline.Controls.Add(this.grbSrOffline);
            this.tpSROffline.Name = "tpSROffline";
            // 
            // grbSrOffline
            // 
            resources.ApplyResources(this.grbSrOffline, "grbSrOffline");
            this.grbSrOffline.Controls.Add(this.btnSrOfflineReset);
            this.grbSrOffline.Controls.Add(this.lblSROfflineReset);
            this.grbSrOffline.Controls.Add(this.lblSROfflineInProgress);
            this.grbSrOffline.Name = "grbSrOffline";
((Infragistics.Win.UltraControlBase)(this.grbSrOffline)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.grbSrOffline)).StyleSetName = "ULTRAGRPBOX";
            // 
            // btnSrOfflineReset
            // 
            resources.ApplyResources(this.btnSrOfflineReset, "btnSrOfflineReset");
            this.btnSrOfflineReset.Name = "btnSrOfflineReset";
            this.btnSrOfflineReset.Click += new System.EventHandler(this.btnSrOfflineReset_Click);
            // 
            // lblSROfflineReset
            // 
            resources.ApplyResources(this.lblSROfflineReset, "lblSROfflineReset");
            this.lblSROfflineReset.Name = "lblSROfflineReset";
((Infragistics.Win.UltraControlBase)(this.lblSROfflineReset)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblSROfflineReset)).StyleSetName = "ULTRALABEL";
            // 
            // lblSROfflineInProgress
            // 
            this.lblSROfflineInProgress.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.lblSROfflineInProgress, "lblSROfflineInProgress");
            this.lblSROfflineInProgress.Name = "lblSROfflineInProgress";
((Infragistics.Win.UltraControlBase)(this.lblSROfflineInProgress)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblSROfflineInProgress)).StyleSetName = "ULTRALABEL";
            // 
            // tpRulesTemplates
            // 
            resources.ApplyResources(this.tpRulesTemplates, "tpRulesTemplates");
            this.tpRulesTemplates.Controls.Add(this.grpRulesTemplates);
            this.tpRulesTemplates.Name = "tpRulesTemplates";
            // 
            // grpRulesTemplates
            // 
            resources.ApplyResources(this.grpRulesTemplates, "grpRulesTemplates");
            this.grpRulesTemplates.Controls.Add(this.templateList);
            this.grpRulesTemplates.Controls.Add(this.chkRulesEnableTemplates);
            this.grpRulesTemplates.Controls.Add(this.lblRulesTemplatesDescription);
            this.grpRulesTemplates.Name = "grpRulesTemplates";
((Infragistics.Win.UltraControlBase)(this.grpRulesTemplates)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.grpRulesTemplates)).StyleSetName = "ULTRAGRPBOX";
            // 
            // templateList
            // 
            resources.ApplyResources(this.templateList, "templateList");
            this.templateList.Name = "templateList";
            this.templateList.SettingsObject = null;
            this.templateList.UserRoleAsInt = 0;
            this.templateList.WorkingStyle = SettingsWorkingStyleEnum.USER;
            // 
            // chkRulesEnableTemplates
            // 
            resources.ApplyResources(this.chkRulesEnableTemplates, "chkRulesEnableTemplates");
            this.chkRulesEnableTemplates.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.chkRulesEnableTemplates.Name = "chkRulesEnableTemplates";
            // 
            // lblRulesTemplatesDescription
            // 
            resources.ApplyResources(this.lblRulesTemplatesDescription, "lblRulesTemplatesDescription");
            this.lblRulesTemplatesDescription.Name = "lblRulesTemplatesDescription";
            this.lblRulesTemplatesDescription.TabStop = true;
((Infragistics.Win.UltraControlBase)(this.lblRulesTemplatesDescription)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblRulesTemplatesDescription)).StyleSetName = "ULTRAFORMATTEDLINKLABEL";
            // 
            // tpWLToolbar
            // 
            resources.ApplyResources(this.tpWLToolbar, "tpWLToolbar");
            this.tpWLToolbar.Controls.Add(this.gbToolbarCustomizer);
            this.tpWLToolbar.Controls.Add(this.chkWLToolbarDisplayToolbarItemText);
            this.tpWLToolbar.Name = "tpWLToolbar";
            // 
            // gbToolbarCustomizer
            // 
            resources.ApplyResources(this.gbToolbarCustomizer, "gbToolbarCustomizer");
            this.gbToolbarCustomizer.Controls.Add(this.wpfEHToolbarCustomizor);
            this.gbToolbarCustomizer.Name = "gbToolbarCustomizer";
((Infragistics.Win.UltraControlBase)(this.gbToolbarCustomizer)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.gbToolbarCustomizer)).StyleSetName = "ULTRAGRPBOX";
            // 
            // wpfEHToolbarCustomizor
            // 
            resources.ApplyResources(this.wpfEHToolbarCustomizor, "wpfEHToolbarCustomizor");
            this.wpfEHToolbarCustomizor.Name = "wpfEHToolbarCustomizor";
            this.wpfEHToolbarCustomizor.Child = null;
            // 
            // chkWLToolbarDisplayToolbarItemText
            // 
            resources.ApplyResources(this.chkWLToolbarDisplayToolbarItemText, "chkWLToolbarDisplayToolbarItemText");
            this.chkWLToolbarDisplayToolbarItemText.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.chkWLToolbarDisplayToolbarItemText.Name = "chkWLToolbarDisplayToolbarItemText";
            // 
            // tpWLAdvanced
            // 
            resources.ApplyResources(this.tpWLAdvanced, "tpWLAdvanced");
            this.tpWLAdvanced.Controls.Add(this.grpWLAdvancedLogConfig);
            this.tpWLAdvanced.Controls.Add(this.grpWLAdvancedCacheMaintenance);
            this.tpWLAdvanced.Name = "tpWLAdvanced";
            // 
            // grpWLAdvancedLogConfig
            // 
            resources.ApplyResources(this.grpWLAdvancedLogConfig, "grpWLAdvancedLogConfig");
            this.grpWLAdvancedLogConfig.Controls.Add(this.lblWLRestartAfterChangeLogConfig);
            this.grpWLAdvancedLogConfig.Controls.Add(this.chkWlEnableCustomLogPath);
            this.grpWLAdvancedLogConfig.Controls.Add(this.picWLCustomLogFolderPathInvalid);
            this.grpWLAdvancedLogConfig.Controls.Add(this.cmbWLCustomLogLevel);
            this.grpWLAdvancedLogConfig.Controls.Add(this.btnWLLogFolderPathBrowse);
            this.grpWLAdvancedLogConfig.Controls.Add(this.chkWLEnableCustomLogLevel);
            this.grpWLAdvancedLogConfig.Controls.Add(this.txtWLCustomLogFolderPath);
            this.grpWLAdvancedLogConfig.Controls.Add(this.lblWLLogConfigExplanation);
            this.grpWLAdvancedLogConfig.Name = "grpWLAdvancedLogConfig";
((Infragistics.Win.UltraControlBase)(this.grpWLAdvancedLogConfig)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.grpWLAdvancedLogConfig)).StyleSetName = "ULTRAGRPBOX";
            // 
            // lblWLRestartAfterChangeLogConfig
            // 
            resources.ApplyResources(this.lblWLRestartAfterChangeLogConfig, "lblWLRestartAfterChangeLogConfig");
            this.lblWLRestartAfterChangeLogConfig.Name = "lblWLRestartAfterChangeLogConfig";
((Infragistics.Win.UltraControlBase)(this.lblWLRestartAfterChangeLogConfig)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblWLRestartAfterChangeLogConfig)).StyleSetName = "ULTRALABEL";
            // 
            // chkWlEnableCustomLogPath
            // 
            this.chkWlEnableCustomLogPath.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            resources.ApplyResources(this.chkWlEnableCustomLogPath, "chkWlEnableCustomLogPath");
            this.chkWlEnableCustomLogPath.Name = "chkWlEnableCustomLogPath";
            this.chkWlEnableCustomLogPath.UseVisualStyleBackColor = true;
            this.chkWlEnableCustomLogPath.CheckedChanged += new System.EventHandler(this.CustomLogFolderPathSettingChanged);
            // 
            // picWLCustomLogFolderPathInvalid
            // 
            resources.ApplyResources(this.picWLCustomLogFolderPathInvalid, "picWLCustomLogFolderPathInvalid");
            this.picWLCustomLogFolderPathInvalid.Name = "picWLCustomLogFolderPathInvalid";
            this.picWLCustomLogFolderPathInvalid.TabStop = false;
            // 
            // cmbWLCustomLogLevel
            // 
            this.cmbWLCustomLogLevel.BackColor = System.Drawing.Color.White;
            this.cmbWLCustomLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWLCustomLogLevel.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            resources.ApplyResources(this.cmbWLCustomLogLevel, "cmbWLCustomLogLevel");
            this.cmbWLCustomLogLevel.Name = "cmbWLCustomLogLevel";
            // 
            // btnWLLogFolderPathBrowse
            // 
            resources.ApplyResources(this.btnWLLogFolderPathBrowse, "btnWLLogFolderPathBrowse");
            this.btnWLLogFolderPathBrowse.Name = "btnWLLogFolderPathBrowse";
            this.btnWLLogFolderPathBrowse.Click += new System.EventHandler(this.btnWLLogFolderPathBrowse_Click);
            // 
            // chkWLEnableCustomLogLevel
            // 
            this.chkWLEnableCustomLogLevel.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            resources.ApplyResources(this.chkWLEnableCustomLogLevel, "chkWLEnableCustomLogLevel");
            this.chkWLEnableCustomLogLevel.Name = "chkWLEnableCustomLogLevel";
            this.chkWLEnableCustomLogLevel.UseVisualStyleBackColor = true;
            // 
            // txtWLCustomLogFolderPath
            // 
            resources.ApplyResources(this.txtWLCustomLogFolderPath, "txtWLCustomLogFolderPath");
            this.txtWLCustomLogFolderPath.Name = "txtWLCustomLogFolderPath";
((Infragistics.Win.UltraControlBase)(this.txtWLCustomLogFolderPath)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.txtWLCustomLogFolderPath)).StyleSetName = "ULTRATEXTEDITOR";
            this.txtWLCustomLogFolderPath.ValueChanged += new System.EventHandler(this.CustomLogFolderPathSettingChanged);

            resources.ApplyResources(this.lblWLLogConfigExplanation, "lblWLLogConfigExplanation");
            this.lblWLLogConfigExplanation.Name = "lblWLLogConfigExplanation";
((Infragistics.Win.UltraControlBase)(this.lblWLLogConfigExplanation)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblWLLogConfigExplanation)).StyleSetName = "ULTRALABEL";
            // 
            // grpWLAdvancedCacheMaintenance
            // 
            resources.ApplyResources(this.grpWLAdvancedCacheMaintenance, "grpWLAdvancedCacheMaintenance");
            this.grpWLAdvancedCacheMaintenance.Controls.Add(this.btnWLRefreshCache);
            this.grpWLAdvancedCacheMaintenance.Controls.Add(this.lblWLFolderCacheExplanation);
            this.grpWLAdvancedCacheMaintenance.Name = "grpWLAdvancedCacheMaintenance";
((Infragistics.Win.UltraControlBase)(this.grpWLAdvancedCacheMaintenance)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.grpWLAdvancedCacheMaintenance)).StyleSetName = "ULTRAGRPBOX";
            // 
            // btnWLRefreshCache
            // 
            resources.ApplyResources(this.btnWLRefreshCache, "btnWLRefreshCache");
            this.btnWLRefreshCache.Name = "btnWLRefreshCache";
            this.btnWLRefreshCache.Click += new System.EventHandler(this.btnWLRefreshCache_Click);
            // 
            // lblWLFolderCacheExplanation
            // 
            resources.ApplyResources(this.lblWLFolderCacheExplanation, "lblWLFolderCacheExplanation");
            this.lblWLFolderCacheExplanation.Name = "lblWLFolderCacheExplanation";
((Infragistics.Win.UltraControlBase)(this.lblWLFolderCacheExplanation)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblWLFolderCacheExplanation)).StyleSetName = "ULTRALABEL";
            // 
            // tpEnterpriseInteroperability
            // 
            resources.ApplyResources(this.tpEnterpriseInteroperability, "tpEnterpriseInteroperability");
            this.tpEnterpriseInteroperability.Controls.Add(this.picEntAutoImportSettingsUnavailable);
            this.tpEnterpriseInteroperability.Controls.Add(this.grbEntAutoImportDictPropsFromSEEDB);
            this.tpEnterpriseInteroperability.Controls.Add(this.grpEnterpriseInterop);
            this.tpEnterpriseInteroperability.Name = "tpEnterpriseInteroperability";
            // 
            // picEntAutoImportSettingsUnavailable
            // 
            resources.ApplyResources(this.picEntAutoImportSettingsUnavailable, "picEntAutoImportSettingsUnavailable");
            this.picEntAutoImportSettingsUnavailable.Name = "picEntAutoImportSettingsUnavailable";
            this.picEntAutoImportSettingsUnavailable.TabStop = false;
            // 
            // grbEntAutoImportDictPropsFromSEEDB
            // 
            resources.ApplyResources(this.grbEntAutoImportDictPropsFromSEEDB, "grbEntAutoImportDictPropsFromSEEDB");
            this.grbEntAutoImportDictPropsFromSEEDB.Controls.Add(this.chkEntEnablePrefillDPMDictationsWithMasterData);
            this.grbEntAutoImportDictPropsFromSEEDB.Controls.Add(this.chkEntShowMasterDataWarningAtDeviceDownload);
            this.grbEntAutoImportDictPropsFromSEEDB.Controls.Add(this.lblEntMasterDataServiceAddressExample);
            this.grbEntAutoImportDictPropsFromSEEDB.Controls.Add(this.txtEntMasterDataServiceAddress);
            this.grbEntAutoImportDictPropsFromSEEDB.Controls.Add(this.lnkLblEntAutoImportDictPropsFromSEEDBNote);
            this.grbEntAutoImportDictPropsFromSEEDB.Controls.Add(this.lblEntMasterDataServiceAddress);
            this.grbEntAutoImportDictPropsFromSEEDB.Controls.Add(this.lblEntAutoImportDictPropsFromSEEDBExplanation);
            this.grbEntAutoImportDictPropsFromSEEDB.Controls.Add(this.chkEntAutoImportDictPropsFromSEEDB);
            this.grbEntAutoImportDictPropsFromSEEDB.Name = "grbEntAutoImportDictPropsFromSEEDB";
((Infragistics.Win.UltraControlBase)(this.grbEntAutoImportDictPropsFromSEEDB)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.grbEntAutoImportDictPropsFromSEEDB)).StyleSetName = "ULTRAGRPBOX";
// 
            // chkEntEnablePrefillDPMDictationsWithMasterData
            // 
            resources.ApplyResources(this.chkEntEnablePrefillDPMDictationsWithMasterData, "chkEntEnablePrefillDPMDictationsWithMasterData");
            this.chkEntEnablePrefillDPMDictationsWithMasterData.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.chkEntEnablePrefillDPMDictationsWithMasterData.Name = "chkEntEnablePrefillDPMDictationsWithMasterData";
            this.chkEntEnablePrefillDPMDictationsWithMasterData.UseVisualStyleBackColor = true;
            // 
            // chkEntShowMasterDataWarningAtDeviceDownload
            // 
            resources.ApplyResources(this.chkEntShowMasterDataWarningAtDeviceDownload, "chkEntShowMasterDataWarningAtDeviceDownload");
            this.chkEntShowMasterDataWarningAtDeviceDownload.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.chkEntShowMasterDataWarningAtDeviceDownload.Name = "chkEntShowMasterDataWarningAtDeviceDownload";
            this.chkEntShowMasterDataWarningAtDeviceDownload.UseVisualStyleBackColor = true;
            // 
            // lblEntMasterDataServiceAddressExample
            // 
            resources.ApplyResources(this.lblEntMasterDataServiceAddressExample, "lblEntMasterDataServiceAddressExample");
            this.lblEntMasterDataServiceAddressExample.Name = "lblEntMasterDataServiceAddressExample";
((Infragistics.Win.UltraControlBase)(this.lblEntMasterDataServiceAddressExample)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblEntMasterDataServiceAddressExample)).StyleSetName = "ULTRALABEL";
            // 
            // txtEntMasterDataServiceAddress
            // 
            resources.ApplyResources(this.txtEntMasterDataServiceAddress, "txtEntMasterDataServiceAddress");
            this.txtEntMasterDataServiceAddress.Name = "txtEntMasterDataServiceAddress";
((Infragistics.Win.UltraControlBase)(this.txtEntMasterDataServiceAddress)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.txtEntMasterDataServiceAddress)).StyleSetName = "ULTRATEXTEDITOR";
            // 
            // lnkLblEntAutoImportDictPropsFromSEEDBNote
            // 
            resources.ApplyResources(this.lnkLblEntAutoImportDictPropsFromSEEDBNote, "lnkLblEntAutoImportDictPropsFromSEEDBNote");
            this.lnkLblEntAutoImportDictPropsFromSEEDBNote.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.lnkLblEntAutoImportDictPropsFromSEEDBNote.Name = "lnkLblEntAutoImportDictPropsFromSEEDBNote";
            this.lnkLblEntAutoImportDictPropsFromSEEDBNote.TabStop = true;
            this.lnkLblEntAutoImportDictPropsFromSEEDBNote.UseCompatibleTextRendering = true;
            this.lnkLblEntAutoImportDictPropsFromSEEDBNote.UseLinkAreaTags = true;
            this.lnkLblEntAutoImportDictPropsFromSEEDBNote.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLblEntAutoImportDictPropsFromSEEDBNote_LinkClicked);
            // 
            // lblEntMasterDataServiceAddress
            // 
            resources.ApplyResources(this.lblEntMasterDataServiceAddress, "lblEntMasterDataServiceAddress");
            this.lblEntMasterDataServiceAddress.Name = "lblEntMasterDataServiceAddress";
((Infragistics.Win.UltraControlBase)(this.lblEntMasterDataServiceAddress)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblEntMasterDataServiceAddress)).StyleSetName = "ULTRALABEL";
            // 
            // lblEntAutoImportDictPropsFromSEEDBExplanation
            // 
            resources.ApplyResources(this.lblEntAutoImportDictPropsFromSEEDBExplanation, "lblEntAutoImportDictPropsFromSEEDBExplanation");
            this.lblEntAutoImportDictPropsFromSEEDBExplanation.Name = "lblEntAutoImportDictPropsFromSEEDBExplanation";
((Infragistics.Win.UltraControlBase)(this.lblEntAutoImportDictPropsFromSEEDBExplanation)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.lblEntAutoImportDictPropsFromSEEDBExplanation)).StyleSetName = "ULTRALABEL";
            // 
            // chkEntAutoImportDictPropsFromSEEDB
            // 
            resources.ApplyResources(this.chkEntAutoImportDictPropsFromSEEDB, "chkEntAutoImportDictPropsFromSEEDB");
            this.chkEntAutoImportDictPropsFromSEEDB.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.chkEntAutoImportDictPropsFromSEEDB.Name = "chkEntAutoImportDictPropsFromSEEDB";
            this.chkEntAutoImportDictPropsFromSEEDB.UseVisualStyleBackColor = true;
            // 
            // grpEnterpriseInterop
            // 
            resources.ApplyResources(this.grpEnterpriseInterop, "grpEnterpriseInterop");
            this.grpEnterpriseInterop.Controls.Add(this.picDataExchangeFileCreationPathInvalid);
            this.grpEnterpriseInterop.Controls.Add(this.btnDataExchangeFileCreationPathBrowse);
            this.grpEnterpriseInterop.Controls.Add(this.lblDataExchangeFileCreationPathResolved);
            this.grpEnterpriseInterop.Controls.Add(this.txtDataExchangeFileCreationPathResolved);
            this.grpEnterpriseInterop.Controls.Add(this.chkEnableDataExchangeFileCreation);
            this.grpEnterpriseInterop.Controls.Add(this.lblDataExchangeFileCreationPath);
            this.grpEnterpriseInterop.Controls.Add(this.txtDataExchangeFileCreationPath);
            this.grpEnterpriseInterop.Controls.Add(this.lblDataExchangeFileCreationExplanation);
            this.grpEnterpriseInterop.Name = "grpEnterpriseInterop";
((Infragistics.Win.UltraControlBase)(this.grpEnterpriseInterop)).StyleLibraryName = "NEWSTYLESET";
((Infragistics.Win.UltraControlBase)(this.grpEnterpriseInterop)).StyleSetName = "ULTRAGRPBOX";
            // 
            // picDataExchangeFileCreationPathInvalid
            // 
            resources.ApplyResources(this.picDataExchangeFileCreationPathInvalid, "picDataExchangeFileCreationPathInvalid");
            this.picDataExchangeFileCreationPathInvalid.Name = "picDataExchangeFileCreationPathInvalid";
            this.picDataExchangeFileCreationPathInvalid.TabStop = false;
            // 
            // btnDataExchangeFileCreationPathBrowse
            // 
            resources.ApplyResources(this.btnDataExchangeFileCreationPathBrowse, "btnDataExchangeFileCreationPathBrowse");
            appearance4.ForeColor = System.Drawing.Color.Transparent;
            appearance4.ForeColorDisabled = System.Drawing.Color.Transparent;
            appearance4.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.browse_for_folder_normal_20x20;
            this.btnDataExchangeFileCreationPathBrowse.Appearance = appearance4;
            this.btnDataExchangeFileCreationPathBrowse.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ThemedStandardSquareButton;
            appearance1.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.browse_for_folder_hottrack_20x20;
            this.btnDataExchangeFileCreationPathBrowse.HotTrackAppearance = appearance1;
            this.btnDataExchangeFileCreationPathBrowse.ImageSize = new System.Drawing.Size(20, 20);
            this.btnDataExchangeFileCreationPathBrowse.Name = "btnDataExchangeFileCreationPathBrowse";
            this.btnDataExchangeFileCreationPathBrowse.ShowFocusRect = false;
            this.btnDataExchangeFileCreationPathBrowse.ShowOutline = false;
            this.btnDataExchangeFileCreationPathBrowse.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
        }
        #endregion
    }
    #endregion
}
