using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Filtering;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Common.Constants;

namespace ValdeZa.SpeechExec.Worklist.Controls.Panels.Filter
{
    /// <summary>
    /// Control that displays the filter panel.
    /// </summary>
    internal partial class FilterPanel : UserControl
    {
        #region Constants

        /// <summary>
        /// Maximum length of filter name at the context menu.
        /// </summary>
        private static int MaxContextMenuTextLength = 40;

        #endregion

        #region Members

        /// <summary>
        /// Background colors (active filter).
        /// </summary>
        private Color colorBackActiveFilter = System.Drawing.Color.FromArgb(247, 190, 87);
        /// <summary>
        /// Color.Empty here leaves the header without a gradient, in the first active colour only.
        /// </summary>
        private Color colorBackActiveFilter2 = System.Drawing.Color.IndianRed;

        /// <summary>
        /// Filter list.
        /// </summary>
        private FilterList filterList;

        /// <summary>
        /// Background colors (inactive filter).
        /// </summary>
        private Color colorBackNormal = System.Drawing.Color.White;

        /// <summary>
        /// Displays indicator that shows whether an active filter is present or not.
        /// </summary>
        private bool isFilterActive;

        /// <summary>
        /// Guids that serve in special context menu items.
        /// </summary>
        private string comboItemGuidNewFilter;
        private string comboItemGuidFilterOptions;
        private string comboItemGuidSeparator;

        /// <summary>
        /// Indicates whether displayed filter has been changed or not.
        /// </summary>
        private bool selectedFilterChanged;

        /// <summary>
        /// Columns that are selectable in grid filter items.
        /// </summary>
        private GridColumnCollection selectableColumns;

        /// <summary>
        /// Indicates an attribute value whether filter controls should be readonly or not.
        /// </summary>
        private FilterLockType locked;

        /// <summary>
        /// Indicates an attribute value whether each criteria is displayed at its separate row or in whole available space.
        /// </summary>
        private bool displayOneCriteriaPerRow = true;

        /// <summary>
        /// Retrieves count of how many criteria is visible per row.
        /// </summary>
        private int criteriaPerRow = 1;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets an indicator whether each criteria is displayed at its separate row or in whole available space.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool DisplayOneCriteriaPerRow
        {
            // Read when criteria are added, resized or laid out; changing it does not re-lay out
            // existing criteria.
            get { return displayOneCriteriaPerRow; }
            set { displayOneCriteriaPerRow = value; }
        }
        /// <summary>
        /// Gets or sets the columns where can be filter applied.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridColumnCollection SelectableColumns
        {
            // Handed to each criteria control when it is created and used to build file list
            // filter strings. Controls already present keep the collection they were given.
            get { return selectableColumns; }
            set { selectableColumns = value; }
        }

        /// <summary>
        /// Gets or sets filter currently selected in filter name selection combo.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridFilter SelectedFilter
        {
            get 
            {
                GridFilter filter = null;

                if (cbFilter.SelectedItem != null)
                {
                    // Null when nothing is selected or the Guid is not in the list.
                    filter = FilterList.GetFilterByGuid(cbFilter.SelectedItem.DataValue as string);
                }

                return filter;
            }
            set
            {
                // Reset here; UpdateApplyButtonText below compares the shown criteria with the
                // selected filter and sets it again.
                selectedFilterChanged = false;

                if (value != null)
                {
                    // Restores the name of the previously selected filter, which may carry the
                    // quick filter label, before the selection moves away from it.
                    ResetSelectedFilterNameToOriginal();

                    cbFilter.Value = value.Guid;
                    cbLogicalOperator.Value = value.LogicalOperator;

                    UpdateFilterCriteriasInUI(value.FilterItems);

                    // update lock indicators
                    if (locked != FilterLockType.Unlocked)
                        UpdateLockIndicators();

                    UpdateApplyButtonText();
                }
                else
                {
                    // reset filter panel
                    ClearSelectedFilter();
                }
            }
        }

        /// <summary>
        /// Gets or sets filter currently displayed in filter panel.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridFilter DisplayedFilter
        {
            get
            {
                //since there may not be an initialized filter list
                if (filterList == null)
                {
                    // Null until FilterList is assigned.
                    return null;
                }

                GridFilter displayedFilter = null;

                if (cbFilter.SelectedItem != null)
                {
                    //find the filter by the guid selected in the combo box
                    displayedFilter = FilterList.GetFilterByGuid(cbFilter.SelectedItem.DataValue as string);
                }
                else
                {
                    //criteria and logical operator were combined
                    displayedFilter = GridFilterManager.createGridFilter((FilterLogicalOperatorEnum)cbLogicalOperator.Value,
                                                                         null, cbFilter.NullText,
                                                                        (cbFilter.NullText == UICommonStrings.FILTER_QUICK_FILTER) ? Guid.NewGuid().ToString() : comboItemGuidNewFilter);                                          
                }

                //combine all filter items from all the filter criteria controls
                List<GridFilterItem> displayedFilterItems = new List<GridFilterItem>();

                // panFilterCriteria holds only FilterCriteriaControl instances; this loop and the
                // others cast every child to that type.
                foreach (FilterCriteriaControl criteriaControl in panFilterCriteria.Controls)
                {
                    displayedFilterItems.Add(criteriaControl.FilterItem);
                }
                
                //fill the found filter with the combined filter items
                displayedFilter.FilterItems = displayedFilterItems.ToArray();

                //return the displayed filter
                return displayedFilter;
            }
            set
            {
                if (filterList == null || value == null)
                {
                    return;
                }

                if (value != null)
                {
                    /* note: on Add() operation in FilterEditor currently opened filter
                             is set, but not yet saved in DB, so, the Guid wouldn't be found
                             in the filter list;  but we don't have to remove the Guid from combo
                             and Tag so that the Filter will be saved as new one */

                    if (FilterList.GetFilterByGuid(value.Guid) != null)
                    {
                        cbFilter.Value = value.Guid;
                        cbFilter.Tag = value.Guid;
                    }
                    else
                    {
                        cbFilter.SelectedItem = null;
                        cbFilter.Tag = null;
                    }

                    // A quick filter keeps the quick filter label in italics; any other name puts
                    // the combo back to its normal text.
                    UpdateFilterNameCombo(value.Name == UICommonStrings.FILTER_QUICK_FILTER);

                    cbLogicalOperator.Value = value.LogicalOperator;

                    UpdateFilterCriteriasInUI(value.FilterItems);

                    // update lock indicators
                    if (locked != FilterLockType.Unlocked)
                    {
                        UpdateLockIndicators();
                    }
                }
                else
                {
                    // reset filter panel
                    ClearSelectedFilter();
                }
            }
        }

        /// <summary>
        /// Gets or sets the actual filter list.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FilterList FilterList
        {
            get { return filterList; }
            set
            {
                // The value must not be null, because its Filters are read right away.
                filterList = value;

                cbFilter.DisplayMember = "Name";
                cbFilter.ValueMember = "Guid";

                // bind filter list to filter panel by filling filter name combobox
                BindFiltersToCombo(filterList.Filters);

                // select add criteria button
                btnAddCriteria.Select();

                UpdateApplyButtonText();
            }
        }

