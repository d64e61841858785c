using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;

using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.PropertyControls.Classes;
using ValdeZa.SpeechExec.UICommon.Controls;
using Property = ValdeZa.SpeechExec.Common.Property;

namespace ValdeZa.SpeechExec.PropertyControls
{
    /// <summary>
    /// Summary description for AdvPropertyControl.
    /// </summary>
    public class AdvPropertyControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The inner grid; it is moved between this control and the selected tab page, so it has
        /// only one parent at a time.
        /// </summary>
        private PropertyControl     prop;
        private UltraTabControl     tab;
        private Infragistics.Win.Misc.UltraPanel panProp;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;

        /// <summary>
        /// This control's own copy of the properties. Every setter below writes here and to the
        /// grid so that the two stay in step, and tab rebuilds reload the grid from this
        /// collection.
        /// </summary>
        protected Property.PropertyColl         m_coll = new Property.PropertyColl();
        protected AdvPropCtlViewStyleEnum       m_ViewStyle = AdvPropCtlViewStyleEnum.StandardAndAdvancedTabs;
        /// <summary>
        /// Set while tabs are cleared so that tab_SelectedTabChanged does not reload the grid from
        /// a tab that is being removed.
        /// </summary>
        protected bool                          m_bRemovingTabs = false;
        /// <summary>
        /// Set while createTabs adds tabs so that each added tab does not trigger a grid reload;
        /// the reload happens once, when the first tab is selected after the flag is cleared.
        /// </summary>
        protected bool                          m_bChangingTabIndexFromCode = false;
        /// <summary>
        /// Titles are looked up by a property's TabIndex value, not by the tab's position. When
        /// this is null in StandardAndAdvancedTabs mode, getTabTitle fills in the default titles.
        /// </summary>
        protected string[]                      m_arrTabTitles = null;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        // events
        /// <summary>
        /// Raised when the property <see cref="FileProperty"/> on the specialized handling of file type property, where a view is selected.
        /// </summary>
        public event Classes.FilePropertyViewHandler    BeforeFilePropertyView;
        /// <summary>
        /// Raised when the property <see cref="FileProperty"/> on the specialized handling of file type property, where a view has been selected.
        /// </summary>
        public event Classes.FilePropertyViewHandler    AfterFilePropertyView;
        /// <summary>
        /// Raised when the property <see cref="FileProperty"/> on the specialized handling of file type property, when a browse is to take place.
        /// </summary>
        public event Classes.FilePropertyViewHandler    BeforeFilePropertyBrowse;
        /// <summary>
        /// Raised when the property <see cref="FileProperty"/> on the specialized handling of file type property, when a browse has ended.
        /// </summary>
        public event Classes.FilePropertyViewHandler    AfterFilePropertyBrowse;
        /// <summary>
        /// Raised when the property <see cref="FileProperty"/> on the specialized handling of file type property, when a browse is to take place.
        /// </summary>
        public event Classes.FilePropertyViewHandler    BeforeDirectoryPropertyBrowse;
        /// <summary>
        /// Raised when the property <see cref="FileProperty"/> on the specialized handling of file type property, when a browse has ended.
        /// </summary>
        public event Classes.FilePropertyViewHandler    AfterDirectoryPropertyBrowse;

        /// <summary>
        /// Raised when a property is changed, normally when after a edit the focus of another row is given or ENTER key is pressed.
        /// </summary>
        public event Classes.ExecPropertyChangedEventHandler    PropertyChanged;
        /// <summary>
        /// Raised when a property is going to change, normally when after a edit the focus of another row is given but before the generic change is handled.
        /// </summary>
        public event System.EventHandler                        PropertyChanging;
        /// <summary>
        /// Raised when a property edit is canceled, normally when after a edit the ESC key is pressed.
        /// </summary>
        public event Classes.PropertyEditingCanceledEventHandler    PropertyEditingCanceled;
        /// <summary>
        /// Raised if the property value of a <see cref="Property"/> is free form, then a button is displayed where call back can be used for a richer UI description.
        /// </summary>
        public event Classes.PropertySpecialEditingEventHandler PropertySpecialEditing;
        /// <summary>
        /// Raised just before a property value is going to be edited.
        /// </summary>
        public event Classes.BeforePropertyEditingEventHandler  BeforePropertyEditing;

        // constructor
        public AdvPropertyControl()
        {
            Trace.LogEnter( "AdvPropertyControl", "AdvPropertyControl");
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The tab spacing and draw filter are set here because the designer code does not set
            // them.
            tab.InterTabSpacing = new Infragistics.Win.DefaultableInteger(5);
            tab.SpaceBeforeTabs = new Infragistics.Win.DefaultableInteger(1);
            tab.DrawFilter = new ExecUltraTabControlDrawFilter();
            // The control starts with no tabs, and the panel is hosted directly on this control
            // with the whole collection shown.
            this.removeTabs();
        }

        // get / set properties
        /// <summary>
        /// Gets or sets the IsGridBorderVisible of the grid.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Localizable(false)]
        public bool IsGridBorderVisible
        {
            get { return prop.IsGridBorderVisible; }
            set { prop.IsGridBorderVisible = value; }
        }

        /// <summary>
        /// Gets or sets the TabTitles of the grid.
        /// </summary>
        public string[] TabTitles
        {
            get { return m_arrTabTitles; }
            set { m_arrTabTitles = value; }
        }

