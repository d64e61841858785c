/*
 * Builds part of the settings panel's layout, nesting checkboxes, labels, warning icons and
 * buttons into group boxes and scrolling panels on several tab pages.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTree;

using Infragistics.Win.UltraWinTabControl;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public partial class SettingsPanel : TreeSettingsPanelBase, UICommon.Interfaces.ISettingsPanel, global::SpeechExec.Core.UI.WinForms.Interfaces.IToolTipProvider
    {
        #region Component Designer generated code
        /// <summary>
        /// Only configures controls and never creates them, so every referenced field must already
        /// exist; it applies resource text and layout, then wires clicks to this class's handlers.
        /// </summary>
        private void InitializeComponentPart4()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsPanel));

            // 
            // tpPRFeatures
            // 
            resources.ApplyResources(this.tpPRFeatures, "tpPRFeatures");
            this.tpPRFeatures.Name = "tpPRFeatures";
            // 
            // panDummy02
            // 
            this.panDummy02.AutoScroll = true;
            this.panDummy02.ClientArea.Controls.Add(this.panPRFeaturesAll);
            resources.ApplyResources(this.panDummy02, "panDummy02");
            this.panDummy02.Name = "panDummy02";
            // 
            // panPRFeaturesAll
            // 
            resources.ApplyResources(this.panPRFeaturesAll, "panPRFeaturesAll");
            this.panPRFeaturesAll.ClientArea.Controls.Add(this.grpPRFileHandling);
            this.panPRFeaturesAll.ClientArea.Controls.Add(this.panPRFeaturesSpacer);
            this.panPRFeaturesAll.ClientArea.Controls.Add(this.panPRFeaturesInstructions);
            this.panPRFeaturesAll.Name = "panPRFeaturesAll";
            // 
            // grpPRFileHandling
            // 
            this.grpPRFileHandling.Controls.Add(this.lblPRFileHandlingExplanation);
            this.grpPRFileHandling.Controls.Add(this.chkFldUseTempPathForDictation);
            resources.ApplyResources(this.grpPRFileHandling, "grpPRFileHandling");
            this.grpPRFileHandling.Name = "grpPRFileHandling";
            this.grpPRFileHandling.StyleLibraryName = "NEWSTYLESET";
            this.grpPRFileHandling.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblPRFileHandlingExplanation
            // 
            resources.ApplyResources(this.lblPRFileHandlingExplanation, "lblPRFileHandlingExplanation");
            this.lblPRFileHandlingExplanation.Name = "lblPRFileHandlingExplanation";
            this.lblPRFileHandlingExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblPRFileHandlingExplanation.StyleSetName = "ULTRALABEL";
            // 
            // chkFldUseTempPathForDictation
            // 
            resources.ApplyResources(this.chkFldUseTempPathForDictation, "chkFldUseTempPathForDictation");
            this.chkFldUseTempPathForDictation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkFldUseTempPathForDictation.Name = "chkFldUseTempPathForDictation";
            // 
            // panPRFeaturesSpacer
            // 
            resources.ApplyResources(this.panPRFeaturesSpacer, "panPRFeaturesSpacer");
            this.panPRFeaturesSpacer.Name = "panPRFeaturesSpacer";
            // 
            // panPRFeaturesInstructions
            // 
            this.panPRFeaturesInstructions.ClientArea.Controls.Add(this.grpPRPlayerFeatures);
            resources.ApplyResources(this.panPRFeaturesInstructions, "panPRFeaturesInstructions");
            this.panPRFeaturesInstructions.Name = "panPRFeaturesInstructions";
            // 
            // grpPRPlayerFeatures
            // 
            resources.ApplyResources(this.grpPRPlayerFeatures, "grpPRPlayerFeatures");
            this.grpPRPlayerFeatures.Controls.Add(this.chkPRDisplayingEditButtons);
            this.grpPRPlayerFeatures.Controls.Add(this.lblPRPlayerFeaturesExplanation);
            this.grpPRPlayerFeatures.Controls.Add(this.chkPRSpecialInstructionsEnabled);
            this.grpPRPlayerFeatures.Controls.Add(this.chkPRSpokenInstructionsEnabled);
            this.grpPRPlayerFeatures.Controls.Add(this.chkPRCreateIndexMarkerEnabled);
            this.grpPRPlayerFeatures.Name = "grpPRPlayerFeatures";
            this.grpPRPlayerFeatures.StyleLibraryName = "NEWSTYLESET";
            this.grpPRPlayerFeatures.StyleSetName = "ULTRAGRPBOX";
            // 
            // chkPRDisplayingEditButtons
            // 
            resources.ApplyResources(this.chkPRDisplayingEditButtons, "chkPRDisplayingEditButtons");
            this.chkPRDisplayingEditButtons.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkPRDisplayingEditButtons.Name = "chkPRDisplayingEditButtons";
            // 
            // lblPRPlayerFeaturesExplanation
            // 
            resources.ApplyResources(this.lblPRPlayerFeaturesExplanation, "lblPRPlayerFeaturesExplanation");
            this.lblPRPlayerFeaturesExplanation.Name = "lblPRPlayerFeaturesExplanation";
            this.lblPRPlayerFeaturesExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblPRPlayerFeaturesExplanation.StyleSetName = "ULTRALABEL";
            // 
            // chkPRSpecialInstructionsEnabled
            // 
            resources.ApplyResources(this.chkPRSpecialInstructionsEnabled, "chkPRSpecialInstructionsEnabled");
            this.chkPRSpecialInstructionsEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkPRSpecialInstructionsEnabled.Name = "chkPRSpecialInstructionsEnabled";
            // 
            // chkPRSpokenInstructionsEnabled
            // 
            resources.ApplyResources(this.chkPRSpokenInstructionsEnabled, "chkPRSpokenInstructionsEnabled");
            this.chkPRSpokenInstructionsEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkPRSpokenInstructionsEnabled.Name = "chkPRSpokenInstructionsEnabled";
            // 
            // chkPRCreateIndexMarkerEnabled
            // 
            resources.ApplyResources(this.chkPRCreateIndexMarkerEnabled, "chkPRCreateIndexMarkerEnabled");
            this.chkPRCreateIndexMarkerEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkPRCreateIndexMarkerEnabled.Name = "chkPRCreateIndexMarkerEnabled";
            // 
            // tpDPMDeliveryAfterDownload
            // 
            this.tpDPMDeliveryAfterDownload.Controls.Add(this.panDummy48);
            resources.ApplyResources(this.tpDPMDeliveryAfterDownload, "tpDPMDeliveryAfterDownload");
            this.tpDPMDeliveryAfterDownload.Name = "tpDPMDeliveryAfterDownload";
            // 
            // panDummy48
            // 
            this.panDummy48.AutoScroll = true;
            this.panDummy48.ClientArea.Controls.Add(this.picDPMDelAfterDownloadDisabled);
            this.panDummy48.ClientArea.Controls.Add(this.grpDPMDelAfterDownload);
            resources.ApplyResources(this.panDummy48, "panDummy48");
            this.panDummy48.Name = "panDummy48";
            // 
            // picDPMDelAfterDownloadDisabled
            // 
            this.picDPMDelAfterDownloadDisabled.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_16x16;
            resources.ApplyResources(this.picDPMDelAfterDownloadDisabled, "picDPMDelAfterDownloadDisabled");
            this.picDPMDelAfterDownloadDisabled.Name = "picDPMDelAfterDownloadDisabled";
            this.picDPMDelAfterDownloadDisabled.TabStop = false;
            // 
            // grpDPMDelAfterDownload
            // 
            resources.ApplyResources(this.grpDPMDelAfterDownload, "grpDPMDelAfterDownload");
            this.grpDPMDelAfterDownload.Controls.Add(this.chkDPMRemoveSuccessfulDeliveries);
            this.grpDPMDelAfterDownload.Controls.Add(this.label1);
            this.grpDPMDelAfterDownload.Controls.Add(this.lblDPMDownloadDeliveryExplanation);
            this.grpDPMDelAfterDownload.Controls.Add(this.btnDPMConfigureEmail);
            this.grpDPMDelAfterDownload.Controls.Add(this.chkDPMFTPAfterDownload);
            this.grpDPMDelAfterDownload.Controls.Add(this.chkDPMSendEmailAfterDownload);
            this.grpDPMDelAfterDownload.Name = "grpDPMDelAfterDownload";
            this.grpDPMDelAfterDownload.StyleLibraryName = "NEWSTYLESET";
            this.grpDPMDelAfterDownload.StyleSetName = "ULTRAGRPBOX";
            // 
            // chkDPMRemoveSuccessfulDeliveries
            // 
            resources.ApplyResources(this.chkDPMRemoveSuccessfulDeliveries, "chkDPMRemoveSuccessfulDeliveries");
            this.chkDPMRemoveSuccessfulDeliveries.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDPMRemoveSuccessfulDeliveries.Name = "chkDPMRemoveSuccessfulDeliveries";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.StyleLibraryName = "NEWSTYLESET";
            this.label1.StyleSetName = "ULTRALABEL";
            // 
            // lblDPMDownloadDeliveryExplanation
            // 
            resources.ApplyResources(this.lblDPMDownloadDeliveryExplanation, "lblDPMDownloadDeliveryExplanation");
            this.lblDPMDownloadDeliveryExplanation.Name = "lblDPMDownloadDeliveryExplanation";
            this.lblDPMDownloadDeliveryExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblDPMDownloadDeliveryExplanation.StyleSetName = "ULTRALABEL";
            // 
            // btnDPMConfigureEmail
            // 
            resources.ApplyResources(this.btnDPMConfigureEmail, "btnDPMConfigureEmail");
            this.btnDPMConfigureEmail.Name = "btnDPMConfigureEmail";
            this.btnDPMConfigureEmail.Click += new System.EventHandler(onGenericEmailContentsConfigureClick);
            // 
            // chkDPMFTPAfterDownload
            // 
            resources.ApplyResources(this.chkDPMFTPAfterDownload, "chkDPMFTPAfterDownload");
            this.chkDPMFTPAfterDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDPMFTPAfterDownload.Name = "chkDPMFTPAfterDownload";
            // 
            // chkDPMSendEmailAfterDownload
            // 
            resources.ApplyResources(this.chkDPMSendEmailAfterDownload, "chkDPMSendEmailAfterDownload");
            this.chkDPMSendEmailAfterDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDPMSendEmailAfterDownload.Name = "chkDPMSendEmailAfterDownload";
            // 
            // tpDPMDownloadedDicts
            // 
            this.tpDPMDownloadedDicts.Controls.Add(this.panDummy47);
            resources.ApplyResources(this.tpDPMDownloadedDicts, "tpDPMDownloadedDicts");
            this.tpDPMDownloadedDicts.Name = "tpDPMDownloadedDicts";
            // 
            // panDummy47
            // 
            this.panDummy47.ClientArea.Controls.Add(this.panDPMDownloadedDictations);
            resources.ApplyResources(this.panDummy47, "panDummy47");
            this.panDummy47.Name = "panDummy47";
            // 
            // panDPMDownloadedDictations
            // 
            resources.ApplyResources(this.panDPMDownloadedDictations, "panDPMDownloadedDictations");
            this.panDPMDownloadedDictations.ClientArea.Controls.Add(this.grpDPMDownloadedDicts);
            this.panDPMDownloadedDictations.ClientArea.Controls.Add(this.panDPMDownloadedDictationsSpacer2);
            this.panDPMDownloadedDictations.ClientArea.Controls.Add(this.grpDPMRenameDownloadedDictFilenameUsingDictProps);
            this.panDPMDownloadedDictations.Name = "panDPMDownloadedDictations";
            // 
            // grpDPMDownloadedDicts
            // 
            this.grpDPMDownloadedDicts.Controls.Add(this.grpDPMDownloadDictProp);
            this.grpDPMDownloadedDicts.Controls.Add(this.picDPMEncryptAfterDPMDownloadDisabled);
            this.grpDPMDownloadedDicts.Controls.Add(this.lnkLblDPMEncrNormal);
            this.grpDPMDownloadedDicts.Controls.Add(this.chkDPMCopyToBackupFolder);
            this.grpDPMDownloadedDicts.Controls.Add(this.chkDPMEncryptAfterDPMDownload);
            resources.ApplyResources(this.grpDPMDownloadedDicts, "grpDPMDownloadedDicts");
            this.grpDPMDownloadedDicts.Name = "grpDPMDownloadedDicts";
            this.grpDPMDownloadedDicts.StyleLibraryName = "NEWSTYLESET";
            this.grpDPMDownloadedDicts.StyleSetName = "ULTRAGRPBOX";
            // 
            // grpDPMDownloadDictProp
            // 
            resources.ApplyResources(this.grpDPMDownloadDictProp, "grpDPMDownloadDictProp");
            this.grpDPMDownloadDictProp.Controls.Add(this.chkDPMDispDictDialogAfterDPMDownload);
            this.grpDPMDownloadDictProp.Controls.Add(this.chkDPMCreateDictationProperties);
            this.grpDPMDownloadDictProp.Controls.Add(this.chkDPMEnforceTranPendingStateForDPMDownloadedFiles);
            this.grpDPMDownloadDictProp.Name = "grpDPMDownloadDictProp";
            this.grpDPMDownloadDictProp.StyleLibraryName = "NEWSTYLESET";
            this.grpDPMDownloadDictProp.StyleSetName = "ULTRAGRPBOX";
            // 
            // chkDPMDispDictDialogAfterDPMDownload
            // 
            resources.ApplyResources(this.chkDPMDispDictDialogAfterDPMDownload, "chkDPMDispDictDialogAfterDPMDownload");
            this.chkDPMDispDictDialogAfterDPMDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDPMDispDictDialogAfterDPMDownload.Name = "chkDPMDispDictDialogAfterDPMDownload";
            // 
            // chkDPMCreateDictationProperties
            // 
            resources.ApplyResources(this.chkDPMCreateDictationProperties, "chkDPMCreateDictationProperties");
            this.chkDPMCreateDictationProperties.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDPMCreateDictationProperties.Name = "chkDPMCreateDictationProperties";
            // 
            // chkDPMEnforceTranPendingStateForDPMDownloadedFiles
            // 
            resources.ApplyResources(this.chkDPMEnforceTranPendingStateForDPMDownloadedFiles, "chkDPMEnforceTranPendingStateForDPMDownloadedFiles");
            this.chkDPMEnforceTranPendingStateForDPMDownloadedFiles.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDPMEnforceTranPendingStateForDPMDownloadedFiles.Name = "chkDPMEnforceTranPendingStateForDPMDownloadedFiles";
            // 
            // picDPMEncryptAfterDPMDownloadDisabled
            // 
            this.picDPMEncryptAfterDPMDownloadDisabled.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_16x16;
            resources.ApplyResources(this.picDPMEncryptAfterDPMDownloadDisabled, "picDPMEncryptAfterDPMDownloadDisabled");
            this.picDPMEncryptAfterDPMDownloadDisabled.Name = "picDPMEncryptAfterDPMDownloadDisabled";
            this.picDPMEncryptAfterDPMDownloadDisabled.TabStop = false;
            // 
            // lnkLblDPMEncrNormal
            // 
            resources.ApplyResources(this.lnkLblDPMEncrNormal, "lnkLblDPMEncrNormal");
            this.lnkLblDPMEncrNormal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.lnkLblDPMEncrNormal.Name = "lnkLblDPMEncrNormal";
            this.lnkLblDPMEncrNormal.TabStop = true;
            this.lnkLblDPMEncrNormal.UseCompatibleTextRendering = true;
            this.lnkLblDPMEncrNormal.UseLinkAreaTags = true;
            this.lnkLblDPMEncrNormal.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLblDPMEncrNormal_LinkClicked);
            // 
            // chkDPMCopyToBackupFolder
            // 
            resources.ApplyResources(this.chkDPMCopyToBackupFolder, "chkDPMCopyToBackupFolder");
            this.chkDPMCopyToBackupFolder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDPMCopyToBackupFolder.Name = "chkDPMCopyToBackupFolder";
            // 
            // chkDPMEncryptAfterDPMDownload
            // 
            resources.ApplyResources(this.chkDPMEncryptAfterDPMDownload, "chkDPMEncryptAfterDPMDownload");
            this.chkDPMEncryptAfterDPMDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDPMEncryptAfterDPMDownload.Name = "chkDPMEncryptAfterDPMDownload";
            // 
            // panDPMDownloadedDictationsSpacer2
            // 
            resources.ApplyResources(this.panDPMDownloadedDictationsSpacer2, "panDPMDownloadedDictationsSpacer2");
            this.panDPMDownloadedDictationsSpacer2.Name = "panDPMDownloadedDictationsSpacer2";
            // 
            // grpDPMRenameDownloadedDictFilenameUsingDictProps
            // 
            this.grpDPMRenameDownloadedDictFilenameUsingDictProps.Controls.Add(this.txtDPMRenameDownloadedDictFilenameDictPropIDs);
            this.grpDPMRenameDownloadedDictFilenameUsingDictProps.Controls.Add(this.lblDPMUseDictPropsInFilenameExample);
            this.grpDPMRenameDownloadedDictFilenameUsingDictProps.Controls.Add(this.btnDPMConfigureUsedDictPropsInFilename);
            this.grpDPMRenameDownloadedDictFilenameUsingDictProps.Controls.Add(this.chkDPMRenameDownloadedDictFilenameUsingDictProps);
            resources.ApplyResources(this.grpDPMRenameDownloadedDictFilenameUsingDictProps, "grpDPMRenameDownloadedDictFilenameUsingDictProps");
            this.grpDPMRenameDownloadedDictFilenameUsingDictProps.Name = "grpDPMRenameDownloadedDictFilenameUsingDictProps";
            this.grpDPMRenameDownloadedDictFilenameUsingDictProps.StyleLibraryName = "NEWSTYLESET";
            this.grpDPMRenameDownloadedDictFilenameUsingDictProps.StyleSetName = "ULTRAGRPBOX";
            // 
            // txtDPMRenameDownloadedDictFilenameDictPropIDs
            // 
            resources.ApplyResources(this.txtDPMRenameDownloadedDictFilenameDictPropIDs, "txtDPMRenameDownloadedDictFilenameDictPropIDs");
            this.txtDPMRenameDownloadedDictFilenameDictPropIDs.Name = "txtDPMRenameDownloadedDictFilenameDictPropIDs";
            this.txtDPMRenameDownloadedDictFilenameDictPropIDs.StyleLibraryName = "NEWSTYLESET";
            this.txtDPMRenameDownloadedDictFilenameDictPropIDs.StyleSetName = "ULTRATEXTEDITOR";
            this.txtDPMRenameDownloadedDictFilenameDictPropIDs.TabStop = false;
            // 
            // lblDPMUseDictPropsInFilenameExample
            // 
            resources.ApplyResources(this.lblDPMUseDictPropsInFilenameExample, "lblDPMUseDictPropsInFilenameExample");
            this.lblDPMUseDictPropsInFilenameExample.Name = "lblDPMUseDictPropsInFilenameExample";
            this.lblDPMUseDictPropsInFilenameExample.StyleLibraryName = "NEWSTYLESET";
            this.lblDPMUseDictPropsInFilenameExample.StyleSetName = "ULTRALABEL";
            // 
            // btnDPMConfigureUsedDictPropsInFilename
            // 
            resources.ApplyResources(this.btnDPMConfigureUsedDictPropsInFilename, "btnDPMConfigureUsedDictPropsInFilename");
            this.btnDPMConfigureUsedDictPropsInFilename.Name = "btnDPMConfigureUsedDictPropsInFilename";
            this.btnDPMConfigureUsedDictPropsInFilename.Click += new System.EventHandler(this.btnDPMConfigureUsedDictPropsInFilename_Click);
            // 
            // chkDPMRenameDownloadedDictFilenameUsingDictProps
            // 
            resources.ApplyResources(this.chkDPMRenameDownloadedDictFilenameUsingDictProps, "chkDPMRenameDownloadedDictFilenameUsingDictProps");
            this.chkDPMRenameDownloadedDictFilenameUsingDictProps.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDPMRenameDownloadedDictFilenameUsingDictProps.Name = "chkDPMRenameDownloadedDictFilenameUsingDictProps";
            // 
            // tpDictManualDelivery
            // 
            this.tpDictManualDelivery.Controls.Add(this.panDummy12);
            resources.ApplyResources(this.tpDictManualDelivery, "tpDictManualDelivery");
            this.tpDictManualDelivery.Name = "tpDictManualDelivery";
            // 
            // panDummy12
            // 
            this.panDummy12.AutoScroll = true;
            this.panDummy12.ClientArea.Controls.Add(this.grpDictManualDelivery);
            resources.ApplyResources(this.panDummy12, "panDummy12");
            this.panDummy12.Name = "panDummy12";
            // 
            // grpDictManualDelivery
            // 
            resources.ApplyResources(this.grpDictManualDelivery, "grpDictManualDelivery");
            this.grpDictManualDelivery.Controls.Add(this.radManualDelRemoveDictAfterDel);
            this.grpDictManualDelivery.Controls.Add(this.radManualDelDoNothingAfterDel);
            this.grpDictManualDelivery.Controls.Add(this.lblManualDelDoAfterDelivery);
            this.grpDictManualDelivery.Controls.Add(this.llManualDelivery);
            this.grpDictManualDelivery.Controls.Add(this.lblDictManualDeliveryExplanation);
            this.grpDictManualDelivery.Controls.Add(this.chkManualDeliveryFTPEnabled);
            this.grpDictManualDelivery.Controls.Add(this.btnDictConfigureEMailManualDelivery);
            this.grpDictManualDelivery.Controls.Add(this.chkManualDeliveryEMailEnabled);
            this.grpDictManualDelivery.Name = "grpDictManualDelivery";
            this.grpDictManualDelivery.StyleLibraryName = "NEWSTYLESET";
            this.grpDictManualDelivery.StyleSetName = "ULTRAGRPBOX";
            // 
            // radManualDelRemoveDictAfterDel
            // 
            this.radManualDelRemoveDictAfterDel.BackColor = System.Drawing.Color.Transparent;
            this.radManualDelRemoveDictAfterDel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radManualDelRemoveDictAfterDel, "radManualDelRemoveDictAfterDel");
            this.radManualDelRemoveDictAfterDel.Name = "radManualDelRemoveDictAfterDel";
            this.radManualDelRemoveDictAfterDel.UseVisualStyleBackColor = false;
            // 
            // radManualDelDoNothingAfterDel
            // 
            this.radManualDelDoNothingAfterDel.BackColor = System.Drawing.Color.Transparent;
            this.radManualDelDoNothingAfterDel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.radManualDelDoNothingAfterDel, "radManualDelDoNothingAfterDel");
            this.radManualDelDoNothingAfterDel.Name = "radManualDelDoNothingAfterDel";
            this.radManualDelDoNothingAfterDel.UseVisualStyleBackColor = false;
            // 
            // lblManualDelDoAfterDelivery
            // 
            resources.ApplyResources(this.lblManualDelDoAfterDelivery, "lblManualDelDoAfterDelivery");
            this.lblManualDelDoAfterDelivery.Name = "lblManualDelDoAfterDelivery";
            this.lblManualDelDoAfterDelivery.StyleLibraryName = "NEWSTYLESET";
            this.lblManualDelDoAfterDelivery.StyleSetName = "ULTRALABEL";
            // 
            // llManualDelivery
            // 
            resources.ApplyResources(this.llManualDelivery, "llManualDelivery");
            this.llManualDelivery.Name = "llManualDelivery";
            this.llManualDelivery.StyleLibraryName = "NEWSTYLESET";
            this.llManualDelivery.StyleSetName = "ULTRALABEL";
            // 
            // lblDictManualDeliveryExplanation
            // 
            resources.ApplyResources(this.lblDictManualDeliveryExplanation, "lblDictManualDeliveryExplanation");
            this.lblDictManualDeliveryExplanation.Name = "lblDictManualDeliveryExplanation";
            this.lblDictManualDeliveryExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblDictManualDeliveryExplanation.StyleSetName = "ULTRALABEL";
            // 
            // chkManualDeliveryFTPEnabled
            // 
            resources.ApplyResources(this.chkManualDeliveryFTPEnabled, "chkManualDeliveryFTPEnabled");
            this.chkManualDeliveryFTPEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkManualDeliveryFTPEnabled.Name = "chkManualDeliveryFTPEnabled";
            // 
            // btnDictConfigureEMailManualDelivery
            // 
            resources.ApplyResources(this.btnDictConfigureEMailManualDelivery, "btnDictConfigureEMailManualDelivery");
            this.btnDictConfigureEMailManualDelivery.Name = "btnDictConfigureEMailManualDelivery";
            this.btnDictConfigureEMailManualDelivery.Click += new System.EventHandler(this.onGenericEmailContentsConfigureClick);
            // 
            // chkManualDeliveryEMailEnabled
            // 
            resources.ApplyResources(this.chkManualDeliveryEMailEnabled, "chkManualDeliveryEMailEnabled");
            this.chkManualDeliveryEMailEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkManualDeliveryEMailEnabled.Name = "chkManualDeliveryEMailEnabled";
            // 
            // tpDictFinishDictCommon
            // 
            this.tpDictFinishDictCommon.Controls.Add(this.panDummy10);
            resources.ApplyResources(this.tpDictFinishDictCommon, "tpDictFinishDictCommon");
            this.tpDictFinishDictCommon.Name = "tpDictFinishDictCommon";
            // 
            // panDummy10
            // 
            this.panDummy10.AutoScroll = true;
            this.panDummy10.ClientArea.Controls.Add(this.grpDictFinishedOtherOptions);
            this.panDummy10.ClientArea.Controls.Add(this.picAutoDeliveryFinishOptionSendToSR);
            this.panDummy10.ClientArea.Controls.Add(this.grpSRDictFinishOptions);
            this.panDummy10.ClientArea.Controls.Add(this.grpDictRenameNewDictFilenameUsingDictProps);
            this.panDummy10.ClientArea.Controls.Add(this.grpDictFinishedDeliveryAuthor);
            resources.ApplyResources(this.panDummy10, "panDummy10");
            this.panDummy10.Name = "panDummy10";
            // 
            // grpDictFinishedOtherOptions
            // 
            resources.ApplyResources(this.grpDictFinishedOtherOptions, "grpDictFinishedOtherOptions");
            this.grpDictFinishedOtherOptions.Controls.Add(this.chkDictMoveSuspDictToDictSuspFolder);
            this.grpDictFinishedOtherOptions.Controls.Add(this.chkDictCopyToBackupFolder);
            this.grpDictFinishedOtherOptions.Controls.Add(this.chkDictAutoStartNextDictation);
            this.grpDictFinishedOtherOptions.Name = "grpDictFinishedOtherOptions";
            this.grpDictFinishedOtherOptions.StyleLibraryName = "NEWSTYLESET";
            this.grpDictFinishedOtherOptions.StyleSetName = "ULTRAGRPBOX";
            // 
            // chkDictMoveSuspDictToDictSuspFolder
            // 
            resources.ApplyResources(this.chkDictMoveSuspDictToDictSuspFolder, "chkDictMoveSuspDictToDictSuspFolder");
            this.chkDictMoveSuspDictToDictSuspFolder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDictMoveSuspDictToDictSuspFolder.Name = "chkDictMoveSuspDictToDictSuspFolder";
            // 
            // chkDictCopyToBackupFolder
            // 
            resources.ApplyResources(this.chkDictCopyToBackupFolder, "chkDictCopyToBackupFolder");
            this.chkDictCopyToBackupFolder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDictCopyToBackupFolder.Name = "chkDictCopyToBackupFolder";
            // 
            // chkDictAutoStartNextDictation
            // 
            resources.ApplyResources(this.chkDictAutoStartNextDictation, "chkDictAutoStartNextDictation");
            this.chkDictAutoStartNextDictation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDictAutoStartNextDictation.Name = "chkDictAutoStartNextDictation";
            // 
            // picAutoDeliveryFinishOptionSendToSR
            // 
            this.picAutoDeliveryFinishOptionSendToSR.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_16x16;
            resources.ApplyResources(this.picAutoDeliveryFinishOptionSendToSR, "picAutoDeliveryFinishOptionSendToSR");
            this.picAutoDeliveryFinishOptionSendToSR.Name = "picAutoDeliveryFinishOptionSendToSR";
            this.picAutoDeliveryFinishOptionSendToSR.TabStop = false;
            // 
            // grpSRDictFinishOptions
            // 
            resources.ApplyResources(this.grpSRDictFinishOptions, "grpSRDictFinishOptions");
            this.grpSRDictFinishOptions.Controls.Add(this.picSrDictFinishOptionsWarningWithSpeechKitEnabled);
            this.grpSRDictFinishOptions.Controls.Add(this.picDictFinishSpeechLiveServiceOptionNoEncryptionWarning);
            this.grpSRDictFinishOptions.Controls.Add(this.picDictFinishSpeechLiveServiceOptionWarningNotAvailable);
            this.grpSRDictFinishOptions.Controls.Add(this.picSrDictFinishOptionsWarningWithoutSREnabled);
            this.grpSRDictFinishOptions.Controls.Add(this.picSrDictFinishOptionsWarningWithSREnabled);
            this.grpSRDictFinishOptions.Controls.Add(this.lblSRDictFinishOptions);
            this.grpSRDictFinishOptions.Controls.Add(this.cmbSRDictFinishOptions);
            this.grpSRDictFinishOptions.Name = "grpSRDictFinishOptions";
            this.grpSRDictFinishOptions.StyleLibraryName = "NEWSTYLESET";
            this.grpSRDictFinishOptions.StyleSetName = "ULTRAGRPBOX";
            // 
            // picSrDictFinishOptionsWarningWithSpeechKitEnabled
            // 
            resources.ApplyResources(this.picSrDictFinishOptionsWarningWithSpeechKitEnabled, "picSrDictFinishOptionsWarningWithSpeechKitEnabled");
            this.picSrDictFinishOptionsWarningWithSpeechKitEnabled.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_16x16;
            this.picSrDictFinishOptionsWarningWithSpeechKitEnabled.Name = "picSrDictFinishOptionsWarningWithSpeechKitEnabled";
            this.picSrDictFinishOptionsWarningWithSpeechKitEnabled.TabStop = false;
            // 
            // picDictFinishSpeechLiveServiceOptionNoEncryptionWarning
            // 
            resources.ApplyResources(this.picDictFinishSpeechLiveServiceOptionNoEncryptionWarning, "picDictFinishSpeechLiveServiceOptionNoEncryptionWarning");
            this.picDictFinishSpeechLiveServiceOptionNoEncryptionWarning.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_16x16;
            this.picDictFinishSpeechLiveServiceOptionNoEncryptionWarning.Name = "picDictFinishSpeechLiveServiceOptionNoEncryptionWarning";
            this.picDictFinishSpeechLiveServiceOptionNoEncryptionWarning.TabStop = false;
            // 
            // picDictFinishSpeechLiveServiceOptionWarningNotAvailable
            // 
            resources.ApplyResources(this.picDictFinishSpeechLiveServiceOptionWarningNotAvailable, "picDictFinishSpeechLiveServiceOptionWarningNotAvailable");
            this.picDictFinishSpeechLiveServiceOptionWarningNotAvailable.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_16x16;
            this.picDictFinishSpeechLiveServiceOptionWarningNotAvailable.Name = "picDictFinishSpeechLiveServiceOptionWarningNotAvailable";
            this.picDictFinishSpeechLiveServiceOptionWarningNotAvailable.TabStop = false;
            // 
            // picSrDictFinishOptionsWarningWithoutSREnabled
            // 
            resources.ApplyResources(this.picSrDictFinishOptionsWarningWithoutSREnabled, "picSrDictFinishOptionsWarningWithoutSREnabled");
            this.picSrDictFinishOptionsWarningWithoutSREnabled.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_16x16;
            this.picSrDictFinishOptionsWarningWithoutSREnabled.Name = "picSrDictFinishOptionsWarningWithoutSREnabled";
            this.picSrDictFinishOptionsWarningWithoutSREnabled.TabStop = false;
            // 
            // picSrDictFinishOptionsWarningWithSREnabled
            // 
            resources.ApplyResources(this.picSrDictFinishOptionsWarningWithSREnabled, "picSrDictFinishOptionsWarningWithSREnabled");
            this.picSrDictFinishOptionsWarningWithSREnabled.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_16x16;
            this.picSrDictFinishOptionsWarningWithSREnabled.Name = "picSrDictFinishOptionsWarningWithSREnabled";
            this.picSrDictFinishOptionsWarningWithSREnabled.TabStop = false;
            // 
            // lblSRDictFinishOptions
            // 
            resources.ApplyResources(this.lblSRDictFinishOptions, "lblSRDictFinishOptions");
            this.lblSRDictFinishOptions.Name = "lblSRDictFinishOptions";
            this.lblSRDictFinishOptions.StyleLibraryName = "NEWSTYLESET";
            this.lblSRDictFinishOptions.StyleSetName = "ULTRALABEL";
            // 
            // cmbSRDictFinishOptions
            // 
            resources.ApplyResources(this.cmbSRDictFinishOptions, "cmbSRDictFinishOptions");
            this.cmbSRDictFinishOptions.BackColor = System.Drawing.Color.White;
            this.cmbSRDictFinishOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSRDictFinishOptions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cmbSRDictFinishOptions.Name = "cmbSRDictFinishOptions";
            // 
            // grpDictRenameNewDictFilenameUsingDictProps
            // 
            resources.ApplyResources(this.grpDictRenameNewDictFilenameUsingDictProps, "grpDictRenameNewDictFilenameUsingDictProps");
            this.grpDictRenameNewDictFilenameUsingDictProps.Controls.Add(this.txtDictRenameNewDictFilenameDictPropIDs);
            this.grpDictRenameNewDictFilenameUsingDictProps.Controls.Add(this.lblDictUseDictPropsInFilenameExample);
            this.grpDictRenameNewDictFilenameUsingDictProps.Controls.Add(this.btnDictConfigureUsedDictPropsInFilename);
            this.grpDictRenameNewDictFilenameUsingDictProps.Controls.Add(this.chkDictRenameNewDictFilenameUsingDictProps);
            this.grpDictRenameNewDictFilenameUsingDictProps.Name = "grpDictRenameNewDictFilenameUsingDictProps";
            this.grpDictRenameNewDictFilenameUsingDictProps.StyleLibraryName = "NEWSTYLESET";
            this.grpDictRenameNewDictFilenameUsingDictProps.StyleSetName = "ULTRAGRPBOX";
            // 
            // txtDictRenameNewDictFilenameDictPropIDs
            // 
            resources.ApplyResources(this.txtDictRenameNewDictFilenameDictPropIDs, "txtDictRenameNewDictFilenameDictPropIDs");
            this.txtDictRenameNewDictFilenameDictPropIDs.Name = "txtDictRenameNewDictFilenameDictPropIDs";
            this.txtDictRenameNewDictFilenameDictPropIDs.StyleLibraryName = "NEWSTYLESET";
            this.txtDictRenameNewDictFilenameDictPropIDs.StyleSetName = "ULTRATEXTEDITOR";
            this.txtDictRenameNewDictFilenameDictPropIDs.TabStop = false;
            // 
            // lblDictUseDictPropsInFilenameExample
            // 
            resources.ApplyResources(this.lblDictUseDictPropsInFilenameExample, "lblDictUseDictPropsInFilenameExample");
            this.lblDictUseDictPropsInFilenameExample.Name = "lblDictUseDictPropsInFilenameExample";
            this.lblDictUseDictPropsInFilenameExample.StyleLibraryName = "NEWSTYLESET";
            this.lblDictUseDictPropsInFilenameExample.StyleSetName = "ULTRALABEL";
            // 
            // btnDictConfigureUsedDictPropsInFilename
            // 
            resources.ApplyResources(this.btnDictConfigureUsedDictPropsInFilename, "btnDictConfigureUsedDictPropsInFilename");
            this.btnDictConfigureUsedDictPropsInFilename.Name = "btnDictConfigureUsedDictPropsInFilename";
            this.btnDictConfigureUsedDictPropsInFilename.Click += new System.EventHandler(this.btnDictConfigureUsedDictPropsInFilename_Click);
            // 
            // chkDictRenameNewDictFilenameUsingDictProps
            // 
            resources.ApplyResources(this.chkDictRenameNewDictFilenameUsingDictProps, "chkDictRenameNewDictFilenameUsingDictProps");
            this.chkDictRenameNewDictFilenameUsingDictProps.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDictRenameNewDictFilenameUsingDictProps.Name = "chkDictRenameNewDictFilenameUsingDictProps";
            // 
            // grpDictFinishedDeliveryAuthor
            // 
            resources.ApplyResources(this.grpDictFinishedDeliveryAuthor, "grpDictFinishedDeliveryAuthor");
            this.grpDictFinishedDeliveryAuthor.Controls.Add(this.chkDictRemoveSuccessfulDeliveriesFromFinish);
            this.grpDictFinishedDeliveryAuthor.Controls.Add(this.llDictAutoDelivery);
            this.grpDictFinishedDeliveryAuthor.Controls.Add(this.lblDictFinishedDeliveryExplanationAuthor);
            this.grpDictFinishedDeliveryAuthor.Controls.Add(this.chkDictFTPWhenFinished);
            this.grpDictFinishedDeliveryAuthor.Controls.Add(this.btnDictConfigureEMailAuthor);
            this.grpDictFinishedDeliveryAuthor.Controls.Add(this.chkDictSendEmailWhenFinished);
            this.grpDictFinishedDeliveryAuthor.Name = "grpDictFinishedDeliveryAuthor";
            this.grpDictFinishedDeliveryAuthor.StyleLibraryName = "NEWSTYLESET";
            this.grpDictFinishedDeliveryAuthor.StyleSetName = "ULTRAGRPBOX";
            // 
            // chkDictRemoveSuccessfulDeliveriesFromFinish
            // 
            resources.ApplyResources(this.chkDictRemoveSuccessfulDeliveriesFromFinish, "chkDictRemoveSuccessfulDeliveriesFromFinish");
            this.chkDictRemoveSuccessfulDeliveriesFromFinish.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDictRemoveSuccessfulDeliveriesFromFinish.Name = "chkDictRemoveSuccessfulDeliveriesFromFinish";
            // 
            // llDictAutoDelivery
            // 
            resources.ApplyResources(this.llDictAutoDelivery, "llDictAutoDelivery");
            this.llDictAutoDelivery.Name = "llDictAutoDelivery";
            this.llDictAutoDelivery.StyleLibraryName = "NEWSTYLESET";
            this.llDictAutoDelivery.StyleSetName = "ULTRALABEL";
            // 
            // lblDictFinishedDeliveryExplanationAuthor
            // 
            resources.ApplyResources(this.lblDictFinishedDeliveryExplanationAuthor, "lblDictFinishedDeliveryExplanationAuthor");
            this.lblDictFinishedDeliveryExplanationAuthor.Name = "lblDictFinishedDeliveryExplanationAuthor";
            this.lblDictFinishedDeliveryExplanationAuthor.StyleLibraryName = "NEWSTYLESET";
            this.lblDictFinishedDeliveryExplanationAuthor.StyleSetName = "ULTRALABEL";
            // 
            // chkDictFTPWhenFinished
            // 
            resources.ApplyResources(this.chkDictFTPWhenFinished, "chkDictFTPWhenFinished");
            this.chkDictFTPWhenFinished.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDictFTPWhenFinished.Name = "chkDictFTPWhenFinished";
            // 
            // btnDictConfigureEMailAuthor
            // 
            resources.ApplyResources(this.btnDictConfigureEMailAuthor, "btnDictConfigureEMailAuthor");
            this.btnDictConfigureEMailAuthor.Name = "btnDictConfigureEMailAuthor";
            this.btnDictConfigureEMailAuthor.Click += new System.EventHandler(this.onGenericEmailContentsConfigureClick);
            // 
            // chkDictSendEmailWhenFinished
            // 
            resources.ApplyResources(this.chkDictSendEmailWhenFinished, "chkDictSendEmailWhenFinished");
            this.chkDictSendEmailWhenFinished.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDictSendEmailWhenFinished.Name = "chkDictSendEmailWhenFinished";
            // 
            // tpDictAutoConvert
            // 
            this.tpDictAutoConvert.Controls.Add(this.panDummy01);
            resources.ApplyResources(this.tpDictAutoConvert, "tpDictAutoConvert");
            this.tpDictAutoConvert.Name = "tpDictAutoConvert";
            // 
            // panDummy01
            // 
            this.panDummy01.AutoScroll = true;
            this.panDummy01.ClientArea.Controls.Add(this.picConvertWarningFinishOptionSendToSR);
            this.panDummy01.ClientArea.Controls.Add(this.lblAutoConvertNote);
            this.panDummy01.ClientArea.Controls.Add(this.grpDictAutoConvAtDictFinish);
            this.panDummy01.ClientArea.Controls.Add(this.grpDictAutoConvAtFileOpen);
            resources.ApplyResources(this.panDummy01, "panDummy01");
            this.panDummy01.Name = "panDummy01";
            // 
            // picConvertWarningFinishOptionSendToSR
            // 
            this.picConvertWarningFinishOptionSendToSR.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_16x16;
            resources.ApplyResources(this.picConvertWarningFinishOptionSendToSR, "picConvertWarningFinishOptionSendToSR");
            this.picConvertWarningFinishOptionSendToSR.Name = "picConvertWarningFinishOptionSendToSR";
            this.picConvertWarningFinishOptionSendToSR.TabStop = false;
            // 
            // lblAutoConvertNote
            // 
            resources.ApplyResources(this.lblAutoConvertNote, "lblAutoConvertNote");
            this.lblAutoConvertNote.Name = "lblAutoConvertNote";
            this.lblAutoConvertNote.StyleLibraryName = "NEWSTYLESET";
            this.lblAutoConvertNote.StyleSetName = "ULTRALABEL";
            // 
            // grpDictAutoConvAtDictFinish
            // 
            resources.ApplyResources(this.grpDictAutoConvAtDictFinish, "grpDictAutoConvAtDictFinish");
            this.grpDictAutoConvAtDictFinish.Controls.Add(this.panDictAutoConvAtDictFinishAudioSettings);
            this.grpDictAutoConvAtDictFinish.Controls.Add(this.chkDictAutoConvAtDictFinish);
            this.grpDictAutoConvAtDictFinish.Name = "grpDictAutoConvAtDictFinish";
            this.grpDictAutoConvAtDictFinish.StyleLibraryName = "NEWSTYLESET";
            this.grpDictAutoConvAtDictFinish.StyleSetName = "ULTRAGRPBOX";
            // 
            // panDictAutoConvAtDictFinishAudioSettings
            // 
            resources.ApplyResources(this.panDictAutoConvAtDictFinishAudioSettings, "panDictAutoConvAtDictFinishAudioSettings");
            this.panDictAutoConvAtDictFinishAudioSettings.ClientArea.Controls.Add(this.grpDictAutoConvAtDictFinishAudioSettings);
            this.panDictAutoConvAtDictFinishAudioSettings.Name = "panDictAutoConvAtDictFinishAudioSettings";
            // 
            // grpDictAutoConvAtDictFinishAudioSettings
            // 
            this.grpDictAutoConvAtDictFinishAudioSettings.Controls.Add(this.lblDictAutoConvAtDictFinishAudioSettings);
            this.grpDictAutoConvAtDictFinishAudioSettings.Controls.Add(this.btnDictConfigureAutoConvAtDictFinish);
            resources.ApplyResources(this.grpDictAutoConvAtDictFinishAudioSettings, "grpDictAutoConvAtDictFinishAudioSettings");
            this.grpDictAutoConvAtDictFinishAudioSettings.Name = "grpDictAutoConvAtDictFinishAudioSettings";
            this.grpDictAutoConvAtDictFinishAudioSettings.StyleLibraryName = "NEWSTYLESET";
            this.grpDictAutoConvAtDictFinishAudioSettings.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblDictAutoConvAtDictFinishAudioSettings
            //
            resources.ApplyResources(this.lblDictAutoConvAtDictFinishAudioSettings, "lblDictAutoConvAtDictFinishAudioSettings");
            this.lblDictAutoConvAtDictFinishAudioSettings.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Rounded1;
            this.lblDictAutoConvAtDictFinishAudioSettings.Name = "lblDictAutoConvAtDictFinishAudioSettings";
            this.lblDictAutoConvAtDictFinishAudioSettings.StyleLibraryName = "NEWSTYLESET";
            this.lblDictAutoConvAtDictFinishAudioSettings.StyleSetName = "ULTRALABEL";
            this.lblDictAutoConvAtDictFinishAudioSettings.UseMnemonic = false;
            // 
            // btnDictConfigureAutoConvAtDictFinish
            // 
            resources.ApplyResources(this.btnDictConfigureAutoConvAtDictFinish, "btnDictConfigureAutoConvAtDictFinish");
            this.btnDictConfigureAutoConvAtDictFinish.Name = "btnDictConfigureAutoConvAtDictFinish";
            this.btnDictConfigureAutoConvAtDictFinish.Click += new System.EventHandler(this.onGenericAudioSettingsButtonsClick);
            // 
            // chkDictAutoConvAtDictFinish
            // 
            resources.ApplyResources(this.chkDictAutoConvAtDictFinish, "chkDictAutoConvAtDictFinish");
            this.chkDictAutoConvAtDictFinish.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDictAutoConvAtDictFinish.Name = "chkDictAutoConvAtDictFinish";
            // 
            // grpDictAutoConvAtFileOpen
            // 
            resources.ApplyResources(this.grpDictAutoConvAtFileOpen, "grpDictAutoConvAtFileOpen");
            this.grpDictAutoConvAtFileOpen.Controls.Add(this.panDictAutoConvAtFileOpenAudioSettings);
            this.grpDictAutoConvAtFileOpen.Controls.Add(this.chkDictAutoConvAtFileOpen);
            this.grpDictAutoConvAtFileOpen.Name = "grpDictAutoConvAtFileOpen";
            this.grpDictAutoConvAtFileOpen.StyleLibraryName = "NEWSTYLESET";
            this.grpDictAutoConvAtFileOpen.StyleSetName = "ULTRAGRPBOX";
            // 
            // panDictAutoConvAtFileOpenAudioSettings
            // 
            resources.ApplyResources(this.panDictAutoConvAtFileOpenAudioSettings, "panDictAutoConvAtFileOpenAudioSettings");
            this.panDictAutoConvAtFileOpenAudioSettings.ClientArea.Controls.Add(this.grpDictAutoConvAtFileOpenAudioSettings);
            this.panDictAutoConvAtFileOpenAudioSettings.Name = "panDictAutoConvAtFileOpenAudioSettings";
            // 
            // grpDictAutoConvAtFileOpenAudioSettings
            // 
            this.grpDictAutoConvAtFileOpenAudioSettings.Controls.Add(this.lblDictAutoConvAtFileOpenAudioSettings);
            this.grpDictAutoConvAtFileOpenAudioSettings.Controls.Add(this.btnDictConfigureAutoConvAtFileOpen);
            resources.ApplyResources(this.grpDictAutoConvAtFileOpenAudioSettings, "grpDictAutoConvAtFileOpenAudioSettings");
            this.grpDictAutoConvAtFileOpenAudioSettings.Name = "grpDictAutoConvAtFileOpenAudioSettings";
            this.grpDictAutoConvAtFileOpenAudioSettings.StyleLibraryName = "NEWSTYLESET";
            this.grpDictAutoConvAtFileOpenAudioSettings.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblDictAutoConvAtFileOpenAudioSettings
            //
            resources.ApplyResources(this.lblDictAutoConvAtFileOpenAudioSettings, "lblDictAutoConvAtFileOpenAudioSettings");
            this.lblDictAutoConvAtFileOpenAudioSettings.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Rounded1;
            this.lblDictAutoConvAtFileOpenAudioSettings.Name = "lblDictAutoConvAtFileOpenAudioSettings";
            this.lblDictAutoConvAtFileOpenAudioSettings.StyleLibraryName = "NEWSTYLESET";
            this.lblDictAutoConvAtFileOpenAudioSettings.StyleSetName = "ULTRALABEL";
            this.lblDictAutoConvAtFileOpenAudioSettings.UseMnemonic = false;
            // 
            // btnDictConfigureAutoConvAtFileOpen
            // 
            resources.ApplyResources(this.btnDictConfigureAutoConvAtFileOpen, "btnDictConfigureAutoConvAtFileOpen");
            this.btnDictConfigureAutoConvAtFileOpen.Name = "btnDictConfigureAutoConvAtFileOpen";
            this.btnDictConfigureAutoConvAtFileOpen.Click += new System.EventHandler(this.onGenericAudioSettingsButtonsClick);
            // 
            // chkDictAutoConvAtFileOpen
            // 
            resources.ApplyResources(this.chkDictAutoConvAtFileOpen, "chkDictAutoConvAtFileOpen");
            this.chkDictAutoConvAtFileOpen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDictAutoConvAtFileOpen.Name = "chkDictAutoConvAtFileOpen";
            // 
            // tpDelDialUp
            // 
            this.tpDelDialUp.Controls.Add(this.panDummy35);
            resources.ApplyResources(this.tpDelDialUp, "tpDelDialUp");
            this.tpDelDialUp.Name = "tpDelDialUp";
            // 
            // panDummy35
            // 
            this.panDummy35.AutoScroll = true;
            this.panDummy35.ClientArea.Controls.Add(this.grpDelDialUp);
            resources.ApplyResources(this.panDummy35, "panDummy35");
            this.panDummy35.Name = "panDummy35";
            // 
            // grpDelDialUp
            // 
            resources.ApplyResources(this.grpDelDialUp, "grpDelDialUp");
            this.grpDelDialUp.Controls.Add(this.lblDelDialUpExplanation);
            this.grpDelDialUp.Controls.Add(this.cmbDelDialUpProfile);
            this.grpDelDialUp.Controls.Add(this.lblDelDialUpProfile);
            this.grpDelDialUp.Controls.Add(this.chkDelDialUpConfirmDisconnect);
            this.grpDelDialUp.Controls.Add(this.chkDelDialUpConfirmConnect);
            this.grpDelDialUp.Controls.Add(this.chkDelDialUpEnabled);
            this.grpDelDialUp.Name = "grpDelDialUp";
            this.grpDelDialUp.StyleLibraryName = "NEWSTYLESET";
            this.grpDelDialUp.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblDelDialUpExplanation
            // 
            resources.ApplyResources(this.lblDelDialUpExplanation, "lblDelDialUpExplanation");
            this.lblDelDialUpExplanation.Name = "lblDelDialUpExplanation";
            this.lblDelDialUpExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblDelDialUpExplanation.StyleSetName = "ULTRALABEL";
            // 
            // cmbDelDialUpProfile
            // 
            resources.ApplyResources(this.cmbDelDialUpProfile, "cmbDelDialUpProfile");
            this.cmbDelDialUpProfile.BackColor = System.Drawing.Color.White;
            this.cmbDelDialUpProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDelDialUpProfile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cmbDelDialUpProfile.Name = "cmbDelDialUpProfile";
            // 
            // lblDelDialUpProfile
            // 
            resources.ApplyResources(this.lblDelDialUpProfile, "lblDelDialUpProfile");
            this.lblDelDialUpProfile.Name = "lblDelDialUpProfile";
            this.lblDelDialUpProfile.StyleLibraryName = "NEWSTYLESET";
            this.lblDelDialUpProfile.StyleSetName = "ULTRALABEL";
            // 
            // chkDelDialUpConfirmDisconnect
            // 
            resources.ApplyResources(this.chkDelDialUpConfirmDisconnect, "chkDelDialUpConfirmDisconnect");
            this.chkDelDialUpConfirmDisconnect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDelDialUpConfirmDisconnect.Name = "chkDelDialUpConfirmDisconnect";
            // 
            // chkDelDialUpConfirmConnect
            // 
            resources.ApplyResources(this.chkDelDialUpConfirmConnect, "chkDelDialUpConfirmConnect");
            this.chkDelDialUpConfirmConnect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDelDialUpConfirmConnect.Name = "chkDelDialUpConfirmConnect";
            // 
            // chkDelDialUpEnabled
            // 
            resources.ApplyResources(this.chkDelDialUpEnabled, "chkDelDialUpEnabled");
            this.chkDelDialUpEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDelDialUpEnabled.Name = "chkDelDialUpEnabled";
            // 
            // tpDelEmail
            // 
            this.tpDelEmail.Controls.Add(this.panDummy33);
            resources.ApplyResources(this.tpDelEmail, "tpDelEmail");
            this.tpDelEmail.Name = "tpDelEmail";
            // 
            // panDummy33
            // 
            this.panDummy33.AutoScroll = true;
            this.panDummy33.ClientArea.Controls.Add(this.grpDelEMailSettings);
            resources.ApplyResources(this.panDummy33, "panDummy33");
            this.panDummy33.Name = "panDummy33";
            // 
            // grpDelEMailSettings
            // 
            resources.ApplyResources(this.grpDelEMailSettings, "grpDelEMailSettings");
            this.grpDelEMailSettings.Controls.Add(this.chkDelEmailUseQuickSend);
            this.grpDelEMailSettings.Controls.Add(this.grpDelEmailOptions);
            this.grpDelEMailSettings.Controls.Add(this.profEmail);
            this.grpDelEMailSettings.Controls.Add(this.lblEmailProfExplanation);
            this.grpDelEMailSettings.Name = "grpDelEMailSettings";
            this.grpDelEMailSettings.StyleLibraryName = "NEWSTYLESET";
            this.grpDelEMailSettings.StyleSetName = "ULTRAGRPBOX";
            // 
            // chkDelEmailUseQuickSend
            // 
            resources.ApplyResources(this.chkDelEmailUseQuickSend, "chkDelEmailUseQuickSend");
            this.chkDelEmailUseQuickSend.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkDelEmailUseQuickSend.Name = "chkDelEmailUseQuickSend";
            // 
            // grpDelEmailOptions
            // 
            resources.ApplyResources(this.grpDelEmailOptions, "grpDelEmailOptions");
            this.grpDelEmailOptions.Controls.Add(this.cmbDelEmailOptions);
            this.grpDelEmailOptions.Controls.Add(this.lblDelEmailOptions);
            this.grpDelEmailOptions.Name = "grpDelEmailOptions";
            this.grpDelEmailOptions.StyleLibraryName = "NEWSTYLESET";
            this.grpDelEmailOptions.StyleSetName = "ULTRAGRPBOX";
            // 
            // cmbDelEmailOptions
            // 
            resources.ApplyResources(this.cmbDelEmailOptions, "cmbDelEmailOptions");
            this.cmbDelEmailOptions.BackColor = System.Drawing.Color.White;
            this.cmbDelEmailOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDelEmailOptions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cmbDelEmailOptions.FormattingEnabled = true;
            this.cmbDelEmailOptions.Name = "cmbDelEmailOptions";
            // 
            // lblDelEmailOptions
            // 
            resources.ApplyResources(this.lblDelEmailOptions, "lblDelEmailOptions");
            this.lblDelEmailOptions.Name = "lblDelEmailOptions";
            this.lblDelEmailOptions.StyleLibraryName = "NEWSTYLESET";
            this.lblDelEmailOptions.StyleSetName = "ULTRALABEL";
            // 
            // profEmail
            // 
            resources.ApplyResources(this.profEmail, "profEmail");
            this.profEmail.CanBeEmpty = true;
            this.profEmail.CopyEnabled = false;
            this.profEmail.Name = "profEmail";
            this.profEmail.SetAsDefaultRegionVisible = false;
            this.profEmail.AddProfileClick += new ValdeZa.SpeechExec.UICommon.Controls.AddProfileEventHandler(this.profEmail_AddProfileClick);
            this.profEmail.EditProfileClick += new ValdeZa.SpeechExec.UICommon.Controls.EditProfileEventHandler(this.profEmail_EditProfileClick);
            this.profEmail.DeleteProfileClick += new ValdeZa.SpeechExec.UICommon.Controls.ProfileEventHandler(this.profEmail_DeleteProfileClick);
            this.profEmail.SetAsDefaultClick += new ValdeZa.SpeechExec.UICommon.Controls.ProfileEventHandler(this.profEmail_SetAsDefaultClick);
            // 
            // lblEmailProfExplanation
            // 
            resources.ApplyResources(this.lblEmailProfExplanation, "lblEmailProfExplanation");
            this.lblEmailProfExplanation.Name = "lblEmailProfExplanation";
            this.lblEmailProfExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblEmailProfExplanation.StyleSetName = "ULTRALABEL";
            // 
            // tpDPMAdvConf
            // 
            this.tpDPMAdvConf.Controls.Add(this.panDummy44);
            resources.ApplyResources(this.tpDPMAdvConf, "tpDPMAdvConf");
            this.tpDPMAdvConf.Name = "tpDPMAdvConf";
            // 
            // panDummy44
            // 
            this.panDummy44.AutoScroll = true;
            this.panDummy44.ClientArea.Controls.Add(this.grpDPMResetDevice);
            this.panDummy44.ClientArea.Controls.Add(this.grpDPMTransferFromToDevice);
            this.panDummy44.ClientArea.Controls.Add(this.grpDPMImportExportConfig);
            this.panDummy44.ClientArea.Controls.Add(this.grpDPMAdvDevConf);
            resources.ApplyResources(this.panDummy44, "panDummy44");
            this.panDummy44.Name = "panDummy44";
            // 
            // grpDPMResetDevice
            // 
            resources.ApplyResources(this.grpDPMResetDevice, "grpDPMResetDevice");
            this.grpDPMResetDevice.Controls.Add(this.lblDPMResetDevice);
            this.grpDPMResetDevice.Controls.Add(this.btnDPMResetDevice);
            this.grpDPMResetDevice.Name = "grpDPMResetDevice";
            this.grpDPMResetDevice.StyleLibraryName = "NEWSTYLESET";
            this.grpDPMResetDevice.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblDPMResetDevice
            // 
            resources.ApplyResources(this.lblDPMResetDevice, "lblDPMResetDevice");
            this.lblDPMResetDevice.Name = "lblDPMResetDevice";
            this.lblDPMResetDevice.StyleLibraryName = "NEWSTYLESET";
            this.lblDPMResetDevice.StyleSetName = "ULTRALABEL";
            // 
            // btnDPMResetDevice
            // 
            resources.ApplyResources(this.btnDPMResetDevice, "btnDPMResetDevice");
            this.btnDPMResetDevice.Name = "btnDPMResetDevice";
            this.btnDPMResetDevice.Click += new System.EventHandler(this.btnDPMResetDevice_Click);
            // 
            // grpDPMTransferFromToDevice
            // 
            resources.ApplyResources(this.grpDPMTransferFromToDevice, "grpDPMTransferFromToDevice");
            this.grpDPMTransferFromToDevice.Controls.Add(this.btnDPMTransferToDevice);
            this.grpDPMTransferFromToDevice.Controls.Add(this.btnDPMTransferFromDevice);
            this.grpDPMTransferFromToDevice.Controls.Add(this.lblDPMTransferFromToDeviceExplanation);
            this.grpDPMTransferFromToDevice.Name = "grpDPMTransferFromToDevice";
            this.grpDPMTransferFromToDevice.StyleLibraryName = "NEWSTYLESET";
            this.grpDPMTransferFromToDevice.StyleSetName = "ULTRAGRPBOX";
            // 
            // btnDPMTransferToDevice
            // 
            resources.ApplyResources(this.btnDPMTransferToDevice, "btnDPMTransferToDevice");
            this.btnDPMTransferToDevice.Name = "btnDPMTransferToDevice";
            this.btnDPMTransferToDevice.Click += new System.EventHandler(this.btnDPMTransferToDevice_Click);
            // 
            // btnDPMTransferFromDevice
            // 
            resources.ApplyResources(this.btnDPMTransferFromDevice, "btnDPMTransferFromDevice");
            this.btnDPMTransferFromDevice.Name = "btnDPMTransferFromDevice";
            this.btnDPMTransferFromDevice.Click += new System.EventHandler(this.btnDPMTransferFromDevice_Click);
            // 
            // lblDPMTransferFromToDeviceExplanation
            // 
            resources.ApplyResources(this.lblDPMTransferFromToDeviceExplanation, "lblDPMTransferFromToDeviceExplanation");
            this.lblDPMTransferFromToDeviceExplanation.Name = "lblDPMTransferFromToDeviceExplanation";
        }
        #endregion

    }
}
