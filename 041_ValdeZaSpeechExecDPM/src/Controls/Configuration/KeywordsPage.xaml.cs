/*
 * Keeps the keyword view model told which header or cell of KeywordGrid holds keyboard focus. When
 * a KeywordsConfigPageVM becomes the data context, its active row and column indices are both
 * reset to -1. Later focus changes inside the grid write new indices to it. A focused column
 * header sets only the column and leaves the row at -1, while a cell copies the position of the
 * grid's current cell. A data context of any other type is ignored.
 */
#region Usings
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using SpExec.Core.UI.Wpf.Extensions;
using ValdeZa.SpeechExec.DPM.ViewModels.Dpm4.Configuration;
#endregion

namespace ValdeZa.SpeechExec.DPM.Controls.Configuration
{
    public partial class KeywordsPage
    {
        #region Constructor
        public KeywordsPage()
        {
            this.InitializeComponent();
            this.DataContextChanged += KeywordsPage_DataContextChanged;
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// A new view model starts with no active keyword, marked by -1 in both indices. Switching
        /// to a context of another type touches nothing, so the previous view model keeps its last
        /// indices.
        /// </summary>
        private void KeywordsPage_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            KeywordsConfigPageVM _viewModel = DataContext as KeywordsConfigPageVM;
            if (_viewModel != null)
            {
                _viewModel.CurrentActiveKeywordRowIndex = -1;
                _viewModel.CurrentActiveKeywordColumnIndex = -1;
            }
        }

        private void KeywordGrid_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            KeywordsConfigPageVM _viewModel = DataContext as KeywordsConfigPageVM;

            if (_viewModel != null)
            {
                // reset current active keyword
                DependencyObject focusObject = e.NewFocus as DependencyObject;
                // If the newly focused element is not a DependencyObject, or lies in neither a
                // header nor a cell, the indices keep their earlier values.
                if (focusObject != null)
                {
                    // The header test runs first and returns early, so a focused header never
                    // reaches the cell branch; e.g. focusing the header of the second displayed
                    // column gives row -1, column 1.
                    DataGridColumnHeader columnHeader = focusObject.FindParent<DataGridColumnHeader>();
                    if (columnHeader != null)
                    {
                        _viewModel.CurrentActiveKeywordRowIndex = -1;
                        _viewModel.CurrentActiveKeywordColumnIndex = columnHeader.DisplayIndex;

                        return;
                    }

                    DataGridCell dataGridCell = focusObject.FindParent<DataGridCell>();

                    if (dataGridCell != null && _viewModel != null)
                    {
                        if (this.KeywordGrid.CurrentCell != null)
                        {
                            if (this.KeywordGrid.CurrentCell.Column != null)
                            {
                                if (this.KeywordGrid.CurrentCell.Item != null)
                                {
                                    // The position comes from the grid's CurrentCell rather than
                                    // from the focused cell itself; e.g. an item third in Items in
                                    // the first displayed column gives row 2, column 0. IndexOf
                                    // yields -1 for an item not in Items.
                                    DataGridCellInfo currentCell = this.KeywordGrid.CurrentCell;
                                    _viewModel.CurrentActiveKeywordRowIndex = this.KeywordGrid.Items.IndexOf(currentCell.Item);
                                    _viewModel.CurrentActiveKeywordColumnIndex = currentCell.Column.DisplayIndex;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
