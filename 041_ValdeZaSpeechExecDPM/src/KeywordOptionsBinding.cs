/*
 * Binds a three-row keyword options grid to a DeviceSettings instance, along with a linked-keyword
 * check box and a voice-command type combo box. Row 0 holds barcode scanning, row 1 voice command
 * and row 2 the mandatory flag, while grid column col+1 stands for keyword col and column 0 is the
 * header. InitControl copies the settings into the grid's DataTable and decides which cells are
 * editable. A click on an editable cell flips its value and writes it back through the settings'
 * Set methods, and the MouseUp that follows calls InitControl again to recompute the locks. The
 * bSelfChange flag makes the click and check box handlers ignore events raised while the code
 * itself is updating controls.
 */
using Infragistics.Shared;
using Infragistics.Win.UltraWinGrid;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Infragistics;
using System.Drawing;

namespace ValdeZa.SpeechExec.DPM
{
    class KeywordOptionsBinding
    {
        // UI controls
        protected UltraGrid m_grid = null;
        /// <summary>
        /// Settings object that every handler reads and writes; it is set once in the constructor
        /// from the untyped Instance argument.
        /// </summary>
        DeviceSettings m_devSettings;
        bool bSelfChange;
        CheckBox m_checkBoxLinkedKw;
        ComboBox m_comboBoxVcType;
        /// <summary>
        /// Client position of the last grid click. MouseUp treats a non-zero X as "a click is
        /// pending a refresh".
        /// </summary>
        Point m_ptMousePosition;

        // constructor
        public KeywordOptionsBinding(UltraGrid grid, CheckBox checkBoxLinkedKw, ComboBox comboBoxVcType, object Instance)
        {
            Trace.LogEnter("KeywordOptionsBinding", "KeywordOptionsBinding");

            m_grid = grid;
            m_checkBoxLinkedKw = checkBoxLinkedKw;
            m_comboBoxVcType = comboBoxVcType;

            // Hard cast, so passing anything other than a DeviceSettings throws
            // InvalidCastException here.
            m_devSettings = (DeviceSettings)Instance;

            m_grid.CausesValidation = true;
            m_grid.Validating += new System.ComponentModel.CancelEventHandler(m_grid_Validating);
            m_grid.Click += new System.EventHandler(m_grid_Click);
            m_grid.MouseUp += new System.Windows.Forms.MouseEventHandler(m_grid_MouseUp);
            m_checkBoxLinkedKw.CheckedChanged += new System.EventHandler(m_checkBoxLinkedKw_CheckedChanged);
            m_comboBoxVcType.SelectedValueChanged += new EventHandler(m_comboBoxVcType_SelectedValueChanged);
        }

