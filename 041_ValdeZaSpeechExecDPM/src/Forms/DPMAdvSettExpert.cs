/*
 * Pastes multi-line text, from the clipboard or from a text file the user picks, into the keyword
 * string grid, one line per cell. When cells are selected, the lines fill them in order. Without a
 * selection, the lines go down the active cell's column until the last row. Values longer than
 * MAX_KEYWORD_VALUE_CHARS are cut to that length. Focus then moves to an invalid cell, else the
 * first cut cell, else the last written cell. The class's Dispose releases the access helper and
 * the designer components.
 */
namespace ValdeZa.SpeechExec.DPM.Forms
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using global::SpeechExec.Core.UI.WinForms.Dialogs;
    using Infragistics.Win.UltraWinGrid;
    using ValdeZa.SpeechExec.DPM.Resources;
    using ValdeZa.SpeechExec.Shared;
    using ValdeZa.SpeechExec.UICommon.Controls;

    internal partial class DPMAdvSett : TreeSettingsPanelBase
    {
        private void InsertPropertyValuesIntoGrid(UltraGridCell activeCell, IList<UltraGridCell> selectedCells, string values)
        {
            // ReadLine splits on "\r\n", "\n" or "\r" and adds no empty entry for a trailing line
            // break, so "a\r\nb\r\n" gives two values, "a" and "b".
            var valuesList = new List<string>();
            using (var sr = new StringReader(values))
            {
                string valueLine;
                while ((valueLine = sr.ReadLine()) != null)
                {
                    valuesList.Add(valueLine);
                }
            }

            // Only the first cut cell is kept, so focus goes to the earliest one.
            UltraGridCell maxSizeExceedsCell = null;
            UltraGridCell lastActiveCell = null;

            //Fill all selected cells with available values, if there are less values than cells - clear cell
            if (selectedCells != null && selectedCells.Count() > 0)
            {
                for (int i = 0; i < selectedCells.Count(); i++)
                {
                    // With three selected cells and two lines, the third cell is cleared; lines
                    // beyond the selection count are ignored.
                    if (i < valuesList.Count)
                    {
                        var val = valuesList[i];
                        if (val.Length > MAX_KEYWORD_VALUE_CHARS)
                        {
                            val = val.Substring(0, MAX_KEYWORD_VALUE_CHARS);
                            if (maxSizeExceedsCell == null)
                                maxSizeExceedsCell = selectedCells[i];
                        }
                        selectedCells[i].Value = val;
                    }
                    else
                        selectedCells[i].Value = string.Empty;
                }
            }
            //Start from active cell, iterate by clipboard values by column
            else
            {
                for (int i = 0; i < valuesList.Count; i++)
                {
                    var val = valuesList[i];
                    if (val.Length > MAX_KEYWORD_VALUE_CHARS)
                    {
                        val = val.Substring(0, MAX_KEYWORD_VALUE_CHARS);
                        if (maxSizeExceedsCell == null)
                            maxSizeExceedsCell = activeCell;
                    }

                    activeCell.Value = val;
                    lastActiveCell = activeCell;

                    // Filling stops at the last row, and any remaining values are dropped: with 10
                    // rows, an active cell in row index 8 and 5 values, only rows 8 and 9 are
                    // written.
                    if (activeCell.Row.Index < dataGridKwStrings.Rows.Count - 1)
                    {
                        activeCell = dataGridKwStrings.Rows[activeCell.Row.Index + 1].Cells[activeCell.Column.Index];
                    }
                    else
                    {
                        //No place for next value. End loop.
                        break;
                    }
                }
            }

            // An invalid cell anywhere in the grid takes priority over focusing a cut cell.
            if (_kwBnd.IsGridContainingInvalidCell)
            {
                //Activates error cell, if any
                _kwBnd.ActivateInvalidCellIfNecessary(null);
            }
            else
            {
                if (maxSizeExceedsCell != null)
                {
                    _kwBnd.ActivateInvalidCellIfNecessary(maxSizeExceedsCell);
                }
                else
                {
                    // In the selection branch lastActiveCell stays null, as it does when there are
                    // no values, so the active cell is set to null.
                    dataGridKwStrings.ActiveCell = lastActiveCell;//Move to the last inserted cell
                }
            }

        }

        private static string GetPropertyValuesFromClipboard()
        {
            var dataObj = Clipboard.GetDataObject();
            // Returns null when the clipboard holds no Unicode text.
            if (!dataObj.GetDataPresent(DataFormats.UnicodeText))
                return null;

            var values = (string)dataObj.GetData(DataFormats.UnicodeText);
            return values;
        }

        private static string GetPropertyValuesFromFile()
        {
            using (var openFileDialog = FileDialogHelper.getOpenFileDialog(string.Empty, DPMStrings.TEXT_PROP_VALUES_IMPORT_FILE_EXTENSION_FILTER_NAME))
            {
                // Cancelling the dialog returns null, the same result as an empty clipboard
                // format.
                if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return null;

                using (var fs = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read))
                using (var tr = new StreamReader(fs, System.Text.Encoding.Default))
                {
                    var values = tr.ReadToEnd();
                    return values;
                }
            }
        }

        #region IDispose

        /// <summary>
        /// Disposes the element.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("DPMAdvSett", "Dispose", "{0}", disposing);

            // Managed members are released only on an explicit Dispose, not during finalization;
            // base.Dispose runs in both cases.
            if (disposing)
            {
                if (_controlAccessHelper != null)
					_controlAccessHelper.Dispose();

                if (components != null)
                    components.Dispose();
            }

			base.Dispose(disposing);
        }

        #endregion
    }
}
