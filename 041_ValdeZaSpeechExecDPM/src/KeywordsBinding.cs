/*
 * Binds a device settings object's keyword table to an Infragistics grid: row 0 holds one usage
 * string per keyword column, and the rows below hold that keyword's content strings. InitControl
 * copies values from the settings into the grid's DataTable and sets cell activation from the
 * read-only and linked-keyword flags. Edits flow back through BeforeCellUpdate to DpmHandler. A
 * write that throws records the cell in an invalid-cell list, and the activate and mouse-up
 * handlers then warn the user and steer focus back to the first invalid cell. The invalid state is
 * copied into static flags on DpmWizard and DPMAdvSett after every edit.
 */
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.DPM;
using ValdeZa.SpeechExec.DPM.Resources;
using ValdeZa.SpeechExec.DPM.Forms;
using ValdeZa.SpeechExec.UICommon;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.DPM
{
    class KeywordsBinding
    {
        #region Members
        protected UltraGrid m_grid;
        private DeviceSettings m_devSettings;
        private CheckBox m_checkBoxLinkedKw;
        private string m_strMessageTitle;
        /// <summary>
        /// Created on first use. Null and empty both mean no invalid cells, and the cell at index 0
        /// is the one focus returns to.
        /// </summary>
        List<UltraGridCell> m_invalidCells;
        /// <summary>
        /// Set while AfterCellActivate moves focus itself, so the activation caused by that
        /// assignment does not show the warning a second time.
        /// </summary>
        private bool m_activatingInvalidCell;
        #endregion

        #region Constructor
        /// <summary>
        /// Instance must be a DeviceSettings, or the cast below throws. The check box may be null,
        /// in which case linking is never toggled from here.
        /// </summary>
        public KeywordsBinding(UltraGrid grid, CheckBox checkBoxLinkedKw, object Instance, string strMessageTitle)
        {
            Trace.LogEnter("KeywordsBinding", "KeywordsBinding", "{0}", strMessageTitle);

            m_grid = grid;
            m_devSettings = (DeviceSettings)Instance;
            m_checkBoxLinkedKw = checkBoxLinkedKw;
            m_strMessageTitle = strMessageTitle;
            m_grid.CausesValidation = true;
            m_grid.BeforeCellUpdate += new BeforeCellUpdateEventHandler(m_grid_BeforeCellUpdate);
            m_grid.AfterCellActivate += new System.EventHandler(m_grid_AfterCellActivate);
            m_grid.MouseUp += new MouseEventHandler(m_grid_MouseUp);
            if (m_checkBoxLinkedKw != null)
            {
                m_checkBoxLinkedKw.CheckedChanged += new System.EventHandler(m_checkBoxLinkedKw_CheckedChanged);
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Expects the grid's DataSource to be a DataTable with at least KeywordUsageCount columns
        /// and KeywordContentCount + 1 rows. It starts by clearing any invalid cells left from an
        /// earlier load.
        /// </summary>
        public virtual void InitControl()
        {
            Trace.LogEnter("KeywordsBinding", "InitControl");
            int keywordCount = m_devSettings.KeywordUsageCount;
            int keywordContentCount = m_devSettings.KeywordContentCount;

            ResetInvalidCellList();
            DataTable table = (DataTable)this.m_grid.DataSource;
            bool readOnly = m_devSettings.Caps.KeywordsReadOnly;
            bool linkKeywords = m_devSettings.LinkKeywords;
            for (int i = 0; i < keywordCount; i++)
            {
                string strUsage = m_devSettings.GetKeywordUsageString(i);
                table.Rows[0][i] = strUsage;

                // When keywords are linked, only the first usage cell stays usable; for example,
                // with three keywords, cells 1 and 2 of row 0 are disabled.
                if (i > 0 & linkKeywords)
                {
                    UltraGridCell cl = this.m_grid.Rows[0].Cells[i];
                    if (cl != null)
                        cl.Activation = Activation.Disabled;
                }
                for (int j = 0; j < keywordContentCount; j++)
                {
                    string strContent = m_devSettings.GetKeywordContentString(i, j);
                    // Content rows are offset by one because row 0 holds the usage, so content 0
                    // of keyword 2 lands in row 1, column 2.
                    table.Rows[j + 1][i] = strContent;
                }
                // Read-only caps lock the whole DataTable column, usage and content alike.
                if (readOnly)
                    table.Columns[i].ReadOnly = true;
            }
            if (m_devSettings.SettingsReadOnly)
            {
                for (int i = 0; i < keywordCount; i++)
                {
                    for (int j = 0; j <= keywordContentCount; j++)
                    {
                        // This loop uses row j rather than j + 1, so it covers the usage row and
                        // all keywordContentCount content rows.
                        UltraGridCell cl = this.m_grid.Rows[j].Cells[i];
                        if (cl != null)
                            cl.Activation = Activation.NoEdit;
                    }
                }
            }
        }
        #endregion

        #region private and protected methods
        /// <summary>
        /// Starts from a generic warning and replaces it with a resource string chosen by the
        /// property that failed; any other source keeps the generic text.
        /// </summary>
        public static void MsgInvalidCharInput(enDpmSettProperties ErrorSource, string strMessageTitle)
        {
            Trace.LogEnter("KeywordsBinding", "MsgInvalidCharInput", "{0}", strMessageTitle);
            string message = "Entered value is not valid!";
            switch (ErrorSource)
            {
                case enDpmSettProperties.FileNamePrefixString:
                case enDpmSettProperties.FileCounterString:
                case enDpmSettProperties.Keyword1String:
                    message = DPMStrings.INVALID_CHARS;
                    break;
                case enDpmSettProperties.SetKeywordUsageString:
                case enDpmSettProperties.SetKeywordContentString:
                    message = DPMStrings.INVALID_KEYWORD;
                    break;
                default:
                    break;
            }
            MessageBox.Show(Form.ActiveForm, message, strMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// add a cell to the list of invalid cells
        /// </summary>
        /// <param name="cell">the cell to be added</param>
        private void AddCellToInvalidCellList(UltraGridCell cell)
        {
            // Null is ignored, and a cell already listed is not added again, so index 0 stays the
            // earliest cell still invalid.
            Trace.LogEnter("KeywordsBinding", "AddCellToInvalidCellList");
            if (cell == null)
            {
                return;
            }
            if (m_invalidCells == null)
            {
                m_invalidCells = new List<UltraGridCell>();
            }
            if (!m_invalidCells.Contains(cell))
            {
                m_invalidCells.Add(cell);
            }
        }
        private void RemoveCellFromInvalidCellList(UltraGridCell cell)
        {
            Trace.LogEnter("KeywordsBinding", "RemoveCellFromInvalidCellList");
            if (cell != null && m_invalidCells != null)
            {
                m_invalidCells.Remove(cell);
            }
        }
        /// <summary>
        /// Drops the list entirely; IsGridContainingInvalidCell treats null the same as empty.
        /// </summary>
        private void ResetInvalidCellList()
        {
            Trace.LogEnter("KeywordsBinding", "ResetInvalidCellList");
            if (m_invalidCells != null)
            {
                m_invalidCells.Clear();
                m_invalidCells = null;
            }
        }
        /// <summary>
        /// Warns when any cell is invalid or a cell is passed in. An invalid cell takes priority
        /// over cellToActivate, and the chosen cell is put into edit mode.
        /// </summary>
        internal void ActivateInvalidCellIfNecessary(UltraGridCell cellToActivate)
        {
            Trace.LogEnter("KeywordsBinding", "ActivateInvalidCellIfNecessary");
            if (this.IsGridContainingInvalidCell ||
                (cellToActivate != null))
            {
                MsgInvalidCharInput(enDpmSettProperties.SetKeywordUsageString, this.m_strMessageTitle);

                this.m_grid.ActiveCell = this.IsGridContainingInvalidCell ? this.m_invalidCells[0] : cellToActivate;
                this.m_grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
            }

        }

        internal bool IsGridContainingInvalidCell
        {
            get
            {
                return (this.m_invalidCells != null && this.m_invalidCells.Count > 0);
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Pushes each edit into the device settings before the grid commits it. Success clears the
        /// cell's invalid mark; an exception marks it instead, and the update itself is not
        /// cancelled.
        /// </summary>
        private void m_grid_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {
            Trace.LogEnter("KeywordsBinding", "m_grid_BeforeCellUpdate");
            UltraGridCell cell = e.Cell;
            if (cell == null)
            {
                return;
            }
            string val = "";
            // A DBNull value, as from a cleared cell, is sent to the device settings as an empty
            // string.
            if (e.NewValue != System.DBNull.Value)
                val = (string)e.NewValue;
            try
            {
                if (cell.Row.Index == 0)
                {
                    // Column index picks the keyword; for row 0 this sets its usage string.
                    DpmHandler.setKeywordUsageString(m_devSettings, cell.Column.Index, val);
                }
                else
                {
                    // Row index minus one gives the content slot, so an edit at row 3, column 1
                    // sets content 2 of keyword 1.
                    DpmHandler.setKeywordContentString(m_devSettings, cell.Column.Index, cell.Row.Index - 1, val);
                }
                this.RemoveCellFromInvalidCellList(cell);
            }
            catch (Exception)
            {
                this.AddCellToInvalidCellList(cell);
            }
            // Both flags are recomputed from the whole list, so fixing one cell leaves them true
            // while any other cell is still invalid.
            bool invalid = this.IsGridContainingInvalidCell;
            DpmWizard.KeywordsInvalid = invalid;
            DPMAdvSett.KeywordsInvalid = invalid;
        }

        private void m_grid_AfterCellActivate(object sender, System.EventArgs e)
        {
            Trace.LogEnter("KeywordsBinding", "m_grid_AfterCellActivate");
            // Acts only when focus moves to a cell outside the invalid list, and not while this
            // handler is already redirecting focus.
            if (this.IsGridContainingInvalidCell && (!this.m_invalidCells.Contains(this.m_grid.ActiveCell) && !m_activatingInvalidCell))
            {
                MsgInvalidCharInput(enDpmSettProperties.SetKeywordUsageString, this.m_strMessageTitle);            
                try
                {
                    // The guard is cleared in finally, so an exception during the assignment
                    // cannot leave later activations unchecked.
                    m_activatingInvalidCell = true;
                    m_grid.ActiveCell = this.m_invalidCells[0];
                }
                finally
                {
                    m_activatingInvalidCell = false;
                }
                // Edit mode is entered after the guard is cleared, so the user lands in the
                // invalid cell ready to retype it.
                m_grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
            }
        }

        void m_grid_MouseUp(object sender, MouseEventArgs e)
        {
            Trace.LogEnter("KeywordsBinding", "m_grid_MouseUp");
            // A click anywhere on the grid while an entry is invalid puts the active cell back
            // into edit mode and repeats the warning.
            if (this.IsGridContainingInvalidCell)
            {
                m_grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
                MsgInvalidCharInput(enDpmSettProperties.SetKeywordUsageString, this.m_strMessageTitle);
            }
        }

        /// <summary>
        /// Toggles usage cells from column 1 onward, and only on devices whose caps report
        /// KeywordBarcodeScan. Column 0 and the content rows are never changed here.
        /// </summary>
        private void m_checkBoxLinkedKw_CheckedChanged(object sender, System.EventArgs e)
        {
            Trace.LogEnter("KeywordsBinding", "m_checkBoxLinkedKw_CheckedChanged");
            if (m_checkBoxLinkedKw.Checked)
            {
                for (int i = 1; i < this.m_devSettings.KeywordUsageCount; i++)
                {
                    if (this.m_devSettings.Caps.KeywordBarcodeScan)
                        this.m_grid.Rows[0].Cells[i].Activation = Activation.Disabled;
                }

            }
            else
            {
                for (int i = 1; i < this.m_devSettings.KeywordUsageCount; i++)
                {
                    if (this.m_devSettings.Caps.KeywordBarcodeScan)
                        this.m_grid.Rows[0].Cells[i].Activation = Activation.AllowEdit;
                }
            }
        }

        #endregion

    }
}
