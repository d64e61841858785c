/*
 * Shows a grid of SpeechKit language-and-topic rows on a settings page and keeps them in a typed
 * dataset held in the field ds, which every method reads or writes. When the settings panel calls
 * TransferSettingsToControls, the stored string value is loaded into that dataset.
 * TransferSettingsFromControls writes the dataset back as Base64-encoded XML under the same
 * setting ID. Adding and editing go through a modal editor form whose SaveChanges callback checks
 * short keywords, writes the row and clears the SR server default flag on other rows. Removing
 * deletes the selected rows after a confirmation prompt, and the grid's selection decides which
 * buttons are enabled.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinGrid;
    using ValdeZa.SpeechExec.Common.Utility;
    using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
    using ValdeZa.SpeechExec.UICommon.UIHelper;
    using ValdeZa.SpeechExec.UICommon.Exceptions.SR;
    using ValdeZa.SpeechExec.Common.Constants;
    using ValdeZa.SpeechExec.Common.Resources;
    using ValdeZa.SpeechExec.UICommon.Forms.Recognition.SpeechKit;
    using ValdeZa.SpeechExec.UICommon.Interfaces;
    using ValdeZa.SpeechExec.UICommon.Resources;
    using System.Data;
    using ValdeZa.SpeechExec.Common.Data;

    /// <summary>
    /// Settings panel page for Speech Recognition SpeechKit Languages and Topics
    /// </summary>
    internal partial class SrSpeechKitLanguagesAndTopics : SettingsPanelPageBase
    {      
        /// <summary>
        /// Prefix passed to GridHelper.setGridDBColumnCaptions when the grid's header captions are
        /// looked up in UICommonStrings.
        /// </summary>
        private const string ResourcePrefix = "DBCOL_NAME_SPEECHKIT_";        
        /// <summary>
        /// Set to false by the constructor and to true by the first PageSelected call; each later
        /// PageSelected call returns early.
        /// </summary>
        private bool _initialized;

        /// <summary>
        /// Initializes a new instance of the <see cref="SrSpeechKitLanguagesAndTopics"/> class.
        /// </summary>
        /// <param name="settingsPanel">The settings panel.</param>
        public SrSpeechKitLanguagesAndTopics(ISettingsPanel settingsPanel)
            : base(settingsPanel)
        {
            Trace.LogEnter("SrSpeechKitLanguagesAndTopics", "SrSpeechKitLanguagesAndTopics");
            InitializeComponent();
                  
            // The template is copied first and ApplyLayoutToGrid runs after it, so the
            // page-specific layout settings are the last ones assigned.
            ValdeZa.SpeechExec.UICommon.Forms.TemplateForms.TemplateFormWrapper.I.CopyGridTemplate(this.griSKLanguageAndTopics);
            this.ApplyLayoutToGrid(this.griSKLanguageAndTopics);

            _initialized = false;
        }

        /// <summary>
        /// Gets the setting descriptions.
        /// </summary>
        /// <returns>list of setting descriptions</returns>
        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnter("SrSpeechKitLanguagesAndTopics", "GetSettingControlDescriptionList");
            
            SettingControlDescriptionList description = new SettingControlDescriptionList();
            // Registers the grid under the SpeechKit language-and-topics setting ID so the panel
            // can tie the page to that setting.
            SettingControlDescription settingDesc = description.AddNew(SettingIDs.SR_SpeechKit_LanguageAndTopicsList, this.griSKLanguageAndTopics, true, true);
            // The lock icon is drawn at the "available languages and topics" label, and that label
            // is also listed as a control related to the lock.
            settingDesc.LockData.ControlWithLockIconPlacement = this.lblSKAvailableLanguageAndTopics;
            settingDesc.LockData.AddLockRelatedControl(this.lblSKAvailableLanguageAndTopics, false);

            return description;
        }

        /// <summary>
        /// Transfers the settings from controls.
        /// </summary>
        public override void TransferSettingsFromControls()
        {
            Trace.LogEnter("SrSpeechKitLanguagesAndTopics", "TransferSettingsFromControls");

            // The whole dataset is serialized and stored each time; no diff against the earlier
            // value is made.
            SaveLanguageAndTopics();
        }

        /// <summary>
        /// Transfers the settings to controls.
        /// </summary>
        public override void TransferSettingsToControls()
        {
            Trace.LogEnter("SrSpeechKitLanguagesAndTopics", "TransferSettingsToControls");           
            // Authors never see the SR server default column. Hiding it here, before the data is
            // loaded, keeps it hidden whatever rows arrive.
            this.griSKLanguageAndTopics.Columns[this.ds.SKLanguageAndTopics.IsDefaultForSRServerColumn.ColumnName].Hidden = this.SettingsPanel.IsAuthor;

            // Reads the stored string for the same setting ID that SaveLanguageAndTopics writes.
            LoadLanguageAndTopics();
        }

        /// <summary>
        /// Pages the selected.
        /// </summary>
        public override void PageSelected()
        {
            Trace.LogEnter("SrSpeechKitLanguagesAndTopics", "PageSelected");
            // Only the first selection of the page gets past this check, because the flag stays
            // true from then on.
            if (_initialized)
            {
                return;
            }

            _initialized = true;
        }

        /// <summary>
        /// Cancels any running background task.
        /// </summary>
        public override void CancelAnyRunningTask()
        {
            Trace.LogEnter("SrSpeechKitLanguagesAndTopics", "CancelAnyRunningTask");            
        }

        /// <summary>
        /// Applies the layout to the grid.
        /// </summary>
        /// <param name="grid">The grid.</param>
        private void ApplyLayoutToGrid(ExecUltraGrid grid)
        {
            Trace.LogEnter("SrSpeechKitLanguagesAndTopics", "ApplyLayoutToGrid");

            // Appearance
            grid.DisplayLayout.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
            // Of the two SelectTypeRow assignments below, the later one (Extended) is the one that
            // takes effect, so several rows can be selected at once while cells cannot be
            // selected.
            UltraGridOverride ov = grid.DisplayLayout.Override;
            ov.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.Free;
            ov.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            ov.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;            
            ov.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            ov.SelectTypeRow = SelectType.None;
            ov.TipStyleCell = TipStyle.Hide;
            // Clicking a cell selects its whole row. Only the IsAllowed column overrides this
            // below, so its check box can be toggled directly.
            ov.CellClickAction = CellClickAction.RowSelect;
            ov.SelectTypeCell = SelectType.None;
            ov.SelectTypeRow = SelectType.Extended;

            // Header captions
            UIHelper.GridHelper.setGridDBColumnCaptions(grid, UICommonStrings.ResourceManager, ResourcePrefix);

            // Column behavior
            grid.Columns[ds.SKLanguageAndTopics.IsAllowedColumn.ColumnName].CellActivation = Activation.AllowEdit;
            grid.Columns[ds.SKLanguageAndTopics.IsAllowedColumn.ColumnName].CellClickAction = CellClickAction.Edit;
            // The DefiningLevel and ID columns stay in the dataset but are not shown. ID is still
            // used as the row key that ValidateShortKeyword compares.
            grid.Columns[ds.SKLanguageAndTopics.DefiningLevelColumn.ColumnName].Hidden = true;
            grid.Columns[ds.SKLanguageAndTopics.IDColumn.ColumnName].Hidden = true;
            grid.Columns[ds.SKLanguageAndTopics.ShortKeywordForRecordersColumn.ColumnName].CellAppearance.TextTrimming = TextTrimming.EllipsisCharacter;
            grid.Columns[ds.SKLanguageAndTopics.ShortKeywordForRecordersColumn.ColumnName].Header.ToolTipText = UICommonStrings.TOOLTIP_SPEECHKIT_SHORT_KEYWORD_COLUMN;

            // This column is editable, but a click only selects the row, unlike IsAllowed, which
            // enters edit mode on click.
            grid.Columns[ds.SKLanguageAndTopics.IsDefaultForSRServerColumn.ColumnName].CellActivation = Activation.AllowEdit;
            grid.Columns[ds.SKLanguageAndTopics.IsDefaultForSRServerColumn.ColumnName].CellClickAction = CellClickAction.RowSelect;
            grid.Columns[ds.SKLanguageAndTopics.IsDefaultForSRServerColumn.ColumnName].Header.ToolTipText = UICommonStrings.TOOLTIP_SPEECHKIT_IS_DEFAULT_FOR_SRSERVER_COLUMN;
        }

        /// <summary>
        /// Loads the language and topics.
        /// </summary>
        private void LoadLanguageAndTopics()
        {
            Trace.LogEnter("SrSpeechKitLanguagesAndTopics", "LoadLanguageAndTopics");

            // The helper turns the stored setting string into a dataset. A null result leaves the
            // current dataset and grid binding as they are.
            DSSKLanguageAndTopics data = SpeechKitProfileHelper.LoadSpeechKitLanguageAndTopics(this.SettingsPanel.GetStringValue(SettingIDs.SR_SpeechKit_LanguageAndTopicsList));

            if (data != null)
            {
                // ds is replaced by the loaded instance, so later add, edit, remove and save calls
                // all work on the loaded data.
                this.ds = data;
                this.griSKLanguageAndTopics.DataSource = this.ds;                
            }
        }        

        /// <summary>
        /// Saves the language and topics.
        /// </summary>
        private void SaveLanguageAndTopics()
        {
            Trace.LogEnter("SrSpeechKitLanguagesAndTopics", "SaveLanguageAndTopics");

            string currentValue = null;
            
            using (MemoryStream ms = new MemoryStream())
            {
                // The XML is written without the schema, so the stored value holds only row data,
                // and the bytes are Base64-encoded to fit a string setting.
                this.ds.WriteXml(ms, XmlWriteMode.IgnoreSchema);
                currentValue = Convert.ToBase64String(ms.ToArray());
            }
            
            this.SettingsPanel.SetStringValue(SettingIDs.SR_SpeechKit_LanguageAndTopicsList, currentValue);
        }

        /// <summary>
        /// Sets the buttons enabled state.
        /// </summary>
        private void SetButtonsEnabledState()
        {
            Trace.LogEnter("SrSpeechKitLanguagesAndTopics", "SetButtonsEnabledState");
            // Edit needs exactly one row, and Remove needs one or more. For example, 3 selected
            // rows give Edit disabled and Remove enabled, and 0 selected rows disable both.
            int seleceted = this.griSKLanguageAndTopics.Selected.Rows.Count;
            this.btnSKLanguageAndTopicsEdit.Enabled = seleceted == 1;
            this.btnSKLanguageAndTopicsRemove.Enabled = seleceted > 0;
        }

        private void btnSKLanguageAndTopicsAdd_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechKitLanguagesAndTopics", "btnSKLanguageAndTopicsAdd_Click");

            using (FrmLanguageAndTopicEditor frmEditor = new FrmLanguageAndTopicEditor(this.SettingsPanel.IsAuthor))
            {
                // The callback returns true only when the new row was stored. It returns false
                // after a duplicate-pair or duplicate-keyword error was shown.
                frmEditor.SaveChanges =
                    () =>
                        {
                            try
                            {
                                // BeginUpdate is paired with EndUpdate in the finally block, so
                                // grid painting resumes even when an exception not caught here
                                // propagates.
                                this.griSKLanguageAndTopics.BeginUpdate();
                                SpeechKitLanguageAndTopicItem newItem = frmEditor.NewItem;

                                DSSKLanguageAndTopics.SKLanguageAndTopicsRow row = this.ds.SKLanguageAndTopics.NewSKLanguageAndTopicsRow();
                                // The row ID joins language code and topic ID with an underscore.
                                // For example, code "de-DE" and topic ID 7 give "de-DE_7".
                                row.ID = newItem.Language.Code + "_" + newItem.Topic.ID;
                                row.LanguageCodeIETF = newItem.Language.Code;
                                row.LanguageDisplayedName = newItem.Language.Name;
                                row.TopicID = newItem.Topic.ID;
                                row.TopicName = newItem.Topic.Name;
                                // A newly added pair always starts as allowed.
                                row.IsAllowed = true;
                                row.ShortKeywordForRecorders = newItem.ShortKeyword;
                                // Authors can never set the SR server default flag, whatever the
                                // editor returns.
                                row.IsDefaultForSRServer = !this.SettingsPanel.IsAuthor && newItem.IsDefaultForSRServer;

                                try
                                {
                                    // The keyword is checked before the row is added, so a clash
                                    // leaves the table unchanged. The default flags of other rows
                                    // are cleared only after AddSKLanguageAndTopicsRow succeeds.
                                    ValidateShortKeyword(row.ID, row.ShortKeywordForRecorders, false);
                                    this.ds.SKLanguageAndTopics.AddSKLanguageAndTopicsRow(row);
                                    ValidateShortKeyword(row.ID, null, row.IsDefaultForSRServer);
                                    // Commits the added row and any cleared flags so that the
                                    // table has no pending changes.
                                    this.ds.SKLanguageAndTopics.AcceptChanges();
                                    
                                    return true;
                                }
                                catch (ConstraintException ce)
                                {
                                    Trace.LogError(ce);
                                    MessageBox.Show(this.FindForm(), 
                                        string.Format(UICommonStrings.ERROR_SPEECHKIT_LANGUAGE_AND_TOPIC_ITEM_ALREADY_ADDED, newItem.Language.Code, newItem.Topic.ID), 
                                        CommonStrings.ERROR, 
                                        MessageBoxButtons.OK, 
                                        MessageBoxIcon.Error);
                                }
                                catch (SpeechKitShortKeywordAlreadyExistsException keywordEx)
                                {
                                    Trace.LogError(keywordEx);
                                    MessageBox.Show(this.FindForm(),
                                        UICommonStrings.ERROR_SPEECHKIT_SHORT_KEYWORD_ALREADY_ADDED,
                                        CommonStrings.ERROR, 
                                        MessageBoxButtons.OK, 
                                        MessageBoxIcon.Error);
                                }
                            }
                            finally
                            {
                                this.griSKLanguageAndTopics.EndUpdate();
                            }

                            return false;
                        };

                frmEditor.ShowDialog(this.FindForm());
            }
        }

        /// <summary>
        /// Walks every row except the one whose ID equals id. It throws when another row has the
        /// same short keyword, compared case-insensitively, and, if needToClearDefaults is set,
        /// clears IsDefaultForSRServer on each row it visits. An empty or null keyword is never
        /// compared, which is why callers pass null when they only want the defaults cleared.
        /// </summary>
        private void ValidateShortKeyword(string id, string newShortKeyword, bool needToClearDefaults)
        {
            foreach (var item in this.ds.SKLanguageAndTopics.Rows)
            {
                // Rows that are not of the typed row class are skipped.
                var row = item as DSSKLanguageAndTopics.SKLanguageAndTopicsRow;

                if (row == null || row.ID == id)
                {
                    continue;
                }

                if (!string.IsNullOrEmpty(newShortKeyword) && StringHelper.compare(newShortKeyword, row.ShortKeywordForRecorders, true))
                {
                    throw new SpeechKitShortKeywordAlreadyExistsException();
                }

                // Rows are cleared in table order as they are visited, so the callers check the
                // keyword first and clear the defaults only once the entry is stored.
                if (needToClearDefaults)
                {
                    row.IsDefaultForSRServer = false;
                }
            }
        }

        /// <summary>
        /// Edits the SK language and topics.
        /// </summary>
        private void EditSKLanguageAndTopics()
        {
            Trace.LogEnter("SrSpeechKitLanguagesAndTopics", "EditSKLanguageAndTopics");
            
            // Without a selected row there is nothing to edit, so no editor form is opened.
            if (this.griSKLanguageAndTopics.Selected.Rows.Count == 0)
            {
                return;
            }

            using (FrmLanguageAndTopicEditor frmEditor = new FrmLanguageAndTopicEditor(this.SettingsPanel.IsAuthor))
            {
                // When several rows are selected, only the first one is edited.
                DSSKLanguageAndTopics.SKLanguageAndTopicsRow selectedRow = this.griSKLanguageAndTopics.getDataRowOfGridRow(this.griSKLanguageAndTopics.Selected.Rows[0]) as DSSKLanguageAndTopics.SKLanguageAndTopicsRow;

                // Fills the editor with the selected row's current values so that the user changes
                // the existing entry rather than starting empty.
                frmEditor.SetFields(
                    new SpeechKitLanguageAndTopicItem { Language = new SpeechKitLanguage { Code = selectedRow.LanguageCodeIETF, Name = selectedRow.LanguageDisplayedName }, Topic = new SpeechKitTopic { ID = selectedRow.TopicID, Name = selectedRow.TopicName }, ShortKeyword = selectedRow.ShortKeywordForRecorders, IsDefaultForSRServer = selectedRow.IsDefaultForSRServer });
                frmEditor.SaveChanges =
                    () =>
                    {
                        try
                        {
                            this.griSKLanguageAndTopics.BeginUpdate();
                            SpeechKitLanguageAndTopicItem newItem = frmEditor.NewItem;

                            try
                            {
                                // The old ID is passed so that the row being edited does not clash
                                // with its own keyword. The check runs before any field is
                                // changed, so a duplicate keyword leaves the row untouched.
                                ValidateShortKeyword(selectedRow.ID, newItem.ShortKeyword, false);

                                // Changing the language or topic changes the row key too,
                                // following the same code_topic pattern used when adding.
                                selectedRow.ID = newItem.Language.Code + "_" + newItem.Topic.ID;
                                selectedRow.LanguageCodeIETF = newItem.Language.Code;
                                selectedRow.LanguageDisplayedName = newItem.Language.Name;
                                selectedRow.TopicID = newItem.Topic.ID;
                                selectedRow.TopicName = newItem.Topic.Name;
                                selectedRow.ShortKeywordForRecorders = newItem.ShortKeyword;
                                selectedRow.IsDefaultForSRServer = !this.SettingsPanel.IsAuthor && newItem.IsDefaultForSRServer;
                                // The new ID is passed so that the edited row is skipped while the
                                // SR server default flag is cleared on every other row.
                                ValidateShortKeyword(selectedRow.ID, null, newItem.IsDefaultForSRServer);

                                this.ds.SKLanguageAndTopics.AcceptChanges();
                                
                                return true;
                            }
                            catch (ConstraintException ce)
                            {
                                Trace.LogError(ce);
                                MessageBox.Show(this.FindForm(),
                                    string.Format(UICommonStrings.ERROR_SPEECHKIT_LANGUAGE_AND_TOPIC_ITEM_ALREADY_ADDED, newItem.Language.Code, newItem.Topic.ID),
                                    CommonStrings.ERROR,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                            }
                            catch (SpeechKitShortKeywordAlreadyExistsException keywordEx)
                            {
                                Trace.LogError(keywordEx);
                                MessageBox.Show(this.FindForm(),
                                    UICommonStrings.ERROR_SPEECHKIT_SHORT_KEYWORD_ALREADY_ADDED,
                                    CommonStrings.ERROR,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                            }
                        }
                        finally
                        {
                            this.griSKLanguageAndTopics.EndUpdate();
                        }

                        return false;
                    };

                frmEditor.ShowDialog(this.FindForm());
            }
        }

        private void btnSKLanguageAndTopicsEdit_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechKitLanguagesAndTopics", "btnSKLanguageAndTopicsEdit_Click");

            EditSKLanguageAndTopics();
        }

        private void btnSKLanguageAndTopicsRemove_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechKitLanguagesAndTopics", "btnSKLanguageAndTopicsRemove_Click");

            // Nothing is removed unless the user answers Yes to the warning.
            if (MessageBox.Show(this.FindForm(), UICommonStrings.WARNING_REMOVE_SPEECHKIT_LANGUAGE_AND_TOPIC, CommonStrings.WARNING, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                foreach (UltraGridRow one in this.griSKLanguageAndTopics.Selected.Rows.All)
                {
                    DataRow row = this.griSKLanguageAndTopics.getDataRowOfGridRow(one);
                    // Each grid row is mapped back to its data row, and that data row is taken out
                    // of the typed table.
                    this.ds.SKLanguageAndTopics.Rows.Remove(row);
                }
                 
                // Commits the removals, then updates the buttons because the selection has
                // changed.
                this.ds.SKLanguageAndTopics.AcceptChanges();
                SetButtonsEnabledState();
            }
        }

        private void griSKLanguageAndTopics_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            Trace.LogEnter("SrSpeechKitLanguagesAndTopics", "griSKLanguageAndTopics_AfterSelectChange");

            // Each selection change updates the Edit and Remove buttons to match the number of
            // selected rows.
            SetButtonsEnabledState();
        }

        private void griSKLanguageAndTopics_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            Trace.LogEnter("SrSpeechKitLanguagesAndTopics", "griSKLanguageAndTopics_DoubleClickRow");
            
            // A double-click goes through the same path as the Edit button, so it also edits the
            // first selected row.
            this.EditSKLanguageAndTopics();
        }
    }
}