        /// <summary>
        /// Gets or sets the ViewStyle of the control.
        /// </summary>
        [Browsable(false)]
        public AdvPropCtlViewStyleEnum ViewStyle
        {
            get { return m_ViewStyle; }
            // Changing the style rebuilds or removes the tabs at once; see setViewStyle.
            set { this.setViewStyle(value); }
        }

        /// <summary>
        /// Gets or sets the NameColumnText of the grid.
        /// </summary>
        [Browsable(true)]
        public string NameColumnText
        {
            get { return prop.NameColumnText; }
            set { prop.NameColumnText = value; }
        }

        /// <summary>
        /// Gets or sets the ValueColumnText of the grid.
        /// </summary>
        [Browsable(true)]
        public string ValueColumnText
        {
            get { return prop.ValueColumnText; }
            set { prop.ValueColumnText = value; }
        }

        /// <summary>
        /// Gets or sets the IsHeaderVisible of the grid.
        /// </summary>
        [Browsable(true)]
        public bool IsHeaderVisible
        {
            get { return prop.IsHeaderVisible; }
            set { prop.IsHeaderVisible = value; }
        }

        /// <summary>
        /// Gets or sets the IsToolTipEnabled of tht cells.
        /// </summary>
        [Browsable(true)]
        public bool IsToolTipEnabled
        {
            get { return prop.IsToolTipEnabled; }
            set { prop.IsToolTipEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the ToolTipInitialDelay property on the underlying grid.
        /// </summary>
        public int ToolTipInitialDelay
        {
            get { return prop.ToolTipInitialDelay; }
            set { prop.ToolTipInitialDelay = value; }
        }

        /// <summary>
        /// Gets or sets the ToolTipReshowDelay property on the underlying grid.
        /// </summary>
        public int ToolTipReshowDelay
        {
            get { return prop.ToolTipReshowDelay; }
            set { prop.ToolTipReshowDelay = value; }
        }

        /// <summary>
        /// Gets or sets the ToolTipDisplayDelay property on the underlying grid.
        /// </summary>
        public int ToolTipDisplayDelay
        {
            get { return prop.ToolTipDisplayDelay; }
            set { prop.ToolTipDisplayDelay = value; }
        }

        /// <summary>
        /// Gets or sets the IsAutoColumnResize property on the underlying grid which specify how the columns should auto resize, e.g. by the contents of the cells or the size of header.
        /// </summary>
        public bool IsAutoColumnResize
        {
            get { return prop.IsAutoColumnResize; }
            set { prop.IsAutoColumnResize = value; }
        }

        /// <summary>
        /// Gets a new reference to the accosiated <see cref="Property"/>s.
        /// </summary>
        [Browsable(false)]
        public Property.PropertyColl    Properties
        {
            // Returns a clone, so changing the result does not change this control's values. Call
            // the Set... methods instead.
            get { return m_coll.Clone(); }
        }

        /// <summary>
        /// Gets the <see cref="Property"/> determined by the ID attribute.
        /// </summary>
        /// <param name="sPropertyID">String containing the ID value.</param>
        /// <returns>An object of type <see cref="Property"/>, otherwise null</returns>
        [Browsable(false)]
        public Property.Property getProperty( string sPropertyID)
        {
            Trace.LogEnter( "AdvPropertyControl", "getProperty", "{0}", sPropertyID);
            // The lookup goes through the internal collection, not the grid, so it also finds
            // properties that sit on a tab that is not shown.
            return m_coll.IsUniqueIDExists( sPropertyID) ? m_coll[sPropertyID] : null;
        }

        /// <summary>
        /// Gets whether the property control is in edit state.
        /// </summary>
        public bool IsEditing
        {
            get
            {
                // False when the grid has not been created.
                if ( prop == null )
                    return false;
                return prop.IsEditing;
            }
        }

        // methods
        /// <summary>
        /// Sets the Editable of the <see cref="Property"/> determined by the property unique id and displays it in the property control.
        /// </summary>
        /// <param name="sPropertyID">Sting containing the property unique id.</param>
        /// <param name="bNewEditable">Bool value representing the new editable value of the property.</param>
        public void SetPropertyEditable( string sPropertyID, bool bNewEditable)
        {
            Trace.LogEnter( "AdvPropertyControl", "SetPropertyEditable", "{0}, {1}", sPropertyID, bNewEditable);
            //locate the correct attribute in the internal collection
            this.m_coll[ sPropertyID].Editable = bNewEditable;
            prop.SetPropertyEditable( sPropertyID, bNewEditable);
        }

        /// <summary>
        /// Sets the Value of the <see cref="Property"/> determined by the property unique id and displays it in the property control.
        /// </summary>
        /// <param name="sPropertyID">Sting containing the property unique id.</param>
        /// <param name="sNewValue">String value representing the new value that will be assigned to the property.</param>
        public void SetPropertyValue( string sPropertyID, string sNewValue)
        {
            Trace.LogEnter( "AdvPropertyControl", "SetPropertyValue", "{0}, {1}", sPropertyID, sNewValue);
            //locate the correct attribute in the internal collection
            this.m_coll[ sPropertyID].Value = sNewValue;
            prop.SetPropertyValue( sPropertyID, sNewValue);
        }

        /// <summary>
        /// Sets the Value of the <see cref="Property"/> determined by the property unique id and displays if the ChangeEvent should be fired.
        /// </summary>
        /// <param name="sPropertyID">Sting containing the property unique id.</param>
        /// <param name="sNewValue">String value representing the new value that will be assigned to the property.</param>
        /// <param name="bFireChangeEvent">Whether to fire the change event or not</param>
        public void SetPropertyValue( string sPropertyID, string sNewValue, bool bFireChangeEvent)
        {
            Trace.LogEnter( "AdvPropertyControl", "SetPropertyValue", "{0}, {1}, {2}", sPropertyID, sNewValue, bFireChangeEvent);
            //locate the correct attribute in the internal collection
            this.m_coll[sPropertyID].Value = sNewValue;
            prop.SetPropertyValue(sPropertyID, sNewValue, bFireChangeEvent);
        }

        /// <summary>
        /// Sets the Required of the <see cref="Property"/> determined by the property unique id and displays it in the property control.
        /// </summary>
        /// <param name="sPropertyID">Sting containing the property unique id.</param>
        /// <param name="bNewRequired">Bool value representing the new required value of the property.</param>
        public void SetPropertyRequired( string sPropertyID, bool bNewRequired)
        {
            Trace.LogEnter( "AdvPropertyControl", "SetPropertyRequired", "{0}, {1}", sPropertyID, bNewRequired);
            //locate the correct attribute in the internal collection
            this.m_coll[ sPropertyID].Required = bNewRequired;
            prop.SetPropertyRequired( sPropertyID, bNewRequired);
        }

        /// <summary>
        /// Sets the <see cref="enBasicTypes">Property Type</see> of the <see cref="Property"/> determined by the property unique id and displays new type of it in the property control.
        /// </summary>
        /// <param name="sPropertyID">Sting containing the property unique id.</param>
        /// <param name="newType">New <see cref="enBasicTypes"/> type of the property.</param>
        public void SetPropertyType( string sPropertyID, enBasicTypes newType)
        {
            Trace.LogEnter( "AdvPropertyControl", "SetPropertyType", "{0}", sPropertyID);
            //locate the correct attribute in the internal collection
            this.m_coll[sPropertyID].Type = newType;
            prop.SetPropertyType( sPropertyID, newType);
        }

        /// <summary>
        /// Set new <see cref="EnumValueCollection">EnumValue's</see> of <see cref="Property"/> determined by the property unique id and also sets the <see cref="EnumValue"/> as the selected ones in the property control..
        /// </summary>
        /// <param name="sPropertyID">Sting containing the property unique id.</param>
        /// <param name="newEnumValueColl">New <see cref="EnumValueCollection"/>.</param>
        /// <param name="newSelectedIDList">New selected <see cref="EnumValue.ID"/>'s.</param>
        public void SetPropertyEnumValues( string sPropertyID, EnumValueCollection newEnumValueColl, IdList newSelectedIDList)
        {
            Trace.LogEnter( "AdvPropertyControl", "SetPropertyEnumValues", "{0}", sPropertyID);
            //locate the correct attribute in the internal collection
            Property.Property    oProperty = this.m_coll[ sPropertyID];
            // The collection is replaced first and then the selection is applied, so the selected
            // IDs refer to the new items.
            oProperty.EnumValues = newEnumValueColl;
            oProperty.SetSelectedEnumItems( newSelectedIDList);

            prop.SetPropertyEnumValues( sPropertyID, newEnumValueColl, newSelectedIDList);
        }

        /// <summary>
        /// Sets a new text display on a preexisting <see cref="EnumValue"/>, by the <see cref="Property"/>           
        /// </summary>
        public void SetPropertyEnumItemText( string sPropertyID, ExecId oID, string sNewText)
        {
            Trace.LogEnter( "AdvPropertyControl", "SetPropertyEnumItemText", "{0}, {1}", sPropertyID, sNewText);
            //locate the correct attribute in the internal collection
            Property.Property    oProperty = this.m_coll[ sPropertyID];

            // Properties that are not an enum are ignored. In that case neither the internal copy
            // nor the grid is changed.
            if ( ValdeZa.SpeechExec.Common.Property.Property.IsPropertyAnEnum( oProperty))
            {
                EnumValue   oEnumValue = oProperty.EnumValues.GetItemToValue( oID);
                // If the ID is not in the internal enum values, only the grid is updated.
                if ( oEnumValue != null )
                    oEnumValue.Text = sNewText;

                prop.SetPropertyEnumItemText( sPropertyID, oID, sNewText);
            }
        }

        /// <summary>
        /// Sets a new text display on a preexisting <see cref="EnumValue"/>, by the <see cref="Property"/>           
        /// </summary>
        public void SetPropertyEnumItemText( string sPropertyID, int iID, string sNewText)
        {
            Trace.LogEnter( "AdvPropertyControl", "SetPropertyEnumItemText", "{0}, {1}, {2}", sPropertyID, iID, sNewText);
            // Wraps the int in an ExecId and delegates to the ExecId overload.
            this.SetPropertyEnumItemText( sPropertyID, new ExecId(iID), sNewText);
        }

        /// <summary>
        /// Sets a new text display on a preexisting <see cref="EnumValue"/>, by the <see cref="Property"/>           
        /// </summary>
        public void SetPropertyEnumItemText( string sPropertyID, EnumValue oNewTextItem)
        {
            Trace.LogEnter( "AdvPropertyControl", "SetPropertyEnumItemText", "{0}", sPropertyID);
            // The item's Value is used as the ID to look up; only its Text is applied.
            this.SetPropertyEnumItemText( sPropertyID, oNewTextItem.Value, oNewTextItem.Text);
        }

        /// <summary>
        /// Gets a reference to the selected <see cref="Property"/>. Normally the last edited.
        /// </summary>
        [Browsable(false)]
        public Property.Property    SelectedProperty
        {
            get
            {
                return prop.SelectedProperty;
            }
        }

        /// <summary>
        /// Deselect the selected row.
        /// </summary>
        public void DeSelectActiveItem()
        {
            Trace.LogEnter( "AdvPropertyControl", "DeSelectActiveItem");
            prop.DeSelectActiveItem();
        }

        /// <summary>
        /// Adds one or more new <see cref="Property"/> as a clone to the internal collection.
        /// </summary>
        /// <param name="oAttr">Specify the new <see cref="Property"/> to add.</param>
        public void AddProperty( Property.Property oAttr)
        {
            Trace.LogEnter( "AdvPropertyControl", "AddProperty");

            // A clone is stored, so the caller's object stays separate. This overload does not
            // rebuild the tabs or the grid, so call createTabs afterwards to show the property.
            this.m_coll.Add( oAttr.Clone());
        }

        /// <summary>
        /// Adds one or more new <see cref="PropertyColl"/> as a clone to the internal collection.
        /// </summary>
        /// <param name="collProperties">Specify the new <see cref="PropertyColl"/> to add.</param>
        public void AddProperty( Property.PropertyColl collProperties)
        {
            Trace.LogEnter( "AdvPropertyControl", "AddProperty");

            // Unlike the single-property overload, this one rebuilds the tabs and the grid at
            // once.
            this.m_coll.Add( collProperties.Clone());

            this.createTabs();
        }

        /// <summary>
        /// Display and if in a tab mode activates the correct tab to display the <see cref="Property"/>.
        /// </summary>
        /// <param name="sPropertyID">Specify the property unique id to display.</param>
        /// <returns>A grid row object, otherwise null.</returns>
        public UltraGridRow SelectPropertyRow( string sPropertyID)
        {
            Trace.LogEnter( "AdvPropertyControl", "SelectPropertyRow", "{0}", sPropertyID);

            // With no tabs, all properties are already in the grid.
            if ( m_ViewStyle == AdvPropCtlViewStyleEnum.NoTabs)
            {
                return prop.SelectPropertyRow( sPropertyID);
            }
            else if ( m_ViewStyle == AdvPropCtlViewStyleEnum.SimpleTabs)
            {
                Property.Property   oProp = m_coll[ sPropertyID];
                // The tab is looked up by position using the property's TabIndex. This matches
                // only while the tab indexes in use run from 0 without gaps, for example 0, 1, 2.
                this.tab.SelectedTab = this.tab.Tabs[ getTabIndexFromProperty( oProp)];

                return prop.SelectPropertyRow( sPropertyID);
            }
            // In StandardAndAdvancedTabs mode no tab is switched and null is returned; use
            // activateTab there instead.
            return null;
        }

        /// <summary>
        /// Assure the correct tab page is displayed and make the property ready for edit, if read only ofcause does nothing.
        /// Therefore the <see cref="PropertyControl"/> works for read only properties, when it displays them!
        /// </summary>
        /// <param name="sPropertyID">Specify the property unique id to edit.</param>
        public void EditProperty( string sPropertyID)
        {
            Trace.LogEnter( "AdvPropertyControl", "EditProperty", "{0}", sPropertyID);
            // An unknown ID is ignored rather than looked up.
            if ( !m_coll.IsUniqueIDExists( sPropertyID))
                return;

            Property.Property   oProp = m_coll[ sPropertyID];
            if ( this.ViewStyle == AdvPropCtlViewStyleEnum.SimpleTabs)
            {
                // Selecting the tab reloads the grid with that tab's properties through
                // tab_SelectedTabChanged. Only after that is the row in the grid.
                this.tab.SelectedTab = this.tab.Tabs[ getTabIndexFromProperty( oProp)];
                prop.SelectPropertyRow( sPropertyID);
            }

            // The result is -1 when the property is not in the grid, for example when it sits on
            // another tab in StandardAndAdvancedTabs mode. Nothing is then put into edit mode.
            int     index = prop.getRowIndexForPropertyUniqueID( sPropertyID);
            if ( index != -1 )
            {
                // Read-only properties are shown and selected but never put into edit mode.
                if ( oProp.Editable)
                    prop.putValueCellToEditMode( index, oProp);
            }
        }

        /// <summary>
        /// Selects the first found <see cref="Property"/> that has a <see cref="Property.Value"/> that is string empty and that the attr <see cref="Property.Required"/>.
        /// </summary>
        public void SelectFirstEmptyRequiredProperty()
        {
            Trace.LogEnter( "AdvPropertyControl", "SelectFirstEmptyRequiredProperty");
            prop.SelectFirstEmptyRequiredProperty();
        }

        /// <summary>
        /// Selects the first found <see cref="Property"/> that is editable.
        /// </summary>
        public void SelectFirstEditableProperty()
        {
            Trace.LogEnter( "AdvPropertyControl", "SelectFirstEditableProperty");
            prop.SelectFirstEditableProperty();
        }

        /// <summary>
        /// Validates the internal <see cref="Property"/> for wheter they form a correct attribute by looking at the <see cref="Property.Required"/> attribute.
        /// </summary>
        /// <returns>A bool value where true means a valid state and false not valid state, e.g. some required parameters are not given..</returns>
        public bool ValidateRequiredProperties()
        {
            Trace.LogEnter( "AdvPropertyControl", "ValidateRequiredProperties");
            // Validation runs on the internal collection, so properties on tabs that are not shown
            // are checked too.
            return PropertyControlHelperFunctions.validateAllRequiredAttributes( this.m_coll);
        }

        /// <summary>
        /// Deletes the <see cref="Property"/> from the collection and display.
        /// </summary>
        /// <param name="sPropertyID">Specify the unique id.</param>
        public void DeletePropertyRow( string sPropertyID)
        {
            Trace.LogEnter( "AdvPropertyControl", "DeletePropertyRow", "{0}", sPropertyID);
            // The row is removed from the grid first and then from the internal copy. An ID that
            // is only in m_coll, such as one on another tab, is still removed from m_coll.
            prop.DeletePropertyRow( sPropertyID);
            m_coll.Remove( sPropertyID);
        }

        /// <summary>
        /// Deletes the <see cref="Property"/> that is mark as selected.
        /// </summary>
        public void DeleteSelectedPropertyRow()
        {
            Trace.LogEnter( "AdvPropertyControl", "DeleteSelectedPropertyRow");
            // The selection is read before the row is deleted, because deleting the row also
            // removes the selection and so the ID to remove from m_coll.
            Property.Property oAttr = prop.SelectedProperty;
            if ( oAttr == null)
                return;

            prop.DeleteSelectedPropertyRow();
            m_coll.Remove( oAttr.UniqueID);
        }

        /// <summary>
        /// Empties the grid and the internal collection and drops the tabs, leaving the panel
        /// hosted directly on this control.
        /// </summary>
        public void Clear()
        {
            Trace.LogEnter( "AdvPropertyControl", "Clear");
            // removeTabs below reloads the grid from m_coll, so m_coll must be cleared first for
            // the grid to end up empty.
            prop.Clear();
            this.m_coll.Clear();
            removeTabs();
        }

        /// <summary>
        /// Clears teh display and recreates all the intended tabs and display the <see cref="Property"/>.
        /// </summary>
        public void createTabs()
        {
            Trace.LogEnter( "AdvPropertyControl", "createTabs");
            
            // Clearing the tabs raises SelectedTabChanged. The flag makes the handler ignore it.
            this.m_bRemovingTabs = true;
            prop.Clear();
            // The panel is moved off its tab page before the pages are cleared, so that it is not
            // removed together with them.
            this.setPropCtlParentToHostcontrol();
            this.tab.Tabs.Clear();
            this.m_bRemovingTabs = false;

            // Distinct tab indexes of all properties in ascending order. For example, properties
            // with tab indexes 1, 0, 1, 2 give the list 0, 1, 2 and a count of 3.
            SortedList          colAvailableTabs = determineTabCount();
            int                 iTabCount = colAvailableTabs.Count;
            // With no properties, or in NoTabs mode, the whole collection is shown without tabs.
            if ( iTabCount < 1 || this.ViewStyle == AdvPropCtlViewStyleEnum.NoTabs)
            {
                this.removeTabs();
                return;
            }

            this.m_bChangingTabIndexFromCode = true;

            if (this.m_ViewStyle == AdvPropCtlViewStyleEnum.StandardAndAdvancedTabs)
                iTabCount = Math.Min( iTabCount, 2);

            for ( int iNewTabIndexCounter = 0;  iNewTabIndexCounter < iTabCount; ++iNewTabIndexCounter)
            {
                // The tab keeps the property's TabIndex value as its absolute index, so its title
                // and its properties are found by that value and not by the tab's position.
                int             iCollTabIndex = (int) colAvailableTabs.GetByIndex( iNewTabIndexCounter);
                UltraTab        oNewTab = new AdvPropTabPage( getTabTitle(iCollTabIndex), iCollTabIndex);
                
                this.tab.Tabs.Add( oNewTab);
            }
            // The selection is cleared while the flag is still set, so the assignment below is a
            // real change of selection and the handler runs for tab 0.
            this.tab.SelectedTab = null;
            this.m_bChangingTabIndexFromCode = false;
            // Here the flag is cleared, so tab_SelectedTabChanged loads tab 0's properties into
            // the grid and moves the panel onto its page.
            this.tab.SelectedTab = this.tab.Tabs[0];
            // The panel is placed on the first page again, even if the handler above has already
            // done so.
            this.setPropCtlParent( this.tab.Tabs[0]);

            this.tab.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Activates the specified tab.
        /// </summary>
        /// <param name="selectTab">Specify which tab to view.</param>
        public void activateTab( AdvPropCtlSelectedTabEnum selectTab)
        {
            Trace.LogEnter( "AdvPropertyControl", "activateTab");
            if ( this.m_ViewStyle == AdvPropCtlViewStyleEnum.StandardAndAdvancedTabs && this.tab.Tabs.Count == 2)
            {
                // The enum value is used as the tab position, so its members are expected to be 0
                // and 1. Nothing happens unless exactly two tabs exist.
                this.tab.SelectedTab = this.tab.Tabs[( int)selectTab];
            }
        }

        /// <summary>
        /// Sets the parent of the PropertyControl to the hostcontrol
        /// </summary>
        protected void setPropCtlParentToHostcontrol()
        {
            Trace.LogEnter( "AdvPropertyControl", "setPropCtlParentToHostcontrol");
            // A control can have only one parent, so the panel is detached from its current tab
            // page or host first.
            if ( this.panProp.Parent != null)
            {
                this.panProp.Parent.Controls.Remove( this.panProp);
            }

            this.SuspendLayout();
            this.Controls.Add( this.panProp);
            this.panProp.Dock = DockStyle.Fill;
            // When hosted directly, the panel has no frame style; on a tab page it gets the frame
            // style in setPropCtlParent.
            this.panProp.StyleSetName = "";
            // Brings the panel in front of the tab control, which is a sibling on this control.
            this.panProp.BringToFront();
            this.ResumeLayout();
        }

        /// <summary>
        /// Sets the parent of the PropertyControl
        /// </summary>
        /// <param name="parent">The tab whose page hosts the property control.</param>
        protected void setPropCtlParent( UltraTab parent)
        {
            Trace.LogEnter( "AdvPropertyControl", "setPropCtlParent");
            if ( this.panProp.Parent != null)
            {
                this.panProp.Parent.Controls.Remove( this.panProp);
            }

            // Both the tab page and the tab control layouts are resumed once the panel is added.
            parent.TabControl.SuspendLayout();
            parent.TabPage.SuspendLayout();
            parent.TabPage.Controls.Add( this.panProp);
            // The frame style is applied only while the panel is hosted on a tab page.
            panProp.StyleSetName = StyleConstants.ULTRAPANEL_FRAME;
            panProp.Dock = DockStyle.Fill;

            panProp.BringToFront();
            parent.TabPage.ResumeLayout();
            parent.TabControl.ResumeLayout();
        }

        /// <summary>
        /// NoTabs drops the tabs and SimpleTabs rebuilds them. StandardAndAdvancedTabs changes
        /// nothing here, so its tabs appear on the next createTabs call, for example through
        /// AddProperty with a collection.
        /// </summary>
        protected void setViewStyle( AdvPropCtlViewStyleEnum newViewStyle)
        {
            Trace.LogEnter( "AdvPropertyControl", "setViewStyle");
            this.m_ViewStyle = newViewStyle;
            
            if ( newViewStyle == AdvPropCtlViewStyleEnum.NoTabs)
            {
               this.removeTabs();
            }
            else if ( newViewStyle == AdvPropCtlViewStyleEnum.SimpleTabs)
            {
                this.createTabs();
            }

            // The tab strip takes part in tab-key focus only when tabs can be shown.
            tab.TabStop = ( newViewStyle != AdvPropCtlViewStyleEnum.NoTabs);
        }

        /// <summary>
        /// Returns the properties that belong to the tab with the given tab index; without tabs all properties are returned.
        /// </summary>
        /// <param name="iTabIndex">The tab index of the properties to return.</param>
        /// <returns>The properties of the tab, or null if there are none.</returns>
        protected PropertyColl getPropertiesForTab( int iTabIndex)
        {
            Trace.LogEnter( "AdvPropertyControl", "getPropertiesForTab", "{0}", iTabIndex);

            if ( this.ViewStyle == AdvPropCtlViewStyleEnum.NoTabs)
            {
                // Returns the internal collection itself, not a copy.
                return m_coll;
            }
            else if ( m_coll.Count > 0 )
            {
                // A new collection holding the same property objects, so the grid works on the
                // same instances as m_coll.
                Property.PropertyColl   collTabProperties = new ValdeZa.SpeechExec.Common.Property.PropertyColl();
                
                for ( int iOuter = 0; iOuter < this.m_coll.Count; ++iOuter)
                {
                    Property.Property   oAttr = this.m_coll[iOuter];

                    switch ( ViewStyle)
                    {
                        case AdvPropCtlViewStyleEnum.StandardAndAdvancedTabs:
                        case AdvPropCtlViewStyleEnum.SimpleTabs:
                        {
                            // Properties are matched on their TabIndex value against the tab's
                            // absolute index, not against the tab's position.
                            if ( getTabIndexFromProperty(oAttr) == iTabIndex )
                                collTabProperties.Add( oAttr);
                            break;
                        }
                        default:
                            break;
                    }
                }
                return collTabProperties;
            }
            // Returned when there are no properties in a tab mode.
            return null;
        }

        /// <summary>
        /// The single place that maps a property to its tab. determineTabCount, getPropertiesForTab
        /// and the tab selection all depend on it.
        /// </summary>
        protected int getTabIndexFromProperty( ValdeZa.SpeechExec.Common.Property.Property oAttr)
        {
            Trace.LogEnter( "AdvPropertyControl", "getTabIndexFromProperty");
            return oAttr.TabIndex;
        }

        /// <summary>
        /// Removes the current tabs and re adds the property control to the host control, resetting it.
        /// </summary>
        protected void removeTabs()
        {
            Trace.LogEnter( "AdvPropertyControl", "removeTabs");
            
            // Clearing the tabs raises SelectedTabChanged. The flag makes the handler ignore it.
            this.m_bRemovingTabs = true;
            this.tab.Tabs.Clear();
            this.m_bRemovingTabs = false;

            prop.Clear();
            // Without tabs the grid shows the whole internal collection.
            prop.AddProperty( this.m_coll);

            setPropCtlParentToHostcontrol();
        }

        /// <summary>
        /// Find the tab title located on the appropiate position ( given as a ZERO based absolute tab).
        /// </summary>
        /// <param name="iAbsoluteTabIndex">Zero based absolute index.</param>
        /// <returns>A string value with the tab title.</returns>
        protected string getTabTitle( int iAbsoluteTabIndex)
        {
            Trace.LogEnter( "AdvPropertyControl", "getTabTitle", "{0}", iAbsoluteTabIndex);
            string  sResult = string.Empty;
            // Default titles are supplied only in StandardAndAdvancedTabs mode. Once assigned,
            // they stay in TabTitles even if the view style changes.
            if (this.m_arrTabTitles == null && this.m_ViewStyle == AdvPropCtlViewStyleEnum.StandardAndAdvancedTabs)
            {
                this.m_arrTabTitles = new string[] { "Standard", "Advanced" };
            }

            // An index at or past the end of the array gives an empty title. For example, with the
            // defaults, index 1 gives "Advanced" and index 2 gives "".
            if ( m_arrTabTitles != null && iAbsoluteTabIndex < m_arrTabTitles.Length)
                sResult = m_arrTabTitles[iAbsoluteTabIndex];
            
            return sResult;
        }

        /// <summary>
        /// Checks the internal collection and sees how many tabs should be in use, if any.
        /// </summary>
        /// <returns>A sorted list of the distinct tab indexes in use.</returns>
        protected SortedList determineTabCount()
        {
            Trace.LogEnter( "AdvPropertyControl", "determineTabCount");
            // Used as a set: key and value are both the tab index, so duplicate indexes overwrite
            // each other and the keys stay in ascending order.
            SortedList  coll = new SortedList(3);
            
            int iPropCount = m_coll.Count;

            if ( iPropCount > 0)
            {
                for ( int iOuter = 0; iOuter < iPropCount; ++iOuter)
                {
                    int  iTabIndex = getTabIndexFromProperty( m_coll[ iOuter]);
                    // Assigning through the indexer adds a missing key or replaces an existing
                    // one, so duplicate tab indexes do not throw.
                    coll[ iTabIndex] = iTabIndex;
                }
            }
            return coll;
        }

        private void prop_AfterFilePropertyBrowse( object sender, Classes.FilePropertyViewEventArgs e)
        {
            Trace.LogEnter( "AdvPropertyControl", "prop_AfterFilePropertyBrowse");
            if ( this.AfterFilePropertyBrowse != null)
                this.AfterFilePropertyBrowse( sender, e);
        }

        private void prop_AfterDirectoryPropertyBrowse( object sender, Classes.FilePropertyViewEventArgs e)
        {
            Trace.LogEnter( "AdvPropertyControl", "prop_AfterDirectoryPropertyBrowse");
            if ( this.AfterDirectoryPropertyBrowse != null)
                this.AfterDirectoryPropertyBrowse( sender, e);
        }

        private void prop_AfterFilePropertyView( object sender, Classes.FilePropertyViewEventArgs e)
        {
            Trace.LogEnter( "AdvPropertyControl", "prop_AfterFilePropertyView");
            if ( this.AfterFilePropertyView != null)
                this.AfterFilePropertyView( sender, e);
        }

        private void prop_PropertyChanged( object sender, Classes.ExecPropertyChangedEventArgs e)
        {
            Trace.LogEnter( "AdvPropertyControl", "prop_PropertyChanged");
            // Handlers run before the internal copy is updated. While they run, Properties and
            // getProperty still return the old value.
            if ( this.PropertyChanged != null)
                this.PropertyChanged( sender, e);
            
            // Keeps the internal copy in step with the grid so that the edit survives a tab
            // switch, which reloads the grid from m_coll.
            this.m_coll[ e.ChangedProperty.UniqueID].Value = e.ChangedProperty.Value;
        }

        private void prop_PropertyChanging( object sender, System.EventArgs e)
        {
            Trace.LogEnter( "AdvPropertyControl", "prop_PropertyChanging");
            if ( this.PropertyChanging != null)
                this.PropertyChanging( sender, e);
        }

        private void prop_PropertyEditingCanceled( object sender, System.EventArgs e)
        {
            Trace.LogEnter( "AdvPropertyControl", "prop_PropertyEditingCanceled");
            if ( this.PropertyEditingCanceled != null)
                this.PropertyEditingCanceled( sender, e);
        }

        private void prop_PropertySpecialEditing( object sender, Classes.PropertySpecialEditingEventArgs e)
        {
            Trace.LogEnter( "AdvPropertyControl", "prop_PropertySpecialEditing");
            if ( this.PropertySpecialEditing != null)
                this.PropertySpecialEditing( sender, e);

            // A handler can cancel the special edit; the value is then not copied into the
            // internal collection.
            if ( !e.Cancel)
                this.m_coll[ e.ChangedProperty.UniqueID].Value = e.ChangedProperty.Value;
        }

        private void prop_BeforePropertyEditing(object sender, Classes.BeforePropertyEditingEventArgs e)
        {
            Trace.LogEnter("AdvPropertyControl", "prop_BeforePropertyEditing");
            if (this.BeforePropertyEditing != null)
                this.BeforePropertyEditing(sender, e);
        }

        private void prop_BeforeFilePropertyBrowse( object sender, Classes.FilePropertyViewEventArgs e)
        {
            Trace.LogEnter( "AdvPropertyControl", "prop_BeforeFilePropertyBrowse");
            if ( this.BeforeFilePropertyBrowse != null)
                this.BeforeFilePropertyBrowse( sender, e);
        }

        private void prop_BeforeDirectoryPropertyBrowse( object sender, Classes.FilePropertyViewEventArgs e)
        {
            Trace.LogEnter( "AdvPropertyControl", "prop_BeforeDirectoryPropertyBrowse");
            if ( this.BeforeDirectoryPropertyBrowse != null)
                this.BeforeDirectoryPropertyBrowse( sender, e);
        }

        private void prop_BeforeFilePropertyView( object sender, Classes.FilePropertyViewEventArgs e)
        {
            Trace.LogEnter( "AdvPropertyControl", "prop_BeforeFilePropertyView");
            if ( this.BeforeFilePropertyView != null)
                this.BeforeFilePropertyView( sender, e);
        }


        private void tab_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            Trace.LogEnter( "AdvPropertyControl", "tab_SelectedTabChanged");
            // The event is also raised while tabs are cleared or added from code. Those changes
            // are skipped so that the grid is not loaded from a tab that is being removed.
            if ( !m_bRemovingTabs && !m_bChangingTabIndexFromCode && sender != null)
            {
                // The grid is emptied and refilled with only the selected tab's properties before
                // the panel moves onto that tab's page.
                prop.Clear();

                AdvPropTabPage  page = this.tab.SelectedTab as AdvPropTabPage;
                prop.AddProperty( getPropertiesForTab( page.AbsoluteIndex));
                setPropCtlParent( page);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing)
        {
            Trace.LogEnter( "AdvPropertyControl", "Dispose", "{0}", disposing);
            // components is created only when the designer adds components that need it, so it can
            // be null.
            if( disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tab = new UltraTabControl();
            ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            prop = new ValdeZa.SpeechExec.PropertyControls.PropertyControl();
            panProp = new Infragistics.Win.Misc.UltraPanel();
            ((System.ComponentModel.ISupportInitialize)tab).BeginInit();
            tab.SuspendLayout();
            panProp.ClientArea.SuspendLayout();
            panProp.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab
            // 
            this.tab.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tab.Location = new System.Drawing.Point(10, 14);
            this.tab.Name = "tab";
            this.tab.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tab.Size = new System.Drawing.Size(128, 57);
            this.tab.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Flat;
            this.tab.StyleLibraryName = "NEWSTYLESET";
            this.tab.StyleSetName = "ULTRATABCONTROL";
            this.tab.TabIndex = 2;
            this.tab.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
            this.tab.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            this.tab.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tab_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(1, 20);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(124, 34);
            // 
            // prop
            // 
            this.prop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.prop.CheckBoxColumnText = " ";
            this.prop.CheckBoxColumnVisible = false;
            this.prop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.prop.IsAutoColumnResize = true;
            this.prop.IsGridBorderVisible = true;
            this.prop.IsHeaderVisible = true;
            this.prop.IsToolTipEnabled = true;
            this.prop.Location = new System.Drawing.Point(0, 0);
            this.prop.Name = "prop";
            this.prop.NameColumnText = " ";
            this.prop.Size = new System.Drawing.Size(126, 59);
            this.prop.TabIndex = 1;
            this.prop.ToolTipDisplayDelay = 3000;
            this.prop.ToolTipInitialDelay = 1000;
            this.prop.ToolTipReshowDelay = 1000;
            this.prop.ValueColumnText = " ";
            this.prop.BeforeFilePropertyView += new ValdeZa.SpeechExec.PropertyControls.Classes.FilePropertyViewHandler(this.prop_BeforeFilePropertyView);
            this.prop.AfterFilePropertyView += new ValdeZa.SpeechExec.PropertyControls.Classes.FilePropertyViewHandler(this.prop_AfterFilePropertyView);
            this.prop.BeforeFilePropertyBrowse += new ValdeZa.SpeechExec.PropertyControls.Classes.FilePropertyViewHandler(this.prop_BeforeFilePropertyBrowse);
            this.prop.BeforeDirectoryPropertyBrowse += new ValdeZa.SpeechExec.PropertyControls.Classes.FilePropertyViewHandler(this.prop_BeforeDirectoryPropertyBrowse);
            this.prop.AfterDirectoryPropertyBrowse += new ValdeZa.SpeechExec.PropertyControls.Classes.FilePropertyViewHandler(this.prop_AfterDirectoryPropertyBrowse);
            this.prop.AfterFilePropertyBrowse += new ValdeZa.SpeechExec.PropertyControls.Classes.FilePropertyViewHandler(this.prop_AfterFilePropertyBrowse);
            this.prop.PropertyChanged += new ValdeZa.SpeechExec.PropertyControls.Classes.ExecPropertyChangedEventHandler(this.prop_PropertyChanged);
            this.prop.PropertyChanging += new ValdeZa.SpeechExec.PropertyControls.Classes.PropertyChangingEventHandler(this.prop_PropertyChanging);
            this.prop.PropertyEditingCanceled += new ValdeZa.SpeechExec.PropertyControls.Classes.PropertyEditingCanceledEventHandler(this.prop_PropertyEditingCanceled);
            this.prop.PropertySpecialEditing += new ValdeZa.SpeechExec.PropertyControls.Classes.PropertySpecialEditingEventHandler(this.prop_PropertySpecialEditing);
            this.prop.BeforePropertyEditing += new ValdeZa.SpeechExec.PropertyControls.Classes.BeforePropertyEditingEventHandler(this.prop_BeforePropertyEditing);
            // 
            // panProp
            // 
            this.panProp.ClientArea.Controls.Add(this.prop);
            this.panProp.Location = new System.Drawing.Point(9, 81);
            this.panProp.Name = "panProp";
            this.panProp.Size = new System.Drawing.Size(126, 59);
            this.panProp.StyleLibraryName = "NEWSTYLESET";
            this.panProp.StyleSetName = "ULTRAPANEL_FRAME";
            this.panProp.TabIndex = 3;
            // 
            // AdvPropertyControl
            // 
            this.Controls.Add(this.panProp);
            this.Controls.Add(this.tab);
            this.Name = "AdvPropertyControl";
            ((System.ComponentModel.ISupportInitialize)tab).EndInit();
            tab.ResumeLayout(false);
            panProp.ClientArea.ResumeLayout(false);
            panProp.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
