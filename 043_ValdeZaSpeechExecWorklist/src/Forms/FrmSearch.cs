/*
 * Runs a search dialog over the worklist grid. It fills a "look in" list from the file list
 * controller's filterable columns and restores the earlier search text, history and options. Each
 * Find Next or Find All click passes the trimmed text and the chosen column ID to
 * DictSearchHelper.FindDictations. Options live in static DictSearchHelper properties, which the
 * constructor reads and OnClosing writes back, so they carry over to the next dialog. The
 * constructor also hooks the active grid's AfterRowActivate event to tell the helper that the row
 * changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.Filtering;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// Dialog for searching dictations in the worklist grid.
    /// </summary>
    public class FrmSearch : FrmBase
    {
        /// <summary>
        /// Static, so it outlives each dialog instance; OnClosing only overwrites it with non-blank
        /// text, so closing with an empty box keeps the previous search.
        /// </summary>
        private static string m_sLastComboText = "";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpFind;
        private System.Windows.Forms.Button btnFindAll;
        private System.Windows.Forms.ComboBox cmbFindWhat;
        private System.Windows.Forms.Label lblFindWhat;
        private System.Windows.Forms.Button btnFindNext;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.PictureBox picFind;
        private System.Windows.Forms.CheckBox chkMatchEntireCellContents;
        private System.Windows.Forms.CheckBox chkMatchCase;
        private System.Windows.Forms.ComboBox cmbLookIn;
        private System.Windows.Forms.Label lblLookIn;
        private System.Windows.Forms.Label lblSeparator;
        private System.Windows.Forms.Label lblFindOptions;

        #region Constructor

        /// <summary>
        /// Initializes the search dialog.
        /// </summary>
        public FrmSearch()
        {
            Trace.LogEnter(nameof(FrmSearch), nameof(FrmSearch));
            InitializeComponent();

            this.RestoreSizeInFirstPaint = false;

            FillPropertiesList();
            // Must run before the saved text is restored below, because setting cmbFindWhat.Text
            // fires TextChanged, which enables both buttons again when that text is non-blank.
            btnFindAll.Enabled = btnFindNext.Enabled = false;

            var fileListController = MainGridController.ActiveController as FileListController;
            // Only a FileListController with an active row sets a start point; for example, an
            // active row at index 4 makes the search start from index 5.
            if (fileListController is { Grid.ActiveRow: not null })
            {
                fileListController.Grid.AfterRowActivate += Grid_AfterRowActivate;
                DictSearchHelper.NewSearchToStartFrom = fileListController.Grid.ActiveRow.Index + 1;
            }

            // With no history yet, the drop-down starts empty.
            if (DictSearchHelper.SearchStrings != null)
            {
                BindCollectionToComboBox();
            }

            if (m_sLastComboText != "")
            {
                cmbFindWhat.Text = m_sLastComboText;
            }
            chkMatchCase.Checked = DictSearchHelper.MatchCase;
            chkMatchEntireCellContents.Checked = DictSearchHelper.MatchEntireCellContents;

            picFind.Image = WLResources.mnu_view_search_l;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Method to clear active item of the combo box containing the previously searched strings.
        /// </summary>
        private void UnbindCollectionFromComboBox()
        {
            Trace.LogEnter(nameof(FrmSearch), nameof(UnbindCollectionFromComboBox));
            // Removes every item, not just the selection, so the rebind after a search does not
            // duplicate entries.
            this.cmbFindWhat.Items.Clear();
        }

        /// <summary>
        /// Method to bind binding source collection 'searchStrings' containing the previously searched strings to the combo box.
        /// </summary>
        void BindCollectionToComboBox()
        {
            Trace.LogEnter(nameof(FrmSearch), nameof(BindCollectionToComboBox));
            cmbFindWhat.Items.AddRange(DictSearchHelper.SearchStrings);
        }

        /// <summary>
        /// Method to fill dictation search properties list to the combo box.
        /// </summary>
        void FillPropertiesList()
        {
            Trace.LogEnter(nameof(FrmSearch), nameof(FillPropertiesList));
            // Holds the same columns as the combo box except the All Properties entry, and is
            // handed to the helper.
            var lstSearchCols = new List<StringListItem>();

            // Add All Properties item to the combo box items
            cmbLookIn.Items.Add(new StringListItem(DictSearchHelper.ComboBoxItemAllProperties, DictSearchHelper.ComboBoxItemAllProperties));

            // Get dictation properties from Filterable columns collection and add to the combo box
            foreach (GridColumn column in FileListController.Instance.FilterableGridColumns)
            {
                // Skips columns of unknown data type and the three extension and restriction
                // columns.
                if (column.Datatype != enGridColumnDataTypes.UNKNOWN && column.UniqueID != "WL_MAIN_DOCUMENT_EXTENSION" && 
                    column.UniqueID != "WL_EXTENSION" && column.UniqueID != "WL_RESTRICTION")
                {
                    this.cmbLookIn.Items.Add(new StringListItem(column.UniqueID, column.Text));
                    lstSearchCols.Add(new StringListItem(column.UniqueID, column.Text));
                }
            }

            //sorting and selection of combo box item should happen only after selection is get from user config and not after selection AllProperties item.            
            this.cmbLookIn.Sorted = true;
            this.cmbLookIn.DisplayMember = "Text";
            this.cmbLookIn.ValueMember = "ID";
            this.cmbLookIn.SelectedIndex = 0;

            DictSearchHelper.DictationProperties = lstSearchCols;
            // This index is the one OnClosing saved from this same sorted list, so it selects the
            // same entry as long as the column set is unchanged.
            this.cmbLookIn.SelectedIndex = DictSearchHelper.SelectedDictationProperty;
        }
        
        /// <summary>
        /// Method to find the searched string in the Worklist grid.
        /// </summary>
        /// <param name="bFindAll">The bool value indicates whether to find the next dictation for the search string or all dictations.</param>
        private void FindDictations(bool bFindAll)
        {
            Trace.LogEnter(nameof(FrmSearch), nameof(FindDictations), "{0}", bFindAll);
            DictSearchHelper.MatchCase = chkMatchCase.Checked;
            DictSearchHelper.MatchEntireCellContents = chkMatchEntireCellContents.Checked;

            // Surrounding spaces are dropped, matching the blank check that enables the buttons.
            string sSearchString = cmbFindWhat.Text.Trim();

            StringListItem searchColumn = cmbLookIn.SelectedItem as StringListItem;
            // With no "look in" item selected, nothing is searched, though the two match options
            // above are already saved to the helper.
            if (searchColumn == null)
            {
                return;
            }
            string sColID = searchColumn.ID;

            // Any exception from the helper is logged and swallowed, so the dialog stays open and
            // usable.
            try
            {
                this.Cursor = Cursors.WaitCursor;
                DictSearchHelper.FindDictations(bFindAll, sSearchString, sColID);
            }
            catch (Exception exp)
            {
                Trace.LogError(exp);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                // Done in finally so the drop-down is rebuilt from the helper's current
                // SearchStrings after every attempt, including a failed one.
                UnbindCollectionFromComboBox();
                BindCollectionToComboBox();
            }
        }

        /// <summary>
        /// Builds the controls and applies their localized resources. Find Next is the
        /// AcceptButton, so Enter triggers it, and Close is the CancelButton, so Escape closes the
        /// dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSearch));
            this.grpFind = new System.Windows.Forms.GroupBox();
            this.lblFindOptions = new System.Windows.Forms.Label();
            this.chkMatchCase = new System.Windows.Forms.CheckBox();
            this.cmbLookIn = new System.Windows.Forms.ComboBox();
            this.lblSeparator = new System.Windows.Forms.Label();
            this.chkMatchEntireCellContents = new System.Windows.Forms.CheckBox();
            this.lblLookIn = new System.Windows.Forms.Label();
            this.picFind = new System.Windows.Forms.PictureBox();
            this.cmbFindWhat = new System.Windows.Forms.ComboBox();
            this.lblFindWhat = new System.Windows.Forms.Label();
            this.btnFindAll = new System.Windows.Forms.Button();
            this.btnFindNext = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpFind.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFind)).BeginInit();
            this.SuspendLayout();
            // 
            // grpFind
            // 
            resources.ApplyResources(this.grpFind, "grpFind");
            this.grpFind.Controls.Add(this.lblFindOptions);
            this.grpFind.Controls.Add(this.chkMatchCase);
            this.grpFind.Controls.Add(this.cmbLookIn);
            this.grpFind.Controls.Add(this.lblSeparator);
            this.grpFind.Controls.Add(this.chkMatchEntireCellContents);
            this.grpFind.Controls.Add(this.lblLookIn);
            this.grpFind.Controls.Add(this.picFind);
            this.grpFind.Controls.Add(this.cmbFindWhat);
            this.grpFind.Controls.Add(this.lblFindWhat);
            this.grpFind.Name = "grpFind";
            this.grpFind.TabStop = false;
            // 
            // lblFindOptions
            // 
            resources.ApplyResources(this.lblFindOptions, "lblFindOptions");
            this.lblFindOptions.Name = "lblFindOptions";
            // 
            // chkMatchCase
            // 
            resources.ApplyResources(this.chkMatchCase, "chkMatchCase");
            this.chkMatchCase.Name = "chkMatchCase";
            this.chkMatchCase.UseVisualStyleBackColor = true;
            // 
            // cmbLookIn
            // 
            resources.ApplyResources(this.cmbLookIn, "cmbLookIn");
            this.cmbLookIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLookIn.FormattingEnabled = true;
            this.cmbLookIn.Name = "cmbLookIn";
            // 
            // lblSeparator
            // 
            resources.ApplyResources(this.lblSeparator, "lblSeparator");
            this.lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeparator.Name = "lblSeparator";
            // 
            // chkMatchEntireCellContents
            // 
            resources.ApplyResources(this.chkMatchEntireCellContents, "chkMatchEntireCellContents");
            this.chkMatchEntireCellContents.Name = "chkMatchEntireCellContents";
            this.chkMatchEntireCellContents.UseVisualStyleBackColor = true;
            // 
            // lblLookIn
            // 
            resources.ApplyResources(this.lblLookIn, "lblLookIn");
            this.lblLookIn.Name = "lblLookIn";
            // 
            // picFind
            // 
            resources.ApplyResources(this.picFind, "picFind");
            this.picFind.Name = "picFind";
            this.picFind.TabStop = false;
            // 
            // cmbFindWhat
            // 
            resources.ApplyResources(this.cmbFindWhat, "cmbFindWhat");
            this.cmbFindWhat.FormattingEnabled = true;
            this.cmbFindWhat.Name = "cmbFindWhat";
            this.cmbFindWhat.TextChanged += new System.EventHandler(this.cmbFindWhat_TextChanged);
            // 
            // lblFindWhat
            // 
            resources.ApplyResources(this.lblFindWhat, "lblFindWhat");
            this.lblFindWhat.Name = "lblFindWhat";
            // 
            // btnFindAll
            // 
            resources.ApplyResources(this.btnFindAll, "btnFindAll");
            this.btnFindAll.Name = "btnFindAll";
            this.btnFindAll.UseVisualStyleBackColor = true;
            this.btnFindAll.Click += new System.EventHandler(this.btnFindAll_Click);
            this.btnFindAll.SizeChanged += new System.EventHandler(this.FindButtons_SizeChanged);
            // 
            // btnFindNext
            // 
            resources.ApplyResources(this.btnFindNext, "btnFindNext");
            this.btnFindNext.Name = "btnFindNext";
            this.btnFindNext.UseVisualStyleBackColor = true;
            this.btnFindNext.Click += new System.EventHandler(this.btnFindNext_Click);
            this.btnFindNext.SizeChanged += new System.EventHandler(this.FindButtons_SizeChanged);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmSearch
            // 
            this.AcceptButton = this.btnFindNext;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnFindNext);
            this.Controls.Add(this.btnFindAll);
            this.Controls.Add(this.grpFind);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmSearch";
            this.grpFind.ResumeLayout(false);
            this.grpFind.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFind)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Private Events

        /// <summary>
        /// Event triggered when the Find Next button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFindNext_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSearch), nameof(btnFindNext_Click));

            // False asks the helper for the next match only.
            FindDictations(false);
        }

        /// <summary>
        /// Event triggered when the Find All button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFindAll_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSearch), nameof(btnFindAll_Click));

            // True asks the helper for every match at once.
            FindDictations(true);
        }

        /// <summary>
        /// Close search window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSearch), nameof(btnClose_Click));
            this.Close();
        }

        /// <summary>
        /// Event triggered when the combo box text is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbFindWhat_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSearch), nameof(cmbFindWhat_TextChanged));
            // Text of only spaces counts as empty, so both buttons stay disabled until real search
            // text is typed.
            if (cmbFindWhat.Text.Trim() != "")
            {
                btnFindAll.Enabled = btnFindNext.Enabled = true;
            }
            else
            {
                btnFindAll.Enabled = btnFindNext.Enabled = false;
            }
        }

        /// <summary>
        /// Event triggered when grid row is changed. Used to validate search code is executed again in case grid row is changed. 
        /// It will help backward search also after grid row is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_AfterRowActivate(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSearch), nameof(Grid_AfterRowActivate));

            // Only raises a flag; the helper reads it on the next search to restart from the newly
            // active row.
            DictSearchHelper.ActiveRowChanged = true;
        }

        /// <summary>
        /// Event is raised when the search Form is closing.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            Trace.LogEnter(nameof(FrmSearch), nameof(OnClosing));
            // The base handler runs first, then the dialog's state is copied back to the helper so
            // the next FrmSearch can restore it.
            base.OnClosing(e); 
            DictSearchHelper.SelectedDictationProperty = cmbLookIn.SelectedIndex;
            DictSearchHelper.MatchCase = chkMatchCase.Checked;
            DictSearchHelper.MatchEntireCellContents = chkMatchEntireCellContents.Checked;

            //Remember the last search text.
            string sSearchString = cmbFindWhat.Text.Trim();
            // A blank box does not erase the remembered text.
            if (sSearchString != "")
            {
                m_sLastComboText = sSearchString;
            }
            // Called last, after every option has been saved.
            DictSearchHelper.DeinitializeSearchPanel();
        }

        /// <summary>
        /// Event triggered when the Find All and Find Next buttons are changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FindButtons_SizeChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSearch), nameof(FindButtons_SizeChanged));
            // Keeps the find buttons right-aligned against Close: with Close.Left 300 and widths
            // of 75, Find Next moves to 300 - 75 - 23 = 202 and Find All to 202 - 75 - 6 = 121.
            btnFindNext.Left = btnClose.Left - btnFindNext.Width - 23;
            btnFindAll.Left = btnFindNext.Left - btnFindAll.Width - 6;
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose and only if the
            // designer created it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