        public virtual void InitControl()
        {
            Trace.LogEnter("KeywordOptionsBinding", "InitControl");

            // enabledCount counts keywords with barcode scanning on and vcEnabled counts keywords
            // with voice command on; the checks after the loop use these counts to lock controls.
            int enabledCount = 0;
            int vcEnabled = 0;

            // Set so that Click or CheckedChanged events raised while controls change return early
            // instead of writing settings back.
            bSelfChange = true;
            m_comboBoxVcType.Enabled = true;

            try
            {
                // If KeywordUsageCount is 0, the loop does not run and no grid cell is touched.
                for (int col = 0; col < m_devSettings.KeywordUsageCount; col++)
                {
                    if (m_grid == null)
                    {
                        Trace.LogError("InitControl: grid null");
                        return;
                    }

                    DataTable sourceTable = m_grid.DataSource as DataTable;

                    if (sourceTable == null)
                    {
                        Trace.LogError("DataTable null!");
                        return;
                    }

                    // mandatory flag
                    m_grid.Rows[2].Cells[col + 1].Activation = Activation.AllowEdit;

                    bool currentValue = false;

                    // Barcode scanning on for a keyword locks that keyword's voice command cell,
                    // so one keyword cannot be switched to both uses from the grid.
                    if (m_devSettings.Caps.KeywordBarcodeScan)  // 1st row: Barcode scanning flag
                    {
                        currentValue = m_devSettings.Settings.KeywordBarcodeScan[col];
                        sourceTable.Rows[0][col + 1] = currentValue;

                        if (currentValue == true)
                        {
                            enabledCount++;
                            m_grid.Rows[1].Cells[col + 1].Activation = Activation.NoEdit;
                        }
                        else
                        {
                            m_grid.Rows[1].Cells[col + 1].Activation = Activation.AllowEdit;
                        }
                    }
                    else
                    {
                        // The device lacks barcode scanning, so that row stays read-only for every
                        // keyword.
                        m_grid.Rows[0].Cells[col + 1].Activation = Activation.NoEdit;
                    }

                    if (m_devSettings.Caps.KeywordVoiceCommand)  // 2nd row: voice command flag
                    {
                        currentValue = m_devSettings.Settings.KeywordVoiceCommand[col];
                        sourceTable.Rows[1][col + 1] = currentValue;

                        if (currentValue == true)
                        {
                            vcEnabled++;
                            m_grid.Rows[0].Cells[col + 1].Activation = Activation.NoEdit;
                        }
                        else if (m_devSettings.Caps.KeywordBarcodeScan)
                        {
                            m_grid.Rows[0].Cells[col + 1].Activation = Activation.AllowEdit;
                        }
                    }
                    else
                    {
                        m_grid.Rows[1].Cells[col + 1].Activation = Activation.NoEdit;
                    }

                    // The mandatory flag is copied for every keyword, whatever the device
                    // capabilities.
                    currentValue = m_devSettings.Settings.KeywordMandatory[col];
                    sourceTable.Rows[2][col + 1] = currentValue;
                }

                // In read-only mode all three rows are locked and the method returns before the
                // check box and combo rules. The combo stays enabled from the earlier assignment.
                if (m_devSettings.SettingsReadOnly)
                {
                    // read-only, nothing else to do.
                    for (int col = 0; col < m_devSettings.KeywordUsageCount; col++)
                    {
                        m_grid.Rows[0].Cells[col + 1].Activation = Activation.NoEdit;
                        m_grid.Rows[1].Cells[col + 1].Activation = Activation.NoEdit;
                        m_grid.Rows[2].Cells[col + 1].Activation = Activation.NoEdit;
                    }

                    bSelfChange = false;
                    return;
                }

                // update the linked keyword checkbox
                if (enabledCount > 0 || vcEnabled > 0)
                {
                    m_checkBoxLinkedKw.Enabled = false;
                }
                else
                {
                    m_checkBoxLinkedKw.Enabled = true;
                }

                // With three or more voice-command keywords the type cannot be changed.
                // UpdateVoiceCommandSettings allows only 2 for any type other than 0.
                if (vcEnabled > 2)
                {
                    m_comboBoxVcType.Enabled = false;
                }

                // More than one barcode keyword, or more than one voice keyword, locks the
                // mandatory cell of each keyword using them. Example: barcode on keywords 0 and 2
                // and no voice commands gives enabledCount 2, so grid columns 1 and 3 of row 2
                // become NoEdit.
                if (enabledCount > 1 || vcEnabled > 1)
                {
                    // disable mandatory column
                    for (int col = 0; col < m_devSettings.KeywordUsageCount; col++)
                    {
                        bool enabled = m_devSettings.Settings.KeywordBarcodeScan[col];
                        // Voice command counts toward the lock only when more than one keyword
                        // uses it.
                        if (enabled == false && vcEnabled > 1)
                        {
                            enabled = m_devSettings.Settings.KeywordVoiceCommand[col];
                        }

                        if (enabled.Equals(true))
                        {
                            m_grid.Rows[2].Cells[col + 1].Activation = Activation.NoEdit;
                        }
                    }
                }

                if (m_devSettings.Caps.KeywordVoiceCommand)
                {
                    // Applies the per-type limit to the voice command row, using the count just
                    // collected.
                    UpdateVoiceCommandSettings(vcEnabled);
                }
                else
                {
                    m_comboBoxVcType.Enabled = false;
                }

                // Linked keywords are applied last, so they override any AllowEdit set above on
                // rows 0 and 1.
                if (m_devSettings.LinkKeywords)
                {
                    // linked keywords: barcode and voice command rows are not editable
                    for (int col = 0; col < m_devSettings.KeywordUsageCount; col++)
                    {
                        m_grid.Rows[0].Cells[col + 1].Activation = Activation.NoEdit;
                        m_grid.Rows[1].Cells[col + 1].Activation = Activation.NoEdit;
                    }
                }

                bSelfChange = false;
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the grid keeps whatever state it had
                // reached.
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// Only traces entry and leaves e.Cancel unchanged, so focus is never held.
        /// </summary>
        private void m_grid_Validating(object sender, CancelEventArgs e)
        {
            Trace.LogEnter("KeywordOptionsBinding", "m_grid_Validating");
        }

        private void m_grid_MouseUp(object sender, MouseEventArgs e)
        {
            Trace.LogEnter("KeywordOptionsBinding", "m_grid_MouseUp");

            // Click runs before MouseUp and stores the position, so this refresh happens once per
            // click. Resetting X to 0 stops later mouse-ups from refreshing again. A click at
            // client X 0 does not trigger a refresh.
            if (m_ptMousePosition.X != 0)
            {
                // Refresh/Rebind the grid's UI so it updates immediately.
                bSelfChange = true;
                InitControl();
                // Cleared here as well because InitControl leaves the flag set if it exits through
                // its catch block.
                bSelfChange = false;

                m_ptMousePosition.X = 0;
            }
        }

        private void m_grid_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("KeywordOptionsBinding", "m_grid_Click");

            // The position is stored before the bSelfChange check, so MouseUp still refreshes
            // after a click that is otherwise ignored.
            m_ptMousePosition = m_grid.PointToClient(Cursor.Position);

            // Ignore clicks when triggered from code.  We're handling them elsewhere.
            if (bSelfChange)
            {
                return;
            }

            if (m_grid == null)
            {
                return;
            }

            try
            {
                int col = 0;
                int row = 0;

                Infragistics.Win.UIElement element = m_grid.DisplayLayout.UIElement.ElementFromPoint(m_ptMousePosition);
                if (element == null)
                {
                    return;
                }

                // Hits outside a data row, such as headers or scroll bars, are ignored.
                if (element.GetAncestor(typeof(RowUIElement)) == null)
                {
                    return;
                }

                // This item is the UltraGridCell that you have clicked on.
                ISelectableItem selectableItem = element.SelectableItem;
                if (selectableItem is UltraGridCell)
                {
                    row = ((UltraGridCell)selectableItem).Row.Index;
                    col = ((UltraGridCell)selectableItem).Column.Index;
                }
                else
                {
                    return;
                }

                UltraGridCell cell = ((UltraGridCell)selectableItem);

                // Locked cells are never toggled, which is how the locks from InitControl and
                // UpdateVoiceCommandSettings take effect.
                if (cell.Activation == Activation.NoEdit)
                {
                    return;
                }

                // The cast throws if the cell holds anything other than a bool, for example
                // DBNull. The catch below logs that.
                bool newValue = (bool)cell.Value;
                newValue = !newValue;

                if (col < 1)    // still on the header?
                {
                    Trace.LogError("Invalid parameter for kboptions column: " + col);
                    return;
                }

                // Keyword index is col - 1 because grid column 0 is the header. Only row 0 updates
                // the cell directly; rows 1 and 2 appear in the grid after the MouseUp refresh
                // reloads the DataTable.
                switch (row)
                {
                    case 0:     // Barcode Scanning
                        bool resultBarcodeScan = m_devSettings.SetKeywordBarcodeScan(col - 1, newValue);

                        // When the settings refuse the barcode change, the cell is forced off and
                        // locked until the next InitControl.
                        if (!resultBarcodeScan)
                        {
                            cell.Value = false;
                            cell.Activation = Activation.NoEdit;
                        }
                        break;

                    case 1:     // Voice Command
                        m_devSettings.SetKeywordVoiceCommand(col - 1, newValue);
                        break;

                    case 2:     // mandatory flag
                        m_devSettings.SetKeywordMandatory(col - 1, newValue);
                        break;
                }
                return;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        private void m_checkBoxLinkedKw_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("KeywordOptionsBinding", "m_checkBoxLinkedKw_CheckedChanged");

            // Ignore clicks when triggered from code.  We're handling them elsewhere.
            if (bSelfChange)
            {
                return;
            }

            // Checking locks the rows the device supports and unchecking reopens them. The cross
            // locks from InitControl are not reapplied until the next refresh.
            if (m_checkBoxLinkedKw.Checked)
            {
                for (int col = 0; col < m_devSettings.KeywordUsageCount; col++)
                {
                    if (m_devSettings.Caps.KeywordBarcodeScan)
                    {
                        m_grid.Rows[0].Cells[col + 1].Activation = Activation.NoEdit;
                    }
                    if (m_devSettings.Caps.KeywordVoiceCommand)
                    {
                        m_grid.Rows[1].Cells[col + 1].Activation = Activation.NoEdit;
                    }
                }
            }
            else
            {
                for (int col = 0; col < m_devSettings.KeywordUsageCount; col++)
                {
                    if (m_devSettings.Caps.KeywordBarcodeScan)
                    {
                        m_grid.Rows[0].Cells[col + 1].Activation = Activation.AllowEdit;
                    }
                    if (m_devSettings.Caps.KeywordVoiceCommand)
                    {
                        m_grid.Rows[1].Cells[col + 1].Activation = Activation.AllowEdit;
                    }
                }
            }

            // Repaints the grid's invalid areas at once so the new activation states are visible.
            m_grid.Update();
        }

        private void m_comboBoxVcType_SelectedValueChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("KeywordOptionsBinding", "m_comboBoxVcType_SelectedValueChanged");

            // Recounts voice-command keywords from the settings, not from the grid, and does not
            // check bSelfChange.
            int vcEnabled = 0;
            for (int col = 0; col < m_devSettings.KeywordUsageCount; col++)
            {
                if (m_devSettings.Settings.KeywordVoiceCommand[col])
                {
                    vcEnabled++;
                }
            }
            UpdateVoiceCommandSettings(vcEnabled);
        }

        private void UpdateVoiceCommandSettings(int vcEnabled)
        {
            Trace.LogEnter("KeywordOptionsBinding", "UpdateVoiceCommandSettings", "{0}", vcEnabled);

            // Type 0 allows up to 5 voice-command keywords and any other type allows 2.
            int maxEnabled = m_devSettings.VoiceCommandType == 0 ? 5 : 2;

            // For type 0 on editable, unlinked settings, the voice cell of every keyword without
            // barcode scanning is reopened whatever the count.
            if (maxEnabled == 5 && !m_devSettings.SettingsReadOnly && !m_devSettings.LinkKeywords)
            {
                for (int col = 0; col < m_devSettings.KeywordUsageCount; col++)
                {
                    if (!m_devSettings.Settings.KeywordBarcodeScan[col])
                    {
                        m_grid.Rows[1].Cells[col + 1].Activation = Activation.AllowEdit;
                    }
                }
            }
            else
            {
                // Once the limit is reached, every keyword not yet using voice command is locked.
                // Example: type 1 with 2 of 4 keywords on locks the other two; with 1 on, nothing
                // changes here.
                if (vcEnabled >= maxEnabled)
                {
                    for (int col = 0; col < m_devSettings.KeywordUsageCount; col++)
                    {
                        if (!m_devSettings.Settings.KeywordVoiceCommand[col])
                        {
                            m_grid.Rows[1].Cells[col + 1].Activation = Activation.NoEdit;
                        }
                    }
                }
            }

            return;
        }
    }
}