        /// <summary>
        /// Gets or sets an attribute whether controls are to be readonly or not.
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public FilterLockType Locked
        {
            get { return locked; }
            set
            {
                // None enables everything. NoAdd disables only adding criteria. NameAndReadOnly
                // also makes the filter name combo read-only.
                btnClearCriterias.Enabled = btnSaveFilter.Enabled = (value == FilterLockType.Unlocked);
                btnAddCriteria.Enabled = (value != FilterLockType.LockFilterList);

                cbFilter.ReadOnly = (value == FilterLockType.LockAllFilterOperations);

                if (value != FilterLockType.Unlocked && locked == FilterLockType.Unlocked)
                {
                    // Items 0 and 1 are the New Filter entry and its separator, because
                    // BindFiltersToCombo adds them first. They are hidden and the menu shortened
                    // only on the change from None to a locked state. Setting a locked value a
                    // second time therefore does not shrink the menu again.
                    ctxMenuFilters.Height -= ctxMenuFilters.Items[0].Height + ctxMenuFilters.Items[1].Height;
                    ctxMenuFilters.Items[0].Visible = false;
                    ctxMenuFilters.Items[1].Visible = false;
                }

                if (value == FilterLockType.Unlocked && locked != FilterLockType.Unlocked)
                {
                    // Undoes the step above, only on the change from a locked state back to None.
                    ctxMenuFilters.Items[0].Visible = true;
                    ctxMenuFilters.Items[1].Visible = true;
                    ctxMenuFilters.Height += ctxMenuFilters.Items[0].Height + ctxMenuFilters.Items[1].Height;
                }

                // FilterList must be assigned before Locked is set. The criteria and logical
                // operator are made read-only only when the default filter is not the quick
                // filter; otherwise they stay editable in every lock mode.
                if (FilterList.DefaultFilterGuid != FilterList.QuickFilter.Guid)
                {
                    cbLogicalOperator.ReadOnly = (value != FilterLockType.Unlocked);

                    // set readonly of each filter criteria control
                    foreach (FilterCriteriaControl criteriaControl in panFilterCriteria.Controls)
                    {
                        criteriaControl.Locked = (value != FilterLockType.Unlocked);
                    }
                }

                // In NameAndReadOnly the apply button keeps this text and image, since
                // UpdateApplyButtonText returns early in that mode.
                if (value == FilterLockType.LockAllFilterOperations)
                {
                    btnApplyFilter.Appearance.Image = WLResources.mnu_view_filtered_view_on_s;
                    btnApplyFilter.Text = WLStrings.FilterApplyQuickFilter;
                    toolTip.SetToolTip(btnApplyFilter, btnApplyFilter.Text);
                }

                // Stored only after the checks above, which compare the new value with the
                // previous one.
                locked = value;

                // update lock indicators
                UpdateLockIndicators();
            }
        }

        /// <summary>
        /// An attribute that changes the appearance of the component,
        /// so that in current design, if any filter is applied,
        /// the panel is painted in different colour.
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool IsFilterActive
        {
            set
            {
                isFilterActive = value;

                // An empty active colour turns active colouring off, and the panel then looks
                // inactive. With both colours set, the header gets a vertical gradient from
                // BackColorActiveFilter2 into BackColorActiveFilter. The rest of the panel uses
                // BackColorActiveFilter.
                if (isFilterActive && colorBackActiveFilter != System.Drawing.Color.Empty)
                {
                    if (colorBackActiveFilter2 != Color.Empty)
                    {
                        panHeader.Appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                        panHeader.Appearance.BackColor = colorBackActiveFilter2;
                        panHeader.Appearance.BackColor2 = this.panFilterCriteria.BackColor = this.panLock.BackColor = this.BackColor = colorBackActiveFilter;
                    }
                    else
                    {
                        panHeader.Appearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                        panHeader.Appearance.BackColor = this.panFilterCriteria.BackColor = this.panLock.BackColor = this.BackColor = colorBackActiveFilter;
                    }
                }
                else
                {
                    panHeader.Appearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                    panHeader.Appearance.BackColor = this.panFilterCriteria.BackColor = this.panLock.BackColor = this.BackColor = colorBackNormal;
                }
            }
        }

        /// <summary>
        /// An attribute that changes the back color (indication) of the active filter.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "247, 190, 87")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color BackColorActiveFilter
        {
            get { return colorBackActiveFilter; }
            set
            {
                this.colorBackActiveFilter = value;

                // While no filter is active the colour is only stored, for use at the next
                // IsFilterActive = true.
                if (isFilterActive)
                {
                    this.panFilterCriteria.BackColor = this.panLock.BackColor = this.colorBackActiveFilter;
                    if (colorBackActiveFilter2 != Color.Empty)
                    {                        
                        panHeader.Appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                        panHeader.Appearance.BackColor2 = colorBackActiveFilter;
                        panHeader.Appearance.BackColor = colorBackActiveFilter2;                        
                    }
                    else
                    {
                        panHeader.Appearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                        panHeader.Appearance.BackColor = colorBackActiveFilter;                        
                    }
                }
            }
        }
        /// <summary>
        /// An attribute that changes the back color (indication) of the active filter.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "IndianRed")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color BackColorActiveFilter2
        {
            get { return colorBackActiveFilter2; }
            set
            {
                this.colorBackActiveFilter2 = value;

                // Repaints only while a filter is active and an active colour is set.
                if (isFilterActive && colorBackActiveFilter != System.Drawing.Color.Empty)
                {
                    panHeader.Appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                    panHeader.Appearance.BackColor2 = colorBackActiveFilter;
                    panHeader.Appearance.BackColor = colorBackActiveFilter2;                    
                }
            }
        }

        /// <summary>
        /// An attribute that changes the back color (indication) to normal (inactive filter state).
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color BackColorNormal
        {
            get { return colorBackNormal; }
            set
            {
                colorBackNormal = value;

                if (!isFilterActive)
                {
                    panHeader.Appearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                    this.panFilterCriteria.BackColor = panHeader.BackColor = this.panLock.BackColor = colorBackNormal;
                }
            }
        }
        #endregion Public Properties

        #region Public Events

        /// <summary>
        /// Occurs after a criteria has been added to the filter panel.
        /// </summary>
        [Browsable(true)]
        [Category("Filter")]
        [Description("Occurs after a criteria has been added to the filter panel.")]
        public event CriteriaEventHandler AfterCriteriaAdded;

        /// <summary>
        /// Occurs after a criteria has been removed from the filter panel.
        /// </summary>
        [Browsable(true)]
        [Category("Filter")]
        [Description("Occurs after a criteria has been removed from the filter panel.")]
        public event CriteriaEventHandler AfterCriteriaRemoved;

        /// <summary>
        /// Occurs when user selects filter options item in filter selection combo.
        /// </summary>
        [Browsable(true)]
        [Category("Filter")]
        [Description("Occurs when user selects filter options item in filter selection combo.")]
        public event EventHandler FilterOptionsSelected;

        #endregion

        #region Constructor

        public FilterPanel()
            : base()
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(FilterPanel));

            InitializeComponent();

