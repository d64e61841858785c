using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.IO;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;

using ValdeZa.SpeechExec.PropertyControls.Classes;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Logging;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.SystemSettings;
using SpeechExec.Core.UI.WinForms.Dialogs;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace ValdeZa.SpeechExec.PropertyControls
{
    /// <summary>
    ///   PropertyControl
    /// </summary>
    public class PropertyControl : System.Windows.Forms.UserControl
    {
        #region Constants

        /// <summary>
        ///   The count of all columns added to the Grid. Hidden columns are included!<br />
        ///   The constants below can be used to reference the columns by their index in the grid. <br />
        ///   The Columns order should not be changed without refactoring the related code!
        /// </summary>
        protected const int GRID_COLUMN_COUNT = 6;

        /// <summary>
        ///   The index of the column holding the unique IDs
        /// </summary>
        protected const int COL_ROW_ID = 0;

        /// <summary>
        ///   The index of the column showing the Required marker
        /// </summary>
        protected const int COL_REQUIRED = 1;

        /// <summary>
        ///   The index of the column showing the property names
        /// </summary>
        protected const int COL_NAME = 2;

        /// <summary>
        ///   The index of the column showing the property values
        /// </summary>
        protected const int COL_VALUE = 3;

        /// <summary>
        ///   The index of the column holding CheckBoxes for stricicted properties
        /// </summary>
        protected const int COL_CHECK = 4;

        /// <summary>
        ///   The index of the column holding the extra actions button
        /// </summary>
        protected const int COL_BUTTON = 5;


        #endregion

        #region Properties

        /// <summary>
        ///   Raised before non block properties will be previewed.<br/>
        ///   The event was raised with an event argument where the Property information, the
        ///     file path or the action can be changed before the view is executed.<br/>
        ///   The action will be canceled if the event argument's property Canceled is set.<br/>
        ///   Use this event to add custom viewers for proparties<br/>
        /// </summary>
        public event FilePropertyViewHandler BeforeFilePropertyView;

        /// <summary>
        ///   Raised after non block properties has been previewed.<br/>
        ///   The event was raised with an event argument where the Property information, the
        ///     file path or the action can be changed before the view is executed.<br/>
        ///   Use this event to show messages after properties has been viewed.
        /// </summary>
        public event FilePropertyViewHandler AfterFilePropertyView;
        
        /// <summary>
        ///   Raised before non block property will be browsed.<br/>
        ///   The event was raised with an event argument where the Property information, the
        ///     file path or the action can be changed before the view is executed.<br/>
        ///   The action will be canceled if the event argument's property Canceled is set.<br/>
        ///   Use this event to replace the base behaviour with custom behaviour.
        /// </summary>
        public event FilePropertyViewHandler BeforeFilePropertyBrowse;

        /// <summary>
        ///   Raised before a directory property will be browsed.<br/>
        ///   The event was raised with an event argument where the Property information, the
        ///     file path or the action can be changed before the view is executed.<br/>
        ///   The action will be canceled if the event argument's property Canceled is set.<br/>
        ///   Use this event to replace the base behaviour with custom behaviour.
        /// </summary>
        public event FilePropertyViewHandler BeforeDirectoryPropertyBrowse;

        /// <summary>
        ///   Raised after a directory property has been browsed.<br/>
        ///   The event was raised with an event argument where the Property information.
        /// </summary>
        public event FilePropertyViewHandler AfterDirectoryPropertyBrowse;

        /// <summary>
        ///   Raised after non block property has been browsed.
        ///   The event was raised with an event argument where the Property information, the
        ///     file path or the action can be changed after the view was executed.<br/>
        ///   Use this event to update the UI or messageContainer if the file browse has been changed.
        /// </summary>
        public event FilePropertyViewHandler AfterFilePropertyBrowse;

        /// <summary>
        ///   Raised after property value has been changed.<br/>
        ///   Use this event to update backend model if needed.
        /// </summary>
        public event ExecPropertyChangedEventHandler PropertyChanged; 

        /// <summary>
        ///   Raised after property value is about to been changed.
        /// </summary>
        public event Classes.PropertyChangingEventHandler PropertyChanging; 
        
        /// <summary>
        ///   Raised after property editing has been canceled.
        /// </summary>
        public event PropertyEditingCanceledEventHandler PropertyEditingCanceled; 

        /// <summary>
        ///   Raised when a property of type is editable and has SpecialEditing true.
        /// </summary>
        public event PropertySpecialEditingEventHandler PropertySpecialEditing; 

        /// <summary>
        ///   Raised before a property is editable.
        /// </summary>
        public event BeforePropertyEditingEventHandler BeforePropertyEditing;

        #endregion

        #region Fields

        /// <summary>
        ///   Defines the DecimalSeparator which is given by the user preferences
        /// </summary>
        private readonly string S_DECIMAL_SEPARATOR;

        /// <summary>
        ///   Defines the DateSeparator which is given by the user preferences
        /// </summary>
        private readonly string S_DATE_SEPARATOR;

        /// <summary>
        ///   Background color for non editing cells
        /// </summary>
        private Color DefaultColumnBackColor = Color.FromArgb(246, 251, 255);

        private const string S_EDITED_COMBO_ITEM_STRING_FORMAT = "\"{0}\"";
        private const string S_INVALID_FILENAME_CHARACTERS = "*?\"<>|"; 

        private bool m_bIsFileOpenDialogCanceled = false;
        private bool m_bIsEditing = false;
        private bool m_dropDownAfterEnteringEditMode = false;
        private bool m_bIsToolTipEnabled = true;
        private bool m_bCheckBoxColumnVisible = false;

        private int m_iToolTipInitialDelay = 1000;
        private int m_iToolTipReshowDelay = 1000;
        private int m_iToolTipDisplayDelay = 3000;
        private bool m_bIsAutoColumnResizeEnabled = true;
        private bool m_bIsHeaderVisible = true;

        private string m_sNameColumnHeaderText = " ";
        private string m_sValueColumnHeaderText = " ";
        private string m_sCheckBoxColumnHeaderText = " ";

        private DSPROPCTL.PROPCTLDataTable m_dtGridSource = null;
        private PropertyColl m_collProperties = null;

        #endregion

        #region Constructor

        /// <summary>
        ///   Performs preparation for displaying the PropertyControl on screen
        /// </summary>
        public PropertyControl()
        {
            Trace.LogEnter("PropertyControl", "PropertyControl");

            // To reduce flicker during a redraw
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // Add properties view Grid
            InitializeComponent();

            // Add your code after InitializeComponent(...)
            afterInitializeComponent();

            // The separators are taken from the current culture once, when the control is built.
            // Later culture changes are not picked up.
            S_DECIMAL_SEPARATOR = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            S_DATE_SEPARATOR = System.Globalization.DateTimeFormatInfo.CurrentInfo.DateSeparator;
        }

        #endregion

        #region PublicProperties

        /// <summary>
        ///   The text shown in the Name column header
        /// </summary>
        [Browsable(true)]
        public string NameColumnText
        {
            get { return m_sNameColumnHeaderText; }
            set
            {
                // Null or empty captions become a single space, so the header is never empty.
                if (value == null || value == string.Empty)
                    value = " ";

                m_sNameColumnHeaderText = value;
                try
                {
                    // See GRID_COLUMN_COUNT for the columns indices
                    gri.DisplayLayout.Bands[0].Columns[COL_NAME].Header.Caption = m_sNameColumnHeaderText;
                }
                catch (Exception /*e*/)
                {
                }
            }
        }


        /// <summary>
        ///   Determines visibility of the PropertyControl's grid border
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Localizable(false)]
        public bool IsGridBorderVisible
        {
            get { return (gri.DisplayLayout.BorderStyle != UIElementBorderStyle.None); }
            set { gri.DisplayLayout.BorderStyle = (value ? UIElementBorderStyle.Solid : UIElementBorderStyle.None); }
        }


        /// <summary>
        ///   The text shown in the Value column header
        /// </summary>
        [Browsable(true)]
        public string ValueColumnText
        {
            get { return m_sValueColumnHeaderText; }
            set
            {
                if (value == null || value == string.Empty)
                    value = " ";

                m_sValueColumnHeaderText = value;

                try
                {
                    gri.DisplayLayout.Bands[0].Columns[COL_VALUE].Header.Caption = m_sValueColumnHeaderText;
                }
                catch (Exception)
                {
                }
            }
        }


        /// <summary>
        ///   The text shown in the CheckBox column header
        /// </summary>
        [Browsable(true)]
        public string CheckBoxColumnText
        {
            get { return m_sCheckBoxColumnHeaderText; }
            set
            {
                if (value == null || value == string.Empty)
                    value = " ";

                m_sCheckBoxColumnHeaderText = value;

                try
                {
                    gri.DisplayLayout.Bands[0].Columns[COL_CHECK].Header.Caption = m_sCheckBoxColumnHeaderText;
                }
                catch (Exception)
                {
                }
            }
        }


        /// <summary>
        ///   The column holding strictly defined properties, such as restricted properties, is visible or not
        /// </summary>
        [Browsable(true)]
        public bool CheckBoxColumnVisible
        {
            get { return m_bCheckBoxColumnVisible; }
            set
            {
                m_bCheckBoxColumnVisible = value;

                try
                {
                    // The check box column is hidden when the property is false, and the same
                    // state is reapplied in initializeGridAppearance.
                    gri.DisplayLayout.Bands[0].Columns[COL_CHECK].Hidden = (!value);
                }
                catch (Exception)
                {
                }
            }
        }


        /// <summary>
        ///   Determines visibility of the PropertyControl's header row
        /// </summary>
        [Browsable(true)]
        public bool IsHeaderVisible
        {
            get { return m_bIsHeaderVisible; }
            set { setHeaderVisibility(value); }
        }


        /// <summary>
        ///   Shows or hides the column headers of the grid
        /// </summary>
        /// <param name="bNewVisibility">the new visibility of the column headers</param>
        private void setHeaderVisibility(bool bNewVisibility)
        {
            Trace.LogEnter("PropertyControl", "setHeaderVisibility", "{0}", bNewVisibility);

            // Before any band exists the request is ignored, and m_bIsHeaderVisible keeps its old
            // value.
            if (gri.DisplayLayout.Bands.Count > 0)
            {
                gri.DisplayLayout.Bands[0].ColHeadersVisible = bNewVisibility;
                m_bIsHeaderVisible = bNewVisibility;
            }
        }


        /// <summary>
        ///   Determines whether tool tips show or not for the grid
        /// </summary>
        [Browsable(true)]
        public bool IsToolTipEnabled
        {
            get { return m_bIsToolTipEnabled; }
            set { m_bIsToolTipEnabled = value; }
        }


        /// <summary>
        ///   Sets the time delay (in milliseconds) between when the pointer is moved on top of an object
        ///   and when the tooltip window appears.
        /// </summary>
        public int ToolTipInitialDelay
        {
            get { return m_iToolTipInitialDelay; }
            set { m_iToolTipInitialDelay = value; }
        }


        /// <summary>
        ///   Sets the time delay (in milliseconds) between when the pointer has left one object and has
        ///   entered another object in which case it will take some time to display the new tooltip.
        /// </summary>
        public int ToolTipReshowDelay
        {
            get { return m_iToolTipReshowDelay; }
            set { m_iToolTipReshowDelay = value; }
        }


        /// <summary>
        ///   The length of time (in milliseconds) the tooltip window will be displayed.
        /// </summary>
        public int ToolTipDisplayDelay
        {
            get { return m_iToolTipDisplayDelay; }
            set { m_iToolTipDisplayDelay = value; }
        }


        /// <summary>
        ///   Control if column widths are forced to   display all the information in each
        ///     item or to display all the columns.
        /// </summary>
        public bool IsAutoColumnResize
        {
            get { return m_bIsAutoColumnResizeEnabled; }
            set
            {
                m_bIsAutoColumnResizeEnabled = value;

                if (m_bIsAutoColumnResizeEnabled)
                {
                    // Auto fit is applied only while the grid is visible. Otherwise only the flag
                    // is stored.
                    if (gri.Visible)
                        gri.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
                }
                else
                {
                    gri.DisplayLayout.AutoFitStyle = AutoFitStyle.None;
                }
            }
        }


        /// <summary>
        ///   The list of properties currently displayed in the PropertyControl
        /// </summary>
        [Browsable(false)]
        public PropertyColl Properties
        {
            get
            {
                // The caller gets a copy, so changes to it do not reach the grid. This expects at
                // least one property to have been added before it is read.
                return m_collProperties.Clone();
            }

        }

        /// <summary>
        ///   Returns a single property with the given ID
        /// </summary>
        /// <param name="sPropertyID"> the id of the Property</param>
        /// <returns>
        ///   The found Property with its unique id.<br />
        ///   If no Property found, then null will be  return
        /// </returns>
        [Browsable(false)]
        public Property getProperty(string sPropertyID)
        {
            Trace.LogEnter("PropertyControl", "getProperty", "{0}", sPropertyID);

            if (m_collProperties == null || !m_collProperties.IsUniqueIDExists(sPropertyID))
                return null;

            // A copy is returned, so the caller cannot change the shown property without going
            // through the Set methods.
            return m_collProperties[sPropertyID].Clone();
        }

        /// <summary>
        ///   Determines whether the PropertyControl is busy editing a cell or not
        /// </summary>
        public bool IsEditing
        {
            get { return m_bIsEditing; }
        }


        /// <summary>
        ///   Protected property to set editing from the inside
        /// </summary>
        protected bool IsEditingInner
        {
            set { m_bIsEditing = value; }
        }


        /// <summary>
        ///   Returns the current number of rows (including the header row) rendered by
        ///     the PropertyControl
        /// </summary>
        protected int PropertyCount
        {
            get { return (m_collProperties != null ? m_collProperties.Count : 0); }
        }


        #endregion

        #region PublicMethods

        /// <summary>
        ///   Deselect all active cells Caller: the user if he/she clicks inside the Grid
        ///     around the cells
        /// </summary>
        public void DeSelectActiveItem()
        {
            Trace.LogEnter("PropertyControl", "DeSelectActiveItem");

            this.gri.ActiveCell = null;
            this.gri.ActiveRow = null;
        }

        /// <summary>
        ///   Adds a Property into the PropertyControl's grid
        /// </summary>
        /// <param name="oAttr">
        ///   The Property you want to add to the PropertyControl
        /// </param>
        public void AddProperty(Property oAttr)
        {
            Trace.LogEnter("PropertyControl", "AddProperty");

            if (oAttr != null)
                AddProperty(oAttr, true);
        }


        private void AddProperty(Property oAttr, bool addToCollection)
        {
            Trace.LogEnter("PropertyControl", "AddProperty", "{0}", addToCollection);

            if (oAttr != null)
                addGridRow(oAttr, addToCollection);
        }


        /// <summary>
        ///   Adds the properties in the PropertyColl into the PropertyControl's grid<br/>
        /// </summary>
        /// <param name="collProperties">the properties collection</param>
        public void AddProperty(PropertyColl collProperties)
        {
            Trace.LogEnter("PropertyControl", "AddProperty");

            AddProperty(collProperties, true);
        }

        private void AddProperty(PropertyColl collProperties, bool addToCollection)
        {
            Trace.LogEnter("PropertyControl", "AddProperty", "{0}", addToCollection);

            // A null or empty collection changes nothing. BeginUpdate and EndUpdate batch the
            // painting for the whole loop.
            if (collProperties != null && collProperties.Count > 0)
            {
                gri.BeginUpdate();
                foreach (Property attr in collProperties)
                {
                    if (attr != null)
                        AddProperty(attr, addToCollection);
                }
                gri.EndUpdate();
            }
        }

        /// <summary>
        ///   Selects the HIGHLIGHTED property with the unique ID provided. Any previously
        ///     SELECTED (not highlighted) rows are deseleced.
        /// </summary>
        /// <param name="sPropertyID">The unique id of the property.</param>
        /// <returns>The select UltraGridRow.</returns>
        public UltraGridRow SelectPropertyRow(string sPropertyID)
        {
            Trace.LogEnter("PropertyControl", "SelectPropertyRow", "{0}", sPropertyID);

            // Find the row in the grid associated with the current Property
            int iRowIndex = getRowIndexForPropertyUniqueID(sPropertyID);
            if (iRowIndex != -1)
            {
                // Select the item LAST in the for the Value cell
                gri.Rows[iRowIndex].Activate();

                return gri.Rows[iRowIndex];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        ///   Selects an editable property in the Grid and sets it to edit mode.
        ///   For some types the property is set to edit mode instantly, for others
        ///     it is just Highlighted and the user has to press ENTER.
        /// </summary>
        /// <param name="sPropertyID">The unique id of the property.</param>
        public void EditProperty(string sPropertyID)
        {
            Trace.LogEnter("PropertyControl", "EditProperty", "{0}", sPropertyID);

            // Find the row in the grid associated with the current Property
            int iRowIndex = getRowIndexForPropertyUniqueID(sPropertyID);
            if (iRowIndex != -1)
            {
                // The row index is used as a collection index.
                Property oAttr = this.m_collProperties[iRowIndex];

                // Only editable rows can be selected
                if (oAttr.Editable)
                {
                    putValueCellToEditMode(iRowIndex, oAttr);
                }
            }
        }

        /// <summary>
        ///   Selects the first required and empty Property
        ///     (Required flag set and Value is still empty) in the PropertyControl's
        ///     grid and focuses the Value cell.
        /// </summary>
        public void SelectFirstEmptyRequiredProperty()
        {
            Trace.LogEnter("PropertyControl", "SelectFirstEmptyRequiredProperty");

            // Nothing happens when there are no properties or none qualifies.
            if (m_collProperties == null || m_collProperties.Count == 0)
                return;

            string sValue = null;
            Property oAttr = null;

            // Find the first editable and REQUIRED property with no value and set it to be selected
            for (int iIndex = 0; iIndex < m_collProperties.Count; iIndex++)
            {
                oAttr = m_collProperties[iIndex];

                if (oAttr.Editable && oAttr.Required)
                {
                    sValue = getPropertyTextualValue(oAttr);

                    // For Date types an empty value is rendered as null, so both checks are
                    // needed.
                    if (sValue == string.Empty || sValue == null)
                    {
                        this.putValueCellToEditMode(iIndex, oAttr);
                        return;
                    }
                }
            }
        }


        /// <summary>
        ///   Selects the first editable property in the PropertyControl's grid and
        ///     focuses the Value cell.<br/>
        ///   If the property is displaying an editor or is an enum editor

        /// </summary>
        public void SelectFirstEditableProperty()
        {
            Trace.LogEnter("PropertyControl", "SelectFirstEditableProperty");

            if (m_collProperties == null || m_collProperties.Count == 0)
                return;

            // select the first editable property. If the current selection is empty,
            // select the first MISSING item.

            int iRowNew = -1;
            Property oAttr;
            String sValueMissing = CommonStrings.PROP_MISSING_ITEM;

            // Find the first editable property with no value and set it to be selected
            for (int iIndex = 0; iIndex < m_collProperties.Count; iIndex++)
            {
                oAttr = m_collProperties[iIndex];

                // A row showing the missing-item text takes priority and ends the search.
                // Otherwise the first editable row is used.
                if (sValueMissing == getPropertyTextualValue(oAttr))
                {
                    iRowNew = iIndex;
                    break;
                }

                if ((iRowNew == -1) && oAttr.Editable)
                {
                    iRowNew = iIndex;
                }
            }

            // show property rows that has the missing property value
            if (iRowNew != -1)
            {
                this.putValueCellToEditMode(iRowNew, m_collProperties[iRowNew]);
            }
        }


        /// <summary>
        ///   Check if all the required properties are valid.
        /// </summary>
        public bool ValidateRequiredProperties()
        {
            Trace.LogEnter("PropertyControl", "ValidateRequiredProperties");

            return (PropertyControlHelperFunctions.validateAllRequiredAttributes(m_collProperties));
        }

        /// <summary>
        ///   Removes a property in the PropertyControl grid, from the specified index and also the property object
        ///     to which the property is referring to
        /// </summary>
        /// <param name="sPropertyID">The unique Property id referring to the Property and row</param>
        public void DeletePropertyRow(string sPropertyID)
        {
            Trace.LogEnter("PropertyControl", "DeletePropertyRow", "{0}", sPropertyID);

            // Find the row in the grid associated with the current Property
            int iRowIndex = getRowIndexForPropertyUniqueID(sPropertyID);
            if (iRowIndex != -1)
            {
                // Remove the property from the grid
                this.gri.Rows[iRowIndex].Delete();

                // Remove the property from the Properties list
                m_collProperties.RemoveAt(iRowIndex);
            }
        }

        /// <summary>
        ///   Deletes the currently selected property from the PropertyControl.
        /// </summary>
        public void DeleteSelectedPropertyRow()
        {
            Trace.LogEnter("PropertyControl", "DeleteSelectedPropertyRow");

            // If found the current row in the grid
            if (gri.ActiveRow != null)
                // Delete it from the Property control
                DeletePropertyRow(m_collProperties[gri.ActiveRow.Index].UniqueID);
        }


        /// <summary>
        ///   Clears all rows of the Property grid at once with no events raised
        /// </summary>
        public void Clear()
        {
            Trace.LogEnter("PropertyControl", "Clear");

            clearSelection(gri);
            DeSelectActiveItem();
            m_dtGridSource.Rows.Clear();
            m_dtGridSource.AcceptChanges();

            if (m_collProperties != null)
                m_collProperties.Clear();

            gri.Refresh();
        }


        /// <summary>
        ///   Sets the Editable flag on the property with the given unique id
        /// </summary>
        /// <param name="sPropertyID">the given unique id</param>
        /// <param name="bNewEditable">the to be assigned the Editable flag</param>
        public void SetPropertyEditable(string sPropertyID, bool bNewEditable)
        {
            Trace.LogEnter("PropertyControl", "SetPropertyEditable", "{0}, {1}",
                sPropertyID, bNewEditable);

            if (getRowIndexForPropertyUniqueID(sPropertyID) > -1)
            {
                if (m_collProperties[sPropertyID].Editable != bNewEditable)
                {
                    m_collProperties[sPropertyID].Editable = bNewEditable;
                    applyCellSettings(getRowIndexForPropertyUniqueID(sPropertyID), m_collProperties[sPropertyID]);
                }
            }
        }

        /// <summary>
        ///   Sets the textual value on a property with the given unique id
        /// </summary>
        /// <param name="sPropertyID">
        ///   the given unique id of the property
        /// </param>
        /// <param name="sNewValue">
        ///   the value to be set on the property
        /// </param>
        public void SetPropertyValue(string sPropertyID, string sNewValue)
        {
            Trace.LogEnter("PropertyControl", "SetPropertyValue", "{0}, {1}",
                sPropertyID, sNewValue);

            setPropertyValueWithEvent(sPropertyID, sNewValue, false);
        }


        /// <summary>
        ///   Sets the textual value on a property with the given unique id and allows suppression of the
        ///   propertychanged event
        /// </summary>
        /// <param name="sPropertyID">The given unique id of the property.</param>
        /// <param name="sNewValue">The new value.</param>
        /// <param name="bFireChangeEvent">
        ///   if set to <c>true</c> The propertychanged event will be fired (after change).
        /// </param>
        public void SetPropertyValue(string sPropertyID, string sNewValue, bool bFireChangeEvent)
        {
            Trace.LogEnter("PropertyControl", "SetPropertyValue", "{0}, {1}, {2}",
                sPropertyID, sNewValue, bFireChangeEvent);

            setPropertyValueWithEvent(sPropertyID, sNewValue, bFireChangeEvent);
        }


        /// <summary>
        ///   Sets the textual value on a property with the given unique id and allows suppression of the
        ///   propertychanged event
        /// </summary>
        /// <param name="sPropertyID">The given unique id of the property.</param>
        /// <param name="sNewValue">The new value.</param>
        /// <param name="bFireChangeEvent">
        ///   if set to <c>true</c> [b fire change event].
        /// </param>
        protected void setPropertyValueWithEvent(string sPropertyID, string sNewValue, bool bFireChangeEvent)
        {
            Trace.LogEnter("PropertyControl", "setPropertyValueWithEvent", "{0}, {1}, {2}",
                sPropertyID, sNewValue, bFireChangeEvent);

            int iRowIndex = getRowIndexForPropertyUniqueID(sPropertyID);
            if (iRowIndex > -1)
            {
                // An equal value causes no grid update and no event.
                if (m_collProperties[sPropertyID].Value != sNewValue)
                {
                    this.m_collProperties[sPropertyID].Value = sNewValue;

                    //  value of display value is a readable value of the property.
                    this.m_dtGridSource[iRowIndex].VALUE = getPropertyTextualValue(this.m_collProperties[sPropertyID]);

                    // for the folder path property, also update the displayed resolved path
                    DSSYSSETT.FOLDERSDataTable dtFolders = new DSSYSSETT().FOLDERS;
                    // Only a property whose ID matches the folders table PATH column name, case
                    // and surrounding spaces ignored, has a companion row "RESOLVED_" plus that ID
                    // showing the resolved path.
                    if (dtFolders != null && sPropertyID.Trim().ToLower() == dtFolders.PATHColumn.ColumnName.Trim().ToLower())
                    {
                        int iRowIndexResolvedPath = getRowIndexForPropertyUniqueID("RESOLVED_" + sPropertyID);
                        if (iRowIndexResolvedPath >= 0)
                        { 
                            this.m_dtGridSource[iRowIndexResolvedPath].VALUE = DirectoryHelper.resolvePath(sNewValue);
                        }
                    }

                    this.gri.Rows[iRowIndex].Refresh(RefreshRow.RefreshDisplay);

                    // Generate the event to say the value has been changed
                    if (bFireChangeEvent)
                        OnPropertyChanged(this.m_collProperties[sPropertyID]);
                }
            }
        }


        /// <summary>
        ///   Sets the Required flag on the property with the given unique id
        /// </summary>
        /// <param name="sPropertyID">the given unique id</param>
        /// <param name="bNewRequired">
        ///   the to be assigned Required flag
        /// </param>
        public void SetPropertyRequired(string sPropertyID, bool bNewRequired)
        {
            Trace.LogEnter("PropertyControl", "SetPropertyRequired", "{0}, {1}",
                sPropertyID, bNewRequired);

            int iRowIndex = getRowIndexForPropertyUniqueID(sPropertyID);
            if (iRowIndex > -1)
            {
                if (m_collProperties[sPropertyID].Required != bNewRequired)
                {
                    m_collProperties[sPropertyID].Required = bNewRequired;
                    applyCellSettings(getRowIndexForPropertyUniqueID(sPropertyID), m_collProperties[sPropertyID]);

                    // The REQUIRED column is written directly because applyCellSettings only sets
                    // the marker and never removes it.
                    m_dtGridSource[iRowIndex].REQUIRED = bNewRequired ? "!" : "";
                    gri.Rows[iRowIndex].Refresh(RefreshRow.RefreshDisplay);
                }
            }
        }


        /// <summary>
        ///   Sets the checked value on a property with the given unique id
        /// </summary>
        /// <param name="sPropertyID">the given unique id</param>
        /// <param name="bNewChecked">
        ///   the to be set checked value
        /// </param>
        public void SetPropertyChecked(string sPropertyID, bool bNewChecked)
        {
            Trace.LogEnter("PropertyControl", "SetPropertyChecked", "{0}, {1}",
                sPropertyID, bNewChecked);

            int iRowIndex = getRowIndexForPropertyUniqueID(sPropertyID);
            if (iRowIndex > -1)
            {
                Console.WriteLine(iRowIndex.ToString());
                // Update the properties list
                m_collProperties[sPropertyID].Checked = bNewChecked;
                applyCellSettings(getRowIndexForPropertyUniqueID(sPropertyID), m_collProperties[sPropertyID]);

                // Update the row in the grid
                m_dtGridSource[iRowIndex].CHECKED = bNewChecked;
                // ReloadData is used here so that the check box cell picks up the new CHECKED
                // value from the data table.
                gri.Rows[iRowIndex].Refresh(RefreshRow.ReloadData);
            }
        }


        /// <summary>
        ///   Changes the type of the given property into the given type
        /// </summary>
        /// <param name="sPropertyID">the given property's unique id</param>
        /// <param name="newType">
        ///   the new property Type
        /// </param>
        public void SetPropertyType(string sPropertyID, enBasicTypes newType)
        {
            Trace.LogEnter("PropertyControl", "SetPropertyType", "{0}", sPropertyID);

            // Find the attribute and update its type
            int iRowIndex = getRowIndexForPropertyUniqueID(sPropertyID);
            if (iRowIndex > -1)
            {
                Property oAttr = m_collProperties[sPropertyID];

                oAttr.Type = newType;

                // And the look of the cell...
                applyCellSettings(iRowIndex, oAttr);
            }
        }


        /// <summary>
        ///   Sets an enum value collection on a property with the given unique id.<br/>
        ///   The selected enum lwill be set to the given key
        /// </summary>
        /// <param name="sPropertyID">
        ///   the unique id of the enum property
        /// </param>
        /// <param name="newEnumValueColl">
        ///   the new enum collection
        /// </param>
        /// <param name="newSelectedIDList">
        ///   The list of selected IDs for multi select, or the list with only one element for single select.
        /// </param>
        public void SetPropertyEnumValues(string sPropertyID, EnumValueCollection newEnumValueColl, IdList newSelectedIDList)
        {
            Trace.LogEnter("PropertyControl", "SetPropertyEnumValues", "{0}", sPropertyID);

            Property oAttr = m_collProperties[sPropertyID];
            // Non-enum properties are left unchanged. The shown text is replaced only when the
            // rendered text actually differs.
            if (Property.IsPropertyAnEnum(oAttr))
            {
                // store to see if update required
                string sCurrentTextValue = getCommonEnumTextualValue(oAttr);

                // update selected enum items
                oAttr.EnumValues = newEnumValueColl;
                oAttr.SetSelectedEnumItems(newSelectedIDList);

                // display the new textual value of the selected ids in the ui.
                string sNewTextValue = getCommonEnumTextualValue(oAttr);
                // Comparing the rendered text before and after avoids rewriting the grid row when
                // the new list gives the same text.
                if (sCurrentTextValue != sNewTextValue)
                {
                    int index = getRowIndexForPropertyUniqueID(sPropertyID);
                    this.m_dtGridSource[index].VALUE = sNewTextValue;
                }
            }
        }

        /// <summary>
        ///   Sets a new textual value on the given enum item of a property with the given unique ID
        /// </summary>
        /// <param name="sPropertyID">
        ///   the unique id of the enem item's parent property
        /// </param>
        /// <param name="oID">
        ///   the key of the item
        /// </param>
        /// <param name="sNewText">
        ///   the new text of the enum item
        /// </param>
        public void SetPropertyEnumItemText(string sPropertyID, ExecId oID, string sNewText)
        {
            Trace.LogEnter("PropertyControl", "SetPropertyEnumItemText", "{0}, {1}",
                sPropertyID, sNewText);

            int iRowIndex = getRowIndexForPropertyUniqueID(sPropertyID);
            if (iRowIndex > -1)
            {
                Property oAttr = m_collProperties[sPropertyID];
                if (Property.IsPropertyAnEnum(oAttr))
                {
                    EnumValue oEnumValue = oAttr.EnumValues.GetItemToValue(oID);

                    // store to see if update required
                    string sCurrentTextValue = getCommonEnumTextualValue(oAttr);

                    // update txt of selected items.
                    if (oEnumValue != null)
                    {
                        oEnumValue.Text = sNewText;
                    }

                    // get clear view of selected enum text values of property.
                    string sNewTextValue = getCommonEnumTextualValue(oAttr);

                    // update the ui if changed.
                    if (sCurrentTextValue != sNewTextValue)
                    {
                        this.m_dtGridSource[iRowIndex].VALUE = sNewTextValue;
                    }
                }
            }
        }

        /// <summary>
        ///   Sets a new textual value on the given enum item of a property with the given unique ID
        /// </summary>
        /// <param name="sPropertyID">
        ///   the unique id of the enem item's parent property
        /// </param>
        /// <param name="iID">
        ///   the key of the item
        /// </param>
        /// <param name="sNewText">
        ///   the new text of the enum item
        /// </param>
        public void SetPropertyEnumItemText(string sPropertyID, int iID, string sNewText)
        {
            Trace.LogEnter("PropertyControl", "SetPropertyEnumItemText", "{0}, {1}, {2}",
                sPropertyID, iID, sNewText);

            SetPropertyEnumItemText(sPropertyID, new ExecId(iID), sNewText);
        }

        /// <summary>
        ///   Sets a new textual value on a the given enum item of a property with the given unique id.<br/>
        /// </summary>
        /// <param name="sPropertyID">
        ///   The unique id of the enem item's parent property
        /// </param>
        /// <param name="oNewTextItem">The EnumValue to update</param>
        public void SetPropertyEnumItemText(string sPropertyID, EnumValue oNewTextItem)
        {
            Trace.LogEnter("PropertyControl", "SetPropertyEnumItemText", "{0}",
                sPropertyID);

            SetPropertyEnumItemText(sPropertyID, oNewTextItem.Value, oNewTextItem.Text);
        }


        /// <summary>
        ///   Returns a copy of the property of the active row, or null if no row is active
        /// </summary>
        [Browsable(false)]
        public Property SelectedProperty
        {
            get
            {
                if (gri.ActiveRow == null)
                    return null;

                int iRowIndex = gri.ActiveRow.Index;
                // The active row index is used as a collection index.
                if (iRowIndex != -1)
                    return m_collProperties[iRowIndex].Clone();

                return null;
            }
        }


        #endregion

        #region ProtectedMethods

        /// <summary>
        ///   Raises appropriate events when clicking a file browse already set<br/>
        /// </summary>
        /// <param name="e">
        ///   The <see cref="FilePropertyViewEventArgs" /> instance containing information about the property to be displayed
        /// </param>
        protected virtual void OnBeforeFilePropertyView(FilePropertyViewEventArgs e)
        {
            Trace.LogEnter("PropertyControl", "OnBeforeFilePropertyView");

            // An empty value is neither viewed nor reported, and BeforeFilePropertyView is not
            // raised.
            if (e.ViewedProperty.Value == string.Empty) //we cannot browse empty value.
                return;

            // Tag a leading event so developers can subscribe to it and replace the
            //   base behaviour with custom behaviour
            if (BeforeFilePropertyView != null)
                BeforeFilePropertyView(this, e);

            // A handler can set Cancel to stop the built-in viewer, and AfterFilePropertyView is
            // then skipped as well.
            if (e.Cancel == false)
            {
                OpenFileHelper.showFile(e.ViewedProperty.Value, true, false);

                OnAfterFilePropertyView(e);
            }
        }

        /// <summary>
        ///   Raises an event after file preview
        /// </summary>
        /// <param name="e">
        ///   The <see cref="FilePropertyViewEventArgs" /> instance containing information about the property to be displayed
        /// </param>
        protected virtual void OnAfterFilePropertyView(FilePropertyViewEventArgs e)
        {
            Trace.LogEnter("PropertyControl", "OnAfterFilePropertyView");

            // Tag a trailing event so developers can subscribe to it and replace the
            //   base behaviour with custom behaviour
            if (AfterFilePropertyView != null)
                AfterFilePropertyView(this, e);
        }

        /// <summary>
        ///   Invokes BeforeFilePropertyBrowse Event or performs base action when the user clicks
        ///     in the ValueCell and his mouse is over the knob.
        /// </summary>
        /// <param name="e">
        ///   The <see cref="FilePropertyViewEventArgs" /> instance containing information about the file in the property to be browsed
        /// </param>
        /// <param name="cellValue">
        ///   the UltraGridCell the user clicked on and triggered opening the file
        /// </param>
        protected virtual void OnBeforeFilePropertyBrowse(FilePropertyViewEventArgs e, UltraGridCell cellValue)
        {
            Trace.LogEnter("PropertyControl", "OnBeforeFilePropertyBrowse");

            if (BeforeFilePropertyBrowse != null)
            {
                BeforeFilePropertyBrowse(this, e);
                // A value the handler puts in NewValue is written to the cell right away, even if
                // the handler also cancels the built-in dialog.
                if (!string.IsNullOrEmpty(e.NewValue))
                {
                    cellValue.Value = e.NewValue;
                }

            }

            if (e.Cancel == false)
            {
                // Set the file picker
                OpenFileDialog ofGenericFileBrowse = new OpenFileDialog();

                // For a network file, starting folder should be set to "My Documents"
                ofGenericFileBrowse.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                ofGenericFileBrowse.FileOk += new CancelEventHandler(OnFileDialogOKButtonClick);
                ofGenericFileBrowse.RestoreDirectory = true;
                // The flag starts as "canceled" and only the FileOk handler clears it. Closing the
                // dialog in any other way therefore leaves it set and skips the value update.
                m_bIsFileOpenDialogCanceled = true;

                // Open Filter can only accept file extension (i.e. ".doc") OR Windows description
                // (i.e. "Document Files") BUT NOT BOTH
                // If allow any files, make sure Filter is not set
                string sFileFilter = CommonStrings.FILE_FILTER_ALL_FILES;
                // An empty filter on the property falls back to the all-files filter.
                if (e.ViewedProperty.FileBrowseFilter != string.Empty)
                    sFileFilter = e.ViewedProperty.FileBrowseFilter;

                try
                {
                    // An invalid filter string makes the Filter setter throw. The dialog then
                    // opens with its default filter.
                    ofGenericFileBrowse.Filter = sFileFilter;
                }
                catch (Exception /*ex*/)
                {
                }

                ofGenericFileBrowse.ShowDialog(this.FindForm());
                if (!m_bIsFileOpenDialogCanceled)
                {
                    // Checks if the selected file can be opened
                    try
                    {
                        // The file is opened once and closed at once, only to confirm it can be
                        // read before it is accepted.
                        Stream file = ofGenericFileBrowse.OpenFile();
                        file.Close();
                    }
                    catch (Exception ex)
                    {
                        String sMessage = string.Format(CommonStrings.ERROR_GENERIC_OPENING_FILE,
                            ofGenericFileBrowse.FileName, ex.Message);

                        MessageBox.Show(this.FindForm(), sMessage,
                            CommonStrings.TITLE_ERROR_OPENING_FILE,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // When the file cannot be opened, the cell keeps its old value and no
                        // after event is raised.
                        return;
                    }

                    // Set new value and invoke on after event
                    e.NewValue = ofGenericFileBrowse.FileName;
                    OnAfterFilePropertyBrowse(e);

                    // The after handler may change NewValue or cancel the assignment.
                    if (e.Cancel == false)
                    {
                        cellValue.Value = e.NewValue;
                    }
                }
            }
        }

        /// <summary>
        ///   Invokes BeforeDirProperyBrowse Event or performs base action when the user clicks
        ///     in the ValueCell and his mouse is over the knob.
        /// </summary>
        /// <param name="e">
        ///   The <see cref="FilePropertyViewEventArgs" /> instance containing information about the directory in the property to be browsed
        /// </param>
        /// <param name="cellValue">
        ///   the UltraGridCell the user clicked on and triggered opening the file
        /// </param>
        protected virtual void OnBeforeDirPropertyBrowse(FilePropertyViewEventArgs e, UltraGridCell cellValue)
        {
            Trace.LogEnter("PropertyControl", "OnBeforeDirPropertyBrowse");

            if (BeforeDirectoryPropertyBrowse != null)
            {
                BeforeDirectoryPropertyBrowse(this, e);
                if (!string.IsNullOrEmpty(e.NewValue))
                {
                    cellValue.Value = e.NewValue;
                }
            }

            if (e.Cancel == false)
            {
                // Set the file picker
                FolderSelectDialog ofGenericDirBrowse = new FolderSelectDialog();

                // Check if current value is actual
                string value = e.ViewedProperty.Value;
                // A folder that does not exist, or does not answer in time, is not used as the
                // start folder, and the dialog opens with an empty initial directory.
                if (!DirectoryHelper.directoryExistsWithTimeout(value))
                {
                    value = string.Empty;
                }

                ofGenericDirBrowse.InitialDirectory = value;

                if (ofGenericDirBrowse.ShowDialog(this.FindForm()))
                {
                    e.NewValue = ofGenericDirBrowse.SelectedPath;
                    OnAfterDirectoryPropertyBrowse(e);

                    // The after handler may change NewValue or cancel the assignment, just as for
                    // files.
                    if (e.Cancel == false)
                    {
                        cellValue.Value = e.NewValue;
                    }
                }
            }
        }

        /// <summary>
        ///   Basic OnOpen event handler
        ///   If OK, OnFileProperty Browse will be called
        /// </summary>
        /// <param name="sender">
        ///   Sender of the event
        /// </param>
        /// <param name="e"></param>
        private void OnFileDialogOKButtonClick(object sender, CancelEventArgs e)
        {
            Trace.LogEnter("PropertyControl", "OnFileDialogOKButtonClick");
            // FileOk fires only when the user confirms a file, so this is the one place where a
            // browse counts as accepted.
            m_bIsFileOpenDialogCanceled = false;
        }

        /// <summary>
        ///   Raises an event after browsing has been done
        /// </summary>
        /// <param name="e">
        ///   The <see cref="FilePropertyViewEventArgs" /> instance containing information about the file in the property to be browsed
        /// </param>
        protected virtual void OnAfterFilePropertyBrowse(FilePropertyViewEventArgs e)
        {
            Trace.LogEnter("PropertyControl", "OnAfterFilePropertyBrowse");

            // Tag a trailing event so developers can subscribe to it and replace the
            //   base behaviour with custom behaviour

            if (AfterFilePropertyBrowse != null)
                AfterFilePropertyBrowse(this, e);
        }

        /// <summary>
        ///   Raises an after directory browsing event has been done
        /// </summary>
        /// <param name="e">
        ///   The <see cref="FilePropertyViewEventArgs" /> instance containing information about the directory in the property to be browsed
        /// </param>
        protected virtual void OnAfterDirectoryPropertyBrowse(FilePropertyViewEventArgs e)
        {
            Trace.LogEnter("PropertyControl", "OnAfterDirectoryPropertyBrowse");

            // Tag a trailing event so developers can subscribe to it and replace the
            //   base behaviour with custom behaviour

            if (AfterDirectoryPropertyBrowse != null)
                AfterDirectoryPropertyBrowse(this, e);
        }

        /// <summary>
        ///   Called when the GenericFileContextMenu context menu's View File item is clicked
        /// </summary>
        protected virtual void OnGenericFileContextMenuViewFile(UltraGridCell buttonCell)
        {
            Trace.LogEnter("PropertyControl", "OnGenericFileContextMenuViewFile");

            int iRowIndex = buttonCell.Row.Index;
            string sFilename = m_collProperties[buttonCell.Row.Index].Value;
            FilePropertyViewEventArgs e = new FilePropertyViewEventArgs(false, m_collProperties[iRowIndex], sFilename);

            OnBeforeFilePropertyView(e);
        }

        /// <summary>
        ///   Called when the GenericDirContextMenu context menu's Browse Directory item is clicked
        /// </summary>
        protected virtual void OnGenericDirContextMenuBrowseDir(UltraGridCell buttonCell)
        {
            Trace.LogEnter("PropertyControl", "OnGenericDirContextMenuBrowseDir");

            int iRowIndex = buttonCell.Row.Index;
            string sFilename = m_collProperties[iRowIndex].Value;
            FilePropertyViewEventArgs e = new FilePropertyViewEventArgs(false, m_collProperties[iRowIndex], sFilename);

            OnBeforeDirPropertyBrowse(e, buttonCell.Row.Cells[COL_VALUE]);
        }

        /// <summary>
        ///   Called when the GenericFileContextMenu context menu's Browse File item is clicked
        /// </summary>
        protected virtual void OnGenericFileContextMenuBrowseFile(UltraGridCell buttonCell)
        {
            Trace.LogEnter("PropertyControl", "OnGenericFileContextMenuBrowseFile");

            int iRowIndex = buttonCell.Row.Index;
            string sFilename = m_collProperties[iRowIndex].Value;
            FilePropertyViewEventArgs e = new FilePropertyViewEventArgs(false, m_collProperties[iRowIndex], sFilename);

            OnBeforeFilePropertyBrowse(e, buttonCell.Row.Cells[COL_VALUE]);
        }

        /// <summary>
        ///   Call this function if you wish to raise the PropertyChanging event from
        ///     a derived class.
        /// </summary>
        protected virtual void OnPropertyChanging()
        {
            Trace.LogEnter("PropertyControl", "OnPropertyChanging");

            if (PropertyChanging != null)
                PropertyChanging(this, EventArgs.Empty);
        }

        /// <summary>
        ///   Call this function if you wish to raise the PropertyChanged event from
        ///     a derived class.
        /// </summary>
        /// <param name="attribute">
        ///   The attribute which value was changed.
        /// </param>
        protected virtual void OnPropertyChanged(Property attribute)
        {
            // The delegate is copied to a local first, so a handler removed between the null check
            // and the call cannot cause a null call.
            var evenHandler = PropertyChanged;
            evenHandler?.Invoke(this, new ExecPropertyChangedEventArgs(attribute));
        }

        /// <summary>
        ///   Call this function if you wish to raise the PropertyEditingCanceled event
        ///     from a derived class.
        /// </summary>
        protected virtual void OnPropertyEditingCanceled()
        {
            Trace.LogEnter("PropertyControl", "OnPropertyEditingCanceled");

            if (PropertyEditingCanceled != null)
                PropertyEditingCanceled(this, EventArgs.Empty);
        }

        #endregion

        #region PrivateMethods

        #region EventProcessing

        private void PropertyControl_Load(object sender, EventArgs e)
        {
            Trace.LogEnter("PropertyControl", "PropertyControl_Load");

            // The table is emptied before rows are rebuilt from the stored collection.
            // addToCollection false keeps the properties from being added to the collection twice.
            this.m_dtGridSource.Rows.Clear();
            this.m_dtGridSource.AcceptChanges();

            this.AddProperty(this.m_collProperties, false);
        }

        private void gri_MouseDown(object sender, MouseEventArgs e)
        {
            Trace.LogEnter("PropertyControl", "gri_MouseDown");

            UIElement element = gri.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));
            if (element == null)
                return;

            UltraGridCell cell = this.getCellFromUIElement(element);
            if (cell == null)
                return;

            // only process clicks on the "extra actions button" column
            if (cell.Column.Index != COL_BUTTON)
                return;

            // Get the property for the cell
            Property attribute = m_collProperties[cell.Row.Index];

            // Read-only properties get no button action, except File properties marked
            // FileViewable, which still offer the View item.
            if (!attribute.Editable)
            {
                if (attribute.Type != enBasicTypes.FILE || !attribute.FileViewable)
                {
                    return;
                }
            }

            switch (attribute.Type)
            {
                case enBasicTypes.DIRECTORY:
                    this.displayGenericDirContextMenu(cell, attribute, this.PointToClient(Control.MousePosition));
                    break;

                case enBasicTypes.FILE:
                    // Display the file context menu
                    this.displayGenericFileContextMenu(cell, attribute, this.PointToClient(Control.MousePosition));
                    break;

                // Every type other than file and directory is handled by moving to the value cell
                // and opening its editor with the list dropped.
                default:
                    // Put the cell in edit mode
                    cell.Row.Cells[COL_VALUE].Selected = true;
                    cell.Row.Cells[COL_VALUE].Activate();
                    // The flag is read by gri_AfterEnterEditMode, which opens the value editor's
                    // list right after entering edit mode.
                    this.m_dropDownAfterEnteringEditMode = true;

                    gri.PerformAction(UltraGridAction.EnterEditMode);
                    break;
            }
        }

        private void gri_KeyDown(object sender, KeyEventArgs e)
        {
            Trace.LogEnter("PropertyControl", "gri_KeyDown");

            // Exit edit mode when escape pressed
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    if (this.gri.ActiveCell != null)
                    {
                        // The pending edit is discarded before leaving edit mode, so no
                        // AfterCellUpdate runs for it, and the host is told the edit was canceled.
                        this.gri.ActiveCell.CancelUpdate();
                        this.gri.PerformAction(UltraGridAction.ExitEditMode);
                        OnPropertyEditingCanceled();
                    }

                    break;

                case Keys.Return:
                case Keys.F2:
                    // Enter and F2 are marked handled so that the grid does not run its own
                    // navigation for them.
                    e.Handled = true;
                    if ((this.gri.ActiveCell == null) && (gri.ActiveRow != null))
                        this.gri.ActiveRow.Cells[COL_VALUE].Activate();

                    if (this.gri.ActiveCell != null && this.gri.ActiveCell.Column.Index == COL_VALUE) // value cell?
                    {
                        if (this.gri.ActiveCell.IsInEditMode)
                        {
                            // Enter leaves the editor and commits the value, while F2 in edit mode
                            // does nothing.
                            if (e.KeyCode == Keys.Return)
                            {
                                this.gri.PerformAction(UltraGridAction.ExitEditMode);
                            }
                        }
                        else
                        {
                            this.m_dropDownAfterEnteringEditMode = true;
                            this.gri.PerformAction(UltraGridAction.EnterEditMode);
                        }
                    }
                    break;

                case Keys.Tab:
                    // Tab does not move focus here. It only asks for the list to drop when the
                    // next value cell enters edit mode.
                    this.m_dropDownAfterEnteringEditMode = true;
                    break;
            }
        }

        private void gri_AfterEnterEditMode(object sender, EventArgs e)
        {
            Property attribute = m_collProperties[gri.ActiveRow.Index];

            // A drop-down is opened only when the edit was started by the button click, Enter, F2
            // or Tab. A plain cell click enters edit mode without dropping the list.
            if (this.gri.ActiveCell.Column.Index == COL_VALUE && this.m_dropDownAfterEnteringEditMode)
            {
                this.gri.ActiveCell.DroppedDown = true;
            }

            // The request is single use and is cleared whether or not a list was dropped.
            this.m_dropDownAfterEnteringEditMode = false;
        }

        private void gri_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            Trace.LogEnter("PropertyControl", "gri_BeforeEnterEditMode");

            // Cells that cannot be edited never open an editor, so any pending drop-down request
            // is dropped and not carried over to the next cell.
            if (this.gri.ActiveCell.Activation != Activation.AllowEdit)
            {
                this.m_dropDownAfterEnteringEditMode = false;
                return;
            }

            Property oldAttribute = m_collProperties[gri.ActiveRow.Index];

            switch (this.gri.ActiveCell.Column.Index)
            {
                case COL_VALUE:
                    // if property should be edited outside ui.
                    if (oldAttribute.SpecialEditing)
                    {
                        // Special editing replaces the in-grid editor. The edit mode is canceled
                        // and the host handles the property through PropertySpecialEditing.
                        this.doPropertySpecialEditing(oldAttribute, gri.ActiveRow.Index);
                        this.m_dropDownAfterEnteringEditMode = false;
                        e.Cancel = true;
                        return;
                    }

                    // set constraints
                    this.gri.ActiveCell.Column.MinValue = ((oldAttribute.Type == enBasicTypes.INTEGER) &&
                                                           (oldAttribute.Min != int.MinValue) &&
                                                           (!double.IsNaN(oldAttribute.Max)) &&
                                                           (!double.IsInfinity(oldAttribute.Max))
                        ? oldAttribute.Min
                        : (object) null);

                    this.gri.ActiveCell.Column.MaxValue = ((oldAttribute.Type == enBasicTypes.INTEGER) &&
                                                           (oldAttribute.Max != int.MaxValue) &&
                                                           (!double.IsNaN(oldAttribute.Max)) &&
                                                           (!double.IsInfinity(oldAttribute.Max))
                        ? oldAttribute.Max
                        : (object) null);

                    // set current time if property is a datetime
                    if (oldAttribute.Type == enBasicTypes.DATETIME ||
                        oldAttribute.Type == enBasicTypes.DATE)
                    {
                        // An empty date, or one that equals the stored form of DateTime.MinValue,
                        // is set to the current time before the editor opens. This already counts
                        // as a change, so PropertyChanged is raised before the user picks
                        // anything.
                        if (String.IsNullOrEmpty(oldAttribute.Value) ||
                            oldAttribute.Value == DateHelper.dateTimeToInnerString(DateTime.MinValue))
                        {
                            // set current ui date
                            oldAttribute.Value = DateHelper.dateTimeToInnerString(DateTime.Now);

                            // set current displayed textual value
                            this.m_dtGridSource[this.gri.ActiveRow.Index].VALUE =
                                this.getPropertyTextualValue(oldAttribute);

                            // notify observers that value has been changed.
                            OnPropertyChanged(oldAttribute.Clone());
                        }
                    }
                    break;

                case COL_CHECK:
                    // The check box column is editable in place, while every column other than
                    // value and check refuses edit mode.
                    e.Cancel = false;
                    break;

                default:
                    e.Cancel = true;
                    break;
            }
        }

        /// <summary>
        ///   Prevents the Grid from displaying a yes/no dialogue box when attempting
        ///     to delete a row.
        /// </summary>
        private void gri_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            Trace.LogEnter("PropertyControl", "gri_BeforeRowsDeleted");

            // Rows are deleted in code only, so the grid's built-in delete confirmation prompt is
            // turned off.
            e.DisplayPromptMsg = false;
        }

        /// <summary>
        ///   Raised before row/column is selected. Empty space around the rows and columns is
        ///     part of the band, not the header.
        /// </summary>
        private void gri_BeforeSelectChange(object sender, BeforeSelectChangeEventArgs e)
        {
            Trace.LogEnter("PropertyControl", "gri_BeforeSelectChange");

            // rows are never selected!
            // only cells
            if (e.Type == typeof(UltraGridRow))
            {
                e.Cancel = true;
            }
        }

        private void gri_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            // Turn tooltips off by default
            this.ttPropertyNames.SetToolTip(this.gri, String.Empty);

            // Only show tooltips if enabled
            if (!m_bIsToolTipEnabled)
                return;

            // Turn on the associated tool tip for the label
            UltraGridCell cell = this.getCellFromUIElement(e.Element);
            if (cell != null)
            {
                if (cell.Column.Index == COL_NAME)
                {
                    string sDescription = String.Empty;

                    // A row index of -1 is a header or template row with no property behind it, so
                    // it gets no description.
                    if (cell.Row.Index != -1)
                        sDescription = m_collProperties[cell.Row.Index].Description;

                    // if no description 
                    if (sDescription != String.Empty)
                    {
                        // The tooltip is switched off before new delays are assigned, so the new
                        // description shows with fresh timing.
                        this.ttPropertyNames.Active = false;

                        Point pop = System.Windows.Forms.Cursor.Position;
                        pop = this.gri.PointToClient(pop);

                        // The tip is set only if the pointer is still over the same element, so a
                        // name cell the pointer has already left shows no tip.
                        if (e.Element == gri.DisplayLayout.UIElement.ElementFromPoint(pop))
                        {
                            this.ttPropertyNames.InitialDelay = m_iToolTipInitialDelay;
                            this.ttPropertyNames.ReshowDelay = m_iToolTipReshowDelay;
                            this.ttPropertyNames.AutoPopDelay = m_iToolTipDisplayDelay;

                            this.ttPropertyNames.SetToolTip(this.gri, sDescription);
                            this.ttPropertyNames.Active = true;
                        }
                    }
                    else
                    {
                        this.ttPropertyNames.Active = false;
                    }
                }
            }
        }

        /// <summary>
        ///   Raised after the contents of the cell have been changed by the user
        /// </summary>
        private void gri_AfterCellUpdate(object sender, CellEventArgs e)
        {
            Trace.LogEnter("PropertyControl", "gri_AfterCellUpdate");

            // Act only on the Value column
            if (e.Cell.Column.Index != COL_VALUE)
                return;

            int indexRowSelected = e.Cell.Row.Index;

            Property oAttr = m_collProperties[indexRowSelected];
            DateTime dt;

            switch (oAttr.Type)
            {
                case enBasicTypes.BOOL:
                    break;

                case enBasicTypes.DATE:
                case enBasicTypes.DATETIME:
                    // Text that does not parse as a date leaves the property unchanged.
                    if (DateTime.TryParse(e.Cell.Value as string, out dt))
                    {
                        if (oAttr.FutureOnly)
                        {
                            // Can't set to past date
                            DateTime current = (oAttr.Type == enBasicTypes.DATETIME) ? DateTime.Now : DateTime.Now.Date;
                            // A past date only produces a warning. The value is still stored and
                            // reported.
                            if (dt < current)
                            {
                                // With FutureOnly, DateTime is compared to the current moment and
                                // Date only to today, so earlier today counts as the past only for
                                // DateTime.
                                MessageBox.Show(this, CommonStrings.WARNING_DATETIME_IS_PAST, CommonStrings.WARNING,
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }

                        // update
                        oAttr.Value = DateHelper.dateTimeToInnerString(dt);
                    }
                    break;

                case enBasicTypes.FILE:
                case enBasicTypes.DIRECTORY:
                case enBasicTypes.FLOAT:
                case enBasicTypes.INTEGER:
                    oAttr.Value = e.Cell.Value.ToString();
                    break;

                case enBasicTypes.ENUM:
                    // This is a multi-action assignment. It's required because 'int' can
                    //   be assigned by three methods and we can't determine at runtime
                    //   which is the correct assign method to use.
                    int val = (int) (e.Cell.ValueList.GetValue(
                        (e.Cell.ValueList.SelectedItemIndex)));
                    oAttr.Value = val.ToString();
                    break;

                case enBasicTypes.MULTIENUM:
                    UltraComboEditor multiComboEditor = e.Cell.EditorComponent as UltraComboEditor;
                    if (multiComboEditor != null)
                    {
                        int iValue = 0;
                        foreach (ValueListItem item in multiComboEditor.ValueList.CheckedItems)
                        {
                            // The stored value is the sum of the checked items' data values. For
                            // example, checking items 1 and 4 gives 5. This matches the bit test
                            // in CreateValueList only while each item value is a distinct bit.
                            iValue = iValue + (int) item.DataValue;
                        }
                        oAttr.Value = iValue.ToString();
                    }
                    break;

                case enBasicTypes.STRING:
                    oAttr.Value = e.Cell.Text;
                    break;
            }

            // Set the actual value
            m_dtGridSource[indexRowSelected].VALUE = (oAttr.Type != enBasicTypes.MULTIENUM) ?
                getPropertyTextualValue(oAttr) : (e.Cell.Value as string);

            // Listeners receive a copy, so changing the argument does not alter the control's
            // property.
            OnPropertyChanged(oAttr.Clone());
        }

        /// <summary>
        ///    Raised after the value of a cell in the UltraGrid has been changed.
        /// </summary>
        private void gri_CellChange(object sender, CellEventArgs e)
        {
            Trace.LogEnter("PropertyControl", "gri_CellChange");

            // Act only if the Checkbox cell is clicked
            if (e.Cell.Column.Index == COL_CHECK)
            {
                int iIndex = e.Cell.Row.Index;

                // Commit data to the grid
                gri.UpdateData();

                // Update the properties list with the new checked value
                m_collProperties[iIndex].Checked = m_dtGridSource[iIndex].CHECKED;
                // This passes the control's own instance, not a copy as the value edits do.
                OnPropertyChanged(m_collProperties[iIndex]);

                return;
            }

            if (e.Cell.Column.Index == COL_VALUE)
            {
                // PropertyChanging fires on every keystroke or selection in the value cell, before
                // the value is committed.
                OnPropertyChanging();
            }
        }

        /// <summary>
        ///   Prevents the Grid from Raising the CellDataError event to prevent cell values
        ///     being reset to NULL
        /// </summary>
        private void gri_CellDataError(object sender, CellDataErrorEventArgs e)
        {
            Trace.LogEnter("PropertyControl", "gri_CellDataError");

            // Prevent the cell from updating with new data that is in error.
            e.RaiseErrorEvent = false;

            // The value of the cell will be restored and the cell's text will
            //   change to reflect the original value when the cell exits edit mode.
            e.RestoreOriginalValue = true;

            // Exit edit mode by default
            e.StayInEditMode = false;
        }

        /// <summary>
        ///   Raised when a row is initialized or reinitialized, for example
        ///   having its data filled in. Sets the type of edit action that 
        ///   will occur when the value cell is edited.
        /// </summary>
        private void gri_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            Trace.LogEnter("PropertyControl", "gri_InitializeRow");

            Property oAttr = m_collProperties[e.Row.Index];
            // Editors and styles are assigned only on the first initialization of an editable row.
            // Re-initialization keeps whatever editor the row already has, and read-only rows keep
            // the plain text cell.
            if (!oAttr.Editable || e.ReInitialize)
                return;

            // process type of editor component
            switch (oAttr.Type)
            {
                case enBasicTypes.BOOL:
                    e.Row.Cells[COL_VALUE].Style = ColumnStyle.CheckBox;
                    break;
                case enBasicTypes.INTEGER:
                    // The non-negative styles reject negative input, whatever Min the property
                    // carries.
                    e.Row.Cells[COL_VALUE].Style = ColumnStyle.IntegerNonNegative;
                    break;
                case enBasicTypes.FLOAT:
                    e.Row.Cells[COL_VALUE].Style = ColumnStyle.DoubleNonNegative;
                    // A space is used as pad and prompt character so that the empty places of the
                    // masked double editor show as blanks.
                    e.Row.Cells[COL_VALUE].Column.PadChar = ' ';
                    e.Row.Cells[COL_VALUE].Column.PromptChar = ' ';
                    break;
                case enBasicTypes.STRING:
                    e.Row.Cells[COL_VALUE].Editor = this.CreateTextEditorWithMaxLength(oAttr.StringMaxLength,
                        oAttr.StringSimpleEdit);
                    if (oAttr.StringSimpleEdit != enStringEditTypes.Simple)
                    {
                        // For String properties with simple edit, the value list supplies the
                        // suggested entries. Only COMBO limits the input to the list.
                        e.Row.Cells[COL_VALUE].ValueList = CreateValueList(oAttr);

                        // If the string is a drop down
                        if (oAttr.StringSimpleEdit == enStringEditTypes.ReadOnlyList)
                        {
                            e.Row.Cells[COL_VALUE].Style = ColumnStyle.DropDownList;
                        }
                    }
                    break;
                case enBasicTypes.DATE:
                    e.Row.Cells[COL_VALUE].Style = ColumnStyle.Date;
                    break;
                case enBasicTypes.DATETIME:
                    e.Row.Cells[COL_VALUE].Style = ColumnStyle.DateTime;
                    break;
                case enBasicTypes.ENUM:
                    e.Row.Cells[COL_VALUE].ValueList = CreateValueList(oAttr);
                    e.Row.Cells[COL_VALUE].Style = ColumnStyle.DropDownList;
                    break;
                case enBasicTypes.MULTIENUM:
                    UltraComboEditor comboBoxEditor = new UltraComboEditor();
                    comboBoxEditor.CheckedListSettings.EditorValueSource = EditorWithComboValueSource.CheckedItems;
                    comboBoxEditor.CheckedListSettings.CheckBoxStyle = CheckStyle.CheckBox;
                    // The separator ";" joins the checked item texts in the cell, and
                    // gri_AfterCellUpdate shows that text unchanged.
                    comboBoxEditor.CheckedListSettings.ListSeparator = ";";
                    comboBoxEditor.ValueList = this.CreateValueList(oAttr);
                    e.Row.Cells[COL_VALUE].EditorComponent = comboBoxEditor;
                    break;
                case enBasicTypes.FILE:
                    break;
                case enBasicTypes.DIRECTORY:
                    break;
            }
        }

        /// <summary>
        ///   creates the TextEditor, depending given maximum length of text.
        /// </summary>
        /// <param name="maxLength">Indicating the maximum length of the text</param>
        /// <param name="stringSimpleEdit">will determine creating a simple <see cref="EditorWithText" /> or  an editable version of a <see cref="EditorWithCombo" /></param>
        /// <returns>The TextEditor instance depending of given parameter <paramref name="maxLength" />.</returns>
        private EmbeddableEditorBase CreateTextEditorWithMaxLength(int maxLength, enStringEditTypes stringSimpleEdit)
        {
            Infragistics.Win.UltraWinEditors.DefaultEditorOwner columnEditorOwner;

            columnEditorOwner = new Infragistics.Win.UltraWinEditors.DefaultEditorOwner(
                new Infragistics.Win.UltraWinEditors.DefaultEditorOwnerSettings());

            // The MaxLength setting limits typed text for both the plain text editor and the combo
            // editor.
            columnEditorOwner.Settings.MaxLength = maxLength;

            if (stringSimpleEdit == enStringEditTypes.Simple)
            {
                return new Infragistics.Win.EditorWithText(columnEditorOwner);
            }

            // exception for enStringEditTypes.EDIT - work around for adding current items to list
            // Infragistics is not supporting multiple items for EditorWithText
            return new Infragistics.Win.EditorWithCombo(columnEditorOwner);
        }

        /// <summary>
        ///   Creates a ValueList to be used by a combo editor.<br/>
        ///   Overload rum by enumerating an enum type.
        /// </summary>
        /// <param name="oAttr">The property to build the relating value list for</param>
        /// <returns>
        ///   The value list for the given property type/content wise
        /// </returns>
        private ValueList CreateValueList(Property oAttr)
        {
            Trace.LogEnter("PropertyControl", "CreateValueList");

            ValueList oValueList = new ValueList();

            oValueList.Appearance.ForeColor = StyleConstants.DefaultForeColor;

            oValueList.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;

            // For multi-select list box
            // In XML, this traintype for this property in TRAINTYPE.CHOICE attribute needs to 
            // set the value to Attribute_Value_Int.MULTI_TYPE
            int iTrainType = -1;
            // When the value does not parse, int.TryParse sets iTrainType to 0, not -1, so the
            // check below still runs and only items with ID 0 come out checked.
            int.TryParse(oAttr.Value, out iTrainType);

            foreach (EnumValue oEnumValue in oAttr.EnumValues)
            {
                ValueListItem oValueListItem = oValueList.ValueListItems.Add(oEnumValue.Value.Id, oEnumValue.Text);

                // For multi-select list box
                if (oAttr.Type == enBasicTypes.MULTIENUM && iTrainType != -1)
                {
                    // An item is checked when all of its bits are set in the stored value. For
                    // example, with value 5, items 1 and 4 are checked and item 2 is not. An item
                    // with ID 0 always matches.
                    if ((oEnumValue.Value.Id & iTrainType) == oEnumValue.Value.Id)
                    {
                        oValueListItem.CheckState = System.Windows.Forms.CheckState.Checked;
                    }
                }
            }

            return oValueList;
        }

        #endregion // EventProcessing

        /// <summary>
        ///   If a property with the given unique id as sPropertyID is part of this property control,
        ///   returns the row index where it is found
        /// </summary>
        /// <param name="sPropertyID">the id the property to search for</param>
        /// <returns>The found index of the Property, and if not found then -1 will be return</returns>
        protected internal int getRowIndexForPropertyUniqueID(string sPropertyID)
        {
            // The search is linear over the hidden ID column and compares the text exactly, case
            // included. If two rows share an ID, the first one wins. It returns -1 when the grid
            // is empty or the ID is absent.
            Trace.LogEnter("PropertyControl", "getRowIndexForPropertyUniqueID", "{0}", sPropertyID);

            // Find the row in the grid associated with the current Property
            if (gri.Rows.Count > 0)
            {
                for (int i = 0; i < gri.Rows.Count; i++)
                {
                    // if unique id's are the same...
                    if (gri.Rows[i].Cells[COL_ROW_ID].Text == sPropertyID)
                    {
                        return i;
                    }
                }
            }

            // unable to find desired property
            return -1;
        }

        /// <summary>
        ///   Writes some required code to the generated component in design mode
        /// </summary>
        private void afterInitializeComponent()
        {
            // This is an UltraWinGrid Control, not a real control, set it to be filled in the user control.
            gri.Dock = DockStyle.Fill;

            // The property control does not have a name - it should be generated by the owner on run time.
            gri.Text = string.Empty;

            // The UpdateMode property of the UltraGrid control determines if and when the grid automatically saves cell edits.
            // This value saves the cell change to the data source when the cell loses focus by having moved outside the cell.
            gri.UpdateMode = UpdateMode.OnCellChangeOrLostFocus;

            // Initilizes the datatable that will be used to store property control values
            initializeDataTable();

            // Create the data source that will populate the UltraGrid control.
            // the datasource is used for each 'cell' or 'item' in the view
            gri.DataSource = m_dtGridSource;

            // Tweak the UltraGrid to look like the original control.
            initializeGridAppearance();
        }

        /// <summary>
        ///   Instantiates the DataTable used by the UltraGrid that serves
        ///   as the basis for the PropertyControl and clears all the rows
        /// </summary>
        private void initializeDataTable()
        {
            Trace.LogEnter("PropertyControl", "initializeDataTable");

            // Create the datatable to act as the datasource for the UltraGrid
            if (m_dtGridSource == null)
                m_dtGridSource = new DSPROPCTL.PROPCTLDataTable();

            // Make sure it is empty
            m_dtGridSource.Clear();
        }

        /// <summary>
        ///   Tweaks the UltraGrid component to look like if it were the PropertyControl
        /// </summary>
        private void initializeGridAppearance()
        {
            Trace.LogEnter("PropertyControl", "initializeGridAppearance");

            BackColor = StyleConstants.DefaultWindowBackgroundColor;

            // Styles
            this.gri.UseAppStyling = true;
            this.gri.StyleLibraryName = StyleConstants.NEWSTYLESET;
            this.gri.StyleSetName = StyleConstants.ULTRAGRID;

            // Get the display layout object
            UltraGridLayout oLayout = this.gri.DisplayLayout;

            // Use the Classic view (not Outlook)
            oLayout.ViewStyle = ViewStyle.SingleBand;

            // Tweak the tab navigation to go from cell to cell and leave the control on the last cell.
            oLayout.TabNavigation = TabNavigation.NextControlOnLastCell;

            // Don't allow split rows and columns (as per original design)
            oLayout.MaxColScrollRegions = 1;
            oLayout.MaxRowScrollRegions = 1;

            // above, but for the Infragistics architecture
            oLayout.ScrollStyle = ScrollStyle.Immediate;
            oLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;

            // Setup the overrides similar to the original design
            UltraGridOverride oGridOverride = oLayout.Override;
            // Only single cells can be selected, and rows and columns cannot, which
            // gri_BeforeSelectChange enforces as well.
            oGridOverride.SelectTypeCell = SelectType.Single;
            oGridOverride.SelectTypeCol = SelectType.None;
            oGridOverride.SelectTypeRow = SelectType.None;

            // above, but for the Infragistics architecture
            oGridOverride.AllowColSwapping = AllowColSwapping.NotAllowed;
            oGridOverride.AllowColMoving = AllowColMoving.NotAllowed;

            oGridOverride.RowSelectors = DefaultableBoolean.False;
            // A transparent row border stops the grid from drawing its own focus border around
            // unfocused rows.
            oGridOverride.RowAppearance.BorderColor = Color.Transparent; // or other... removes default behaviour of Infragistics : selects transparent IF not focused.
            // A single click on a cell starts editing, and BeforeEnterEditMode then decides which
            // cells may really edit.
            oGridOverride.CellClickAction = CellClickAction.Edit;

            // Controls whether tips are displayed over mouse for certain mouse activities. For almost areas of the control!
            oGridOverride.TipStyleCell = TipStyle.Hide;
            oGridOverride.TipStyleScroll = TipStyle.Hide;
            oGridOverride.TipStyleRowConnector = TipStyle.Hide;

            // Force the columns to resize nicely? 
            if (m_bIsAutoColumnResizeEnabled)
                oLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

            // Setup the column defaults similar to the related scaling in the original design
            UltraGridBand oBand = oLayout.Bands[0];
            // Column setup runs only when the band has exactly GRID_COLUMN_COUNT columns, so a
            // changed table layout leaves the grid with default columns.
            if (oBand.Columns.Count == GRID_COLUMN_COUNT)
            {
                // Column 0 - Hidden column to store the Property unique ids
                UltraGridColumn oColumn = oBand.Columns[COL_ROW_ID];
                oColumn.Hidden = true;
                oColumn.Header.Caption = " ";
                oColumn.ProportionalResize = false;

                // Column 1 - The required attribute
                oColumn = oBand.Columns[COL_REQUIRED];
                oColumn.Header.Caption = " ";
                oColumn.CellActivation = Activation.NoEdit;
                oColumn.Width = 15;
                oColumn.LockedWidth = true;
                oColumn.CellAppearance.BackColor = DefaultColumnBackColor;
                oColumn.CellAppearance.TextHAlign = HAlign.Center;
                oColumn.CellAppearance.ForeColorDisabled = StyleConstants.DefaultForeColor;
                oColumn.ProportionalResize = false;

                // Column 2 - The attribute names
                oColumn = oBand.Columns[COL_NAME];
                oColumn.Header.Caption = this.m_sNameColumnHeaderText;
                oColumn.CellActivation = Activation.NoEdit;
                oColumn.CellAppearance.BackColor = DefaultColumnBackColor;
                oColumn.CellAppearance.BorderAlpha = Alpha.Transparent; // appearence border for property name is transparent.
                // Only the name and value columns take part in proportional resizing. The narrow
                // marker, check and button columns keep fixed widths.
                oColumn.ProportionalResize = true;
                oColumn.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;

                // Column 3 - The attribute values (textual)
                oColumn = oBand.Columns[COL_VALUE];
                oColumn.Header.Caption = m_sValueColumnHeaderText;
                oColumn.CellAppearance.ForeColor = StyleConstants.DefaultForeColor;
                oColumn.CellActivation = Activation.AllowEdit;
                oColumn.ProportionalResize = true;
                oColumn.NullText = string.Empty;

                // Column 4 - The attribute checked attribute value
                oColumn = oBand.Columns[COL_CHECK];
                oColumn.Header.Caption = this.m_sCheckBoxColumnHeaderText;
                oColumn.CellActivation = Activation.NoEdit;
                oColumn.Style = ColumnStyle.CheckBox;
                // The check box column's initial visibility follows CheckBoxColumnVisible.
                oColumn.Hidden = !m_bCheckBoxColumnVisible;
                oColumn.ProportionalResize = false;
                oColumn.LockedWidth = true;

                // Column 5 - The attribute extra actions cell
                // This button appears before the property value, opens other window and
                // updates its value.
                oColumn = oBand.Columns[COL_BUTTON];
                oColumn.Header.Caption = " ";
                oColumn.Width = 20;
                oColumn.LockedWidth = true;
                oColumn.CellActivation = Activation.NoEdit;
                oColumn.ProportionalResize = false;
            }
        }

        /// <summary>
        ///   Adds a row to the UltraGrid which renders a new property on the property control
        /// </summary>
        /// <param name="oAttr">
        ///   the given property to be displayed in the view
        /// </param>
        private void addGridRow(Property oAttr, bool addToCollection)
        {
            Trace.LogEnter("PropertyControl", "addGridRow", "{0}", addToCollection);

            if (m_collProperties == null)
                m_collProperties = new PropertyColl();

            // The control keeps its own copy of each property, so later changes by the caller to
            // oAttr are not seen here, and edits made here reach the caller only through events
            // and the cloning getters.
            if (addToCollection)
                m_collProperties.Add(oAttr.Clone());

            // Get the property value textually
            var sVal = getPropertyTextualValue(oAttr);

            // Add the row to the datasource (Infragistics does the rest)
            this.m_dtGridSource.AddPROPCTLRow(
                oAttr.UniqueID, // unique id
                string.Empty, // required/restricted
                oAttr.Name, // property name
                sVal, // property textual value
                oAttr.Checked, // checkbox
                string.Empty // button appears in value cell
            );

            // Get the absolute index of the row
            int iRowID = gri.Rows.Count - 1;

            // Give the row the correct style attributes (e.g. make it look readonly or required) 
            applyCellSettings(iRowID, oAttr);
        }

        /// <summary>
        ///   Translates a Property's value, which is usually just an Infragistics.Win.ValueListItem's
        ///     string ToString() value (int) into a Human readable textual value based on the
        ///     enum option list within the property.
        /// </summary>
        /// <param name="oAttr">
        ///   The Property to create the textual value from
        /// </param>
        /// <returns>
        ///   The textual value of a given Property's value
        /// </returns>
        private string getPropertyTextualValue(Property oAttr)
        {
            Trace.LogEnter("PropertyControl", "getPropertyTextualValue");

            // Date and DateTime properties with an empty value give null rather than an empty
            // string, so the grid's date editor shows a blank date instead of trying to parse "".
            string sTextValue = (oAttr.Type == enBasicTypes.DATETIME ||
                                 oAttr.Type == enBasicTypes.DATE)
                ? null
                : String.Empty;

            if (oAttr.Value != "")
            {
                // Act on the property type (mostly here for future expansion)
                switch (oAttr.Type)
                {
                    case enBasicTypes.DATETIME:
                        sTextValue = getDateTimeTextualValue(oAttr);
                        break;

                    case enBasicTypes.DATE:
                        sTextValue = getDateTextualValue(oAttr);
                        break;

                    case enBasicTypes.ENUM:
                        sTextValue = getEnumTextualValue(oAttr);
                        break;

                    case enBasicTypes.MULTIENUM:
                        sTextValue = EnumHelper.createMultiEnumTextList(oAttr.EnumValues, oAttr.SelectedEnumIDs);
                        break;

                    default:
                        sTextValue = oAttr.Value;
                        break;
                }
            }

            return sTextValue;
        }


        /// <summary>
        ///   creates an enum representation for oen of the common model enums.
        /// </summary>
        /// <param name="oAttr">The model enum property</param>
        /// <returns>String representating the enum(s) values found in property oAttr.</returns>
        private string getCommonEnumTextualValue(Property oAttr)
        {
            Trace.LogEnter("PropertyControl", "getCommonEnumTextualValue");

            switch (oAttr.Type)
            {
                case enBasicTypes.ENUM:
                    return getEnumTextualValue(oAttr);

                case enBasicTypes.MULTIENUM:

                    return getMultiEnumTextualValue(oAttr);

                default:
                    return @"";
            }
        }

        /// <summary>
        ///   creates an enum representation for a multi enum property.
        /// </summary>
        /// <param name="oAttr">The model enum property</param>
        /// <returns>String representating the enum(s) values found in property oAttr.</returns>
        private string getMultiEnumTextualValue(Property oAttr)
        {
            Trace.LogEnter("PropertyControl", "getMultiEnumTextualValue");

            string sTextValue = @"";

            if (oAttr.SelectedEnumIDs.Count > 0)
            {
                sTextValue = EnumHelper.createMultiEnumTextList(oAttr.EnumValues, oAttr.SelectedEnumIDs);
            }

            return sTextValue;
        }

        /// <summary>
        ///   creates an enum representation for a single enum property.
        /// </summary>
        /// <param name="oAttr">The model enum property</param>
        /// <returns>String representating the single enum value found in property oAttr.</returns>
        private string getEnumTextualValue(Property oAttr)
        {
            Trace.LogEnter("PropertyControl", "getEnumTextualValue");

            // get list of perhaps selected ids
            string sTextValue = @"";
            IdList selectedEnumIDs = oAttr.SelectedEnumIDs;

            // check if editable enum field without values.
            if (oAttr.EditableEnum)
            {
                // condition that didn't usually occur - but viewer is older then
                // properties. 
                if (selectedEnumIDs.Count > 0)
                {
                    sTextValue = oAttr.EnumValues.GetTextToValue(selectedEnumIDs[0]);
                }
                else
                {
                    string sPropValue = oAttr.Value;
                    // An editable enum with no selected ID stores free text wrapped in double
                    // quotes, the same form as S_EDITED_COMBO_ITEM_STRING_FORMAT. For example, the
                    // stored value "\"abc\"" is shown as abc. A value without both quotes shows as
                    // empty.
                    if (sPropValue.StartsWith(@"""") && sPropValue.EndsWith(@""""))
                    {
                        sTextValue = sPropValue.Substring(1, sPropValue.Length - 2);
                    }
                }
            }
            else if (oAttr.EnumValues != null)
            {
                // identify default text for this property
                sTextValue = oAttr.EnumValues.GetTextToValue(selectedEnumIDs[0]);
            }

            // GetTextToValue gives null for an ID that is not in the list, and that is shown as
            // the missing-item text. SelectFirstEditableProperty looks for exactly this text.
            if (sTextValue == null)
            {
                // default handling
                sTextValue = CommonStrings.PROP_MISSING_ITEM;
            }

            return sTextValue;
        }

        /// <summary>
        ///   Converts the data time value into a relevant textual space
        /// </summary>
        /// <param name="oAttr">
        ///   The Property to read the datetime value from
        /// </param>
        /// <returns>
        ///   The textual rendering of the datetime value, if the value is empty then a NULL value
        ///     is assigned
        /// </returns>
        private string getDateTimeTextualValue(Property oAttr)
        {
            Trace.LogEnter("PropertyControl", "getDateTimeTextualValue");

            // Don't change...string shows a blank date if no value was supplied.
            string sTextValue = null;

            var value = oAttr.Value;
            if (value != null && value != "")
            {
                DateTime dtTime = DateHelper.innerDateTimeStringToDateTime(value);
                // DateTime.MinValue is treated as "no date", and the display text then stays null.
                if (dtTime != DateTime.MinValue)
                {
                    sTextValue = DateHelper.dateTimeToDisplayedDateTimeString(dtTime);
                }
            }

            return sTextValue;
        }

        /// <summary>
        ///   Converts the date only value into a relevant textual space
        /// </summary>
        /// <param name="oAttr">
        ///   The Property to read the date value from
        /// </param>
        /// <returns>
        ///   The textual rendering of the datetime value, if the value is empty then a NULL value
        ///     is assigned
        /// </returns>
        private string getDateTextualValue(Property oAttr)
        {
            Trace.LogEnter("PropertyControl", "getDateTextualValue");

            //change, because when value is "" it displays as a blank date.
            string sTextValue = null;

            var value = oAttr.Value;
            if (value != null && value != "")
            {
                DateTime dtTime = DateHelper.innerDateStringToDate(value);
                // As with date-times, a parse result of DateTime.MinValue is treated as no date
                // and is shown blank.
                if (dtTime != DateTime.MinValue)
                {
                    sTextValue = DateHelper.dateTimeToDisplayedDateString(dtTime);
                }
            }

            return sTextValue;
        }

        /// <summary>
        ///   Prepares a Grid Cell for further validation and action
        /// </summary>
        /// <param name="iRowIndex">
        ///   The index of the row where the Grid Cell resides on the Grid
        /// </param>
        /// <param name="oProperty">
        ///   The Property to determine the correct cell style and configuration for
        /// </param>
        /// <remarks>
        ///   Might rise GRID_COLUMN_COUNT to a higher value in the future. See code and notes.
        /// </remarks>
        protected void applyCellSettings(int iRowIndex, Property oProperty)
        {
            Trace.LogEnter("PropertyControl", "applyCellSettings", "{0}", iRowIndex);

            // Get the row object
            UltraGridRow oRow = gri.Rows[iRowIndex];

            // Refresh the appearenceaccording to the current settings so lateron we can
            //   apply our own settings on top as required
            oRow.CellAppearance.Reset();

            // Remember, see constants declaration

            // The required column can only be activated
            oRow.Cells[COL_REQUIRED].Activation = Activation.ActivateOnly;

            // Allow selection of the attribute name cell
            oRow.Cells[COL_NAME].Activation = Activation.ActivateOnly;

            // Allow editing of the attribute value cell by default
            oRow.Cells[COL_VALUE].Activation = Activation.AllowEdit;

            // Allow editing of the restrictive column by default
            oRow.Cells[COL_CHECK].Activation = Activation.AllowEdit;

            // Editable?
            if (oProperty.Editable)
            {
                // Some types show centralised content, not truncated.
                switch (oProperty.Type)
                {
                    case enBasicTypes.DIRECTORY:
                    case enBasicTypes.FILE:
                        // Paths are shortened in the middle with an ellipsis, so the file name
                        // stays visible.
                        oRow.Cells[COL_VALUE].Appearance.TextTrimming = TextTrimming.EllipsisPath;
                        break;

                    case enBasicTypes.STRING:
                        oRow.Cells[COL_VALUE].Appearance.TextTrimming = TextTrimming.EllipsisCharacter;
                        break;
                }

                // Allow only some editable properties to show editors,
                // by setting activation
                oRow.Cells[COL_VALUE].Activation = Activation.AllowEdit;

                // Show the disabled property name cell in the default color
                oRow.Cells[COL_NAME].Appearance.ForeColorDisabled = StyleConstants.DefaultForeColor;

                // The width is changed by one and then set back, so the net width stays the same.
                // The only effect of the two assignments is to make the grid lay the column out
                // again after the activation change.
                int width = oRow.Cells[COL_VALUE].Column.Width;
                oRow.Cells[COL_VALUE].Column.Width = width + 1;
                oRow.Cells[COL_VALUE].Column.Width = width;
            }
            else
            {
                // A non-editable row must not be selectable
                // otherwise the selected one is set with gray color
                if (oRow.Cells[COL_VALUE].Selected)
                {
                    // A selected read-only value cell is deselected, so the cell is not left drawn
                    // with the selection color.
                    oRow.Cells[COL_VALUE].Selected = false;
                }

                // The restrictive column can not be edited
                oRow.Cells[COL_CHECK].Activation = Activation.NoEdit;

                // Some types show centralised content, not truncated.
                switch (oProperty.Type)
                {
                    case enBasicTypes.DIRECTORY:
                    case enBasicTypes.FILE:
                        oRow.Cells[COL_VALUE].Appearance.TextTrimming = TextTrimming.EllipsisPath;
                        break;
                }

                // Allow non-editable values to be activated (e.g. copied) but not edited
                oRow.Cells[COL_VALUE].Activation = Activation.ActivateOnly;

                // A non-editable property is always grayed
                oRow.Cells[COL_VALUE].Appearance.ForeColor = Color.FromKnownColor(KnownColor.DimGray);
            }

            // Required?
            if (oProperty.Required)
            {
                // Show the required marker
                oRow.Cells[COL_REQUIRED].Value = "!";
                // Only the marker is set here, never cleared. SetPropertyRequired clears it by
                // writing the REQUIRED column of the data table.
                oRow.Cells[COL_REQUIRED].Appearance.FontData.Bold = DefaultableBoolean.True;
            }

            // Set the appropriate image for the button cell
            // This really should be moved into the row creation routine
            // when the rest of arguably static stuff need to go as well..
            int iID = -1;
            // These IDs are positions in ilImages, which holds nine images (0 to 8). Reordering
            // the image list changes which icon each type gets.
            switch (oProperty.Type)
            {
                case enBasicTypes.ENUM:
                    iID = 4;
                    break;

                case enBasicTypes.DATE:
                case enBasicTypes.DATETIME:
                    iID = 6;
                    break;

                case enBasicTypes.MULTIENUM:
                    iID = 3;
                    break;

                case enBasicTypes.STRING:
                    iID = 5;
                    break;

                case enBasicTypes.INTEGER:
                    iID = 2;
                    break;

                case enBasicTypes.FLOAT:
                    iID = 1;
                    break;

                case enBasicTypes.FILE:
                    iID = 0;
                    break;

                case enBasicTypes.DIRECTORY:
                    iID = 8;
                    break;
            }
            try
            {
                // The button cells use NoEdit activation, so their icon is drawn through
                // ImageBackgroundDisabled rather than Image. Types with no case above keep iID at
                // -1, the image lookup then throws, and the catch leaves the cell without an icon.
                if (oProperty.Editable ||
                    (oProperty.FileViewable == true && oProperty.Type == enBasicTypes.FILE))
                {
                    oRow.Cells[COL_BUTTON].Appearance.Image = null;
                    oRow.Cells[COL_BUTTON].Appearance.ImageBackgroundDisabled = ilImages.Images[iID];
                }
                else
                {
                    oRow.Cells[COL_BUTTON].Appearance.Image = null;
                    oRow.Cells[COL_BUTTON].Appearance.ImageBackgroundDisabled = null;
                }
            }
            catch (Exception)
            {
            }

            // italic names?
            oRow.Cells[COL_NAME].Appearance.FontData.Italic =
                (oProperty.ValuesConflict) ? DefaultableBoolean.True : DefaultableBoolean.False;

            // Force the cell to be redrawn so settings take affect immediately
            oRow.Refresh(RefreshRow.RefreshDisplay);
        }

        /// <summary>
        ///   Gets the cell which is located in the UIElement
        /// </summary>
        /// <param name="oUIElement"></param>
        /// <returns>
        ///   The found UltraGridCell
        /// </returns>
        private UltraGridCell getCellFromUIElement(UIElement oUIElement)
        {
            // The context lookup also searches the element's parents, so a click on an inner part
            // of a cell still finds the cell. Elements outside any cell give null.
            return oUIElement.GetContext(typeof(UltraGridCell), true) as UltraGridCell;
        }

        /// <summary>
        ///   Displays the context menu for items with the Generic File property
        /// </summary>
        /// <param name="oCell">
        ///   The GridCell to create the menu items for
        /// </param>
        /// <param name="oAttr">
        ///   The property to check to enable/disable context menu commands
        /// </param>
        /// <param name="pMenuPosition">
        ///   The starting position of the context menu
        /// </param>
        private void displayGenericFileContextMenu(UltraGridCell oCell, Property oAttr, Point pMenuPosition)
        {
            Trace.LogEnter("PropertyControl", "displayGenericFileContextMenu");

            bool bAtLeastOneItemVisible = false;

            try
            {
                // Change the cursor to conform to the new MS Outlook UI standards
                this.Cursor = Cursors.WaitCursor;

                // Remove any/all previous items
                cxmGenericFile.MenuItems.Clear();

                // View the referenced file
                if (oAttr.FileViewable && oAttr.Value != null && oAttr.Value != String.Empty)
                {
                    // The View item appears only for a FileViewable property with a non-empty
                    // value, and Browse appears only for an editable one.
                    cxmGenericFile.MenuItems.Add(CommonStrings.PROPCTL_CONTEXTMENU_FILE_VIEW, (s, e) =>
                    {
                        this.OnGenericFileContextMenuViewFile(oCell);
                    });

                    bAtLeastOneItemVisible = true;
                }

                if (oAttr.Editable)
                {
                    cxmGenericFile.MenuItems.Add(CommonStrings.PROPCTL_CONTEXTMENU_FILE_BROWSE, (s, e) =>
                    {
                        this.OnGenericFileContextMenuBrowseFile(oCell);
                    });

                    bAtLeastOneItemVisible = true;
                }


                // When neither item applies, no menu is shown.
                if (bAtLeastOneItemVisible)
                {
                    // find the bounds of the cell in which the button appears.
                    CellUIElement element = (CellUIElement) (oCell.GetUIElement(
                        gri.ActiveRowScrollRegion,
                        gri.ActiveColScrollRegion));


                    // pop the context menu below the cell and show it.
                    cxmGenericFile.Show(
                        this.gri,
                        pMenuPosition);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        ///   Displays the context menu for items with the Generic File property
        /// </summary>
        /// <param name="oCell">
        ///   The GridCell to create the menu items for
        /// </param>
        /// <param name="oAttr">
        ///   The property to check to enable/disable context menu commands
        /// </param>
        /// <param name="pMenuPosition">
        ///   The starting position of the context menu
        /// </param>
        private void displayGenericDirContextMenu(UltraGridCell oCell, Property oAttr, Point pMenuPosition)
        {
            Trace.LogEnter("PropertyControl", "displayGenericDirContextMenu");

            try
            {
                // Change the cursor to conform to the new MS Outlook UI standards
                this.Cursor = Cursors.WaitCursor;

                // A read-only directory property gets no action, and the folder dialog opens at
                // once without a menu.
                if (oAttr.Editable == true)
                { 
                    this.OnGenericDirContextMenuBrowseDir(oCell);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        ///   Calls the Special Editing Window Event for the given property/row
        /// </summary>
        /// <param name="oAttr">Property attribute that will be copied to event arg</param>
        /// <param name="iRow">The row index of the property being edited</param>
        private void doPropertySpecialEditing(Property oAttr, int iRow)
        {
            Trace.LogEnter("PropertyControl", "doPropertySpecialEditing", "{0}", iRow);

            if (PropertySpecialEditing != null)
            {
                // Handlers work on a copy and must leave Cancel false for the grid text and cell
                // settings to be refreshed from it.
                Property tmpProp = oAttr.Clone();
                var e = new PropertySpecialEditingEventArgs(tmpProp);

                PropertySpecialEditing(this, e);

                // if the user didnt cancel...
                if (!e.Cancel)
                {
                    // use the modified data
                    oAttr = tmpProp;

                    // update the view
                    this.m_dtGridSource[iRow].VALUE = getPropertyTextualValue(oAttr);
                    this.applyCellSettings(iRow, oAttr);
                }
            }
        }

        /// <summary>
        ///   Returns the total width of the visible area inside the UltraGrid. Values have been
        ///   determined by trial and error.
        /// </summary>
        /// <param name="g">the UltraGrid to check</param>
        /// <returns>
        ///   The total width or 0 (not the actual value I'm afraid...)
        /// </returns>
        private int getVisibleGridWidth(UltraGrid g)
        {
            Trace.LogEnter("PropertyControl", "getVisibleGridWidth");

            int iReturn = g.DisplayLayout.ColScrollRegions[0].Width;
            if (iReturn <= 0)
                iReturn = g.ClientRectangle.Width;

            if (g.Rows.Count > 0)
            {
                int iRowHeight = g.Rows[0].Height;

                // Check if a scroll bar is visible
                if (g.ClientRectangle.Height < (g.Rows.Count + 2) * iRowHeight)
                    iReturn -= SystemInformation.VerticalScrollBarWidth;
            }

            return iReturn;
        }

        /// <summary>
        ///   Clears a selection in Grid without throwing exceptions
        /// </summary>
        /// <param name="g">the UltraGrid to refresh</param>
        private void clearSelection(UltraGrid g)
        {
            Trace.LogEnter("PropertyControl", "clearSelection");

            // Deselect all rows without throwing an excpetion
            foreach (UltraGridRow oRow in g.Selected.Rows)
            {
                oRow.Selected = false;
            }
        }

        /// <summary>
        ///   Determines if the given property index is last editable one among direction
        /// </summary>
        /// <param name="iIndex">The Property index to check</param>
        /// <param name="direction">The direction to check</param>
        /// <returns>Returns false if there is an editable attribute after/before index</returns>
        private bool lastEditableProperty(int iIndex, enLastEditablePropertyDirection direction)
        {
            Trace.LogEnter("PropertyControl", "lastEditableProperty", "{0}", iIndex);

            // If there's only one ...
            int iMax = gri.Rows.Count;
            // With one row or none, the given index is always the last editable one.
            if (iMax <= 1)
                return true;

            // otherwise search
            int iLast;
            // UP checks rows 0 to iIndex − 1, and DOWN checks rows iIndex + 1 to the last row,
            // reading the Editable flag by collection index.
            if (direction == enLastEditablePropertyDirection.UP)
            {
                iMax = iIndex - 1;
                iLast = 0; // grid row based index starts with 0
            }
            else
            {
                iMax = (int) gri.Rows.Count - 1;
                iLast = iIndex + 1;
            }

            while (iLast <= iMax)
            {
                if (m_collProperties[iLast].Editable)
                    return false;

                iLast++;
            }
            return true;
        }

        /// <summary>
        ///   Puts the Grid Property into editing mode so user can change the property
        ///     either by selecting a new ValueList item or by typing. If the Property has
        ///     a special editor it is called.
        /// </summary>
        /// <param name="iRowIndex">
        ///   The row index of the property in the PropertyControl
        /// </param>
        /// <param name="attribute">
        ///   The Property object of the row
        /// </param>
        internal void putValueCellToEditMode(int iRowIndex, Property attribute)
        {
            Trace.LogEnter("PropertyControl", "putValueCellToEditMode", "{0}", iRowIndex);

            // The cell is selected and the grid focused before activation, so the editor opens in
            // this control and not in the one that had focus.
            this.gri.Rows[iRowIndex].Cells[COL_VALUE].Selected = true;

            // prepare for explicit setting of value, by selecting row and giving focus
            this.gri.Focus();
            this.gri.Rows[iRowIndex].Cells[COL_VALUE].Activate();

            // Explicit click property editor
            if (!Property.IsPropertyAnEnum(attribute))
            {
                // automatic click property editor will be handle util edit mode.
                gri.PerformAction(UltraGridAction.EnterEditMode);
            }
        }

        /// <summary>
        ///   Clean up any resources being used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("PropertyControl", "Dispose", "{0}", disposing);

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private Constants

        /// <summary>
        ///   Intended direction for looking for the prior or following property
        /// </summary>
        private enum enLastEditablePropertyDirection
        {
            UP,
            DOWN
        }

        #endregion

        #region Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip ttPropertyNames;
        private System.Windows.Forms.ImageList ilImages;
        private System.Windows.Forms.ContextMenu cxmGenericFile;
        private 
            UltraGrid gri;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyControl));
            this.ttPropertyNames = new System.Windows.Forms.ToolTip(this.components);
            this.cxmGenericFile = new System.Windows.Forms.ContextMenu();
            this.ilImages = new System.Windows.Forms.ImageList(this.components);
            this.gri = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gri)).BeginInit();
            this.SuspendLayout();
            // 
            // ttPropertyNames
            // 
            this.ttPropertyNames.AutoPopDelay = 5000;
            this.ttPropertyNames.InitialDelay = 1000;
            this.ttPropertyNames.ReshowDelay = 1000;
            // 
            // ilImages
            // 
            this.ilImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilImages.ImageStream")));
            this.ilImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ilImages.Images.SetKeyName(0, "");
            this.ilImages.Images.SetKeyName(1, "");
            this.ilImages.Images.SetKeyName(2, "");
            this.ilImages.Images.SetKeyName(3, "");
            this.ilImages.Images.SetKeyName(4, "");
            this.ilImages.Images.SetKeyName(5, "");
            this.ilImages.Images.SetKeyName(6, "");
            this.ilImages.Images.SetKeyName(7, "");
            this.ilImages.Images.SetKeyName(8, "");
            // 
            // gri
            // 
            this.gri.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Disabled;
            this.gri.Location = new System.Drawing.Point(8, 8);
            this.gri.Name = "gri";
            this.gri.TabIndex = 5;
            this.gri.Text = "ultraGrid1";
            this.gri.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnCellChangeOrLostFocus;
            this.gri.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gri_AfterCellUpdate);
            this.gri.AfterEnterEditMode += new System.EventHandler(this.gri_AfterEnterEditMode);
            this.gri.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gri_CellChange);
            this.gri.CellDataError += new Infragistics.Win.UltraWinGrid.CellDataErrorEventHandler(this.gri_CellDataError);
            this.gri.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.gri_BeforeSelectChange);
            this.gri.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.gri_BeforeEnterEditMode);
            this.gri.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.gri_BeforeRowsDeleted);
            this.gri.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.gri_MouseEnterElement);
            this.gri.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.gri_InitializeRow);
            this.gri.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gri_KeyDown);
            this.gri.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gri_MouseDown);
            // 
            // PropertyControl
            // 
            this.Controls.Add(this.gri);
            this.Name = "PropertyControl";
            this.Load += new System.EventHandler(this.PropertyControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gri)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
