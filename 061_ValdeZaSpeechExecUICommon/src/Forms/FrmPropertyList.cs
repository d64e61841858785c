/*
 * Presents a property collection for editing in an AdvPropertyControl, with OK, Cancel and Skip
 * All buttons, plus optional buttons to copy the properties or choose which ones are shown. The
 * Properties setter keeps the given collection in m_collOrig and loads the control through a
 * pipeline. That pipeline filters through VisibleProperties (hidden IDs, ordering), may add
 * read-only "_RESOLVED" path rows, then adds user custom strings. Edits come back through
 * prop_PropertyChanged or SetPropertyValue, which write into m_collOrig and record changed IDs.
 * Those control handlers are attached only while a ShowDialog call runs. OK, Cancel and the window
 * close message raise events whose handlers can keep the form open. Barcode scans fill target
 * properties and can then pull master data through a delegate.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.PropertyControls;
using ValdeZa.SpeechExec.PropertyControls.Classes;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.UICommon.Controls.Playback;
using ValdeZa.SpeechExec.UICommon.Forms.Classes;
using ValdeZa.SpeechExec.UICommon.Properties;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.UICommon.UserSettings;

using SpExec.Core.UI.Resources;

using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    public partial class FrmPropertyList : FrmBase, IBarcodeScan
    {
        #region delegate
        /// <summary>
        /// Called after every barcode scan except an empty confirmed-scan target list, with a clone
        /// of the current properties; each returned key/value pair is written through
        /// SetPropertyValue, and a null result writes nothing.
        /// </summary>
        public Func<PropertyColl, Dictionary<string, string>> GetMasterDataFieldsAfterBarcodeScanned;
        #endregion
        #region member vars
        /// <summary>
        /// Handed to the control each time Properties is set, so a new value takes effect only on
        /// the next assignment of Properties.
        /// </summary>
        protected string[] m_TabTitles;
        /// <summary>
        /// Holds the collection passed to the Properties setter by reference; prop_PropertyChanged
        /// and SetPropertyValue overwrite values in it in place.
        /// </summary>
        protected PropertyColl m_collOrig;
        /// <summary>
        /// Stays null until the first recorded change, so ChangedPropertyIDs returns null when
        /// nothing was edited; each ID appears at most once.
        /// </summary>
        protected StringCollection m_collChangedPropertyIDs;
        /// <summary>
        /// Set by editProperty and read only once, when the first-paint timer ticks.
        /// </summary>
        protected string m_sEditedProperty;
        /// <summary>
        /// Set by the Skip All button and reset whenever the cancel path is stopped, so
        /// SkipAllClicked is true after closing only if skipping went through.
        /// </summary>
        protected bool m_bSkipAllClicked;
        private bool m_bShowResolvedPath;
        /// <summary>
        /// Makes the cancel path ask for confirmation before leaving required properties of the
        /// current item unfilled.
        /// </summary>
        private bool m_bCurrentDictHasMandatoryProperty;
        /// <summary>
        /// Checked only together with m_bSkipAllClicked, and it selects the stronger skip-all
        /// warning instead of the single-item one.
        /// </summary>
        private bool m_bRemainingDictsHaveMandatoryProperty;
        /// <summary>
        /// IDs left out of VisibleProperties; a required property stays visible even if its ID is
        /// listed here.
        /// </summary>
        private StringCollection m_collHiddenPropertyIDs = new StringCollection();
        /// <summary>
        /// ID order passed to getAsOrderedCollection when hidden properties are filtered and after
        /// the visibility dialog.
        /// </summary>
        private StringCollection m_collPropertiesOrder = new StringCollection();
        /// <summary>
        /// IDs already filled by an unconfirmed scan; entries are only ever added, so each target
        /// is filled by such a scan at most once per form instance.
        /// </summary>
        private StringCollection m_collScannedPropertyIDs = new StringCollection();
        /// <summary>
        /// Starts true and is updated from WM_NCACTIVATE only after the form has painted, so
        /// IsActive reports true before the first paint.
        /// </summary>
        protected bool m_bActivated = true;
        #endregion
        #region constructor/destructor
        /// <summary>
        /// Sets the start-up state: the playback panel, eye button and copy button are hidden, and
        /// the view switches to SimpleTabs although the control itself is configured as NoTabs.
        /// </summary>
        public FrmPropertyList()
        {
            Trace.LogEnter("FrmPropertyList", "FrmPropertyList");
            InitializeComponent();

            grp.SuspendLayout();
            playbackPanel.Visible = false;
            grp.ResumeLayout();

            prop.IsGridBorderVisible = false;
            // Goes through the ViewStyle setter, which resets the panel appearance because
            // SimpleTabs is not StandardAndAdvancedTabs.
            ViewStyle = AdvPropCtlViewStyleEnum.SimpleTabs;

            this.btnCopyToClipboard.Visible = false;

            btnVis.Visible = false;

            HelpID = (int)WindowsHelpIDs.Properties;

            this.BackColor = StyleConstants.DefaultWindowBackgroundColor;
        }
        #endregion
        #region properties
        /// <summary>
        /// Write-only; setting it alone does not refresh the control.
        /// </summary>
        [Browsable(false)]
        public string[] TabTitles
        {
            set { m_TabTitles = value; }
        }

        /// <summary>
        /// Changing the flag reassigns m_collOrig to Properties so the control is rebuilt with or
        /// without the "_RESOLVED" rows; before any collection is set, only the flag is stored.
        /// </summary>
        public bool ShowResolvedPath
        {
            get { return m_bShowResolvedPath; }
            set {
                m_bShowResolvedPath = value;
                if (m_collOrig != null)
                {
                    this.Properties = m_collOrig;
                }
            }
        }

        /// <summary>
        /// Recreated on read if a caller set it to null, so callers never receive null.
        /// </summary>
        [Browsable(false)]
        public virtual StringCollection PropertiesOrder
        {
            get {
                if (m_collPropertiesOrder == null)
                {
                    m_collPropertiesOrder = new StringCollection();
                }
                return m_collPropertiesOrder;
            }
            set { m_collPropertiesOrder = value; }
        }

        /// <summary>
        /// Same lazy recreation as PropertiesOrder; btnVis_Click clears and refills this collection
        /// in place.
        /// </summary>
        [Browsable(false)]
        public virtual StringCollection HiddenPropertyIDs
        {
            get
            {
                if ( m_collHiddenPropertyIDs == null)
                {
                    m_collHiddenPropertyIDs = new StringCollection();
                }
                return m_collHiddenPropertyIDs; 
            }
            set { m_collHiddenPropertyIDs = value; }
        }

        /// <summary>
        /// With no hidden IDs it returns m_collOrig itself, unordered. Otherwise it builds a new
        /// collection under m_collOrig's SyncRoot and orders it by RequiredEditableNormalOrder and
        /// PropertiesOrder. Example: hidden {A, B} with A required keeps A and drops B.
        /// </summary>
        [Browsable(false)]
        protected virtual PropertyColl VisibleProperties
        {
            get
            {
                if ((m_collHiddenPropertyIDs == null) || (m_collHiddenPropertyIDs.Count == 0))
                {
                    return m_collOrig;
                }
                else
                {
                    PropertyColl PropertyColl = new PropertyColl();
                    lock ( m_collOrig.SyncRoot )
                    {
                        foreach (Property prop in m_collOrig)
                        {
                            if (prop.Required || !m_collHiddenPropertyIDs.Contains(prop.UniqueID))
                            {
                                PropertyColl.Add(prop);
                            }
                        }
                    }
                    return PropertyColl.getAsOrderedCollection(PropertyCollectionSortType.RequiredEditableNormalOrder, PropertiesOrder);
                }
            }
        }

        /// <summary>
        /// The getter returns m_collOrig.Clone(), so callers read a copy. The setter rebuilds the
        /// control from the new collection via VisibleProperties, then
        /// GetPropertiesWithResolvedPath, then AddUserCustomStrings.
        /// </summary>
        [Browsable(false)]
        public virtual PropertyColl Properties
        {
            get
            {
                return m_collOrig.Clone();
            }
            set
            {
                m_collOrig = value;
                // Clears the control first so a repeated assignment replaces rows instead of
                // adding duplicates.
                prop.Clear();

                prop.TabTitles = m_TabTitles;
                prop.AddProperty(AddUserCustomStrings(GetPropertiesWithResolvedPath(VisibleProperties)));
            }
        }

        /// <summary>
        /// Write-only; only StandardAndAdvancedTabs gets an opaque framed white panel, and every
        /// other style resets the panel appearance to its defaults.
        /// </summary>
        public AdvPropCtlViewStyleEnum ViewStyle
        {
            set 
            {
                if (value == AdvPropCtlViewStyleEnum.StandardAndAdvancedTabs)
                {
                    panPropCtl.Appearance.BorderColor = StyleConstants.DefaultFrameBorderColor;
                    panPropCtl.Appearance.BackColor = Color.White;
                    panPropCtl.Appearance.BorderAlpha = Infragistics.Win.Alpha.Opaque;
                }
                else
                {
                    panPropCtl.Appearance.Reset();
                }
                prop.ViewStyle = value;
            }
        }

        /// <summary>
        /// Null until a property has changed; IDs are recorded in the order of their first change.
        /// </summary>
        public StringCollection ChangedPropertyIDs 
        {
            get 
            {
                return m_collChangedPropertyIDs;
            }
        }

        public bool IsVisiblePropertiesButtonVisible
        {
            get { return btnVis.Visible; }
            set { btnVis.Visible = value; }
        }

        public Point VisiblePropertiesButtonLocation
        {
            get { return btnVis.Location; }
            set { btnVis.Location = value; }
        }

        public bool IsCopyToClipboardButtonVisible
        {
            get { return btnCopyToClipboard.Visible; }
            set { btnCopyToClipboard.Visible = value; }
        }

        public Point CopyToClipboardButtonLocation
        {
            get { return btnCopyToClipboard.Location; }
            set { btnCopyToClipboard.Location = value; }
        }

        public bool SkipAllClicked
        {
            get { return m_bSkipAllClicked; }
        }

        public bool SkipAllVisible
        {
            get { return panSkipAll.Visible; }
            set { panSkipAll.Visible = value; }
        }

        /// <summary>
        /// A null caption is ignored and the existing text is kept.
        /// </summary>
        public string OKButtonCaption
        {
            set
            {
                if (value != null)
                {
                    btnOK.Text = value;
                }
            }
        }

        /// <summary>
        /// Hiding OK turns Cancel into a close button; showing OK again does not restore Cancel's
        /// caption.
        /// </summary>
        public bool OKButtonVisible
        {
            set 
            {
                btnOK.Visible = value;
                if (!value)
                {
                    btnCancel.Text = CommonStrings.CLOSE;
                }
            }
        }

        /// <summary>
        /// Write-only; read only by the cancel path to decide whether to warn about unfilled
        /// required properties.
        /// </summary>
        public bool CurrentDictHasMandatoryProperty
        {
            set { m_bCurrentDictHasMandatoryProperty = value; }
        }

        public bool RemainingDictsHaveMandatoryProperty
        {
            get { return m_bRemainingDictsHaveMandatoryProperty; }
            set { m_bRemainingDictsHaveMandatoryProperty = value; }
        }

        public PlaybackPanel PlaybackPanel
        {
            get { return this.playbackPanel; }
        }
        #endregion
        #region events
        /// <summary>
        /// When subscribed, the eye button hands editing of hidden IDs and order to this handler
        /// instead of showing the built-in check-box dialog.
        /// </summary>
        public event EditDictationPropertiesVisibilityAndOrderEventHandler EditDictationPropertiesVisibilityAndOrder;
        /// <summary>
        /// A handler can set Cancel on the arguments to keep the form open; the form then selects
        /// the first empty required property.
        /// </summary>
        public event PropertyListCancelEventHandler OKButtonClick;
        /// <summary>
        /// A handler can set Cancel to stop the form from closing through Cancel, Skip All or the
        /// window close message.
        /// </summary>
        public event CancelEventHandler CancelButtonClick;

        public event EventHandler AudioPlayPauseButtonClick;
        public event EventHandler AudioStopButtonClick;

        /// <summary>
        /// Relays the path browser's user-settings request, with this form as sender.
        /// </summary>
        public event EventHandler<CommonBrowseDialogEventArgs> getUserSettingsEvent;
        #endregion

        #region private functions
        /// <summary>
        /// Runs the initial selection on a 50 ms timer started after base.OnFirstPaint, so it
        /// happens once the first paint has finished. A property named through editProperty takes
        /// precedence; otherwise the default selection runs.
        /// </summary>
        protected override void OnFirstPaint(PaintEventArgs e)
        {
            Trace.LogEnter("FrmPropertyList", "OnFirstPaint");

            Timer tm = null;
            try
            {
                tm = new Timer();
                tm.Interval = 50;
                tm.Tick += (object s, EventArgs e2) =>
                {
                    try
                    {
                        // Stopping first makes the timer fire only once, even if the selection
                        // code below throws.
                        tm.Stop();

                        if ((m_sEditedProperty != null) && (m_sEditedProperty != ""))
                        {
                            prop.EditProperty(m_sEditedProperty);
                        }
                        else
                        {
                            // select first editable property, then first empty required property
                            prop.SelectFirstEditableProperty();
                            // Runs after the first-editable selection, so an empty required
                            // property ends up selected whenever one exists.
                            prop.SelectFirstEmptyRequiredProperty();
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError("Error when in timer of OnFirstPaint!", ex);
                    }
                };
            }
            catch(Exception ex)
            {
                Trace.LogError("Error when setting up timer in OnFirstPaint!", ex);
            }

            base.OnFirstPaint(e);

            try
            {
                if (tm != null)
                {
                    // Started only after base.OnFirstPaint, and only if the timer was created
                    // without error.
                    tm.Start();
                }
            }
            catch (Exception ex)
            {
                Trace.LogError("Error when starting timer in OnFirstPaint!", ex);
            }
        }

        /// <summary>
        /// WM_CLOSE, sent by the title-bar close button or Alt+F4, goes through the same
        /// confirmation and CancelButtonClick path as Cancel. WM_NCACTIVATE keeps m_bActivated
        /// current. All messages not swallowed reach base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_CLOSE = 0x10;
            const int WM_NCACTIVATE = 0x0086;

            switch (m.Msg)
            {
                case WM_CLOSE:
                    // Interpret WM_CLOSE message
                    Trace.LogDebug("FrmPropertyList.WndProc({0})", m.Msg);
                    // Passes false because the base handling of WM_CLOSE closes the form itself; a
                    // true result returns early and swallows the message, so the form stays open.
                    if (innerOnCancelButtonPressed(false))
                    {
                        return;
                    }

                    break;

                case WM_NCACTIVATE:
                    Trace.LogDebug("FrmPropertyList.WndProc({0})", m.Msg);
                    // that is true when form is activated, false when deactivated
                    if (Painted)
                    {
                        // The low 16 bits of wParam are zero when the window is being deactivated
                        // and non-zero when it becomes active.
                        if ((m.WParam.ToInt32() & 0xFFFF) == 0)
                        {
                            m_bActivated = false;
                        }
                        else 
                            m_bActivated = true;
                    }

                    break;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Raises OKButtonClick with the control's current properties; setting DialogResult to OK
        /// closes the modal form unless a handler cancelled.
        /// </summary>
        private void innerOnOKClick()
        {
            Trace.LogEnter("FrmPropertyList", "innerOnOKClick");

            PropertyListCancelEventArgs eventArg = new PropertyListCancelEventArgs(false, prop.Properties);
            OnOKButtonClick(eventArg);

            if (!eventArg.Cancel)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                // When a handler refused, focus moves to the first empty required property so the
                // user can fill it.
                prop.SelectFirstEmptyRequiredProperty();
            }
        }

        /// <summary>
        /// Returns true when closing was stopped. Skip All with mandatory properties in remaining
        /// items shows the skip-all warning; otherwise a mandatory current item shows the cancel
        /// warning. Both default to No. Then CancelButtonClick can still veto. Example: Skip All
        /// with m_bRemainingDictsHaveMandatoryProperty false falls through to the current-item
        /// check.
        /// </summary>
        private bool innerOnCancelButtonPressed(bool bCloseIfNotCanceled)
        {
            Trace.LogEnter("FrmPropertyList", "innerOnCancelButtonPressed", "{0}", bCloseIfNotCanceled);

            if (m_bSkipAllClicked && m_bRemainingDictsHaveMandatoryProperty)
            {
                if (DialogResult.No == MessageBox.Show(UICommonStrings.TEXT_SKIPPING_ALL_UNFILLED_MANDATORY_PROPERTIES, Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
                {
                    // The Cancel button is configured with DialogResult.Cancel, so resetting to
                    // None keeps the modal form open after the user answers No.
                    DialogResult = DialogResult.None;
                    // Clears the flag so a later plain Cancel is not treated as Skip All.
                    m_bSkipAllClicked = false;
                    return true;
                }
            }
            else if (m_bCurrentDictHasMandatoryProperty)
            {
                if (DialogResult.No == MessageBox.Show(UICommonStrings.TEXT_CANCELING_UNFILLED_MANDATORY_PROPERTIES, Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
                {
                    DialogResult = DialogResult.None;
                    return true;
                }
            }

            CancelEventArgs eventArg = new CancelEventArgs(false);
            OnCancelButtonPressed(eventArg);

            // Skip All has no DialogResult of its own, so the Cancel result is set here; the
            // window close path passes false and leaves closing to base.WndProc.
            if (!eventArg.Cancel && bCloseIfNotCanceled)
            {
                DialogResult = DialogResult.Cancel;
            }

            // A veto also undoes a pending Skip All.
            if (eventArg.Cancel)
            {
                m_bSkipAllClicked = false;
            }

            return eventArg.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmPropertyList", "btnOK_Click");
            innerOnOKClick();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmPropertyList", "btnCancel_Click");
            innerOnCancelButtonPressed(true);
        }

        /// <summary>
        /// The flag must be set before the shared cancel path so it picks the skip-all warning;
        /// callers read it back through SkipAllClicked.
        /// </summary>
        private void btnSkipAll_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmPropertyList", "btnSkipAll_Click");
            m_bSkipAllClicked = true;
            innerOnCancelButtonPressed(true);
        }

        /// <summary>
        /// Copies the control's current properties, including edits not yet confirmed with OK.
        /// </summary>
        private void btnCopyToClipboard_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmPropertyList", "btnCopyToClipboard_Click");
            PropertyHelper.putPropertyCollStringToClipboard(prop.Properties);
        }

        /// <summary>
        /// With an EditDictationPropertiesVisibilityAndOrder subscriber, the hidden IDs and order
        /// go out as comma-separated strings and are parsed back unless cancelled. Otherwise a
        /// check-box dialog lists every property of m_collOrig. Items are checked when the control
        /// currently shows them.
        /// </summary>
        private void btnVis_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmPropertyList", "btnVis_Click");

            if (EditDictationPropertiesVisibilityAndOrder != null)
            {
                EditDictationPropertiesVisibilityAndOrderEventArgs eventArgs = new EditDictationPropertiesVisibilityAndOrderEventArgs();

                HiddenDictPropertiesInfo hiddenDictPropertiesInfo = new HiddenDictPropertiesInfo(HiddenPropertyIDs);
                eventArgs.HiddenProperties = hiddenDictPropertiesInfo.HiddenPropertyIDsAsCommaSeparatedString;
                hiddenDictPropertiesInfo = new HiddenDictPropertiesInfo(PropertiesOrder);
                eventArgs.PropertiesOrder = hiddenDictPropertiesInfo.HiddenPropertyIDsAsCommaSeparatedString;

                EditDictationPropertiesVisibilityAndOrder(eventArgs);

                if (!eventArgs.Cancel)
                {
                    hiddenDictPropertiesInfo = new HiddenDictPropertiesInfo(eventArgs.HiddenProperties);
                    HiddenPropertyIDs = hiddenDictPropertiesInfo.HiddenPropertyIDs;
                    hiddenDictPropertiesInfo = new HiddenDictPropertiesInfo(eventArgs.PropertiesOrder);
                    PropertiesOrder = hiddenDictPropertiesInfo.HiddenPropertyIDs;

                    // Reorders a clone of m_collOrig and assigns it back, so m_collOrig is
                    // replaced by the reordered copy and the control is rebuilt.
                    this.Properties = this.Properties.getAsOrderedCollection(PropertyCollectionSortType.RequiredEditableNormalOrder, PropertiesOrder);
                }
            }
            else
            {
                PropertyColl propColl = prop.Properties;

                using (FrmCheckBoxListWithSeparator frm = new FrmCheckBoxListWithSeparator())
                {
                    frm.Text = UICommonStrings.TITLE_SELECT_VISIBLE_DICTATION_PROPERTIES_WITH_EYE;
                    frm.NavigationButtonsVisible = false;
                    frm.Items = getAllCheckItems();
                    frm.SeparatorControlsVisible = false;

                    for (int i = 0; i < frm.Items.Length; i++)
                    {
                        if (propColl.IsUniqueIDExists(((VisPropCheckItem)frm.Items[i]).UniqueID))
                        {
                            frm.SetItemChecked(i, true);
                        }
                    }

                    // Mirrors TopMost so the dialog can appear above this form when this form is
                    // topmost.
                    frm.TopMost = this.TopMost;

                    if (DialogResult.OK == frm.ShowDialog(this))
                    {
                        HiddenPropertyIDs.Clear();
                        PropertiesOrder.Clear();

                        // Rebuilds both lists from the dialog's items: unchecked ones become
                        // hidden and every item is appended to the order. Example: items A, B, C
                        // with B unchecked give hidden {B} and order A, B, C.
                        for (int i = 0; i < frm.Items.Length; i++)
                        {
                            string UniqueID = ((VisPropCheckItem)frm.Items[i]).UniqueID;

                            if (!frm.GetItemChecked(i))
                            {
                                HiddenPropertyIDs.Add(UniqueID);
                            }

                            PropertiesOrder.Add(UniqueID);
                        }

                        // Reloads the control from VisibleProperties with user custom strings,
                        // without replacing m_collOrig.
                        prop.Clear();
                        prop.AddProperty(AddUserCustomStrings(VisibleProperties));
                    }
                }
            }
        }

        /// <summary>
        /// Writes the edited value into m_collOrig by UniqueID and records the ID once in the
        /// changed list. With resolved paths shown, it refreshes the "_RESOLVED" row of a changed
        /// file or directory property. Errors from that refresh are swallowed.
        /// </summary>
        private void prop_PropertyChanged(object sender, ExecPropertyChangedEventArgs e)
        {
            Trace.LogEnter("FrmPropertyList", "prop_PropertyChanged");

            Property changedProperty = e.ChangedProperty;

            // Requires the changed property's UniqueID to exist in m_collOrig.
            m_collOrig[changedProperty.UniqueID].Value = changedProperty.Value;

            if (m_collChangedPropertyIDs == null)
            {
                m_collChangedPropertyIDs = new StringCollection();
            }

            if (!m_collChangedPropertyIDs.Contains(changedProperty.UniqueID))
            {
                m_collChangedPropertyIDs.Add(changedProperty.UniqueID);
            }

            try
            {
                if (m_bShowResolvedPath)
                {
                    if ((changedProperty.Type == enBasicTypes.DIRECTORY) || (changedProperty.Type == enBasicTypes.FILE))
                    {
                        // The ID suffix must match the one GetPropertiesWithResolvedPath gives the
                        // companion row.
                        prop.SetPropertyValue(changedProperty.UniqueID + "_RESOLVED", DirectoryHelper.resolvePath(changedProperty.Value));
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Only with resolved paths shown, the control's browse request is served by
        /// FrmPathBrowser, in file mode for FILE properties, starting from e.NewValue. On OK the
        /// chosen path goes into e.NewValue and into the control. e.Cancel is set in this branch
        /// whatever the dialog's outcome.
        /// </summary>
        private void BeforeBrowseForPath(object sender, FilePropertyViewEventArgs e)
        {
            Trace.LogEnter("FrmPropertyList", "BeforeBrowseForPath");
            if (m_bShowResolvedPath)
            {
                using (FrmPathBrowser frm = new FrmPathBrowser(e.ViewedProperty.Type == enBasicTypes.FILE))
                {
                    try
                    {
                        frm.getUserSettingsEvent += _frm_getUserSettingsEvent;

                        frm.FullPath = e.NewValue;

                        if (frm.ShowDialog(FindForm()) == DialogResult.OK)
                        {
                            e.NewValue = frm.FullPath;
                            prop.SetPropertyValue(e.ViewedProperty.UniqueID, frm.FullPath, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);
                    }
                    finally
                    {
                        try
                        {
                            // Unsubscribing in finally detaches this form before the browser is
                            // disposed, even if showing it threw.
                            frm.getUserSettingsEvent -= _frm_getUserSettingsEvent;
                        }
                        catch { }
                    }
                }
                e.Cancel = true;
            }
        }

        private void _frm_getUserSettingsEvent(object sender, CommonBrowseDialogEventArgs eventArgs)
        {
            this.getUserSettingsEvent?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Builds one item per property of m_collOrig in the same order, hidden ones included, so
        /// the user can make them visible again.
        /// </summary>
        private VisPropCheckItem[] getAllCheckItems()
        {
            Trace.LogEnter("FrmPropertyList", "getAllCheckItems");
            VisPropCheckItem[] checkItems = new VisPropCheckItem[m_collOrig.Count];

            for (int i=0; i < m_collOrig.Count; i++)
            {
                Property prop = m_collOrig[i];
                checkItems[i] = new VisPropCheckItem(prop);
            }

            return checkItems;
        }

        /// <summary>
        /// Unregistering first keeps a repeated ShowDialog from attaching each handler twice.
        /// </summary>
        private void registerPropEventHandlers()
        {
            Trace.LogEnter("FrmPropertyList", "registerPropEventHandlers");

            unregisterPropEventHandlers();

            prop.PropertyChanged += prop_PropertyChanged;
            prop.BeforeFilePropertyBrowse += BeforeBrowseForPath;
            prop.BeforeDirectoryPropertyBrowse += BeforeBrowseForPath;
        }

        private void unregisterPropEventHandlers()
        {
            Trace.LogEnter("FrmPropertyList", "unregisterPropEventHandlers");

            try
            {
                prop.PropertyChanged -= prop_PropertyChanged;
            }
            catch { }

            try
            {
                prop.BeforeFilePropertyBrowse -= BeforeBrowseForPath;
            }
            catch { }

            try
            {
                prop.BeforeDirectoryPropertyBrowse -= BeforeBrowseForPath;
            }
            catch { }
        }

        /// <summary>
        /// Works on a clone of the given collection. For each editable-list string property it
        /// appends the user's custom strings as enum values. Their IDs continue after the highest
        /// existing enum ID, or start at 0 when there are none. Example: existing IDs 0, 3 and 1
        /// give the next ID 4, so two custom strings get 4 and 5.
        /// </summary>
        private PropertyColl AddUserCustomStrings(PropertyColl collProp)
        {
            Trace.LogEnter("FrmPropertyList", "AddUserCustomStrings");

            PropertyColl tmpProperties = collProp.Clone();

            foreach (Property prop in tmpProperties)
            {
                if ((prop.Type == enBasicTypes.STRING) && (prop.StringSimpleEdit == enStringEditTypes.EditableList))
                {
                    string[] customStrings = UserCustomStringsController.I.GetCustomStringsByPropertyID(prop.UniqueID);

                    // Properties without custom strings keep their enum values unchanged.
                    if (customStrings.Length > 0)
                    {
                        int nextEnumNumber = 0;
                        foreach (EnumValue ev in prop.EnumValues)
                        {
                            if (nextEnumNumber <= ev.Value.Id)
                            {
                                nextEnumNumber = ev.Value.Id + 1;
                            }
                        }

                        foreach (string customString in customStrings)
                        {
                            EnumValue ev = new EnumValue(nextEnumNumber++, customString);
                            prop.EnumValues.Add(ev);
                        }
                    }
                }
            }

            return tmpProperties;
        }

        private void btnAudioPlayPause_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmPropertyList", "btnAudioPlayPause_Click");

            fireAudioPlayPauseButtonClick();
        }

        private void btnAudioStop_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmPropertyList", "btnAudioStop_Click");

            fireAudioStopButtonClick();
        }

        /// <summary>
        /// Raises AudioPlayPauseButtonClick with this form as sender, only when a handler is
        /// attached.
        /// </summary>
        private void fireAudioPlayPauseButtonClick()
        {
            Trace.LogEnter("FrmPropertyList", "fireAudioPlayPauseButtonClick");

            if (AudioPlayPauseButtonClick != null)
            {
                AudioPlayPauseButtonClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises AudioStopButtonClick with this form as sender, only when a handler is attached.
        /// </summary>
        private void fireAudioStopButtonClick()
        {
            Trace.LogEnter("FrmPropertyList", "fireAudioStopButtonClick");

            if (AudioStopButtonClick != null)
            {
                AudioStopButtonClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns the input unchanged when resolved paths are off. Otherwise it returns a new
        /// collection in which each FILE or DIRECTORY property is followed directly by its
        /// companion row. Example: directory property "Out" yields "Out" then "Out_RESOLVED".
        /// </summary>
        private PropertyColl GetPropertiesWithResolvedPath(PropertyColl propColl)
        {
            Trace.LogEnter("FrmPropertyList", "GetPropertiesWithResolvedPath");

            if (!m_bShowResolvedPath)
            {
                return propColl;
            }

            PropertyColl newPropColl = new PropertyColl();

            foreach (Property oneProperty in propColl)
            {
                // always copy original properties
                newPropColl.Add(oneProperty);

                if ((oneProperty.Type == enBasicTypes.DIRECTORY) || (oneProperty.Type == enBasicTypes.FILE))
                {
                    // add a read-only property holding the resolved path
                    Property resolvedProp = new Property(oneProperty.UniqueID + "_RESOLVED", UICommonStrings.DBCOL_NAME_FLDR_RESOLVED_PATH, enBasicTypes.STRING);
                    // The row gets the path's resolved value at load time; prop_PropertyChanged
                    // refreshes it when the source value changes.
                    resolvedProp.Value = DirectoryHelper.resolvePath(oneProperty.Value);
                    resolvedProp.Editable = false;
                    resolvedProp.Required = false;
                    newPropColl.Add(resolvedProp);
                }
            }

            return newPropColl;
        }

        /// <summary>
        /// Virtual so derived forms can add their own checks; with no subscriber the arguments stay
        /// uncancelled and OK closes the form.
        /// </summary>
        protected virtual void OnOKButtonClick(PropertyListCancelEventArgs e)
        {
            Trace.LogEnter("FrmPropertyList", "OnOKButtonClick");

            if (OKButtonClick == null)
            {
                return;
            }
            else
            {
                OKButtonClick(e);
            }
        }

        /// <summary>
        /// With no subscriber the arguments stay uncancelled, so the cancel path closes the form.
        /// </summary>
        protected virtual void OnCancelButtonPressed(CancelEventArgs e)
        {
            Trace.LogEnter("FrmPropertyList", "OnCancelButtonPressed");

            if (CancelButtonClick == null)
            {
                return;
            }
            else
            {
                CancelButtonClick(this, e);
            }
        }

        /// <summary>
        /// Sets a value from code with the same bookkeeping as a user edit: control, m_collOrig and
        /// the changed-ID list. The ID must exist in m_collOrig.
        /// </summary>
        protected void SetPropertyValue(string propertyID, string sNewValue)
        {
            Trace.LogEnter("FrmPropertyList", "SetPropertyValue", "{0}, {1}", propertyID, sNewValue);
            prop.SetPropertyValue(propertyID, sNewValue);

            m_collOrig[propertyID].Value = sNewValue;

            if (m_collChangedPropertyIDs == null)
            {
                m_collChangedPropertyIDs = new StringCollection();
            }

            if (!m_collChangedPropertyIDs.Contains(propertyID))
            {
                m_collChangedPropertyIDs.Add(propertyID);
            }
        }
        #endregion
        #region methods
        /// <summary>
        /// Moves focus to the OK button, then runs the same OK path as a click, so OKButtonClick
        /// subscribers can still keep the form open.
        /// </summary>
        public void CloseWithOK()
        {
            Trace.LogEnter("FrmPropertyList", "CloseWithOK");
            btnOK.Select();
            innerOnOKClick();
        }

        /// <summary>
        /// Control event handlers are attached only for the duration of the modal display, so edits
        /// are tracked only while this call runs.
        /// </summary>
        public override DialogResult ShowDialog(IWin32Window owner)
        {
            Trace.LogEnter("FrmPropertyList", "ShowDialog");

            registerPropEventHandlers();

            DialogResult dlgResult = base.ShowDialog(owner);

            unregisterPropEventHandlers();

            return dlgResult;
        }

        /// <summary>
        /// Same attach-show-detach sequence as the owner overload.
        /// </summary>
        public override DialogResult ShowDialog()
        {
            Trace.LogEnter("FrmPropertyList", "ShowDialog");

            registerPropEventHandlers();

            DialogResult dlgResult = base.ShowDialog();

            unregisterPropEventHandlers();

            return dlgResult;
        }

        /// <summary>
        /// Only stores the ID; it is applied at first paint, so it must be called before the form
        /// is shown.
        /// </summary>
        public void editProperty(string sPropID)
        {
            Trace.LogEnter("FrmPropertyList", "editProperty", "{0}", sPropID);
            m_sEditedProperty = sPropID;
        }

        /// <summary>
        /// Event-triggered scans either fill targets through a confirmation form or fill the next
        /// unscanned target directly. Other scans fill the selected editable STRING or INTEGER
        /// property. Master data is then fetched and written in every case except an empty
        /// confirmed target list.
        /// </summary>
        public void NewBarcodeScanned(BarcodeScanArgs arg)
        {
            Trace.LogEnter("FrmPropertyList", "NewBarcodeScanned");
            if (arg.EventTriggeredScan)
            {
                if (arg.ConfirmScan)
                {
                    PropertyColl properties = new PropertyColl();
                    StringCollection uniquePropertyIDs = new StringCollection();
                    uniquePropertyIDs.AddRange(arg.ScanToPropertyIDs);
                    // Every target is made non-required and then cloned into the list. Only the
                    // first target can receive the barcode, and only if editable; all others are
                    // emptied.
                    foreach (string propertyID in arg.ScanToPropertyIDs)
                    {
                        Property property = prop.getProperty(propertyID);
                        property.Required = false;
                        // Example: targets A and B with A editable give A = barcode and B empty;
                        // with A read-only, both are empty.
                        if (properties.Count == 0 && property.Editable)
                        {
                            property.Value = arg.ScannedBarcode;
                        }
                        else
                        {
                            property.Value = "";
                        }
                        properties.Add(property.Clone());
                    }
                    // The list is empty only when no target IDs were given, and this return also
                    // skips the master-data step.
                    if (properties.Count == 0)
                        return;
                    using (FrmBarcodePropertyList frm = new FrmBarcodePropertyList())
                    {
                        // The confirmation form lists the targets in the order of the scan's
                        // target IDs.
                        frm.Properties = properties.getAsOrderedCollection(PropertyCollectionSortType.RequiredEditableNormalOrder, uniquePropertyIDs);
                        if (frm.ShowDialog(this) == DialogResult.OK)
                        {
                            foreach (Property property in frm.Properties)
                            {
                                // Values are written back only when the confirmation form closes
                                // with OK.
                                SetPropertyValue(property.UniqueID, property.Value);
                            }
                        }
                    }
                }
                else
                {
                    // Check the properties and fill with the first which is not already filled with a barcode
                    foreach (string propertyID in arg.ScanToPropertyIDs)
                    {
                        // Without confirmation, each scan fills the next editable target not yet
                        // filled by a scan.
                        if (!m_collScannedPropertyIDs.Contains(propertyID)
                            && prop.getProperty(propertyID).Editable)
                        {
                            // Example with targets A and B, both editable: the first scan fills A,
                            // the second fills B, and a third changes nothing.
                            SetPropertyValue(propertyID, arg.ScannedBarcode);
                            m_collScannedPropertyIDs.Add(propertyID);
                            break;
                        }
                    }
                }
            }
            else
            {
                // Fill the selected property. This event is triggered by pressing enter in this case, 
                // if enter is pressed on a non editable or a empty required property, then we do nothing.
                if (prop.SelectedProperty != null 
                    && prop.SelectedProperty.Editable )
                {
                    // Types other than STRING and INTEGER ignore the scan, but the master-data
                    // step below still runs.
                    if ((prop.SelectedProperty.Type == enBasicTypes.STRING) ||
                        (prop.SelectedProperty.Type == enBasicTypes.INTEGER))
                    {
                        SetPropertyValue(prop.SelectedProperty.UniqueID, arg.ScannedBarcode);
                    }
                }
            }

            if (this.GetMasterDataFieldsAfterBarcodeScanned != null)
            {
                // Receives a clone, so the delegate sees the values after the scan's changes were
                // written.
                Dictionary<string, string> setmasterdatalist = this.GetMasterDataFieldsAfterBarcodeScanned(this.Properties);

                if (setmasterdatalist != null)
                {
                    foreach (KeyValuePair<string, string> one in setmasterdatalist)
                    {
                        this.SetPropertyValue(one.Key, one.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Reinitializes the playback panel on every call, even when hiding it; the instruction
        /// button state is updated only when the panel is shown.
        /// </summary>
        public void SetAudioControlsPanelVisible(bool visibility, bool hasSpecialInstruction)
        {
            Trace.LogEnter("FrmPropertyList", "SetAudioControlsPanelVisible", "{0}, {1}", visibility, hasSpecialInstruction);

            playbackPanel.Initialize(true);
            playbackPanel.Visible = visibility;

            if (visibility)
            {
                this.playbackPanel.PlayInstructionEnabled = hasSpecialInstruction;
            }
        }

        /// <summary>
        /// Reports the last activation state from WM_NCACTIVATE, or true before the first paint.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return m_bActivated;
            }
        }
        #endregion

    }
}
