using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using System.Resources;
using System.Text;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.PropertyControls;
using Infragistics.Win.UltraWinToolTip;
using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.Recognition;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.UICommon.Filtering;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using Microsoft.Win32;
using ValdeZa.SpeechExec.UICommon.UserSettings.LocalPreferences;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages;
using ValdeZa.SpeechExec.Core.Extensions;
using SpExecCommon = ValdeZa.SpeechExec.Common;

using SpExec.Common.Environment;
using SpeechExec.Recognition.SpeechMagic.UI;
using RecognizerType = SpeechExec.Recognition.Common.Enums.RecognizerType;
using ISpExecControlAppearance = SpeechExec.Core.UI.Wpf.Controls.Common.ISpExecControlAppearance;
using SpeechExec.Core.UI.Wpf.Controls.Views;
using ValdeZa.SpeechExec.UICommon.Interfaces;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public partial class SettingsPanel : TreeSettingsPanelBase, ValdeZa.SpeechExec.UICommon.Interfaces.ISettingsPanel, global::SpeechExec.Core.UI.WinForms.Interfaces.IToolTipProvider
    {
        /// <summary>
        /// Handles notified event from any subelement of "Audio settings" when they want to edit properties 
        /// </summary>
        private void onGenericAudioSettingsButtonsClick(object sender, System.EventArgs e)
        {
            // Every path out of this handler, including an early return, is entered into the trace
            // log first.
            Trace.LogEnter("SettingsPanel", "onGenericAudioSettingsButtonsClick");
            Infragistics.Win.Misc.UltraButton btn = sender as Infragistics.Win.Misc.UltraButton;
            AudioSettingItemWrapperControl ctrl = null;

            // The sender decides which audio-format wrapper is edited. Each of the four buttons is
            // paired with its own wrapper control.
            if(btn == btnPRConfigureNewDictAudioSettings)
                ctrl = m_audPRNewDict;
            else if(btn == btnDictConfigureAutoConvAtFileOpen)
                ctrl = m_audConvOpen;
            else if(btn == btnDictConfigureAutoConvAtDictFinish)
                ctrl = m_audConvFinish;
            else if(btn == btnDPMConfigureAutoConvWhenDownloading)
                ctrl = m_audConvDPMDownload;

            // A sender that is not one of the four known buttons has no wrapper, so no dialog is
            // shown.
            if(ctrl == null)
                return;
            
            //Show modal form
            using(FrmChooseAudFormatBase frm = new FrmChooseAudFormatBase())
            {
                // The dialog is seeded from the wrapper's current mode and format, so cancelling
                // it leaves the wrapper unchanged.
                frm.ConversionMode = ctrl.ConversionMode;
                frm.setSelectedAudioFormat(ctrl.WaveFormatEX);
                // DSS output is offered only to authors in the Pro application type.
                frm.DSSEnabled = IsAuthor && IsProAppType;
                // DS2 also needs the author/Pro condition, plus either the DSS Pro dictation mode
                // or ShowDs2RecordingFormat being exactly true.
                frm.DS2Enabled = IsAuthor && IsProAppType && (radDictModeDSSPro.Checked || (ShowDs2RecordingFormat == true));

                // The wrapper is updated only when the dialog closes with OK.
                if(DialogResult.OK == frm.ShowDialog(FindForm()))
                    //Set UI of selected audio format
                    ctrl.setAudioFormat(frm.SelectedWaveFormat);
            }
        }//onGenericAudioSettingsButtonsClick

        /// <summary>
        /// Handles button "Specify used dictation properties in the generated file name..."
        /// </summary>
        private void btnDictConfigureUsedDictPropsInFilename_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnDictConfigureUsedDictPropsInFilename_Click");
            // The property-ID text box and the separator text box are passed together, so one
            // editor sets both parts of the generated file name.
            OnEditRenameByDictationProperties(txtDictRenameNewDictFilenameDictPropIDs, txtDictRenameNewDictFilenameSeparator);
        }//btnDictConfigureUsedDictPropsInFilename_Click

        /// <summary>
        /// Handles button "Specify used dictation properties in the generated file name..."
        /// </summary>
        private void btnDPMConfigureUsedDictPropsInFilename_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnDPMConfigureUsedDictPropsInFilename_Click");
            // This uses the same editor as the dictation rename, but targets the DPM download text
            // boxes.
            OnEditRenameByDictationProperties(txtDPMRenameDownloadedDictFilenameDictPropIDs, txtDPMRenameDownloadedDictFilenameSeparator);
        }//btnDPMConfigureUsedDictPropsInFilename_Click

        /// <summary>
        /// Handles button "Barcode properties..."
        /// </summary>
        private void btnMikeSpecifyBarcodeProperties_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnMikeSpecifyBarcodeProperties_Click");
            OnEditBarcodeTargetPropertiesIDs(txtBarcodeTargetPropertiesIDs);
        }//btnMikeSpecifyBarcodeProperties_Click

        /// <summary>
        /// Handles button "Specify used dictation properties for the sub-folder name..."
        /// </summary>
        private void btnRulesSpecifySubfolderByDictPropertyIDs_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnRulesSpecifySubfolderByDictPropertyIDs_Click");
            OnEditCreateFinishedSubfolderPropertiesIDs(txtRulesSpecifySubfolderByDictPropertyIDs);
        }//btnRulesSpecifySubfolderByDictPropertyIDs_Click
        
        /// <summary>
        /// Handles button "Dictation properties to be displayed"
        /// </summary>
        private void btnPRConfigureDictProps_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnPRConfigureDictProps_Click");
            OnEditPlayRecUserLabels(txtPRUserLabelsIDs);
        }//btnPRConfigureDictProps_Click

        private Image OnGetTreeNodeImage(String folderTypeID)
        {
            // Returns null when no handler is attached to GetTreeNodeImage.
            Trace.LogEnter("SettingsPanel", "OnGetTreeNodeImage");

            if(GetTreeNodeImage != null)
                return GetTreeNodeImage(folderTypeID);

            return null;
        }//OnGetTreeNodeImage

        protected override UltraTabControl TabCtrl { get { return tab; } }

        /// <summary>
        /// When displaying the user interface, it has to do lots of transfers from Microsoft Data Structures 
        /// to Infragistics UI elements. These transfers can be long, and this requires special handling . 
        /// </summary>
        public override void transferSettingsToControls()
        {
            // The base transfer runs first, so the text boxes read below already hold the stored
            // values.
            Trace.LogEnter("SettingsPanel", "transferSettingsToControls");

            //Update base of this class
            base.transferSettingsToControls();
            
            //Transfer HW button commands from base64-encoded XML to UI controls
            //------------------------------------------------------------------------------------------------
            SettingItemBase wlSettings = m_settObj.getItem(SettingIDs.WL_DragonCommandBindings, UserRoleAsInt);
            if(wlSettings != null)
                hotKeyConfiguration.LoadDragonCommandBindingFromBase64(wlSettings.Value);

            //----------------------------------------------------------------------
            //Transfers visibility and order of dictation properties (from Microsoft 
            //Data Structures to Infragistics) to their UI counterparts.
            //----------------------------------------------------------------------
            if(m_visDictProperties == null)
                return;

            //Transfer visibility and order of dictation properties
            //----------------------------------------------------------------------
            if(EditDictationPropertiesVisibilityAndOrder != null)
            {
                // ShowUI is false, so the handler normalises the hidden/order strings and builds
                // the check items without opening a dialog. The results are copied back into the
                // text boxes and the list below.
                var edpvoea = new EditDictationPropertiesVisibilityAndOrderEventArgs
                    {
                        HiddenProperties = txtDictPropsHidden.Text,
                        PropertiesOrder = txtDictPropsOrder.Text,
                        ShowUI = false
                    };
                
                // Without a subscriber this block is skipped, and the dictation-property list
                // keeps whatever it held before.
                EditDictationPropertiesVisibilityAndOrder(edpvoea);
                txtDictPropsHidden.Text = edpvoea.HiddenProperties;
                txtDictPropsOrder.Text = edpvoea.PropertiesOrder;

                // Update lstDictPropVisibleAndOrder
                lstDictPropVisibleAndOrder.Items.Clear();
                // The list is cleared before it is filled, so calling this method again does not
                // duplicate entries.
                lstDictPropVisibleAndOrder.Items.AddRange(edpvoea.VisPropCheckItemPropOrder);
            }

            //----------------------------------------------------------------------
            //Transfers visibility and order of dictation list columns (from Microsoft 
            //Data Structures to Infragistics) to their UI counterparts.
            // E.g. properties priority to be shown in Assistant.
            //----------------------------------------------------------------------
            if(EditDictationListColumnsVisibilityAndOrder != null)
            {
                // This reuses the dictation-property event-args type for the worklist columns.
                // Only the source text boxes and GridColumns differ.
                var edlcvoea = new EditDictationPropertiesVisibilityAndOrderEventArgs
                    {
                        HiddenProperties = txtDictListColumnsHidden.Text,
                        PropertiesOrder = txtDictListColumnsOrder.Text,
                        GridColumns = m_dictListColumns != null ? m_dictListColumns : filterListPanel.SelectableColumns,
                        ShowUI = false
                    };

                EditDictationListColumnsVisibilityAndOrder(edlcvoea);
                txtDictListColumnsHidden.Text = edlcvoea.HiddenProperties;
                txtDictListColumnsOrder.Text = edlcvoea.PropertiesOrder;

                lstDictListVisibleColumns.Items.Clear();
                // The handler may leave the item array null. In that case the column list stays
                // empty after the clear above.
                if(edlcvoea.VisPropCheckItemPropOrder != null)
                    lstDictListVisibleColumns.Items.AddRange(edlcvoea.VisPropCheckItemPropOrder);
            }//EditDictationListColumnsVisibilityAndOrder
            
            //Transfers notification criteria settings (from base64 GridFilter to string to be displayed)
            if(txtNotifCriteriaBase64.Text != "")
            {
                // The cast yields null when the decoded object is not a GridFilter. The displayed
                // criteria text is then left as it was.
                var filter = Base64Helper.FromBase64(txtNotifCriteriaBase64.Text) as GridFilter;
                if(filter != null)
                    txtNotifyCriteria.Text = GridFilterStringFactory.createGridFilterLocalizedDisplayedString(filter, filterListPanel.SelectableColumns);
            }//if

            // Sync up the ListAdapter's Global Directory Helper Variables with the Settings UI
            if(WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN || WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
            {
                // Only the admin working styles publish the folder variables globally. In the
                // single-user default style the global set is not touched.
                DirectoryHelper.FolderVariables = variableEditor.VariableList.ToArray();
            }

            // The interoperability, master-data and extensibility view models are built after the
            // controls above are filled.
            InitInteroperabilitySettingsVM();
            InitMasterDataSettingsVM();
            InitExtensibilitySettingsVM();
            InitProxySettingsVM();
            InitCarouselSettingsVM();
            InitDeliveryViewModel();
            InitTranFinishViewModel();

            //Startup Parameters tabpanel
            //----------------------------------------------------------------------
            if(ApplicationInfo.I.Level == ApplicationLevel.Enterprise && ApplicationInfo.I.Role == Role.Transcriptionist && !ApplicationInfo.I.IsInAdminMode)
            {
                // The startup-folder page exists only for non-admin Enterprise transcriptionists,
                // so the setting is read only in that case.
                String val = m_settObj.getItem(SettingIDs.WL_StartupAutoLoadedFolder, UserRoleAsInt).Value;
                StartupFolder currFolder = StartupFolder.Parse(val);

                // The page is offered the user's current folder items, with the stored folder
                // preselected.
                panStartupFolder.Initialize(m_settObj.getFolderItems(UserRoleAsInt), currFolder);

                // Add event for when a folder item is added/removed
                panFolderList.FolderSettingsChanged += new EventHandler(panFolderList_FolderSettingsChanged);
            }

            //Filters tabpanel
            //----------------------------------------------------------------------
            if(WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN)
            {
                // Only in the single-user default style can a stored lock disable the filter
                // panel. When the item is absent, the panel's enabled state is unchanged.
                var settingsItemFilterLock = m_settObj.getItem(SettingIDs.WL_FiltersLock, UserRoleAsInt);
                if(settingsItemFilterLock != null)
                {
                    FilterLockType lockVal;
                    // If parsing fails, lockVal keeps default(FilterLockType). The panel then
                    // stays enabled only if that default equals Unlocked.
                    Enum.TryParse(settingsItemFilterLock.Value, out lockVal);
                    // Lock is set so disable filter panel
                    filterListPanel.Enabled = (lockVal == FilterLockType.Unlocked);
                }
            }//if - FL settings are not editable for user

            //DPM / SR manually assign or in subfolder = custom determination
            _dpmIsManualPath = radDPMAssignPathManual.Checked;
            // The manual-path flag and path are saved here after the base transfer, so they hold
            // the stored values rather than earlier edits.
            _dpmManualPath = txtDPMManuallyAssignedPath.Text;

            int value;
            value = ((ISettingsPanel)this).GetIntValue(SettingIDs.SR_DragonProfileSelectionModeForOfflineRecognition);
            // Only 0 and 1 select a radio button. Any other stored value leaves both radio buttons
            // as they are.
            switch(value)
            {
                case 0:
                    radOfflineSRUsePrimaryDragonProfile.Checked = true;
                    break;

                case 1:
                    radOfflineSRUseDragonProfileByAuthorProperty.Checked = true;
                    break;
            }

            // Each mapped tab page copies its own settings after the panel's shared controls are
            // filled.
            _tabPagesMapping.Values.ForEach(page => page.TransferSettingsToControls());
        }//transferSettingsToControls

        private void panFolderList_FolderSettingsChanged(object sender, EventArgs e)
        {
            // Reloads the startup-folder choices from the edited folder list and passes the
            // current selection, so that selection is carried over into the new list.
            panStartupFolder.ReloadFolders(panFolderList.Folders, panStartupFolder.SelectedStartupFolder);
        }

        /// <summary>
        /// UpdatePlayerRecorderOptionsVisibility
        /// </summary>
        private void UpdatePlayerRecorderOptionsVisibility()
        {
            Trace.LogEnter("SettingsPanel", "UpdatePlayerRecorderOptionsVisibility");

            if(IsDictateAppType)
            {
                //To be able to hide the margins created by the "CreateIndexMarker" and the "EditButton",
                // the "Special instruction" checkbox position is set and the height of the surrounding panel
                // is decreased (using the height of the 3 checkbox).
                if(lblPRPlayerFeaturesExplanation.Top > chkPRDisplayingEditButtons.Top)
                {
                    chkPRSpecialInstructionsEnabled.Visible = false;
                    chkPRCreateIndexMarkerEnabled.Visible = false;
                    chkPRDisplayingEditButtons.Visible = false;
                    // The panel shrinks by the three checkbox heights plus 12 pixels of margin.
                    // For example, with three 20-pixel checkboxes it shrinks by 72.
                    panPRFeaturesInstructions.Height -= (chkPRSpecialInstructionsEnabled.Height + chkPRCreateIndexMarkerEnabled.Height + chkPRDisplayingEditButtons.Height + 12);
                }
            }
            else if(IsTranscribeAppType)
            {
                panPRFeaturesInstructions.Visible = false;
            }
            else if(IsAuthor)
            {
                // This checks whether the author layout is already applied: special instructions
                // sitting 6 pixels under the index-marker checkbox. Only if not are the hidden
                // checkboxes restored and the panel grown.
                if(chkPRSpecialInstructionsEnabled.Top != (chkPRCreateIndexMarkerEnabled.Top + chkPRCreateIndexMarkerEnabled.Height + 6))
                {
                    chkPRCreateIndexMarkerEnabled.Visible = true;
                    chkPRDisplayingEditButtons.Visible = true;
                    chkPRSpecialInstructionsEnabled.Top = (chkPRCreateIndexMarkerEnabled.Top + chkPRCreateIndexMarkerEnabled.Height + 6);
                    // Grows by the two restored checkbox heights plus 6. This mirrors the shrink
                    // in the final branch, so switching back and forth keeps the height stable.
                    panPRFeaturesInstructions.Height += (chkPRCreateIndexMarkerEnabled.Height + chkPRDisplayingEditButtons.Height + 6);
                }
                
                // For audio settings the hardware record button's "create new dictation" option is
                // hidden for authors.
                if(SettingsObject is AudioSettings)
                    chkHWSpMikeRECButtonCreateNewDict.Visible = false;
            }
            else
            {
                // Special instructions sharing the index marker's Top means the collapsed layout
                // is already in place. The guard keeps the shrink from being applied twice.
                if(chkPRSpecialInstructionsEnabled.Top != chkPRCreateIndexMarkerEnabled.Top)
                {
                    chkPRCreateIndexMarkerEnabled.Visible = false;
                    chkPRDisplayingEditButtons.Visible = false;
                    chkPRSpecialInstructionsEnabled.Top = chkPRCreateIndexMarkerEnabled.Top;
                    panPRFeaturesInstructions.Height -= (chkPRCreateIndexMarkerEnabled.Height + chkPRDisplayingEditButtons.Height + 6);
                }
            }
        }//UpdatePlayerRecorderOptionsVisibility

        /// <summary>
        /// UpdateManDelOptionsVisibility()
        /// </summary>
        private void UpdateManDelOptionsVisibility(ResourceManager resourceManager)
        {
            Trace.LogEnter("SettingsPanel", "UpdateManDelOptionsVisibility");

            // The transcribe type gets its own captions and hides the e-mail configuration button
            // and the FTP option.
            if(IsTranscribeAppType)
            {
                //As settings options for FTP transfer are not keept while connecting to the DataCenter,
                //     FTP options will never be saved on Transcribe ! 
                //     That's why we hide all FTP related options.
                //The three options are:
                //       - Activate FTP Transfer.
                //       - When to delete delivered dictations (dependance on FTP Transfer).
                //       - Tremdault server address and directory 
                grpDictManualDelivery.Text = UICommonStrings.DELIVERY_OPTIONS_GROUPBOX_TITLE_FOR_TRANSCRIBE; 
                lblDictManualDeliveryExplanation.Text = UICommonStrings.DELIVERY_OPTIONS_EXPLANATION_FOR_TRANSCRIBE;
                chkManualDeliveryEMailEnabled.Text = UICommonStrings.DELIVERY_OPTIONS_EMAIL_CHECKBOX_CAPTION_FOR_TRANSCRIBE;

                btnDictConfigureEMailManualDelivery.Visible = false;

                chkManualDeliveryFTPEnabled.Visible = false;
            }
            else if(IsProAppType)
            {
                //For pro, when used in the Standalone or Enterprise TRAN working mode, we change the message
                // displayed
                if(!IsAuthor)
                {
                    // The default UI for Pro/Ent TRAN comes with FTP option hidden. So we are going to switch 
                    // explanation message and move controls up.
                    if(lblManualDelDoAfterDelivery.Top != chkManualDeliveryFTPEnabled.Top)
                    {
                        lblDictManualDeliveryExplanation.Text = UICommonStrings.DELIVERY_OPTIONS_EXPLANATION_FOR_PRO_AND_ENT_TRAN;
                        chkManualDeliveryFTPEnabled.Visible = false;
                        // The offset is the current gap between the label and the FTP checkbox.
                        // The three controls move up by exactly that gap, and the group shrinks by
                        // the same amount.
                        int offsetVertical = lblManualDelDoAfterDelivery.Top - chkManualDeliveryFTPEnabled.Top;
                        lblManualDelDoAfterDelivery.Top -= offsetVertical;
                        radManualDelDoNothingAfterDel.Top -= offsetVertical;
                        radManualDelRemoveDictAfterDel.Top -= offsetVertical;
                        grpDictManualDelivery.Height -= offsetVertical;
                    }
                }
                //In practice, this code is not executed, as the standalone and enterpise authors are under
                // an "else if(IsTranscribeAppType)" test !
                else
                {
                    // The UI layout has been designed for standalone authors, so lets switch back to old code and message
                    // We need to move manual delivery options down to accomodate for FTP checkbox
                    if(lblManualDelDoAfterDelivery.Top == chkManualDeliveryFTPEnabled.Top)
                    {
                        // The original explanation comes from the designer resources of this form.
                        lblDictManualDeliveryExplanation.Text = resourceManager.GetString("lblDictManualDeliveryExplanation.Text");
                        chkManualDeliveryFTPEnabled.Visible = true;
                        // The FTP checkbox height plus a 14-pixel gap. For example, a 20-pixel
                        // checkbox moves the controls down by 34.
                        int offsetVertical = chkManualDeliveryFTPEnabled.Height + 14;
                        lblManualDelDoAfterDelivery.Top += offsetVertical;
                        radManualDelDoNothingAfterDel.Top += offsetVertical;
                        radManualDelRemoveDictAfterDel.Top += offsetVertical;
                        grpDictManualDelivery.Height += offsetVertical;
                    }
                }
            }
        }//UpdateManDelOptionsVisibility

        /// <summary>
        /// Hide or show the user interface elements dealing with Recognition and adaptation.
        /// </summary>
        private void UpdateSRRecognitionAndAdaptationOptionsVisibility()
        {
            Trace.LogEnter("SettingsPanel", "UpdateSRRecognitionAndAdaptationOptionsVisibility");

            //If author, in standalone, the offline SR options must appear
            if(IsAuthor)
            {
                // Get rid of the SR Queue for the author
                if(!this.AdminMode)
                {
                    // The offline recognition group is shown and the SR queue hidden for authors
                    // outside admin mode.
                    grbSROfflineRecSettings.Visible = true;
                    grbSrQueue.Visible = false;

                    // In this case we have a farm environment running a Dragon 12 or 13 so show the 
                    // roaming profile path option
                    if((this.ActiveRecognizerType == RecognizerType.Dragon) &&
                        SingletonManager.DragonEnvironment.DragonProductInfo.IsDMPE4VersionEU &&
                        SingletonManager.DragonWrapper.IsRoamingUsed)
                    {
                        panOfflineSRRoamingFolderPath.Visible = true;
                        // The group is sized to end 4 pixels below the last visible panel, so no
                        // empty space is left under it.
                        grbSROfflineRecSettings.Height = panOfflineSRRoamingFolderPath.Bottom + 4;
                    }
                    else
                    {
                        panOfflineSRRoamingFolderPath.Visible = false;
                        grbSROfflineRecSettings.Height = panOfflineSRDragonProfileOptions.Bottom + 4;
                    }
                }
                else //In this mode SR queue appears and Admin does not see the profile options only the roaming profile path if roaming is used
                {
                    grbSrQueue.Visible = false;
                    panOfflineSRDragonProfileOptions.Visible = true;
                    panOfflineSRRoamingFolderPath.Visible = false;
                    int offset = 0;
                    
                    // The offset is how far the group extends past 4 pixels below the profile
                    // options. Subtracting it makes the group end exactly there, and a negative
                    // offset grows the group instead.
                    offset = grbSROfflineRecSettings.Bottom - panOfflineSRDragonProfileOptions.Bottom - 4;
                    
                    if(offset != 0)
                        grbSROfflineRecSettings.Height -= offset;
                }

                //We hide the 'apply all settings to all users or not' if necessary
                if(panSRAdaptAllRoamingProfile.Bottom < panSRAdaptationSchedules.Top)
                {
                    grbAdaptation.Height -= (panSRAdaptAllRoamingProfile.Height + 4);
                    panSRAdaptAllRoamingProfile.Visible = false;
                }
            }
            else //if not author, the offline SR options don't appear, hide them.
            {
                panOfflineSRRoamingFolderPath.Visible = false;

                // In admin mode or in standlone\Ent Author, we don't show the SR queue
                if(!this.AdminMode)
                {
                    grbSrQueue.Visible = true;
                    // Bir hack to make sure the user has access to the SR queue at the proper place in the UI.
                    // If it is at the right place in the UI move it up. Else, if it is too low, move it up.
                    if(grbSrQueue.Top > panOfflineSRDragonProfileOptions.Bottom)
                    {
                        panOfflineSRDragonProfileOptions.Visible = false;
                        // The group and the queue both shift by the heights of the profile panel
                        // and the roaming panel plus 4, so they stay aligned.
                        grbSROfflineRecSettings.Height -= (panOfflineSRDragonProfileOptions.Height + panOfflineSRRoamingFolderPath.Height + 4);
                        grbSrQueue.Top-=(panOfflineSRDragonProfileOptions.Height + panOfflineSRRoamingFolderPath.Height + 4);
                    }
                }
                else
                {
                    grbSrQueue.Visible = true;
                    int offset = 0;
                    
                    // We need to position the SR queue order on the top and hide the host mode selection
                    grbSrQueue.Top = panOfflineSRDragonProfileOptions.Top;
                    panOfflineSRDragonProfileOptions.Visible = false;
                    // The group is cut to end 12 pixels below the queue. A negative offset
                    // enlarges the group instead.
                    offset = grbSROfflineRecSettings.Bottom - grbSrQueue.Bottom - 12;
                    
                    if(offset != 0)
                    {
                        grbSROfflineRecSettings.Height -= offset;
                    }
                }

                //We show the 'apply all settings to all users or not' if necessary
                if(panSRAdaptAllRoamingProfile.Bottom > panSRAdaptationSchedules.Top)
                {
                    grbAdaptation.Height += (panSRAdaptAllRoamingProfile.Height + 4);
                    panSRAdaptAllRoamingProfile.Visible = true;
                }
            }

            // Disable offline SR settings if not using Dragon for recognition
            if(this.ActiveRecognizerType != RecognizerType.Dragon)
            {
                grbSROfflineRecSettings.Visible = false;

                //The 'recognition schedule' are shown only if we use Dragon spin4. hide them.
                if(panSRAdaptationSchedules.Top > 0)
                {
                    panSRAdaptationSchedules.Visible = false;
                    grbAdaptation.Height -= panSRAdaptationSchedules.Height;
                }

                //Since the offline SR options don't appear, we hide the 'apply all settings to all users or not' if necessary
                if(panSRAdaptAllRoamingProfile.Bottom < grbAdaptation.Bottom)
                {
                    grbAdaptation.Height -= (panSRAdaptAllRoamingProfile.Height + 4);
                    panSRAdaptAllRoamingProfile.Visible = true;
                    panSRAdaptAllRoamingProfile.Visible = false;
                }
            }
            else //if it is spin4, the recognition schedule appear...
            {
                grbSROfflineRecSettings.Visible= true;
                // A negative Top is treated as the collapsed state. The schedule height is given
                // back only then.
                if(panSRAdaptationSchedules.Top < 0)
                {
                    panSRAdaptationSchedules.Visible = true;
                    grbAdaptation.Height += panSRAdaptationSchedules.Height;
                }
            }
        }//UpdateSRRecognitionAndAdaptationOptionsVisibility

        /// <summary>
        /// UpdateSRTroubleshootingOptionsVisibility
        /// </summary>
        private void UpdateSRTroubleshootingOptionsVisibility()
        {
            Trace.LogEnter("SettingsPanel", "UpdateSRTroubleshootingOptionsVisibility");

            //Settings troubleshooting display deprecated and unavailable for admins.
            if(!isAdmin)
            {
                grbSrTroubleshooting.Visible = true;
                if(IsAuthor)
                {
                    //Author gets "choose active account" options displayed ...
                    if(lblResetDragon.Top == panSrActiveAcc.Top)
                    {
                        panSrActiveAcc.Visible = true;
                        btnModifyDragonsUITracking.Visible = true;
                        // The reset label moves 7 pixels below the account panel, and the group
                        // grows by the panel height plus the same 7.
                        lblResetDragon.Top = panSrActiveAcc.Bottom + 7;
                        btnSrResetDragon.Top = btnModifyDragonsUITracking.Bottom + 4;
                        grbSrTroubleshooting.Height += (panSrActiveAcc.Height + 7);
                    }
                }
                //transcribe user
                else
                {
                    //... those options are hidden for transcribe app.

                    if(lblResetDragon.Top != panSrActiveAcc.Top)
                    {
                        panSrActiveAcc.Visible = false;
                        btnModifyDragonsUITracking.Visible = false;
                        lblResetDragon.Top = panSrActiveAcc.Top;
                        btnSrResetDragon.Top = btnModifyDragonsUITracking.Top;
                        grbSrTroubleshooting.Height -= (panSrActiveAcc.Height + 7);
                    }
                }
            }
            else
            {
                // For admins the Dragon profiles group takes over the slot of the hidden
                // troubleshooting group.
                grbDragonProfilesTroubleshooting.Top = grbSrTroubleshooting.Top;
                grbSrTroubleshooting.Visible = false;
            }
        }//UpdateSRTroubleshootingOptionsVisibility

        /// <summary>
        /// UpdateSRCorrectionOptionsVisibility
        /// </summary>
        private void UpdateSRCorrectionOptionsVisibility()
        {
            Trace.LogEnter("SettingsPanel", "UpdateSRCorrectionOptionsVisibility");
            if(IsAuthor)
            {
                //NotSent appType -> No display of SR correction workflow
                grbSrCorrectionWorkflowSettings.Visible = false;

                //Move display of correction window settings to the position that the other window
                //setting had.
                if(grbCorrectionWindowSettings.Top != grbSrCorrectionWorkflowSettings.Top)
                {
                    grbCorrectionWindowSettings.Top = grbSrCorrectionWorkflowSettings.Top;
                }

            }//if author
            else
            {
                //Correction at author needed and possible, therefore make it possible to
                //show UI there
                grbSrCorrectionWorkflowSettings.Visible = true;

                //move UI of correction window settings because it is further down		
                if(grbCorrectionWindowSettings.Top == grbSrCorrectionWorkflowSettings.Top)
                {
                    grbCorrectionWindowSettings.Top = grbSrCorrectionWorkflowSettings.Bottom + 6;
                }
            }
        }//UpdateSRCorrectionOptionsVisibility

        /// <summary>
        /// UpdateWorklistAdvancedOptionsVisibility
        /// </summary>
        private void UpdateWorklistAdvancedOptionsVisibility()
        {
            Trace.LogEnter("SettingsPanel", "UpdateWorklistAdvancedOptionsVisibility");
            if(WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN)
            {
                // Show or hide "log config" area
                grpWLAdvancedLogConfig.Visible = Common.SystemSettings.AppType.I.IsEnterprise;
            }//single user
            else
            {
                //Hide cache area
                grpWLAdvancedLogConfig.Top = grpWLAdvancedCacheMaintenance.Top;
                grpWLAdvancedCacheMaintenance.Visible = false;
                //show backend area - always visible for admin settings panel
                grpWLAdvancedLogConfig.Visible = true;
            }
        }//UpdateWorklistAdvancedOptionsVisibility

        /// <summary>
        /// UpdateWorklistArchivePurgeOptionsVisibility
        /// </summary>
        private void UpdateWorklistArchivePurgeOptionsVisibility()
        {
            Trace.LogEnter("SettingsPanel", "UpdateWorklistArchivePurgeOptionsVisibility");
            if(WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN)
            {
                //hide UI for manual settings
                if(chkWLPurgeEnabled.Top != chkWLManualPurgeEnabled.Top)
                {
                    chkWLManualPurgeEnabled.Visible = false;
                    lnkLblPurgeNow.Visible = true;
                    chkWLPurgeEnabled.Top = chkWLManualPurgeEnabled.Top;
                    grpWLPurge.Height -= (chkWLManualPurgeEnabled.Height + 4);

                }
            }//single user
            else
            {
                // In the admin styles, the manual-purge checkbox takes the purge-now link's slot.
                // The automatic checkbox then sits 4 pixels under it, and the group loses the
                // link's height plus 4.
                if(chkWLManualPurgeEnabled.Top != lnkLblPurgeNow.Top)
                {
                    // hide / show UI items
                    lnkLblPurgeNow.Visible = false;
                    chkWLManualPurgeEnabled.Visible = true;

                    // move checkbox positions - invert order
                    chkWLManualPurgeEnabled.Top = lnkLblPurgeNow.Top;
                    chkWLPurgeEnabled.Top = chkWLManualPurgeEnabled.Bottom + 4;

                    // adapt the panel size
                    grpWLPurge.Height -= (lnkLblPurgeNow.Height + 4);
                }
            }
        }//UpdateWorklistArchivePurgeOptionsVisibility

        /// <summary>
        /// UpdateDpmSrSettingsVisibility
        /// </summary>
        private void UpdateDpmSrSettingsVisibility()
        {
            Trace.LogEnter("SettingsPanel", "UpdateDpmSrSettingsVisibility");
            if(ApplicationInfo.I.IsInAdminMode)
            {
                panDpmSrSettingsDetails.Visible = false;
                // In admin mode the group height is set to where the details panel starts, which
                // cuts the hidden panel off entirely.
                grpDpmSrSettings.Height = panDpmSrSettingsDetails.Top;
            }

            //Encryption with hiding lock icon 
            SettingItemBase item = SettingsObject.getItem(IsAuthor ? SettingIDs.DPM_EncryptAfterDPMDownloadAuth : SettingIDs.DPM_EncryptAfterDPMDownloadTrans, UserRoleAsInt);
            if(item != null)
            {
                // The system admin never sees a lock. The single-user admin is locked by the
                // system override, and other styles by the item's own Locked flag.
                bool locked = this.WorkingStyle != SettingsWorkingStyleEnum.SYSTEM_ADMIN &&
                    ((this.WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN) ? item.SysOverride : item.Locked);

                // The Parent check makes the move happen only once. After the first move, the icon
                // no longer belongs to the download group.
                if((ApplicationInfo.I.IsInAdminMode || locked) && picDPMEncryptAfterDPMDownloadDisabled.Parent.Equals(grpDPMDownloadedDicts))
                {
                    this.grpDPMDownloadedDicts.Controls.Remove(picDPMEncryptAfterDPMDownloadDisabled);
                    this.panDummy47.ClientArea.Controls.Add(this.picDPMEncryptAfterDPMDownloadDisabled);

                    // Adding the group's Top converts the icon's coordinates from the group to the
                    // new container, so the icon stays where it appeared.
                    this.picDPMEncryptAfterDPMDownloadDisabled.Top += this.grpDPMDownloadedDicts.Top;
                    this.picDPMEncryptAfterDPMDownloadDisabled.Left += 5; //margin inherent to grouping box identified visually.
                }
            }

            // DPM_SrEnabledAfterDownload (setting available from author version specif 3.90 but not at the time of this writing)
            item = SettingsObject.getItem(SettingIDs.DPM_SrEnabledAfterDownload, UserRoleAsInt);
            if(item != null)
            {
                // This uses the same lock rule as the encryption item above, written as a
                // conditional expression.
                bool locked = (this.WorkingStyle != SettingsWorkingStyleEnum.SYSTEM_ADMIN) ?
                    ((this.WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN) ? item.SysOverride : item.Locked) : false;

                //lock visible -> display warning tooltip
                if(locked)
                {
                    picSrEnabledAfterDpmDownload.Visible = false;
                }
                else
                {
                    //Set Blue (information)icon's tooltip
                    this.toolTipManager.SetUltraToolTip(
                        this.picSrEnabledAfterDpmDownload,
                        new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo
                        {
                            ToolTipTextFormatted = (ApplicationInfo.I.Role == Role.Author) ?
                            ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.WARNING_SR_ENABLED_AFTER_DPM_DOWNLOAD :
                            ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.WARNING_SR_ENABLED_AFTER_DPM_DOWNLOAD_TRANS
                        });
                }
            }
        }//UpdateDpmSrSettingsVisibility

        /// <summary>
        /// UpdateEnterpriseWaitingListOptionsVisibility
        /// Change the UI description differences of waiting list to author and transcriber
        /// </summary>
        private void UpdateEnterpriseWaitingListOptionsVisibility()
        {
            Trace.LogEnter("SettingsPanel", "UpdateEnterpriseWaitingListOptionsVisibility");
            if(IsAuthor)
            {
                // The author explanation is read from this form's designer resources, so the
                // designer text is restored after a transcriber text was set.
                ResourceManager resourceManager = new ResourceManager(typeof(SettingsPanel));
                lblWaitingListExplanation.Text = resourceManager.GetString("lblWaitingListExplanation.Text");
            }
            else
            {
                lblWaitingListExplanation.Text = UICommonStrings.TEXT_WAINTING_LIST_EXPLANATION_TRANSCRIBE;
            }
        }//UpdateEnterpriseWaitingListOptionsVisibility
    }//SettingsPanel
}//ns
