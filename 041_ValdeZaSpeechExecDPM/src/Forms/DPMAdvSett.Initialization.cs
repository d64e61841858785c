/*
 * Sets up a device configuration panel: which tab pages appear as tree nodes, how the two keyword
 * grids are shaped, which button and instruction labels suit the device model, and which controls
 * are enabled or shown. DPM3-family devices take both their tree nodes and their control states
 * from a visibility DataSet. setControlsVisibility loads that DataSet into _Dpm3ControlsVisiblity,
 * and InitilalizeTreeNodesForDpm3Devices reads it, so it must be loaded before addAllTreeNodes
 * runs for such a device. Other devices are decided by capability flags and per-model booleans.
 * Two static enum-to-text collections are built on first use and then returned from static fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

using PIA.DpmCtrlLib;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.UI_Style;
using ValdeZa.SpeechExec.DPM.Resources;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.DPM.Helpers;

using SpeechExec.Core.UI.WinForms.MenuItemsExtender;
using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.DPM.Forms
{
	internal partial class DPMAdvSett : TreeSettingsPanelBase
	{
        /// <summary>
		/// add all tree nodes for setting identity configuration
		/// </summary>
		protected override void addAllTreeNodes()
		{
            Trace.LogEnter("DPMAdvSett", "addAllTreeNodes");

			// Base nodes are added first, and the device-specific top nodes follow.
			base.addAllTreeNodes();

            // DPM3 devices get every candidate page in a map, and the visibility data then picks
            // which pages become nodes. Other devices decide page by page in code.
            if (Dpm3Helper.IsDpm3Device(m_devSettings.DeviceType))
            {
                // Both keyword option pages are listed here. Which of them appears is left
                // entirely to each page's IsVisible entry.
                _TreeNodeToTabPage = new Dictionary<enDpmFrmTreeNodes, UltraTabPageControl>()
                {                    
                    { enDpmFrmTreeNodes.DPMCONFIGURATION_GENERAL, tpGeneral },
                    { enDpmFrmTreeNodes.DPMCONFIGURATION_DISPLAY, tpDisplay },
                    { enDpmFrmTreeNodes.DPMCONFIGURATION_ADVANCED, tpAdvanced },
                    { enDpmFrmTreeNodes.DPMCONFIGURATION_KEYWORD_DEFINITION, tpKwDefinition },
                    { enDpmFrmTreeNodes.DPMCONFIGURATION_KEYWORD_OPTIONS_9450, tpKwOptions9450 },
                    { enDpmFrmTreeNodes.DPMCONFIGURATION_KEYWORD_OPTIONS, tpKwOptions },
                    { enDpmFrmTreeNodes.DPMCONFIGURATION_DOWNLOAD_SETTINGS, tpDlSettings },
                    { enDpmFrmTreeNodes.DPMCONFIGURATION_BUTTON_CONFIGURATION, tpButtonConfiguration },
                    { enDpmFrmTreeNodes.DPMCONFIGURATION_PROTECTION, tpProtection },
                    { enDpmFrmTreeNodes.DPMCONFIGURATION_DSS_PRO_ENCRYPTION, tpDSSProEncryption},
                    { enDpmFrmTreeNodes.DPMCONFIGURATION_DEVICE_SECURITY, tpDeviceSecurity }
                };

                InitilalizeTreeNodesForDpm3Devices();
            }

            else
            {
			    createTopNode((enDpmFrmTreeNodes.DPMCONFIGURATION_GENERAL).ToString(),tpGeneral);
			    createTopNode((enDpmFrmTreeNodes.DPMCONFIGURATION_DISPLAY).ToString(),tpDisplay); 				
    			
			    // 9220 models get no Advanced page.
			    if (!m_bIs9220)
				    createTopNode((enDpmFrmTreeNodes.DPMCONFIGURATION_ADVANCED).ToString(),tpAdvanced);

                createTopNode((enDpmFrmTreeNodes.DPMCONFIGURATION_KEYWORD_DEFINITION).ToString(),tpKwDefinition);

                // Exactly one of the two keyword option pages is added. The 9450 layout is used
                // for the 9450 or for any device with barcode, voice command or mandatory keyword
                // capability. SetTabs applies the same test before building the options grid.
                if (m_bIs9450 || KeywordCapabilityEnabled())
                    createTopNode((enDpmFrmTreeNodes.DPMCONFIGURATION_KEYWORD_OPTIONS_9450).ToString(), tpKwOptions9450);
                else
                    createTopNode((enDpmFrmTreeNodes.DPMCONFIGURATION_KEYWORD_OPTIONS).ToString(), tpKwOptions);

			    createTopNode((enDpmFrmTreeNodes.DPMCONFIGURATION_DOWNLOAD_SETTINGS).ToString(),tpDlSettings);
			    createTopNode((enDpmFrmTreeNodes.DPMCONFIGURATION_BUTTON_CONFIGURATION).ToString(),tpButtonConfiguration);				
			    createTopNode((enDpmFrmTreeNodes.DPMCONFIGURATION_PROTECTION).ToString(),tpProtection);

                // The encryption page appears only when the device reports encryption capability.
                if (m_devSettings.Caps.Encryption)
				    createTopNode((enDpmFrmTreeNodes.DPMCONFIGURATION_DSS_PRO_ENCRYPTION).ToString(),tpDSSProEncryption);

                // Either the security capability or the prohibit-file-alteration capability is
                // enough to show the device security page.
                if (m_devSettings.Caps.Security || m_devSettings.Caps.ProhibitFileAlteration)
				    createTopNode((enDpmFrmTreeNodes.DPMCONFIGURATION_DEVICE_SECURITY).ToString(),tpDeviceSecurity);			
            }

        }

        #region Dpm3 Implementation

        /// <summary>
        /// For each mapped node, the row in table 0 keyed by the tab page's Name is fetched, and
        /// its IsVisible text is parsed as a bool. Rows.Find needs a primary key on that table.
        /// Each mapped page must have a row whose IsVisible holds "True" or "False" text: a missing
        /// row or non-string value makes the lookup or bool.Parse throw.
        /// </summary>
        private void InitilalizeTreeNodesForDpm3Devices()
        {
            Trace.LogEnter("DPMAdvSett", "InitilalizeTreeNodesForDpm3Devices");

            foreach (var keyItem in _TreeNodeToTabPage.Keys)
            {
                if (bool.Parse(_Dpm3ControlsVisiblity.Tables[0].Rows.Find(_TreeNodeToTabPage[keyItem].Name)["IsVisible"] as string))
                {
                    createTopNode(keyItem.ToString(), _TreeNodeToTabPage[keyItem]);
                }
            }
        }

        /// <summary>
        /// Hands the base panel the tab control that holds this panel's pages.
        /// </summary>
        protected override UltraTabControl TabCtrl
        {
            get { return ultraTabControl; }
        }     
        
        #endregion

        /// <summary>
        /// Builds the table behind the keyword options grid. Column 0 is a read-only label column
        /// named " ", followed by one Boolean column per keyword slot, defaulting to false. Slot
        /// names come from m_kwMappings while it has entries, otherwise from the keyword text plus
        /// the slot number. Example: KeywordUsageCount 4 and two mappings give " ", mapping 0,
        /// mapping 1, "&lt;keyword&gt; 3", "&lt;keyword&gt; 4". Column names must all differ,
        /// because the column collection rejects duplicates.
        /// </summary>
        private void InitKbOptionsGrid()
		{
            Trace.LogEnter("DPMAdvSett", "InitKbOptionsGrid");
            tableKbOptions = new DataTable("KbOptions");
			DataColumn tableKbOptionsColumn;
			DataRow tableKbOptionsRow;

			tableKbOptionsColumn = new DataColumn(" ");
			tableKbOptionsColumn.DataType = System.Type.GetType("System.String");
			tableKbOptionsColumn.ReadOnly = true;
			tableKbOptions.Columns.Add(tableKbOptionsColumn);

			string KeywordFirstPart = DPMStrings.KEYWORD;
            int ksCount = m_devSettings.KeywordUsageCount;
            for (int i = 1; i <= ksCount; i++)
			{
				if (m_kwMappings != null && m_kwMappings.Length >= i) 
				{
					// Slots are numbered from 1, so slot i uses mapping index i-1; the length
					// check keeps a short or null mapping array in range.
					tableKbOptionsColumn = new DataColumn(m_kwMappings[i-1].ToString());
				}
				else
				{
					tableKbOptionsColumn = new DataColumn(KeywordFirstPart + " " + i.ToString());
				}
				tableKbOptionsColumn.DataType = System.Type.GetType("System.Boolean");
				tableKbOptionsColumn.DefaultValue = false;
				tableKbOptions.Columns.Add(tableKbOptionsColumn);
			}

			// fill Kb option strings into first column
			tableKbOptionsRow = tableKbOptions.NewRow();
			tableKbOptionsRow[0] = DPMStrings.KBOPTIONS_BARCODE;
			tableKbOptions.Rows.Add(tableKbOptionsRow);
			tableKbOptionsRow = tableKbOptions.NewRow();
			tableKbOptionsRow[0] = DPMStrings.KBOPTIONS_VOICE_COMMAND;
			tableKbOptions.Rows.Add(tableKbOptionsRow);
			tableKbOptionsRow = tableKbOptions.NewRow();
			tableKbOptionsRow[0] = DPMStrings.KBOPTIONS_MANDATORY;
			tableKbOptions.Rows.Add(tableKbOptionsRow);

			// Layout is applied after binding so that it affects the columns created from the
			// table.
			dataGridKbOptions.DataSource = tableKbOptions;
			InitializeLayout(dataGridKbOptions);			
		}
		
		/// <summary>
		/// Builds the editable keyword definition table: one string column per keyword slot, named
		/// the same way as in the options grid but with no label column. It holds one leading row
		/// plus KeywordContentCount further rows; for example, a content count of 5 gives 6 rows.
		/// Any exception is logged and the remaining steps are skipped. With zero keyword slots,
		/// row[0] has no column to write into, so setup stops at the first row.
		/// </summary>
		private void InitKbDefinitonGrid()
		{
			Trace.LogEnter("DPMAdvSett", "InitKbDefinitonGrid");
			try
			{
				tableKeywords = new DataTable("KeywordDefinition");
                DataColumn tableKeywordsColumn;
				DataRow tableKeywordsRow;
				string KeywordFirstPart = DPMStrings.KEYWORD;

				for(int i = 1; i <= m_devSettings.KeywordUsageCount; i++)
				{
					if (m_kwMappings != null && m_kwMappings.Length >= i) 
					{
						tableKeywordsColumn = new DataColumn(m_kwMappings[i-1].ToString());
					}
					else
					{
						tableKeywordsColumn = new DataColumn(KeywordFirstPart + " " + i);
					}
					tableKeywordsColumn.DataType = System.Type.GetType("System.String");
					tableKeywordsColumn.ReadOnly = false;

					tableKeywords.Columns.Add(tableKeywordsColumn);
				}

				// fill first row
				tableKeywordsRow = tableKeywords.NewRow();
				// Cell 0 here is the first keyword column, not a label.
				tableKeywordsRow[0] = "";
				tableKeywords.Rows.Add(tableKeywordsRow);

				// add as many rows as capabilities say
				for(int row = 0; row < m_devSettings.KeywordContentCount; row++)
				{
					tableKeywordsRow = tableKeywords.NewRow();
					tableKeywordsRow[0] = "";
					tableKeywords.Rows.Add(tableKeywordsRow);
				}

				dataGridKwStrings.DataSource = tableKeywords;
				// Row 0 is styled apart from the content rows, with the default window background
				// and bold text.
				dataGridKwStrings.Rows[0].Appearance.BackColor = StyleConstants.DefaultWindowBackgroundColor;
				dataGridKwStrings.Rows[0].Appearance.FontData.Bold = DefaultableBoolean.True;

				// On 9820 models only the first three keyword columns (indices 0 to 2) stay
				// visible; the rest are hidden but stay in the table.
				if (m_devSettings.DeviceType == dpmDeviceType.dpmdtDPM9820 ||
					m_devSettings.DeviceType == dpmDeviceType.dpmdtDPM9820Nomic)
				{
					for (int i = 0; i < dataGridKwStrings.DisplayLayout.Bands[0].Columns.Count ; i++)
					{
						if (i > 2)
						{
							dataGridKwStrings.DisplayLayout.Bands[0].Columns[i].Hidden = true;
						}
					}
				}

				// Keywords can only be transferred while the device reports a connected status.
				if (m_devSettings.DpmCtrl.DeviceStatus  != dpmDeviceStatus.dpmDeviceStatusConnected)
				{
					btnTransferKeywords.Enabled = false;
				}
				InitializeLayout(dataGridKwStrings);
			}

			catch(Exception exception)
			{
				Trace.LogError(exception);
			}	
		}

		/// <summary>
		/// Chooses button and instruction captions for the device. The starting values are the
		/// controls' current texts, and each model case replaces only the captions that differ for
		/// it.
		/// </summary>
		private void InitButtonStrings()
		{
			Trace.LogEnter("DPMAdvSett", "InitButtonStrings");

			string strLP = checkBoxLPButton.Text;
			string strDel = checkBoxDELButton.Text;
			string strDlVc = radioAfterDLVC.Text;

			switch (m_devSettings.DeviceType)
			{
				case dpmDeviceType.dpmDeviceType_DPM9220:
					strLP = DPMStrings.LPBUTTON_9220;
					break;

					// 9420/9430:
				case dpmDeviceType.dpmdtDPM9400:
				case dpmDeviceType.dpmdtDPM9400Nomic:
					strDel = DPMStrings.DELBUTTON_9400;
					break;

					// 9450:
				case dpmDeviceType.dpm9450__POCKETMEMO:
				case dpmDeviceType.dpm9450Plus__POCKETMEMO:
					strLP = DPMStrings.LPBUTTON_9450;
					strDel = DPMStrings.DELBUTTON_9400;
					strDlVc = DPMStrings.DLVCBUTTON_9450;
					break;

					// 9750:
				case dpmDeviceType.dpm9750_Air:
					strDlVc = DPMStrings.DLVCBUTTON_9750;
					break;
			}

			// This DPM3 override comes after the switch, so it wins over any model-specific
			// long-press caption.
			if (m_bIsDPM3)
			{
				strLP = DPMStrings.LPBUTTON_DPM3;
			}

            // The instruction checkbox caption is set only for non-DPM3 devices and follows the
            // device's instruction type. Types without a case get the spoken-instruction text.
            if (!Dpm3Helper.IsDpm3Device(m_devSettings.DeviceType))
            {
                switch (m_devSettings.InstructionType())
                {
                    case enInstructionType.SpecialInstruction:
                        checkBoxGenSpecialInstruction.Text = DPMStrings.SPECIALINSTRUCTIONS;
                        break;

                    case enInstructionType.IndexMarker:
                        checkBoxGenSpecialInstruction.Text = DPMStrings.SPECIALINSTRUCTION_9350;
                        break;

                    case enInstructionType.IndexAndSpokenInstruction:
                        checkBoxGenSpecialInstruction.Text = DPMStrings.SPECIALINSTRUCTION_DPM3;
                        break;

                    default:
                        checkBoxGenSpecialInstruction.Text = DPMStrings.SPOKENSTRUCTION;
                        break;
                }
            }

		    // The long-press caption always gets the offline-availability note in parentheses, for
		    // example "<LP text> (<note>)". Calling this method twice would build on the
		    // already-suffixed text only if the control text were used as the base, which happens
		    // when no case or DPM3 override applies.
		    checkBoxLPButton.Text = strLP + " (" + DPMStrings.AVAILABLE_IF_DPM_OFFLINE + ")";
			checkBoxDELButton.Text = strDel;
			radioAfterDLVC.Text = strDlVc;
		}       

		/// <summary>
		/// Shared grid look for both keyword grids. Columns are resized to fill the width, long
		/// text is trimmed with an ellipsis, row selectors and deletion are turned off, and Tab
		/// moves focus to the next control instead of between cells.
		/// </summary>
		private void InitializeLayout(UltraGrid ultraGrid)
		{
			Trace.LogEnter("DPMAdvSett", "InitializeLayout");
			ultraGrid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
			ultraGrid.DisplayLayout.Override.CellAppearance.TextTrimming = TextTrimming.EllipsisCharacter;
			ultraGrid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
			ultraGrid.DisplayLayout.Override.TipStyleScroll = TipStyle.Hide;
			ultraGrid.DisplayLayout.MaxColScrollRegions = 1;
			ultraGrid.DisplayLayout.MaxRowScrollRegions = 1;
			ultraGrid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			ultraGrid.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
			ultraGrid.DisplayLayout.TabNavigation = TabNavigation.NextControl;
		}

		//comboBoxes
		static private ValdeZa.SpeechExec.Common.Property.EnumValueCollection getAllAdditionalKeysColl()
		{
			Trace.LogEnter("DPMAdvSett", "getAllAdditionalKeysColl");

			// Built once and then served from a static field, so every caller shares the same
			// collection instance.
			if (m_collAllAdditionalFunctionKeys != null)
				return m_collAllAdditionalFunctionKeys;

			// One entry per enum value, in Enum.GetValues order (ascending by value), with its
			// text looked up under the prefix plus the value's name. A missing resource gives a
			// null text rather than an error.
			ValdeZa.SpeechExec.Common.Property.EnumValueCollection coll = new EnumValueCollection();
			foreach (enAdditionalFunctionKeys enValue in Enum.GetValues(typeof(enAdditionalFunctionKeys)))
					coll.Add(new EnumValue((int)enValue, DPMStrings.ResourceManager.GetString(FUNCTION_KEY_PREFIX + enValue.ToString())));
			
			m_collAllAdditionalFunctionKeys = coll;
			return coll;
		}
        static private ValdeZa.SpeechExec.Common.Property.EnumValueCollection getVoiceCommandTypesColl()
		{
			Trace.LogEnter("DPMAdvSett", "getVoiceCommandTypesColl");

			// Cached the same way as the function key collection, with texts looked up under
			// "VCTYPE_" plus each value's name.
			if (m_collVoiceCommandTypes != null)
				return m_collVoiceCommandTypes;

			ValdeZa.SpeechExec.Common.Property.EnumValueCollection coll = new EnumValueCollection();
			foreach (enVCTypes enValue in Enum.GetValues(typeof(enVCTypes)))
					coll.Add(new EnumValue((int)enValue, DPMStrings.ResourceManager.GetString("VCTYPE_" + enValue.ToString())));

			m_collVoiceCommandTypes = coll;
			return coll;
		}
        /// <summary>
        /// Enables, disables and hides controls from device capabilities. DPM3 devices load the
        /// visibility DataSet, which the tree building also needs, hand control states to the
        /// loader, and return. None of the capability rules below apply to them.
        /// </summary>
        private void setControlsVisibility()
		{
            Trace.LogEnter("DPMAdvSett", "setControlsVisibility");

            if (Dpm3Helper.IsDpm3Device(m_devSettings.DeviceType))
            {
                _Dpm3ControlsVisiblity = Dpm3Helper.LoadDataSetForDPM3AdvSettControlsState(m_devSettings.DeviceType);
                new DPMControlVisibilityLoader().LoadControlsStateForDPM3Devices(this, _Dpm3ControlsVisiblity);
                return;
            }

            // General Tab

            if(m_devSettings.Caps.DisplayModeCount <= 1 || m_devSettings.Caps.ProductId == (int)DPMProductIds.DTS_9850)
            {
                radioBtnAppearanceStandardDisplay.Enabled = false;
                radioBtnAppearanceAdvancedDisplay.Enabled = false;
            }

            if(!m_devSettings.Caps.Instruction || m_devSettings.Caps.ProductId == (int)DPMProductIds.DTS_9850)
                checkBoxGenSpecialInstruction.Enabled = false;

            if(m_devSettings.Caps.ProductId == (int)DPMProductIds.DTS_9850)
            {
                checkBoxLPButton.Enabled = false;
                checkBoxGenOneFile.Enabled = false;
            }

            if(m_devSettings.Caps.UserStringMax <= 0 || m_devSettings.Caps.ProductId == (int)DPMProductIds.DTS_9850)
                this.numericUpDownUserDefinedLabels.Enabled = false;

            if(m_devSettings.Caps.ProductId == (int)DPMProductIds.DPM_9220 || m_devSettings.Caps.ProductId == (int)DPMProductIds.DTS_9850 || m_devSettings.Caps.ProductId == (int)DPMProductIds.DPM3)
            {
                this.radioBtnUsedTime.Enabled = false;
                this.radioBtnRemainingTime.Enabled = false;
            }

			radioBtnNone.Enabled = true;
			// Keyword as required input is offered only on 9400 models. Special instruction also
			// requires a non-DPM3 device, while a user-defined label needs only the required-input
			// capability.
			radioBtnKeyword.Enabled = m_bIs9400;
			radioBtnSpecialInstruction.Enabled	= m_devSettings.Caps.RequiredInputType && !m_bIsDPM3;
			radioBtnUserDefinedLabel.Enabled	= m_devSettings.Caps.RequiredInputType;

            // Noise reduction stays available only on the three PowerMic types listed.
            if(m_devSettings.DeviceType != dpmDeviceType.dmpdtPowerMike1 &&
                m_devSettings.DeviceType != dpmDeviceType.dmpdtPowerMike1_Nomic &&
                m_devSettings.DeviceType != dpmDeviceType.dmpdtPowerMicLFH4220
                )
                checkBoxEnableNoiseReduction.Enabled = false;

            if(m_devSettings.Caps.ProductId == (int)DPMProductIds.DPM3)
            {
                this.checkBoxINSOVRButton.Enabled = false;
                this.checkBoxDELButton.Enabled = false;
                this.radioBtnAfterConnecting.Enabled = false;
                this.radioAfterDLVC.Enabled = false;
            }

			// Chained assignment: both radio buttons take the barcode-event capability.
			radioBtnBarcodeEvent.Enabled	= radioBtnKeyboard.Enabled	= m_devSettings.Caps.BarcodeEvent;
			comboBoxSelectBarcodeScanButton.Enabled		= m_devSettings.Caps.BarcodeScanButton;		
			checkBoxBcIntoKw.Enabled					= m_devSettings.Caps.ScanKeywordsFromBarcode && !m_bIs9450 && !m_bIs955;		

            if(!m_devSettings.Caps.LinkKeywords || m_devSettings.BarcodeOrVoiceCommandEnabled() ||
                (m_devSettings.Caps.ProductId == (int)DPMProductIds.DTS_9850) )
            {
                checkLinkedKw9450.Enabled = false;
                checkBoxLinkedKw.Enabled = false;
            }

			comboBoxReconfigureAdditionalFunctionKeys.Enabled = m_devSettings.Caps.FunctionKey && !m_bIs9400 && !m_bIs9450 && !m_bIs955;

			radioBtnZentevik.Enabled			= radioBtnZentevikClassic.Enabled
				= radioBtnGrundig.Enabled	= m_devSettings.Caps.FourPosSwitch && !m_bIs9400 && !m_bIs9450 && !m_bIs955;

			// Tab Advanced
			groupBoxEncryptionSettings.Enabled = m_devSettings.Caps.Encryption && m_devSettings.ProMode;
			// Depends on the author profile combo already holding its items when this runs.
			radioBtnUseEncryptionForSelectedAuthorProfile.Enabled = (this.comboBoxSelectAuthorProfile.Items.Count > 0) ;

			// The security panel's enabled state and the inactivity warning icon's visibility are
			// set to the same value.
			panSecurity.Enabled = picDPM3PlusInactivityPeriodWarning.Visible = m_devSettings.Caps.Security && !m_bIs9400 && !m_bIs9450;
			checkBoxProhibitFileAlteration.Enabled = m_devSettings.Caps.ProhibitFileAlteration;

			if(m_devSettings.DeviceType != dpmDeviceType.dmpdtPowerMike1 &&
				m_devSettings.DeviceType != dpmDeviceType.dmpdtPowerMike1_Nomic &&
                m_devSettings.DeviceType != dpmDeviceType.dmpdtPowerMicLFH4220
				)
			{
				radioBtnDSSMode.Enabled	= radioBtnDSSProMode.Enabled
					= false;
			}

			comboBoxVcType.Enabled		= m_devSettings.Caps.KeywordVoiceCommand && !m_bIs9450;

            // The UserStringCount check below runs afterwards, so with no user strings append mode
            // is disabled and its warning hidden even on DPM3 devices.
            if(m_bIsDPM3 && !m_bIs955 )
            {
				checkBoxUseAppendMode.Enabled = !m_bIs9450;
                picDPM3PlusAppendModeWarning.Visible = true;
            }
            
			if (m_devSettings.UserStringCount <= 0)
			{
				checkBoxUseAppendMode.Enabled = false;
				picDPM3PlusAppendModeWarning.Visible = false;
			}

		    comboBoxRecordingFormat.Visible = true;
            checkBoxEnablePCM.Enabled = m_bIs955;
            
			// Each call adds these handlers again, so running this method more than once on an
			// encryption-capable device makes each change fire the handler several times.
			if(m_devSettings.Caps.Encryption)
			{
				radioBtnNoEncryption.CheckedChanged					+= new EventHandler(EncryptionRelatedRadioButton_CheckedChanged);
				radioBtnUseMasterPwdForEncryption.CheckedChanged	+= new EventHandler(EncryptionRelatedRadioButton_CheckedChanged);
				radioBtnUseEncryptionForSelectedAuthorProfile.CheckedChanged += new EventHandler(EncryptionRelatedRadioButton_CheckedChanged);
			}

			this.groupBoxLowerArea.Visible = false;
			this.panAdvBackspace.Visible = false;

            // Each pair links a radio button to the input it governs. The locking-time pair is
            // registered only when the device has the security capability.
            if (!Dpm3Helper.IsDpm3Device(m_devSettings.DeviceType))
            {
                if (m_devSettings.Caps.Security)
                    _controlAccessHelper.AddCheckWatch(radioBtnAtPowerOnAndAfterInactivityPeriod, numericUpDownLockingTimeAfterNoUsage);

                _controlAccessHelper.AddCheckWatch(radioBtnFileNamePrefix, textBoxFileNamePrefixString);
                _controlAccessHelper.AddCheckWatch(radioBtnDictationNumberStartNew, numericUpDownDictationNumberNewSequenceValue);
                _controlAccessHelper.AddCheckWatch(radioBtnFilesKw1, textBoxFilesKw1);
            }
        
			this.panAdvAcousticFeedBack.Visible = false;
		}

		/// <summary>
		/// Only a single recording format disables the choice; an empty list leaves the combo
		/// enabled.
		/// </summary>
		private void UpdateRecordingFormatComboBoxVisibility()
		{
			Trace.LogEnter("DPMAdvSett", "UpdateRecordingFormatComboBoxVisibility");

			if(comboBoxRecordingFormat.Items.Count == 1)
			{
				comboBoxRecordingFormat.Enabled = false;
			}
			else
			{
				comboBoxRecordingFormat.Enabled = true;
			}
		}

		/// <summary>
		/// Updates the keywords grid.
		/// </summary>
		public void UpdateKeywordsGrid()
		{
			Trace.LogEnter("DPMAdvSett", "UpdateKeywordsGrid");
			// Takes the keyword grid out of edit mode, so that a cell still being typed in ends
			// its edit.
			dataGridKwStrings.PerformAction(UltraGridAction.ExitEditMode);
		}

		/// <summary>
		/// True when the device has any one of the barcode scan, voice command or mandatory keyword
		/// capabilities.
		/// </summary>
		private bool KeywordCapabilityEnabled()
		{
            Trace.LogEnter("DPMAdvSett", "KeywordCapabilityEnabled");

            if (m_devSettings.Caps.KeywordBarcodeScan || m_devSettings.Caps.KeywordVoiceCommand || m_devSettings.Caps.KeywordMandatory)
                return true;
            return false;
        }

		private void SetTabs()
		{
			Trace.LogEnter("DPMAdvSett", "SetTabs");

			// The options table is built only when the 9450-style options page is the one that
			// addAllTreeNodes adds. Otherwise tableKbOptions is not created by this method.
			if (m_bIs9450 || KeywordCapabilityEnabled())
			{
                InitKbOptionsGrid();
			}
		}
    }
}