            // The special menu items use the "N" format without hyphens. Filter Guids created in
            // this class use the default hyphenated format, so those Guids never match the special
            // names.
            this.comboItemGuidNewFilter = Guid.NewGuid().ToString("N");
            this.comboItemGuidFilterOptions = Guid.NewGuid().ToString("N");
            this.comboItemGuidSeparator = Guid.Empty.ToString("N");

            toolTip.SetToolTip(btnAddCriteria, btnAddCriteria.Text);
            toolTip.SetToolTip(btnApplyFilter, btnApplyFilter.Text);
            toolTip.SetToolTip(btnSaveFilter, btnSaveFilter.Text);
            toolTip.SetToolTip(btnClearCriterias, btnClearCriterias.Text);
        }
        #endregion

        #region public methods


        /// <summary>
        /// Initializes the UI.
        /// </summary>
        public void Initialize()
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(Initialize));

            // Skipped in the designer, so the combos are filled only at run time.
            if (DesignMode)
            {
                return;
            }

            // init logical operator combo
            cbLogicalOperator.Items.Clear();
            Infragistics.Win.ValueListItem listItemAnd = cbLogicalOperator.Items.Add(FilterLogicalOperatorEnum.AND,
                                                                                 WLStrings.FILTER_LOGICAL_OPERATOR_AND);
            cbLogicalOperator.Items.Add(FilterLogicalOperatorEnum.OR,
                                        WLStrings.FILTER_LOGICAL_OPERATOR_OR);

            // And is the default operator, matching ClearSelectedFilter. Initialize must run
            // before the operator value is cast elsewhere.
            cbLogicalOperator.SelectedItem = listItemAnd;

            // set "New Filter" as display text
            cbFilter.NullText = WLStrings.FILTER_NEW_FILTER;
            cbFilter.NullTextAppearance.FontData.Italic = Infragistics.Win.DefaultableBoolean.True;

            // init lock
            this.pbLock.Image = WLResources.Locked;
            
            // init buttons
            this.btnAddCriteria.Appearance.Image = WLResources.FilterAddCriteriaButton;
            this.btnSaveFilter.Appearance.Image = WLResources.FilterSaveButton;
            this.btnClearCriterias.Appearance.Image = WLResources.FilterClearButton;

            if (this.panFilterCriteria.Controls.Count == 0)
            {
                this.btnApplyFilter.Appearance.Image = WLResources.mnu_view_filtered_view_s;
            }
            else
            {
                this.btnApplyFilter.Appearance.Image = WLResources.mnu_view_filtered_view_on_s;
            }

            TemplateFormWrapper.I.InitLinkButtonAppearance(btnAddCriteria, false);
            TemplateFormWrapper.I.InitLinkButtonAppearance(btnSaveFilter, false);
            TemplateFormWrapper.I.InitLinkButtonAppearance(btnClearCriterias, false);
            TemplateFormWrapper.I.InitLinkButtonAppearance(btnApplyFilter, false);            
            // Transparent text hides the captions so only the images show. The captions still
            // serve as tooltips.
            btnAddCriteria.Appearance.ForeColor = Color.Transparent;
            btnAddCriteria.Appearance.ForeColorDisabled = Color.Transparent;
            btnSaveFilter.Appearance.ForeColor = Color.Transparent;
            btnSaveFilter.Appearance.ForeColorDisabled = Color.Transparent;
            btnClearCriterias.Appearance.ForeColor = Color.Transparent;
            btnClearCriterias.Appearance.ForeColorDisabled = Color.Transparent;
            btnApplyFilter.Appearance.ForeColor = Color.Transparent;
            btnApplyFilter.Appearance.ForeColorDisabled = Color.Transparent;
        }

        /// <summary>
        /// Enables the tab stop behaviours.
        /// </summary>
        public void EnableTabStop()
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(EnableTabStop));

            // enable tab stop for each display
            this.cbLogicalOperator.TabStop = true;
            this.cbFilter.TabStop = true;
            this.btnAddCriteria.TabStop = true;
            this.btnApplyFilter.TabStop = true;
            this.btnClearCriterias.TabStop = true;
            this.btnSaveFilter.TabStop = true;
            this.TabStop = true;
        }

        /// <summary>
        /// Clears current filter name (set cbFilter to empty)
        /// and all criteria belonging to it.
        /// </summary>        
        public void ClearSelectedFilter()
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(ClearSelectedFilter));

            // select new filter
            cbFilter.SelectedItem = null;
            // Clearing Tag makes the next save create a new filter instead of updating the last
            // one.
            cbFilter.Tag = null;
            cbLogicalOperator.Value = FilterLogicalOperatorEnum.AND;

            ClearCriterias();
        }

        /// <summary>
        /// Removes all filter criterias from filter panel.
        /// </summary>
        public void ClearCriterias()
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(ClearCriterias));

            // Layout is held while the criteria are removed.
            panFilterCriteria.SuspendLayout();

            // clear all criterias
            panFilterCriteria.Controls.Clear();

            panFilterCriteria.ResumeLayout();
        }

        /// <summary>
        /// Clears the values of all the criterias.
        /// </summary>
        public void ClearCriteriasValue()
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(ClearCriteriasValue));

            foreach (FilterCriteriaControl criteriaControl in panFilterCriteria.Controls)
            {
                criteriaControl.ClearValue();
            }
        }

        /// <summary>
        /// Saves current filter to FilterList.
        /// </summary>
        /// <returns>True, if filter has been saved to FilterList, False if the user has cancelled saving.</returns>
        public bool SaveChanges()
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(SaveChanges));

            // The dialog gets the other filters' names in lower case. The current name is left
            // out, so keeping it is not compared against itself.
            string filterName = cbFilter.Text.Trim();

            // display name editor dialog
            using (FrmFilterName frm = new FrmFilterName(filterName, GetCurrentFiltersName(filterName.ToLower())))
            {
                frm.Icon = Properties.AppSpecificResources.AppIcon;
                if (frm.ShowDialog() == DialogResult.Cancel)
                {
                    return false;
                }

                filterName = frm.FilterName;

                // An empty name from the dialog is handled like Cancel.
                if (filterName == "")
                {
                    return false;
                }
            }

            try
            {
                Cursor = Cursors.WaitCursor;

                List<GridFilterItem> criteriasItems = new List<GridFilterItem>();

                foreach (FilterCriteriaControl criteriaControl in panFilterCriteria.Controls)
                {
                    criteriasItems.Add(criteriaControl.FilterItem);
                }

                // The saved filter's Guid is the selected filter's Guid, then the Guid kept in
                // Tag, then a new one. An empty Guid is also replaced below. Reusing an existing
                // Guid lets AddOrUpdateUserFilter update that filter instead of adding another.
                string tagGuid = (cbFilter.SelectedItem != null)
                                    ? cbFilter.SelectedItem.DataValue as string
                                    : cbFilter.Tag != null ? cbFilter.Tag as string : Guid.NewGuid().ToString();
                GridFilter filter = GridFilterManager.createGridFilter(
                                                                        (FilterLogicalOperatorEnum) cbLogicalOperator.Value
                                                                            , criteriasItems.ToArray(), filterName
                                                                            , string.IsNullOrEmpty(tagGuid) ? Guid.NewGuid().ToString() : tagGuid);

                FilterList.AddOrUpdateUserFilter(filter);

                // update combobox
                BindFiltersToCombo(FilterList.Filters);

                // Rebinding can leave nothing selected; in that case the newly saved filter is
                // selected by its Guid.
                UpdateFilterNameCombo(false);
                if (cbFilter.SelectedItem == null)
                {
                    cbFilter.Value = filter.Guid;
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            return true;
        }

        /// <summary>
        /// Refreshes the tooltips cause of the language being changed in the time of the controls not being shown.
        /// </summary>
        public void RefreshTooltips()
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(RefreshTooltips));

            // remove all tooltips
            toolTip.RemoveAll();

            // refresh tooltips
            toolTip.SetToolTip(btnAddCriteria, btnAddCriteria.Text);
            toolTip.SetToolTip(btnApplyFilter, btnApplyFilter.Text);
            toolTip.SetToolTip(btnSaveFilter, btnSaveFilter.Text);
            toolTip.SetToolTip(btnClearCriterias, btnClearCriterias.Text);

            // The combo's tooltip is set again only if it had one.
            string comboTooltip = toolTip.GetToolTip(cbFilter);
            if (!string.IsNullOrEmpty(comboTooltip))
            {
                toolTip.SetToolTip(cbFilter, comboTooltip);
            }
            // criterias label (filter, comparsion operator)
            foreach (FilterCriteriaControl hatCriteriaLayout in panFilterCriteria.Controls)
            {
                hatCriteriaLayout.RefreshTooltips();
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Applies filter to sound file list.
        /// </summary>
        internal void ApplyQuickFilter()
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(ApplyQuickFilter));

            try
            {
                Cursor = Cursors.WaitCursor;

                // combine all filter items from all the filter criteria controls
                List<GridFilterItem> displayedFilterItems = new List<GridFilterItem>();

                foreach (FilterCriteriaControl criteriaControl in panFilterCriteria.Controls)
                {
                    displayedFilterItems.Add(criteriaControl.FilterItem);
                }

                // A saved filter that is selected and unchanged becomes the default filter as it
                // is. Anything else is applied as an unnamed quick filter built from the shown
                // criteria.
                if (cbFilter.SelectedItem != null && !selectedFilterChanged)
                {
                    GridFilter selectedFilter = FilterList.GetFilterByGuid(cbFilter.SelectedItem.DataValue as string);

                    FilterList.DefaultFilterGuid = selectedFilter.Guid;
                    // Persisted without the name dialog and without raising the settings-changed
                    // event.
                    SaveFilterListSettItem(true, false);

                    FunctionalityHandlers.changeFilteringOfDictationList(true);

                    // get file list filter string
                    StringCollection errors = new StringCollection();

                    string fileListFilterString = GridFilterStringFactory.createGridFilterString(selectedFilter, selectableColumns, ref errors);

                    // set filter to file list (DS MFLD_0)
                    FolderDSManager.I.setFileListFilter(selectedFilter, fileListFilterString);

                    FunctionalityController.enableFunctionality(FunctionalityID.MNU_VIEW_FILTERED_VIEW);
                    MainToolbarController.setStateToolAdditionalText(FunctionalityID.MNU_VIEW_FILTERED_VIEW, selectedFilter.Name, true);

                    // having "clear and lock current filter" ?
                    if (locked != FilterLockType.Unlocked)
                    {
                        // In a locked mode the filtered view is also locked in the toolbar.
                        FunctionalityController.lockFunctionality(FunctionalityID.MNU_VIEW_FILTERED_VIEW);
                    }

                    LocalPreferencesManager.I.storeFilteringInfo(RoleInfo.UserRoleAsInt, true, selectedFilter);

                }
                else
                {                                        
                    GridFilter filter = GridFilterManager.createGridFilter((FilterLogicalOperatorEnum) cbLogicalOperator.Value
                                                                            , displayedFilterItems.ToArray(), ""
                                                                            , Guid.NewGuid().ToString());

                    // apply new quick filter
                    FilterList.ApplyQuickFilter(filter);

                    // The filter list decides which filter becomes the default, and it can come
                    // back null. The else branch below then turns filtering off and gives the file
                    // list an empty filter string.
                    filter = FilterList.DefaultFilter;

                    // save quick filter list settings item (w/o saving user's changes)
                    SaveFilterListSettItem(true, false);

                    if (filter != null)
                    {
                        UpdateFilterNameCombo(true);

                        FunctionalityHandlers.changeFilteringOfDictationList(true);

                        // get file list filter string
                        StringCollection errors = new StringCollection();

                        string fileListFilterString = GridFilterStringFactory.createGridFilterString(filter, selectableColumns, ref errors);

                        // set filter to file list (DS MFLD_0)
                        FolderDSManager.I.setFileListFilter(filter, fileListFilterString);

                        FunctionalityController.enableFunctionality(FunctionalityID.MNU_VIEW_FILTERED_VIEW);
                        MainToolbarController.setStateToolAdditionalText(FunctionalityID.MNU_VIEW_FILTERED_VIEW, filter.Name, true);

                        // having "clear and lock current filter" ?
                        if (locked != FilterLockType.Unlocked)
                        {
                            FunctionalityController.lockFunctionality(FunctionalityID.MNU_VIEW_FILTERED_VIEW);
                        }

                        LocalPreferencesManager.I.storeFilteringInfo(RoleInfo.UserRoleAsInt, true, filter);
                    }
                    else
                    {
                        UpdateFilterNameCombo(false);

                        // quick filter reset to null => reset filter
                        FunctionalityHandlers.changeFilteringOfDictationList(false);

                        // reset file list
                        FolderDSManager.I.setFileListFilter(filter, "");

                        FunctionalityController.disableFunctionality(FunctionalityID.MNU_VIEW_FILTERED_VIEW);
                        MainToolbarController.setStateToolAdditionalText(FunctionalityID.MNU_VIEW_FILTERED_VIEW, "", false);

                        // having "clear and lock current filter" ?
                        if (locked != FilterLockType.Unlocked)
                        {
                            // In a locked mode the toolbar tool is disabled as well when filtering
                            // is turned off.
                            MainToolbarController.setStateToolEnabledState(FunctionalityID.MNU_VIEW_FILTERED_VIEW, false);
                        }

                        LocalPreferencesManager.I.storeFilteringInfo(RoleInfo.UserRoleAsInt, false, filter);
                    }
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        
        /// <summary>
        /// Handles control resizing; in case when configuration says that
        /// each criteria is to be displayed at its separate row,
        /// children controls e.g. panFilterCriteria panel and filter criteria controls will be adjusted.
        /// </summary>
        /// <param name="e">Resizing event information.</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(OnSizeChanged));

            base.OnSizeChanged(e);

            if (DisplayOneCriteriaPerRow)
            {
                foreach (FilterCriteriaControl criteriaControl in panFilterCriteria.Controls)
                {
                    // The width is set only when it differs, which avoids extra layout passes.
                    if (criteriaControl.Width != panFilterCriteria.ClientSize.Width - flowManager.HorizontalGap)
                    {
                        criteriaControl.Width = panFilterCriteria.ClientSize.Width - flowManager.HorizontalGap;
                    }
                }
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Scrolls the condition control into view.
        /// </summary>
        /// <param name="ctrlCriteria">The criteria control.</param>
        private void ScrollConditionlIntoView(FilterCriteriaControl ctrlCriteria)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(ScrollConditionlIntoView));

            // scroll the new hat container flowlayout after all this is added (at end of event)
            // to ensure all hat's are adjusted and scroll will work
            panFilterCriteria.ScrollControlIntoView(ctrlCriteria);
        }

        /// <summary>
        /// Adds the new criteria.
        /// </summary>
        private FilterCriteriaControl AddNewCriteria()
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(AddNewCriteria));

            return AddNewCriteria(null);
        }

        /// <summary>
        /// Adds the new criteria.
        /// Filter grid item reference is used for initializing of the control.
        /// </summary>
        /// <param name="filterItem">Filter grid item reference to be used.
        /// Used for desererialized filter items.</param>
        private FilterCriteriaControl AddNewCriteria(GridFilterItem filterItem)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(AddNewCriteria));

            FilterCriteriaControl c = new FilterCriteriaControl(filterItem);
            c.SelectableColumns = this.selectableColumns;

            c.FilterItem = filterItem;

            // close any open criteria dropdowns
            foreach (FilterCriteriaControl existingCriteriaControl in panFilterCriteria.Controls)
            {
                // Open dropdowns are closed before the layout moves the existing controls.
                existingCriteriaControl.CloseDropDown();
            }

            // suspend layout while adding
            flowManager.SuspendLayout();

            // add criteria to filter panel
            panFilterCriteria.Controls.Add(c);

            c.KeyDown += OnCriteriaKeyDown;
            c.RemoveClicked += CriteriaRemoveClicked;
            // In the several-per-row layout each control re-fits its width when the flow layout
            // moves it. In the one-per-row layout it takes the panel's client width less the
            // horizontal gap and is anchored right so it stretches.
            if (!displayOneCriteriaPerRow)
            {
                c.LocationChanged += CriteriaLocationChanged;
            }
            else
            {
                c.Width = panFilterCriteria.ClientSize.Width - flowManager.HorizontalGap;
                c.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            }

            // resume layout
            flowManager.ResumeLayout();
            flowManager.PerformLayout();

            // Raised after layout, so handlers see the new control in place.
            if (AfterCriteriaAdded != null)
            {
                AfterCriteriaAdded.Invoke(this, new CriteriaEventArgs(c));
            }

            return c;
        }

        /// <summary>
        /// Adjusts the size of children control - until there is governed an option to display
        /// each criteria at its separate row.
        /// </summary>
        private void AdjustChildrenControlSize()
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(AdjustChildrenControlSize));

            // size adjustment to that the FilterCriteriaControl along 
            // width of the panFilterCriteria panel represents?
            int criteriaWidth = (displayOneCriteriaPerRow ? panFilterCriteria.ClientSize.Width - flowManager.HorizontalGap : 0);

            foreach (FilterCriteriaControl hatCriteriaLayout in panFilterCriteria.Controls)
            {
                if (hatCriteriaLayout.Width != criteriaWidth)
                {
                    // A width of 0 marks the several-per-row layout. The first control whose width
                    // differs sizes itself and reports how many fit per row. Its width is then
                    // applied to the remaining controls.
                    if (criteriaWidth == 0) // request for adjusting width of the FilterCriteriaControl one or more per row?
                    {
                        int hatCriteriaLayoutPerRow = hatCriteriaLayout.AdjustWidth();

                        // in case a new count of control in a row have been adjusted
                        if (criteriaPerRow != hatCriteriaLayoutPerRow)
                        {
                            // A new per-row count changes the number of rows UpdateLockIndicators
                            // spans.
                            criteriaPerRow = hatCriteriaLayoutPerRow;

                            // read-only lock has been activated?
                            if (locked != FilterLockType.Unlocked)
                            {
                                UpdateLockIndicators();
                            }
                        }

                        // then assign the adjusted width
                        criteriaWidth = hatCriteriaLayout.Width;
                    }
                    else
                    {
                        hatCriteriaLayout.AdjustWidth(criteriaWidth);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the filter list.
        /// </summary>
        /// <param name="withoutSavingChanges">if set to <c>true</c> does not save changes to filters.</param>
        /// <param name="fireSettingChangedEvent">if set to <c>true</c> change event is fired.</param>
        /// <returns>True = filter list was saved, False = filter list wasn't saved</returns>
        private bool SaveFilterListSettItem(bool withoutSavingChanges, bool fireSettingChangedEvent)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(SaveFilterListSettItem), "{0}, {1}",
                           withoutSavingChanges, fireSettingChangedEvent);

            // With withoutSavingChanges true, SaveChanges and its name dialog are skipped and only
            // the current filter list is persisted.
            if (withoutSavingChanges || SaveChanges())
            {
                bool isQuickFilter = false;
                if (cbFilter.SelectedItem != null)
                {
                    GridFilter filter = FilterList.GetFilterByGuid(cbFilter.SelectedItem.DataValue as string);
                    if (filter != null && filter.Name == UICommonStrings.FILTER_QUICK_FILTER)
                    {
                        isQuickFilter = true;
                        foreach (ToolStripItem item in ctxMenuFilters.Items)
                        {
                            if (filter.Guid == item.Name)
                            {
                                filter.Name = item.Text;
                                break;
                            }
                        }
                    }
                }

                // A selected quick filter is written with the name from the context menu item that
                // has its Guid. Afterwards it is renamed back to the quick filter label so the
                // combo keeps showing it as a quick filter.
                UserSettController.I.setStringItemValue(SettingIDs.WL_Filters, FilterList.ToBase64(), fireSettingChangedEvent, true);

                if (isQuickFilter && cbFilter.SelectedItem != null)
                {
                    GridFilter filter = FilterList.GetFilterByGuid(cbFilter.SelectedItem.DataValue as string);
                    if (filter != null)
                    {
                        filter.Name = UICommonStrings.FILTER_QUICK_FILTER;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Fills the filter name combobox according to filter list.
        /// </summary>
        /// <param name="filters">Filter array.</param>
        private void BindFiltersToCombo(GridFilter[] filters)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(BindFiltersToCombo));

            // AutoSize stays on while the items are rebuilt so the menu measures itself. It is
            // then turned off so the scaled height and the width set below are kept.
            ctxMenuFilters.AutoSize = true;
            ctxMenuFilters.SuspendLayout();
            ctxMenuFilters.Items.Clear();

            // add NewFilter
            ToolStripItem item = ctxMenuFilters.Items.Add(WLStrings.FILTER_NEW_FILTER);
            Font newFont = new Font(item.Font, FontStyle.Italic);
            item.Font = newFont;
            item.Name = comboItemGuidNewFilter;
            // Items are not auto-sized, so the explicit Size set in the loop below is kept.
            item.AutoSize = false;
            item.Overflow = ToolStripItemOverflow.Always;

            ctxMenuFilters.Items.Add(new ToolStripSeparator { AutoSize = false, Name = comboItemGuidSeparator });

            // The separator after the filters is added only when there are filters, so an empty
            // list gives a single separator before Filter Options.
            if (filters.Length > 0)
            {
                // Names longer than MaxContextMenuTextLength are cut to five characters fewer plus
                // an ellipsis. A 50-character name becomes its first 35 characters followed by
                // "...", 38 characters in all.
                foreach (GridFilter filter in filters)
                {
                    // assembly a name of the filter
                    StringBuilder filterTitle = new StringBuilder(filter.Name.Length > MaxContextMenuTextLength
                            ? filter.Name.Substring(0, MaxContextMenuTextLength - 5) + "..." : filter.Name);
                    ToolStripItem i = ctxMenuFilters.Items.Add(filterTitle.ToString());
                    // Item names hold the filter Guid. ctxMenuFilters_ItemClicked,
                    // ResetSelectedFilterNameToOriginal and SaveFilterListSettItem find filters
                    // through this name.
                    i.Name = filter.Guid;
                    i.AutoSize = false;
                }

                ctxMenuFilters.Items.Add(new ToolStripSeparator { AutoSize = false, Name = comboItemGuidSeparator });
            }
            // add FilterOptions
            ToolStripItem itemFilterOptions = ctxMenuFilters.Items.Add(WLStrings.FILTER_FILTER_OPTIONS);
            itemFilterOptions.Name = comboItemGuidFilterOptions;
            itemFilterOptions.AutoSize = false;

            ctxMenuFilters.ResumeLayout();
            ctxMenuFilters.AutoSize = false;

            float scale = DpiHelper.GetScaleFactor(true);
            // The measured height is multiplied by the DPI scale factor: 200 px at a factor of 1.5
            // becomes 300 px. The designer caps the menu at 400 px high.
            ctxMenuFilters.Height = (int)(ctxMenuFilters.Height * scale);
            
            // The menu is at least as wide as the combo it drops from.
            if (cbFilter.Size.Width > ctxMenuFilters.Width)
            {
                ctxMenuFilters.Width = cbFilter.Size.Width;
            }
            foreach (ToolStripItem i in ctxMenuFilters.Items)
            {
                // Each item is one pixel narrower than the menu and scaled in height like the
                // menu.
                i.Size = new Size(ctxMenuFilters.Width - 1, (int)(i.Size.Height * scale));
                i.BackColor = Color.White;
                i.ForeColor = Color.FromArgb(42, 90, 125);
            }
                        
            // Binding comes last. DisplayMember and ValueMember are set in the FilterList setter,
            // and filters must not be null.
            cbFilter.DataSource = filters;
        }

        /// <summary>
        /// Gets the current filters name (lower case).
        /// </summary>
        /// <param name="exception">Exception filter name.</param>
        /// <returns>List of filters name in lowe case</returns>
        private List<string> GetCurrentFiltersName(string exception)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(GetCurrentFiltersName), "{0}", exception);

            List<string> names = new List<string>();

            foreach (GridFilter f in FilterList.Filters)
            {
                if (f.Name.ToLower() != exception)
                {
                    names.Add(f.Name.ToLower());
                }
            }

            return names;
        }


        /// <summary>
        /// Updates the lock indicators (criteria, filter name combo, logical operator combo).
        /// </summary>
        private void UpdateLockIndicators()
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(UpdateLockIndicators));

            if (locked != FilterLockType.Unlocked)
            {
                // Indicators are drawn only under the condition the Locked setter uses to lock
                // criteria: at least one criteria control, and a default filter other than the
                // quick filter.
                if (panFilterCriteria.Controls.Count > 0 && FilterList.DefaultFilterGuid != FilterList.QuickFilter.Guid)
                {
                    // double arithmethic for proper count rounding 
                    double filterCriteriaCount = 0;

                    // iterate to retrieve count of FilterCriteriaControl controls
                    // that are actively locked (filtering properties set to be read only)
                    for (int filterCriteriaIndex = 0; filterCriteriaIndex < panFilterCriteria.Controls.Count; filterCriteriaIndex++)
                    {
                        if (((FilterCriteriaControl)panFilterCriteria.Controls[filterCriteriaIndex]).Locked)
                        {
                            filterCriteriaCount++;
                        }
                    }

                    // AutoScrollPosition.Y is zero or negative, so negating it gives how far the
                    // criteria are scrolled down. The Scroll and MouseWheel handlers recompute the
                    // indicators so they follow the criteria.
                    int scrollTop = -panFilterCriteria.AutoScrollPosition.Y;
                    int lockTopHeight = panFilterCriteria.Controls[0].Height;
                    // Counts the rows taken by locked criteria, rounded up. With 5 locked criteria
                    // and criteriaPerRow 2 this is Ceiling(5 / 2.0) = 3 rows. The count is a
                    // double because integer division would drop the partial last row.
                    int lockRows = (int)Math.Ceiling(filterCriteriaCount / criteriaPerRow);

                    // The top line sits at the middle of the first row and the bottom line at the
                    // middle of the last locked row, both moved up by the scroll offset. With rows
                    // 30 px high, 3 rows and no scrolling, the top is at 15, the bottom at 30 * 2
                    // + 15 = 75, and the main line is 60 px high. Every row is taken to be as high
                    // as the first criteria control.
                    lblLockMain.Top = lblLockTop.Top = (lockTopHeight / 2) - scrollTop;
                    lblLockBottom.Top = (lockTopHeight * (lockRows - 1)) + (lockTopHeight / 2) - scrollTop;

                    // adjust locked main line height
                    lblLockMain.Height = lblLockBottom.Top - lblLockTop.Top;

                    // adjust lock image place
                    pbLock.Top = lblLockMain.Top + (lblLockMain.Height / 2) - (pbLock.Height / 2);

                    panLock.Visible = true;
                    // With a single criterion only the lock image is shown; the bracket lines
                    // appear from two criteria on.
                    lblLockMain.Visible = lblLockTop.Visible = lblLockBottom.Visible = panFilterCriteria.Controls.Count > 1;
                }
                else
                {
                    panLock.Visible = false;
                }

                panMain.Refresh();

                // filter name readonly
                if (cbFilter.ReadOnly)
                {
                    // A lock image is shown only on a combo that is read-only.
                    cbFilter.Appearance.Image = WLResources.Locked;
                }
                // logical operator readonly
                if (cbLogicalOperator.ReadOnly)
                {
                    cbLogicalOperator.Appearance.Image = WLResources.Locked;
                }
            }
            else
            {
                panLock.Visible = false;
                // Unlocked: no indicators and no lock images on the combos.
                cbFilter.Appearance.Image = cbLogicalOperator.Appearance.Image = null;
            }
        }

        /// <summary>
        /// Resets the selected filter name to original.
        /// </summary>
        private void ResetSelectedFilterNameToOriginal()
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(ResetSelectedFilterNameToOriginal));

            // The context menu keeps the names as they were at the last bind. The item with the
            // filter's Guid supplies the name to restore.
            if (cbFilter.SelectedItem != null)
            {
                GridFilter filter = FilterList.GetFilterByGuid(cbFilter.SelectedItem.DataValue as string);
                if (filter != null)
                {
                    foreach (ToolStripItem item in ctxMenuFilters.Items)
                    {
                        if (filter.Guid == item.Name)
                        {
                            filter.Name = item.Text;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the filter name combobox.
        /// </summary>
        /// <param name="setQuickFilterName"><c>true</c> if quick filter name should be set; otherwise, <c>false</c>.</param>
        private void UpdateFilterNameCombo(bool setQuickFilterName)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(UpdateFilterNameCombo), "{0}", setQuickFilterName);

            // is user applying quick filter?
            if (setQuickFilterName)
            {
                // is an existing filter selected?
                if (cbFilter.SelectedItem != null)
                {
                    GridFilter filter = FilterList.GetFilterByGuid(cbFilter.SelectedItem.DataValue as string);
                    // The selected saved filter is renamed in memory to the quick filter label.
                    // ResetSelectedFilterNameToOriginal later restores its listed name from the
                    // matching context menu item.
                    if (filter.Name != null)
                    {
                        // change name to "QuickFilter" until user saves the filter with a new name
                        filter.Name = UICommonStrings.FILTER_QUICK_FILTER;
                    }
                }
                else
                {
                    // set null text
                    cbFilter.NullText = UICommonStrings.FILTER_QUICK_FILTER;
                }

                cbFilter.Appearance.FontData.Italic = Infragistics.Win.DefaultableBoolean.True;

            }
            else
            {
                // reset name to default
                ResetSelectedFilterNameToOriginal();
                // The selected filter's listed name is back in place; with nothing selected the
                // combo shows the New Filter text again.
                cbFilter.NullText = WLStrings.FILTER_NEW_FILTER;

                cbFilter.Appearance.FontData.Italic = Infragistics.Win.DefaultableBoolean.Default;
            }

            // Forces a repaint so the renamed entry or the changed null text shows.
            cbFilter.Invalidate();
        }

        /// <summary>
        /// Updates the filter criterias in UI.
        /// </summary>
        /// <param name="filterItems">Filter items.</param>
        private void UpdateFilterCriteriasInUI(GridFilterItem[] filterItems)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(UpdateFilterCriteriasInUI));

            // Existing controls are reused. Extras are removed from the end, the rest get the new
            // items, and missing ones are appended. With 5 controls and 3 items, 2 are removed and
            // 3 updated; with 1 control and 3 items, 1 is updated and 2 are added.
            panFilterCriteria.SuspendLayout();

            // remove superfluous criterias
            while (panFilterCriteria.Controls.Count > filterItems.Length)
            {                
                panFilterCriteria.Controls.RemoveAt(panFilterCriteria.Controls.Count - 1);
            }
            // update items in existing criterias
            for (int i = 0; i < panFilterCriteria.Controls.Count; i++)
            {
                FilterCriteriaControl c = (FilterCriteriaControl)panFilterCriteria.Controls[i];
                c.FilterItem = filterItems[i];
                c.Locked = (locked != FilterLockType.Unlocked);
            }
            // create/add missing criterias (the rest)
            while (panFilterCriteria.Controls.Count < filterItems.Length)
            {                               
                // The current count is the index of the next item, since each AddNewCriteria call
                // raises it by one.
                AddNewCriteria(filterItems[panFilterCriteria.Controls.Count]).Locked = (locked != FilterLockType.Unlocked);
            }
            panFilterCriteria.ResumeLayout();
        }

        /// <summary>
        /// Updates the text of the apply filter button.
        /// </summary>
        private void UpdateApplyButtonText()
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(UpdateApplyButtonText));

            // in case the Filters are in read-only mode (lock), do not try and enchance UI.
            if (Locked == FilterLockType.LockAllFilterOperations)
            {
                // In NameAndReadOnly the Locked setter has already fixed the button text and
                // image.
                return;
            }

            // With no criteria, applying clears the filter, and the button text says so.
            if (panFilterCriteria.Controls.Count == 0)
            {
                btnApplyFilter.Appearance.Image = WLResources.mnu_view_filtered_view_s;
                btnApplyFilter.Text = WLStrings.FilterClearFilter;
            }
            else
            {
                btnApplyFilter.Appearance.Image = WLResources.mnu_view_filtered_view_on_s;
                if (cbFilter.SelectedItem != null)
                {
                    GridFilter selectedFilter = FilterList.GetFilterByGuid(cbFilter.SelectedItem.DataValue as string);
                    List<GridFilterItem> displayedFilterItems = new List<GridFilterItem>();

                    foreach (FilterCriteriaControl criteriaControl in panFilterCriteria.Controls)
                    {
                        displayedFilterItems.Add(criteriaControl.FilterItem);
                    }

                    selectedFilterChanged = false;

                    // Criteria are compared by position with GridFilterItem's != operator, so the
                    // same criteria in another order count as a change. A different operator or
                    // criteria count is a change at once.
                    if (selectedFilter.LogicalOperator == (FilterLogicalOperatorEnum)cbLogicalOperator.Value
                        && selectedFilter.FilterItems.Length == displayedFilterItems.Count)
                    {
                        for (int i = 0; i < displayedFilterItems.Count; i++)
                        {
                            if (selectedFilter.FilterItems[i] != displayedFilterItems[i])
                            {
                                selectedFilterChanged = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        selectedFilterChanged = true;
                    }

                    // selectedFilterChanged also steers ApplyQuickFilter. Unchanged means the
                    // saved filter is set as default; changed means a quick filter is applied.
                    btnApplyFilter.Text = selectedFilterChanged
                                             ? WLStrings.FilterApplyQuickFilter
                                             : WLStrings.FilterSetAsDefault;
                }
                else
                {
                    btnApplyFilter.Text = WLStrings.FilterApplyQuickFilter;
                }
            }
            toolTip.SetToolTip(btnApplyFilter, btnApplyFilter.Text);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Adjust the display of the filter criteria, when e.g. the dockables are resized.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void panFilterCriteria_ClientSizeChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(panFilterCriteria_ClientSizeChanged));

            if (!displayOneCriteriaPerRow)
            {
                AdjustChildrenControlSize();
            }

            // read-only locked?
            if (locked != FilterLockType.Unlocked)
            {
                // Layout is held while the indicators are repositioned.
                flowManager.SuspendLayout();

                UpdateLockIndicators();

                flowManager.ResumeLayout();
            }
        }

        /// <summary>
        /// Force repaint lock indicators when client did scroll.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ScrollEventArgs"/> instance containing the event data.</param>
        private void panFilterCriteria_Scroll(object sender, ScrollEventArgs e)
        {
            if (locked != FilterLockType.Unlocked)
            {
                UpdateLockIndicators();
            }
        }

        /// <summary>
        /// Force repaint lock indicators when client did scroll using mouse wheel.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void panFilterCriteria_MouseWheel(object sender, MouseEventArgs e)
        {
            // A wheel event with zero delta does not scroll, so nothing is redrawn.
            if (locked != FilterLockType.Unlocked && e.Delta != 0)
            {
                UpdateLockIndicators();
            }
        }

        /// <summary>
        /// Handles the ControlAdded event of the panFilterCriteria control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ControlEventArgs"/> instance containing the event data.</param>
        private void panFilterCriteria_ControlAdded(object sender, ControlEventArgs e)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(panFilterCriteria_ControlAdded));

            // pay attention to value changes in filter items
            FilterCriteriaControl c = e.Control as FilterCriteriaControl;
            // Subscribing here covers every way a criteria control is added; ControlRemoved
            // unsubscribes.
            if (c != null)
            {
                c.ValueChanged += FilterCriteriaValueChanged;
            }

            UpdateApplyButtonText();

            // In the several-per-row layout each added control triggers a re-fit of the widths.
            if (!displayOneCriteriaPerRow)
            {
                AdjustChildrenControlSize();
            }
        }

        /// <summary>
        /// Handles the ControlRemoved event of the panFilterCriteria control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ControlEventArgs"/> instance containing the event data.</param>
        private void panFilterCriteria_ControlRemoved(object sender, ControlEventArgs e)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(panFilterCriteria_ControlRemoved));

            // pay attention to value changes in filter items
            FilterCriteriaControl hatCriteriaLayout = e.Control as FilterCriteriaControl;
            if (hatCriteriaLayout != null)
            {
                try
                {
                    hatCriteriaLayout.ValueChanged -= FilterCriteriaValueChanged;
                }
                catch
                {   // ignored
                }
            }

            UpdateApplyButtonText();
        }

        /// <summary>
        /// Adapts the appearance of the Apply button when any values change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FilterCriteriaValueChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(FilterCriteriaValueChanged));

            UpdateApplyButtonText();
        }

        /// <summary>
        /// Called when a key is pressed on a control within the panel.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void OnCriteriaKeyDown(object sender, KeyEventArgs e)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(OnCriteriaKeyDown));

            if (e.KeyCode == Keys.Return)
            {
                ApplyQuickFilter();
            }
        }

        /// <summary>
        /// Called when the button Remove is clicked on an existing FilterCriteriaControl.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CriteriaRemoveClicked(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(CriteriaRemoveClicked));

            FilterCriteriaControl hatCriteriaLayout = sender as FilterCriteriaControl;

            if (hatCriteriaLayout != null)
            {
                flowManager.SuspendLayout();

                // Focus moves to the next control before the one holding it is removed.
                if (hatCriteriaLayout.ContainsFocus)
                {
                    panFilterCriteria.SelectNextControl(hatCriteriaLayout, true, true, false, true);
                }

                panFilterCriteria.Controls.Remove(hatCriteriaLayout);

                flowManager.ResumeLayout();

                // Raised after removal; the removed control travels in the event arguments.
                if (AfterCriteriaRemoved != null)
                {
                    AfterCriteriaRemoved.Invoke(this, new CriteriaEventArgs(hatCriteriaLayout));
                }

                if (locked != FilterLockType.Unlocked)
                {
                    UpdateLockIndicators();
                }
            }
        }

        /// <summary>
        /// Handles the location change of a criteria. Adjust the width of the current item to fit.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CriteriaLocationChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(CriteriaLocationChanged));

            FilterCriteriaControl c = sender as FilterCriteriaControl;
            if (c != null)
            {
                c.AdjustWidth();
            }
        }

        /// <summary>
        /// Closes the items drop down.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ToolStripDropDownClosingEventArgs"/> instance containing the event data.</param>
        private void ctxMenuFilters_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(ctxMenuFilters_Closing));
            // While the combo's own list is still open the menu refuses to close, so the click
            // that opened it does not close it again.
            if (cbFilter.DroppedDown)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles the BeforeDropDown event of the cbFilter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void cbFilter_BeforeDropDown(object sender, CancelEventArgs e)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(cbFilter_BeforeDropDown));

            // in case the Filters are in read-only mode (lock), do not drop down a list of Filters.
            if (!cbFilter.ReadOnly)
            {
                if (cbFilter.Size.Width > ctxMenuFilters.Width)
                {
                    ctxMenuFilters.Width = cbFilter.Size.Width;
                }
                // The context menu stands in for the combo's own list, which the designer limits
                // to one item and a width of 1. The menu opens right below the combo.
                ctxMenuFilters.Show(cbFilter, 0, cbFilter.Height);
            }
        }

        /// <summary>
        /// Handles the AfterCloseUp event of the cbFilter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cbFilter_AfterCloseUp(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(cbFilter_AfterCloseUp));

            // close popup by mouse click in the not active area
            ToolStripItem i = ctxMenuFilters.GetItemAt(ctxMenuFilters.PointToClient(Control.MousePosition));
            // After the combo closes up, a click outside any menu item or on a separator closes
            // the menu. Clicks on items are handled by ItemClicked.
            if (i == null || i is ToolStripSeparator)
            {
                ctxMenuFilters.Close();
            }
        }

        /// <summary>
        /// Called after the current value of the cbLogicalOperator control changes on UI. Updates the apply button text
        /// depending on changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cbLogicalOperator_SelectionChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(cbLogicalOperator_SelectionChanged));
            UpdateApplyButtonText();
        }

        /// <summary>
        /// Called after the user selects an item from the drop down dialog.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ToolStripItemClickedEventArgs"/>
        /// instance containing the event data.</param>
        private void ctxMenuFilters_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(ctxMenuFilters_ItemClicked));
            string guid = e.ClickedItem.Name;

            // new filter
            if (comboItemGuidNewFilter == guid)
            {
                UpdateFilterNameCombo(false);
                ClearSelectedFilter();
            }
            // filter options
            else if (comboItemGuidFilterOptions == guid)
            {
                if (FilterOptionsSelected != null)
                {
                    FilterOptionsSelected(this, EventArgs.Empty);
                }
            }
            // filter selected (separator is ignored)
            else if (comboItemGuidSeparator != guid)
            {
                // Tag is set first so SaveChanges can fall back to this Guid when the combo has no
                // selected item. The SelectedFilter setter restores the previous filter's listed
                // name before the selection changes.
                cbFilter.Tag = guid;
                SelectedFilter = FilterList.GetFilterByGuid(guid);
                UpdateFilterNameCombo(false);
            }

            // set focus to panel filter
            this.panFilterCriteria.Focus();
        }

        /// <summary>
        /// Handles the SizeChanged event of the lblLogicalOperator control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void lblLogicalOperator_SizeChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(lblLogicalOperator_SizeChanged));

            // Keeps the operator combo 6 px right of the label whenever the label's size changes
            // with its text.
            cbLogicalOperator.Left = lblLogicalOperator.Right + 6;
        }

        /// <summary>
        /// Called when the "Add Criteria" link button is clicked by the user. Adds a new empty Criterion.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnAddCriteria_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(btnAddCriteria_Click));

            FilterCriteriaControl criteria = AddNewCriteria();

            ScrollConditionlIntoView(criteria);

            // open filter name list immediately for the user
            criteria.DropDownNameList();

            if (locked != FilterLockType.Unlocked)
            {
                UpdateLockIndicators();
            }
        }

        /// <summary>
        /// Called when the "Apply Filter" link button is clicked by the user. Starts filtering.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnApplyFilter_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(btnApplyFilter_Click));
            ApplyQuickFilter();
        }

        /// <summary>
        /// Called when the "Save Filter" link button is clicked by the user. Saves the filter to the filter list settings.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnSaveFilter_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(btnSaveFilter_Click));

            try
            {
                Cursor = Cursors.WaitCursor;

                // Shows the name dialog and raises the settings-changed event. False means the
                // user cancelled, and the button text is left as it is.
                if (SaveFilterListSettItem(false, true))
                {
                    UpdateApplyButtonText();
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Called when the button Clear Criterias is clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnClearCriterias_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FilterPanel), nameof(btnClearCriterias_Click));

            // Clears the criteria values; the criteria controls stay in place.
            ClearCriteriasValue();
        }

        #endregion
    }
}
