/*
 * Runs a multi-page wizard that edits one DeviceSettings object, with two separate workflows
 * chosen by whether Dpm3Helper reports the device type as DPM3. For DPM3 devices, a DpmSettingsVM
 * wraps the settings and all controls are data-bound to it. A DpmWizardVM decides which pages
 * exist and drives Next/Back, and a DataSet loaded by Dpm3Helper sets control states. For all
 * other devices, the constructor copies each setting into its control, event handlers keep the
 * recording-format list consistent, and btnFinish_Click copies the controls back into
 * DeviceSettings. Both paths share the keyword grid setup, the help-id table and the static
 * KeywordsInvalid flag, which blocks leaving the keyword page or finishing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using System.Windows.Forms;

using ValdeZa.SpeechExec.DPM.Resources;

using SpExec.Core.UI.Resources;

using PIA.DpmCtrlLib;
using SpeechExec.Core.UI.WinForms.Styling;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolTip;

using System.Data;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;

using ValdeZa.SpeechExec.Core.UI.ViewModel;

using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Exceptions;
using ValdeZa.SpeechExec.DPM.Helpers;
using ValdeZa.SpeechExec.DPM.ViewModels;
using ValdeZa.SpeechExec.DPM.Wizard;
using ValdeZa.SpeechExec.UICommon.UIHelper;

namespace ValdeZa.SpeechExec.DPM.Forms
{
    public partial class DpmWizard : WizardForm
    {


        /// <summary>
        /// The settings being edited. The non-DPM3 path reads them into controls at construction
        /// and writes them back on Finish; the DPM3 path only hands them to DpmSettingsVM and
        /// KeywordsBinding.
        /// </summary>
        private DeviceSettings m_devSettings;

        /// <summary>
        /// True only for the DPM9220 device type. With m_bIs9850 it removes the appearance and
        /// recording-time pages, skips those settings in both transfer directions, and picks the
        /// alternate keyword label.
        /// </summary>
        private bool m_bIs9220;

        /// <summary>
        /// True for both DSS9850 and DSS9970, so either type gets the same page removals and
        /// skipped settings as the 9220.
        /// </summary>
        private bool m_bIs9850;

        /// <summary>
        /// Selects the whole binding-based workflow; nearly every method branches on it, so it must
        /// be set before Initialize runs.
        /// </summary>
        private Boolean m_bIsDPM3;

        /// <summary>
        /// True only for dpm9550Mobile; setControlsVisibility uses it to enable the PCM checkbox on
        /// the non-DPM3 path.
        /// </summary>
        private Boolean m_bIs955;

        /// <summary>
        /// Data source of the keyword grid: one string column per keyword usage and a placeholder
        /// row plus KeywordContentCount empty rows, built in InitKbDefinitonGrid.
        /// </summary>
        private DataTable tableKeywords;

        /// <summary>
        /// Maps a tab page's Name to its help topic id; filled by addTabToHelpIDRelations and read
        /// by WizardHelpID.
        /// </summary>
        private Hashtable m_hshTabToHelpIDRelation;

        /// <summary>
        /// Created only for DPM3 devices; the CreateDPM3Bindings_* methods bind controls to it, and
        /// those bindings are how DPM3 edits reach the settings.
        /// </summary>
        private DpmSettingsVM _vmDpmSettings;
        /// <summary>
        /// DPM3 navigation model; it receives the page names and the controls DataSet, lists the
        /// visible pages and is told Next/Back from the move overrides.
        /// </summary>
        private DpmWizardVM _vmWizard;
        /// <summary>
        /// Loaded once in Initialize for DPM3 devices and shared by DpmWizardVM (page list) and
        /// DPMControlVisibilityLoader (control states).
        /// </summary>
        private DataSet _Dpm3ControlsVisiblity;
        /// <summary>
        /// Filled only in the DPM3 branch of InitializeTabPages; SelectedWizardPage translates
        /// between enum pages and tab pages through it.
        /// </summary>
        private Dictionary<DpmWizardPages, WizardTabPage> _dpmWizardPagesToTabPages;
        /// <summary>
        /// Created right after InitializeComponent and disposed in Dispose; on the non-DPM3 path it
        /// receives three radio-button/editor pairs in setControlsVisibility.
        /// </summary>
        private ControlAccessHelper _controlAccessHelper;

        /// <summary>
        /// Static, so it is shared by every wizard instance; the constructor resets it, and
        /// OnWizMoveNext and btnFinish_Click refuse to proceed while it is true.
        /// </summary>
        public static bool KeywordsInvalid { get; set; }

        #region Constructor

        /// <summary>
        /// kwMappings may be null or shorter than the keyword count; missing entries fall back to
        /// numbered default column names in InitKbDefinitonGrid.
        /// </summary>
        public DpmWizard(DeviceSettings devSettings, string[] kwMappings)
            : base()
        {
            // Created before Initialize because addTabToHelpIDRelations, called from inside
            // Initialize, clears and fills it.
            m_hshTabToHelpIDRelation = new Hashtable(11);
            Trace.LogEnter("DpmWizard", "DpmWizard");

            // Designer controls must exist before the helper, the flags and Initialize touch them.
            InitializeComponent();
            _controlAccessHelper = new ControlAccessHelper();
            BackColor = StyleConstants.DefaultWindowBackgroundColor;

            // The flag is static, so a previous wizard may have left it true; resetting it keeps a
            // new wizard from starting blocked.
            KeywordsInvalid = false;
            m_devSettings = devSettings;

            // Device-type flags are computed once here and used as fixed facts for the rest of the
            // form's life.
            m_bIs9220 = m_devSettings.DeviceType == dpmDeviceType.dpmDeviceType_DPM9220;
            // Two device types share one flag, so code treating m_bIs9850 treats DSS9850 and
            // DSS9970 alike.
            m_bIs9850 = (m_devSettings.DeviceType == dpmDeviceType.dpmDeviceType_DSS9850 || m_devSettings.DeviceType == dpmDeviceType.dpmDeviceType_DSS9970);
            // Dpm3Helper decides DPM3 membership; a type counted here takes the view-model path
            // even if another flag is also true.
            m_bIsDPM3 = ValdeZa.SpeechExec.DPM.Helpers.Dpm3Helper.IsDpm3Device(m_devSettings.DeviceType);
            // Only dpm9550Mobile sets this; it does not exclude the device from any other flag.
            m_bIs955 = (m_devSettings.DeviceType == dpmDeviceType.dpm9550Mobile);

            // Runs last so every branch in Initialize and its callees sees the settings object and
            // all flags already set.
            Initialize(kwMappings);
            
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns the id of the current help topic.
        /// </summary>
        public int WizardHelpID
        {
            // Looks up the selected tab by its Name; for example, with tpKwDefinition selected it
            // returns the KWD_WIZ id. With no selection or no entry it returns 0.
            get
            {
                if (this.WizardControl1.SelectedTab != null)
                {
                    // Hashtable's indexer yields null for a missing key instead of throwing, which
                    // the null check below relies on.
                    object helpId = this.m_hshTabToHelpIDRelation[this.WizardControl1.SelectedTab.Name];
                    if (helpId != null)
                        return (int)helpId;
                }
                // 0 is the fallback id handed to base.HelpID when nothing matched.
                return 0;
			}
		}

        /// <summary>
        /// Gets and sets the wizard's current active page
        /// </summary>
        public DpmWizardPages SelectedWizardPage
        {
            // Reverse lookup by scanning the dictionary for the tab page that is currently
            // selected; if none matches, it reports Welcome.
            get
            {
                foreach (DpmWizardPages p in _dpmWizardPagesToTabPages.Keys)
                {
                    if (_dpmWizardPagesToTabPages[p] == WizardControl1.SelectedTab)
                        return p;
                }

                // Reached also when the selected tab is missing from the dictionary, so callers
                // cannot tell that case from a real Welcome page.
                return DpmWizardPages.Welcome; //default
            }
            // Driven by the one-way binding from _vmWizard.CurrentPage set up in
            // InitializeTabPages; a page absent from the dictionary makes the indexer throw
            // KeyNotFoundException.
            set
            {
                WizardControl1.SelectedTab = _dpmWizardPagesToTabPages[value];
            }
        }

        /// <summary>
        /// Copies the current page's help id into base.HelpID first, because base.ShowHelp works
        /// from that value.
        /// </summary>
        public override void ShowHelp()
        {
            Trace.LogEnter("DpmWizard", "ShowHelp");
            // Evaluated at call time, so the help shown always matches the page the user is on
            // right now.
            base.HelpID = this.WizardHelpID;
            base.ShowHelp();
        }

        #endregion Public methods
    
        #region Protected methods

        /// <summary>
        /// The keyword check comes first, so an invalid keyword entry blocks moving on for DPM3 and
        /// non-DPM3 devices alike. For DPM3, the base move is cancelled and the view model advances
        /// instead.
        /// </summary>
        protected override void OnWizMoveNext(WizardControl pWizard, WizardTabPage pTabPage, System.ComponentModel.CancelEventArgs eCancel)
        {
            Trace.LogEnter("DpmWizard", "OnWizMoveNext");

            // Only leaving the keyword page is blocked; invalid keywords do not stop Next on any
            // other page.
            if (pTabPage == tpKwDefinition && KeywordsInvalid)
            {
                // Shows the invalid-input message with the form's title text; cancelling below
                // keeps the user on the keyword page.
                KeywordsBinding.MsgInvalidCharInput(enDpmSettProperties.SetKeywordUsageString, Text);
                eCancel.Cancel = true;
            }
            else if (m_bIsDPM3)
            {
                // Cancelling stops WizardControl from moving by itself; the page change comes back
                // through the SelectedWizardPage binding when the view model updates CurrentPage.
                eCancel.Cancel = true; //we will move to next page manually
                // The view model knows which pages are visible, so it, not the tab order, picks
                // the next page.
                _vmWizard.Next();
            }
        }

        /// <summary>
        /// Unlike moving next, there is no keyword check here, so Back stays possible from an
        /// invalid keyword page.
        /// </summary>
        protected override void OnWizMoveBack(WizardControl pWizard, WizardTabPage pTabPage, System.ComponentModel.CancelEventArgs eCancel)
        {
            Trace.LogEnter("DpmWizard", "OnWizMoveBack");

            if (m_bIsDPM3)
            {
                // Same pattern as Next: the built-in move is cancelled and _vmWizard.Back updates
                // CurrentPage, which the binding turns into the selected tab.
                eCancel.Cancel = true; //we will move to current page manually
                _vmWizard.Back();
            }
        }

        #endregion Protected methods


        #region Private methods
        
        /// <summary>
        /// Order matters: pages are cleared and rebuilt, DPM3 control states are applied, the title
        /// and images are set, and then the grid, button texts, settings transfer, help ids and
        /// control states are set inside one try block.
        /// </summary>
        private void Initialize(string[] kwMappings)
        {
            Trace.LogEnter("DpmWizard", "Initialize");
            // Removes the designer-added pages so InitializeTabPages can add back only the pages
            // this device uses, in its own order.
            this.WizardControl1.Controls.Clear();
                
            if (m_bIsDPM3)
            {
                // Loaded before InitializeTabPages because DpmWizardVM takes this DataSet in its
                // constructor.
                _Dpm3ControlsVisiblity = Dpm3Helper.LoadDataSetForDPM3WizardControlsState(m_devSettings.DeviceType);
                // Must exist before TransferSettingsToControls, whose DPM3 branch binds every
                // control to this view model.
                _vmDpmSettings = new DpmSettingsVM(m_devSettings);
            }
            else
            {
                // The non-DPM3 path needs these handlers to rebuild the recording-format list;
                // DPM3 gets the same effect through view-model bindings.
                AttachControlsEventHandlers(); //not doing this for DPM3 devices as there's a completely different workflow for those.
            }

            //Construct the UI
            InitializeTabPages();

            // Runs after the pages are added to WizardControl1, since the loader is given that
            // control to work on.
            if(m_bIsDPM3) //apply the DPM3 controls state on the UI
                new DPMControlVisibilityLoader().LoadControlsStateForDPM3Devices(this.WizardControl1, _Dpm3ControlsVisiblity);
            
            
            //Init inter-dependent controls
            string displayName = DPMDeviceTypeEnum.getItemText(m_devSettings.DeviceType);
            // A connected device gets the CONNECTED_DPM prefix before its display name.
            if (m_devSettings.Connected)
            {
                displayName = string.Concat(DPMStrings.CONNECTED_DPM, displayName);
            }            
            // Appends to the designer title; for example, a title "T" with a connected device
            // becomes "T (" + CONNECTED_DPM + name + ")".
            Text = string.Concat(Text, " (", displayName, ")");

            //load images for standard / advanced appearance setting (different for DPM3 devices)
            if (m_bIsDPM3)
            {
                // DPM3 devices use their own header and square 132x132 preview images; other
                // devices use 116x68 images.
                WizardTitle.Image = Properties.Resources.WizardTopDPM3;
                pictureBoxStandardDisplay.BackgroundImage = Properties.Resources.WizardAppScreenSimpleDPM3Plus;
                // Sizes are set in code after the images because the two device families use
                // preview images of different shapes.
                pictureBoxStandardDisplay.Width = 132;
                pictureBoxStandardDisplay.Height = 132;
                pictureBoxAdvancedDisplay.BackgroundImage = Properties.Resources.WizardAppScreenAdvancedDPM3Plus;
                pictureBoxAdvancedDisplay.Width = 132;
                pictureBoxAdvancedDisplay.Height = 132;
            }
            else
            {
                // Non-DPM3 header image and 116x68 previews for the standard and advanced display
                // radio buttons.
                WizardTitle.Image = Properties.Resources.WizardTop;
                pictureBoxStandardDisplay.BackgroundImage = Properties.Resources.WizardAppScreenSimple;
                pictureBoxStandardDisplay.Width = 116;
                pictureBoxStandardDisplay.Height = 68;
                pictureBoxAdvancedDisplay.BackgroundImage = Properties.Resources.WizardAppScreenAdvanced;
                pictureBoxAdvancedDisplay.Width = 116;
                pictureBoxAdvancedDisplay.Height = 68;
            }

            // The three warning icons get the same tooltip on every device; whether an icon shows
            // is decided by bindings, setControlsVisibility or the format handler.
            toolTipManager.SetUltraToolTip(picDPM3PlusAppendModeWarning, new UltraToolTipInfo() { ToolTipTextFormatted = DPMStrings.TOOLTIP_DPM3_PLUS_FEATURE_IS_DISABLED});
            toolTipManager.SetUltraToolTip(picDPM3PlusQPFormatWarning, new UltraToolTipInfo() { ToolTipTextFormatted = DPMStrings.TOOLTIP_DPM3_PLUS_FEATURE_IS_DISABLED });
            toolTipManager.SetUltraToolTip(picDPM3PlusLowerAreaWarning, new UltraToolTipInfo() { ToolTipTextFormatted = DPMStrings.TOOLTIP_DPM3_PLUS_FEATURE_IS_DISABLED });

            // Any exception from the steps below is shown in a message box and logged, and the
            // wizard still opens on its first page, possibly with later steps not applied.
            try
            {
                // The grid's data table must be in place before TransferSettingsToControls creates
                // a KeywordsBinding over ultraGrid1.
                InitKbDefinitonGrid(kwMappings);

                // The 9220 gets its own keyword explanation label; exactly one of the two labels
                // is visible.
                if (m_bIs9220)
                {
                    labelKwDefinition.Visible = false;
                    labelKwdefinition9220.Visible = true;
                }
                else
                {
                    labelKwdefinition9220.Visible = false;
                    labelKwDefinition.Visible = true;
                }

                // Replaces button and download-mode texts per device type before settings are
                // copied in.
                InitButtonStrings();
                // Either copies settings into controls (non-DPM3) or binds controls to the view
                // model (DPM3).
                TransferSettingsToControls();
                // Registers help ids for every page, including pages removed for this device.
                addTabToHelpIDRelations();
                // Runs after the settings transfer so the enable and visibility rules it sets are
                // not overwritten by the transfer.
                setControlsVisibility();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Trace.LogError(ex);
            }

            // Selects the first page that remains after the page filtering; the fixed size is
            // applied only at run time so the designer keeps its own layout.
            WizardControl1.MoveFirst();
            if (!DesignMode)
	            Size = new System.Drawing.Size(552, 264);
        }

        /// <summary>
        /// Both DSS mode radios, the PCM checkbox and the format combo react to changes here;
        /// attached only on the non-DPM3 path.
        /// </summary>
        private void AttachControlsEventHandlers()
        {
            Trace.LogEnter("DpmWizard", "AttachControlsEventHandlers");
            // Both radio buttons share one handler, which rebuilds the format list from the
            // current PCM and pro-mode state.
            radioBtnDSSProMode.CheckedChanged += new EventHandler(DSSMode_CheckedChanged);
            radioBtnDSSMode.CheckedChanged+= new EventHandler(DSSMode_CheckedChanged);
            checkBoxEnablePCM.CheckedChanged += new EventHandler(checkBoxEnablePCM_CheckedChanged);
            // Only toggles the QP warning icon; it does not change any stored setting.
            comboBoxRecordingFormat.SelectedIndexChanged += new EventHandler(comboBoxRecordingFormat_SelectedIndexChanged);
        }
        
        /// <summary>
        /// Decides which pages exist and in what order; the DPM3 branch lets DpmWizardVM choose,
        /// the other branch uses a fixed list and removes pages by device.
        /// </summary>
        private void InitializeTabPages()
        {
            Trace.LogEnter("DpmWizard", "InitializeTabPages");
            if (m_bIsDPM3)
            {
                // Covers all twelve pages so any page the view model names can be resolved back to
                // its tab page.
                _dpmWizardPagesToTabPages = new Dictionary<DpmWizardPages, WizardTabPage>
                {
                    { DpmWizardPages.Welcome, tabPage1 },
                    { DpmWizardPages.DpmSettings, tpDPMSettings },
                    { DpmWizardPages.Appearance, tpAppearance },
                    { DpmWizardPages.RecordingFormats, tpRecFormatAndMicSens },
                    { DpmWizardPages.DpmFileNames, tpDPMFileNames },
                    { DpmWizardPages.KeywordDefinitions, tpKwDefinition },
                    { DpmWizardPages.DownloadMode, tpDlModeAndFileType },
                    { DpmWizardPages.RecordingTime, tpRecTime },
                    { DpmWizardPages.DpmButtons, tpDPMButtons },
                    { DpmWizardPages.BarcodeSettings, tpBarcodeSettings },
                    { DpmWizardPages.Protection, tpProtection },
                    { DpmWizardPages.Finish, tpCompleted }                    
                };

                // The view model gets page names rather than the tab page controls.
                Dictionary<DpmWizardPages, string> dic_dpmWizardPagesToTabPageNames = new Dictionary<DpmWizardPages, string>();
                foreach(DpmWizardPages page in _dpmWizardPagesToTabPages.Keys)
                {
                    dic_dpmWizardPagesToTabPageNames.Add(page, _dpmWizardPagesToTabPages[page].Name);
                }

                // Built after the name map and with the controls DataSet, from which it works out
                // its Pages list.
                _vmWizard = new DpmWizardVM(dic_dpmWizardPagesToTabPageNames, _Dpm3ControlsVisiblity);

                // SetChildIndex(p, i) puts each page at position i, so the wizard's page order
                // follows _vmWizard.Pages exactly; pages it omits are never added.
                for (int i = 0; i < _vmWizard.Pages.Length; i++) //_vmWizard.Pages only contains the visible pages
                {
                    WizardTabPage p = _dpmWizardPagesToTabPages[_vmWizard.Pages[i]];
                    WizardControl1.Controls.Add(p);
                    WizardControl1.Controls.SetChildIndex(p, i);
                }

                //DataBindings                    
                DataBindings.Add("SelectedWizardPage", _vmWizard, "CurrentPage", false, DataSourceUpdateMode.Never);
            }
            else
            {
                // Each page is appended and moved to the last index, so the final order equals
                // this array's order.
                foreach (WizardTabPage page in new WizardTabPage[]
                {
                    this.tabPage1, this.tpDPMSettings, this.tpAppearance,
                    this.tpRecFormatAndMicSens, this.tpDPMFileNames,
                    this.tpKwDefinition, this.tpDlModeAndFileType, this.tpRecTime, this.tpDPMButtons,
                    this.tpBarcodeSettings, this.tpProtection, this.tpCompleted
                })
                {
                    WizardControl1.Controls.Add(page);
                    // Moving to Count - 1 after Add keeps the newly added page last, preserving
                    // the array order.
                    this.WizardControl1.Controls.SetChildIndex(page, this.WizardControl1.Controls.Count - 1);
                }

                // These devices have no appearance or recording-time page; their settings are also
                // skipped in both transfer methods.
                if (m_bIs9220 || m_bIs9850)
                {
                    this.WizardControl1.Controls.Remove(this.tpAppearance);
                    this.WizardControl1.Controls.Remove(this.tpRecTime);
                } 

                //The BarcodeSettings page is only shown for devices with barcode capabilities
                if (!m_devSettings.Caps.BarcodeEvent && !m_devSettings.Caps.BarcodeScanButton)
                    this.WizardControl1.Controls.Remove(this.tpBarcodeSettings);               
            }           

        }

        /// <summary>
        /// Binds the five general checkboxes to their DpmSettingItems entries in the view model.
        /// </summary>
        private void CreateDPM3Bindings_DpmSettings()
        {
            Trace.LogEnter("DpmWizard", "CreateDPM3Bindings_DpmSettings");

            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(checkBoxGenUsDateTimeFormat, _vmDpmSettings, DpmSettingItems.UsDateTimeFormat);
            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(checkBoxGenDeviceBeep, _vmDpmSettings, DpmSettingItems.DeviceBeep);
            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(checkBoxGenVARecording, _vmDpmSettings, DpmSettingItems.VoiceActivation);
            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(checkBoxGenOneFile, _vmDpmSettings, DpmSettingItems.OneFile);
            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(checkBoxGenRecNotify, _vmDpmSettings, DpmSettingItems.RecordNotify);

        }

        /// <summary>
        /// Both radio buttons are tied to the same Appearance entry, each with its own value, so
        /// the entry's value decides which one is checked.
        /// </summary>
        private void CreateDPM3Bindings_Appearance()
        {
            Trace.LogEnter("DpmWizard", "CreateDPM3Bindings_Appearance");

            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioBtnAppearanceStandardDisplay, _vmDpmSettings, DpmSettingItems.Appearance, dpmAppearance.dpmAppearance_Simple);
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioBtnAppearanceAdvancedDisplay, _vmDpmSettings, DpmSettingItems.Appearance, dpmAppearance.dpmAppearance_Advanced);

            // One-way: the view model shows or hides the warning icon, and the icon never writes
            // back.
            picDPM3PlusLowerAreaWarning.DataBindings.Add("Visible", _vmDpmSettings, "Is190FirmwareWarningVisible", false, DataSourceUpdateMode.Never);

            // The lower-area group is enabled by the same view-model state that drives the warning
            // icon.
            groupBoxLowerArea.DataBindings.Add("Enabled", _vmDpmSettings, "IsControlWith190FirmwareWarningEnabled", false, DataSourceUpdateMode.Never);                        
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioBtnAuthorName, _vmDpmSettings, DpmSettingItems.LowerArea, dpmLowerArea.dpmLowerArea_AuthorName);
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioBtnFileName, _vmDpmSettings, DpmSettingItems.LowerArea, dpmLowerArea.dpmLowerArea_Filename);
        }

        /// <summary>
        /// Binds format list, selection, PCM, microphone sensitivity, DSS mode, noise reduction and
        /// append mode, plus enabled and warning states, to the view model.
        /// </summary>
        private void CreateDPM3Bindings_RecordingFormatAndMicrophoneSensitivity()
        {
            Trace.LogEnter("DpmWizard", "CreateDPM3Bindings_RecordingFormatAndMicrophoneSensitivity");

            // Set before the data source binding so items are matched by their Value member.
            comboBoxRecordingFormat.ValueMember = "Value";
            // One-way: when the view model replaces RecordingFormats, the combo's list is replaced
            // too.
            comboBoxRecordingFormat.DataBindings.Add("DataSource", _vmDpmSettings, "RecordingFormats", false, DataSourceUpdateMode.Never);            
            // One-way from the view model; user choices go back only through the
            // SelectionChangeCommitted handler below.
            comboBoxRecordingFormat.DataBindings.Add("SelectedItem", _vmDpmSettings, "SelectedRecordingFormat", false, DataSourceUpdateMode.Never);
            // A null SelectedItem casts to null, which is then assigned to the view model.
            comboBoxRecordingFormat.SelectionChangeCommitted += (object c, EventArgs e) => { _vmDpmSettings.SelectedRecordingFormat = (EnumValue)comboBoxRecordingFormat.SelectedItem; }; //in Dpm2 this was done in SelectedIndexChanged. Since this event is raised even when the index is being set thru code, I'm doing it here to avoid error.

            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(checkBoxEnablePCM, _vmDpmSettings, DpmSettingItems.PCMEnabled);

            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioBtnMicrophoneSensitivityLow, _vmDpmSettings, DpmSettingItems.MicrophoneSensitivity, dpmMicrophoneSensitivity.dpmMicSensLow);
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioBtnMicrophoneSensitivityMedium, _vmDpmSettings, DpmSettingItems.MicrophoneSensitivity, dpmMicrophoneSensitivity.dpmMicSensMedium);
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioBtnMicrophoneSensitivityHigh, _vmDpmSettings, DpmSettingItems.MicrophoneSensitivity, dpmMicrophoneSensitivity.dpmMicSensHigh);

            // DSS and DSS Pro share the ProMode entry with values false and true, so exactly one
            // matches any value.
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioBtnDSSMode, _vmDpmSettings, DpmSettingItems.ProMode, false);
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioBtnDSSProMode, _vmDpmSettings, DpmSettingItems.ProMode, true);

            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(checkBoxEnableNoiseReduction, _vmDpmSettings, DpmSettingItems.EnableNoiseReduction);

            // Same 190-firmware properties as the appearance page, so the append-mode icon and
            // checkbox follow the lower-area group.
            picDPM3PlusAppendModeWarning.DataBindings.Add("Visible", _vmDpmSettings, "Is190FirmwareWarningVisible", false, DataSourceUpdateMode.Never);
            checkBoxAppendMode.DataBindings.Add("Enabled", _vmDpmSettings, "IsControlWith190FirmwareWarningEnabled", false, DataSourceUpdateMode.Never);
            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(checkBoxAppendMode, _vmDpmSettings, DpmSettingItems.AppendMode);

            // Uses the default update mode, unlike the one-way bindings above.
            comboBoxRecordingFormat.DataBindings.Add("Enabled", _vmDpmSettings, "IsRecordingFormatsEnabled");
            picDPM3PlusQPFormatWarning.DataBindings.Add("Visible", _vmDpmSettings, "IsQPFormatWarningVisible", false, DataSourceUpdateMode.Never);            
        }

        /// <summary>
        /// Binds prefix type, prefix text, dictation-number source and start value, plus the
        /// enabled states of the two editors.
        /// </summary>
        private void CreateDPM3Bindings_DPMFileNames()
        {
            Trace.LogEnter("DpmWizard", "CreateDPM3Bindings_DPMFileNames");

            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioBtnFileNameKeyword1, _vmDpmSettings, DpmSettingItems.FileNamePrefixType, dpmFilenamePrefixType.dpmFilenamePrefixType_Keyword1);
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioBtnFileNamePrefix, _vmDpmSettings, DpmSettingItems.FileNamePrefixType, dpmFilenamePrefixType.dpmFilenamePrefixType_UserPrefix);
            // OnPropertyChanged pushes each keystroke to the view model; the designer limits the
            // field to 4 characters.
            textBoxFileNamePrefixString.DataBindings.Add("Text", _vmDpmSettings, "FileNamePrefixString", false, DataSourceUpdateMode.OnPropertyChanged);

            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioBtnDictationNumberContinueExisitng, _vmDpmSettings, DpmSettingItems.DictationNumber, dpmFileCounterSource.dpmFileCounterSource_ContinueExisting);
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioBtnDictationNumberStartNew, _vmDpmSettings, DpmSettingItems.DictationNumber, dpmFileCounterSource.dpmFileCounterSource_StartNewAt);
            // FileCounterString is bound to the numeric editor's Value, whose designer range is 0
            // to 99999999.
            IndexerBinding<DpmSettingItems>.CreateNewBinding(numericUpDownDictationNumberNewSequenceValue, "Value", DataSourceUpdateMode.OnPropertyChanged, _vmDpmSettings, DpmSettingItems.FileCounterString);

            // The text box and numeric editor are enabled from view-model properties rather than
            // from the radio buttons directly.
            textBoxFileNamePrefixString.DataBindings.Add("Enabled", _vmDpmSettings, "IsFileNamePrefixStringEnabled");
            numericUpDownDictationNumberNewSequenceValue.DataBindings.Add("Enabled", _vmDpmSettings, "IsDictationNumberNewSequenceValueEnabled");
        }

        /// <summary>
        /// Binds download mode, filter, keyword filter text and delete-after-download to the view
        /// model.
        /// </summary>
        private void CreateDPM3Bindings_DownloadSettings()
        {
            Trace.LogEnter("DpmWizard", "CreateDPM3Bindings_DownloadSettings");

            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioBtnAfterConnecting, _vmDpmSettings, DpmSettingItems.DownloadMode, enDownloadMode.AfterConnection);
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioAfterDLVC, _vmDpmSettings, DpmSettingItems.DownloadMode, enDownloadMode.DLButton);

            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioBtnAllFiles, _vmDpmSettings, DpmSettingItems.DownloadFilter, enDownloadFilter.All);
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioBtnEOLFiles, _vmDpmSettings, DpmSettingItems.DownloadFilter, enDownloadFilter.EOL);
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioBtnFileSelection, _vmDpmSettings, DpmSettingItems.DownloadFilter, enDownloadFilter.FileSelection);
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioBtnFilesKw1, _vmDpmSettings, DpmSettingItems.DownloadFilter, enDownloadFilter.SelectByKeyword);
            // Keyword1String updates on every edit; the designer caps the text box at 15
            // characters.
            IndexerBinding<DpmSettingItems>.CreateNewBinding(textBoxFilesKw1, "Text", DataSourceUpdateMode.OnPropertyChanged, _vmDpmSettings, DpmSettingItems.Keyword1String);

            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(checkBoxDelFilesAfterDl, _vmDpmSettings, DpmSettingItems.DeleteFilesAfterDownload);

            // The keyword text box is enabled from the view model, which ties it to the
            // SelectByKeyword choice in the same way the non-DPM3 check watch does.
            textBoxFilesKw1.DataBindings.Add("Enabled", _vmDpmSettings, "IsDownloadFilterKW1TextEnabled");
        }

        /// <summary>
        /// Uses the same KeywordsBinding setup as the non-DPM3 path; the instance is not kept after
        /// InitControl.
        /// </summary>
        private void CreateDPM3Bindings_KeywordDefinitions()
        {
            Trace.LogEnter("DpmWizard", "CreateDPM3Bindings_KeywordDefinitions");
            KeywordsBinding kb = new KeywordsBinding(ultraGrid1, null, m_devSettings, Text);
            kb.InitControl();
            
        }

        /// <summary>
        /// The checkbox named LP maps to EOLButtonEnabled and INSOVR to InsertButtonEnabled; the
        /// same pairing is used on the non-DPM3 path.
        /// </summary>
        private void CreateDPM3Bindings_DPMButtons()
        {
            Trace.LogEnter("DpmWizard", "CreateDPM3Bindings_DPMButtons");

            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(checkBoxLPButton, _vmDpmSettings, DpmSettingItems.EOLButtonEnabled);
            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(checkBoxDELButton, _vmDpmSettings, DpmSettingItems.DELButtonEnabled);
            IndexerBinding<DpmSettingItems>.CreateNewCheckBoxBinding(checkBoxINSOVRButton, _vmDpmSettings, DpmSettingItems.InsertButtonEnabled);
        }

        /// <summary>
        /// The scan-button list is assigned once as a plain DataSource, while the selection is
        /// bound in both directions.
        /// </summary>
        private void CreateDPM3Bindings_BarcodeSettingsPage()
        {
            Trace.LogEnter("DpmWizard", "CreateDPM3Bindings_BarcodeSettingsPage");

            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioBtnKeyboard, _vmDpmSettings, DpmSettingItems.BarcodeMode, dpmBarcodeMode.dpmBarcodeMode_Keyboard);
            RadioButtonIndexerBinding<DpmSettingItems>.CreateNewBinding(radioBtnBarcodeEvent, _vmDpmSettings, DpmSettingItems.BarcodeMode, dpmBarcodeMode.dpmBarcodeMode_Event);

            comboBoxSelectBarcodeScanButton.ValueMember = "Value";
            comboBoxSelectBarcodeScanButton.DisplayMember = "Text";
            // Assigned after ValueMember and DisplayMember so the items show their Text from the
            // start.
            comboBoxSelectBarcodeScanButton.DataSource = _vmDpmSettings.AllBarcodeScanButtons;
            // OnPropertyChanged writes a user's selection straight back to
            // SelectedBarcodeScanButton.
            comboBoxSelectBarcodeScanButton.DataBindings.Add("SelectedItem", _vmDpmSettings, "SelectedBarcodeScanButton", false, DataSourceUpdateMode.OnPropertyChanged);//duplex
        }
        
        /// <summary>
        /// For DPM3 there is nothing to copy because the bindings already hold the values; for
        /// other devices every control is read back into m_devSettings.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void TransferSettingsFromControls()
        {
            Trace.LogEnter("DpmWizard", "TransferSettingsFromControls");

            if (m_bIsDPM3)
            {
                //all the DPM3 controls are already linked to the viewmodel with 2-way bindings, hence we don't need to get the values back when the user presses Finish.
            }
            else
            {
                TransferSettingsFromControlsForNonDPM3Devices();
            }           
        }

        /// <summary>
        /// Each radio group is read as a chain in which the first checked button wins, and a fixed
        /// default applies when none is checked, for example Simple appearance.
        /// </summary>
        private void TransferSettingsFromControlsForNonDPM3Devices()
        {
            Trace.LogEnter("DpmWizard", "TransferSettingsFromControlsForNonDPM3Devices");

            EnumValue e = null;

            m_devSettings.UsDateTimeFormat = checkBoxGenUsDateTimeFormat.Checked;
            m_devSettings.DeviceBeep = checkBoxGenDeviceBeep.Checked;
            m_devSettings.VoiceActivation = checkBoxGenVARecording.Checked;
            m_devSettings.OneFile = checkBoxGenOneFile.Checked;
            m_devSettings.RecordNotify = checkBoxGenRecNotify.Checked;

            // Skipped for the 9220 and 9850-family devices, whose appearance page was removed, so
            // their stored Appearance stays unchanged.
            if (!m_bIs9220 && !m_bIs9850)
            {
                m_devSettings.Appearance = radioBtnAppearanceStandardDisplay.Checked == true
                    ? (int)dpmAppearance.dpmAppearance_Simple
                    : radioBtnAppearanceAdvancedDisplay.Checked == true
                        ? (int)dpmAppearance.dpmAppearance_Advanced
                        : (int)dpmAppearance.dpmAppearance_Simple;
            }

            // With no selection or a non-EnumValue item, the SP compression mode id is stored.
            e = comboBoxRecordingFormat.SelectedItem as EnumValue;
            m_devSettings.RecordingFormat = e != null ? e.Value.Id : (int)dpmCompressionMode.dpmCompressionModeSP;
            
            m_devSettings.PCMEnabled = checkBoxEnablePCM.Checked;
            // Falls back to Low when none of the three buttons is checked.
            m_devSettings.MicrophoneSensitivity = radioBtnMicrophoneSensitivityLow.Checked == true
                ? (int)dpmMicrophoneSensitivity.dpmMicSensLow
                : radioBtnMicrophoneSensitivityMedium.Checked == true
                    ? (int)dpmMicrophoneSensitivity.dpmMicSensMedium
                    : radioBtnMicrophoneSensitivityHigh.Checked == true
                        ? (int)dpmMicrophoneSensitivity.dpmMicSensHigh
                        : (int)dpmMicrophoneSensitivity.dpmMicSensLow;

            // ProMode follows the pro radio only; if neither DSS radio is checked it becomes
            // false.
            m_devSettings.ProMode = radioBtnDSSProMode.Checked;
            m_devSettings.EnableNoiseReduction = checkBoxEnableNoiseReduction.Checked;
            m_devSettings.AppendMode = checkBoxAppendMode.Checked;

            m_devSettings.FileNamePrefixType = radioBtnFileNameKeyword1.Checked == true
                ? (int)dpmFilenamePrefixType.dpmFilenamePrefixType_Keyword1
                : radioBtnFileNamePrefix.Checked == true
                    ? (int)dpmFilenamePrefixType.dpmFilenamePrefixType_UserPrefix
                    : (int)dpmFilenamePrefixType.dpmFilenamePrefixType_Keyword1;

            // The prefix text is stored even when the Keyword1 prefix type is chosen.
            m_devSettings.FileNamePrefixString = textBoxFileNamePrefixString.Text;

            m_devSettings.DictationNumber = radioBtnDictationNumberContinueExisitng.Checked == true
                ? (int)dpmFileCounterSource.dpmFileCounterSource_ContinueExisting
                : radioBtnDictationNumberStartNew.Checked == true
                    ? (int)dpmFileCounterSource.dpmFileCounterSource_StartNewAt
                    : (int)dpmFileCounterSource.dpmFileCounterSource_ContinueExisting;

            // The numeric editor's value is stored as its string form;
            // TransferSettingsToControlsForNonDPM3Devices parses it back with int.Parse.
            m_devSettings.FileCounterString = numericUpDownDictationNumberNewSequenceValue.Value.ToString();

            m_devSettings.DownloadMode = radioBtnAfterConnecting.Checked == true
                ? (int)enDownloadMode.AfterConnection
                : radioAfterDLVC.Checked == true
                    ? (int)enDownloadMode.DLButton
                    : (int)enDownloadMode.AfterConnection;

            // Checked in the order All, EOL, FileSelection, SelectByKeyword; for example, only
            // radioBtnFilesKw1 checked gives SelectByKeyword, and none checked gives All.
            m_devSettings.DownloadFilter = radioBtnAllFiles.Checked == true
                ? (int)enDownloadFilter.All
                : radioBtnEOLFiles.Checked == true
                    ? (int)enDownloadFilter.EOL
                    : radioBtnFileSelection.Checked == true
                        ? (int)enDownloadFilter.FileSelection
                        : radioBtnFilesKw1.Checked == true
                            ? (int)enDownloadFilter.SelectByKeyword
                            : (int)enDownloadFilter.All;

            m_devSettings.Keyword1String = textBoxFilesKw1.Text;

            m_devSettings.DeleteFilesAfterDownload = checkBoxDelFilesAfterDl.Checked;

            // TotalTimeType is written only for devices whose recording-time page exists.
            if (!m_bIs9220 && !m_bIs9850 && !m_bIsDPM3)
            {
                m_devSettings.TotalTimeType = radioBtnUsedTime.Checked
                    ? (int)dpmTotalTimeType.dpmTotalTimeType_Used
                    : radioBtnRemainingTime.Checked
                        ? (int)dpmTotalTimeType.dpmTotalTimeType_Remaining
                        : (int)dpmTotalTimeType.dpmTotalTimeType_Used;
            }

            m_devSettings.EOLButtonEnabled = checkBoxLPButton.Checked;
            m_devSettings.InsertButtonEnabled = checkBoxINSOVRButton.Checked;
            m_devSettings.DELButtonEnabled = checkBoxDELButton.Checked;

            // Unlike the other groups, Event is tested first and is also the default when neither
            // barcode radio is checked.
            m_devSettings.BarcodeMode = (radioBtnBarcodeEvent.Checked == true) ? (int)dpmBarcodeMode.dpmBarcodeMode_Event :
                                       ((radioBtnKeyboard.Checked == true) ? (int)dpmBarcodeMode.dpmBarcodeMode_Keyboard :
                                                                            (int)dpmBarcodeMode.dpmBarcodeMode_Event);

            e = comboBoxSelectBarcodeScanButton.SelectedItem as EnumValue;
            // 0 is stored when no scan button is selected.
            m_devSettings.BarcodeScanButton = e != null ? e.Value.Id : 0;

            m_devSettings.ProtectDevice = checkBoxProtectDevice.Checked;


        }

        /// <summary>
        /// The DPM3 branch creates bindings page by page; the other branch copies values once, so
        /// later edits on that path reach m_devSettings only on Finish.
        /// </summary>
        private void TransferSettingsToControls()
        {
            Trace.LogEnter("DpmWizard", "TransferSettingsToControls");

            if (!m_bIsDPM3)
            {
                TransferSettingsToControlsForNonDPM3Devices();                
            }
            else
            {
                CreateDPM3Bindings_DpmSettings();
                CreateDPM3Bindings_Appearance();
                CreateDPM3Bindings_RecordingFormatAndMicrophoneSensitivity();
                CreateDPM3Bindings_DPMFileNames();
                CreateDPM3Bindings_KeywordDefinitions();
                CreateDPM3Bindings_DownloadSettings();
                CreateDPM3Bindings_DPMButtons();
                CreateDPM3Bindings_BarcodeSettingsPage();
            }
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void TransferSettingsToControlsForNonDPM3Devices()
        {
            Trace.LogEnter("DpmWizard", "TransferSettingsToControlsForNonDPM3Devices");

            // Reused for the recording-format list and later for the barcode scan-button list.
            EnumValueCollection coll = null;

            checkBoxGenUsDateTimeFormat.Checked = m_devSettings.UsDateTimeFormat;
            checkBoxGenDeviceBeep.Checked = m_devSettings.DeviceBeep;
            checkBoxGenVARecording.Checked = m_devSettings.VoiceActivation;
            checkBoxGenOneFile.Checked = m_devSettings.OneFile;
            checkBoxGenRecNotify.Checked = m_devSettings.RecordNotify;

            if (!m_bIs9220 && !m_bIs9850)
            {
                // No default case, so an unknown Appearance value leaves both radios unchecked and
                // Finish would then store Simple.
                switch (m_devSettings.Appearance)
                {
                    case (int)dpmAppearance.dpmAppearance_Simple:
                        radioBtnAppearanceStandardDisplay.Checked = true;
                        break;

                    case (int)dpmAppearance.dpmAppearance_Advanced:
                        radioBtnAppearanceAdvancedDisplay.Checked = true;
                        break;
                }
            }

            // The list depends on device type, PCM and pro mode; the PCM and DSS handlers rebuild
            // it with the live control values.
            coll = m_devSettings.getAllRecordingFormatsColl(m_devSettings.DeviceType, m_devSettings.PCMEnabled, m_devSettings.ProMode);

            comboBoxRecordingFormat.DataSource = coll;

            // Called after the data source is set so the item count reflects the new list.
            UpdateRecordingFormatComboBoxVisibility();

            // A stored QP format is shown as SP; for example, RecordingFormat QP selects the SP
            // item, and Finish writes SP back unless the user picks another format.
            int nRecFormat = m_devSettings.RecordingFormat == (Int32)dpmCompressionMode.dpmCompressionModeQP ? (Int32)dpmCompressionMode.dpmCompressionModeSP : m_devSettings.RecordingFormat;
            
            comboBoxRecordingFormat.SelectedItem = coll.GetItemToIntValue(nRecFormat);            
            // If the stored format is not in this device's list, SP is selected instead.
            if (comboBoxRecordingFormat.SelectedItem == null)
            {
                comboBoxRecordingFormat.SelectedItem = coll.GetItemToIntValue((Int32)dpmCompressionMode.dpmCompressionModeSP);
            }

            try
            {
                // Detached so setting Checked below does not rebuild the format list and drop the
                // selection just made; it is attached again right after, leaving a single
                // subscription.
                checkBoxEnablePCM.CheckedChanged -= checkBoxEnablePCM_CheckedChanged;
            }
            catch { }
            checkBoxEnablePCM.Checked = m_devSettings.PCMEnabled;
            checkBoxEnablePCM.CheckedChanged += checkBoxEnablePCM_CheckedChanged;
            // No default case, so an unknown sensitivity value leaves all three radios unchecked.
            switch (m_devSettings.MicrophoneSensitivity)
            {
                case (int)dpmMicrophoneSensitivity.dpmMicSensLow:
                    radioBtnMicrophoneSensitivityLow.Checked = true;
                    break;

                case (int)dpmMicrophoneSensitivity.dpmMicSensMedium:
                    radioBtnMicrophoneSensitivityMedium.Checked = true;
                    break;

                case (int)dpmMicrophoneSensitivity.dpmMicSensHigh:
                    radioBtnMicrophoneSensitivityHigh.Checked = true;
                    break;
            }

            // Explicitly removing the event handlers to avoid run-time
            // exceptions while doing check/unchecking of the radio buttons
            // used below.
            try
            {
                // Both DSS handlers are removed before the radios are set and attached again
                // afterwards, so each radio keeps exactly one subscription.
                radioBtnDSSMode.CheckedChanged -= DSSMode_CheckedChanged;
            }
            catch { }

            try
            {
                radioBtnDSSProMode.CheckedChanged -= DSSMode_CheckedChanged;
            }
            catch { }

            // For example, ProMode true sets DSS off and DSS Pro on, without rebuilding the format
            // list.
            radioBtnDSSMode.Checked = !m_devSettings.ProMode;
            radioBtnDSSProMode.Checked = m_devSettings.ProMode;

            radioBtnDSSMode.CheckedChanged += DSSMode_CheckedChanged;
            radioBtnDSSProMode.CheckedChanged += DSSMode_CheckedChanged;

            checkBoxEnableNoiseReduction.Checked = m_devSettings.EnableNoiseReduction;
            checkBoxAppendMode.Checked = m_devSettings.AppendMode;

            switch (m_devSettings.FileNamePrefixType)
            {
                case (int)dpmFilenamePrefixType.dpmFilenamePrefixType_Keyword1:
                    radioBtnFileNameKeyword1.Checked = true;
                    break;

                case (int)dpmFilenamePrefixType.dpmFilenamePrefixType_UserPrefix:
                    radioBtnFileNamePrefix.Checked = true;
                    break;
            }

            // The prefix text is loaded whatever prefix type is selected.
            textBoxFileNamePrefixString.Text = m_devSettings.FileNamePrefixString;


            switch (m_devSettings.DictationNumber)
            {
                case (int)dpmFileCounterSource.dpmFileCounterSource_ContinueExisting:
                    radioBtnDictationNumberContinueExisitng.Checked = true;
                    break;

                case (int)dpmFileCounterSource.dpmFileCounterSource_StartNewAt:
                    radioBtnDictationNumberStartNew.Checked = true;
                    break;
            }

            // A FileCounterString that is null or not an integer makes int.Parse throw;
            // Initialize's catch then shows the error, and the steps after this line, such as
            // keywords, download settings and control states, are not applied.
            numericUpDownDictationNumberNewSequenceValue.Value = int.Parse(m_devSettings.FileCounterString);


            // Created after InitKbDefinitonGrid has given ultraGrid1 its table, and not kept after
            // InitControl.
            KeywordsBinding kb = new KeywordsBinding(ultraGrid1, null, m_devSettings, Text);
            kb.InitControl();

            switch (m_devSettings.DownloadMode)
            {
                case (int)enDownloadMode.AfterConnection:
                    radioBtnAfterConnecting.Checked = true;
                    break;

                case (int)enDownloadMode.DLButton:
                    radioAfterDLVC.Checked = true;
                    break;
            }

            switch (m_devSettings.DownloadFilter)
            {
                case (int)enDownloadFilter.All:
                    radioBtnAllFiles.Checked = true;
                    break;

                case (int)enDownloadFilter.EOL:
                    radioBtnEOLFiles.Checked = true;
                    break;

                case (int)enDownloadFilter.FileSelection:
                    radioBtnFileSelection.Checked = true;
                    break;

                case (int)enDownloadFilter.SelectByKeyword:
                    radioBtnFilesKw1.Checked = true;
                    break;
            }

            textBoxFilesKw1.Text = m_devSettings.Keyword1String;
            checkBoxDelFilesAfterDl.Checked = m_devSettings.DeleteFilesAfterDownload;

            // Recording time is only set for devices that keep the recording-time page.
            if (!m_bIs9220 && !m_bIs9850 && !m_bIsDPM3)
            {
                switch (m_devSettings.TotalTimeType)
                {
                    case (int)dpmTotalTimeType.dpmTotalTimeType_Remaining:
                        radioBtnRemainingTime.Checked = true;
                        break;

                    case (int)dpmTotalTimeType.dpmTotalTimeType_Used:
                        radioBtnUsedTime.Checked = true;
                        break;
                }
            }

            checkBoxLPButton.Checked = m_devSettings.EOLButtonEnabled;
            checkBoxINSOVRButton.Checked = m_devSettings.InsertButtonEnabled;
            checkBoxDELButton.Checked = m_devSettings.DELButtonEnabled;

            switch (m_devSettings.BarcodeMode)
            {
                case (int)dpmBarcodeMode.dpmBarcodeMode_Keyboard:
                    radioBtnKeyboard.Checked = true;
                    break;

                case (int)dpmBarcodeMode.dpmBarcodeMode_Event:
                    radioBtnBarcodeEvent.Checked = true;
                    break;
            }

            // The barcode list is loaded for every device; setControlsVisibility disables the
            // combo when the device lacks the BarcodeScanButton capability.
            coll = m_devSettings.getAllBarcodeScanButtonsColl();
            comboBoxSelectBarcodeScanButton.DataSource = coll;
            comboBoxSelectBarcodeScanButton.SelectedItem = coll.GetItemToIntValue(m_devSettings.BarcodeScanButton);

            checkBoxProtectDevice.Checked = m_devSettings.ProtectDevice;
        }

        /// <summary>
        /// Builds one column per keyword usage and 1 + KeywordContentCount rows. For example, a
        /// usage count of 3 with kwMappings {"A","B"} gives columns "A", "B" and KEYWORD + " 3",
        /// and a content count of 5 gives 6 rows.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void InitKbDefinitonGrid(string[] kwMappings)
        {
            Trace.LogEnter("DpmWizard", "InitKbDefinitonGrid");

            // A new table replaces any earlier one, so the grid is rebuilt from scratch on each
            // call.
            tableKeywords = new DataTable("KeywordDefinition");

            DataColumn tableColumn = null;
            DataRow tableRow = null;
            string deviceKeywordString = DPMStrings.KEYWORD;

            // Fill columns
            for (int i = 1; i <= m_devSettings.KeywordUsageCount; i++)
            {
                // A mapping entry is used only when the array is long enough; otherwise the
                // numbered default name applies. Two equal names make Columns.Add throw
                // DuplicateNameException.
                if (kwMappings != null && kwMappings.Length >= i)
                    tableColumn = new DataColumn(kwMappings[i - 1]);
                else
                    tableColumn = new DataColumn(deviceKeywordString + " " + i.ToString());

                tableColumn.DataType = System.Type.GetType("System.String");
                tableKeywords.Columns.Add(tableColumn);
            }

            // Fill first displayed placeholder row
            tableRow = tableKeywords.NewRow();
            // Writing tableRow[0] needs at least one column, so a KeywordUsageCount of 0 makes
            // this line throw.
            tableRow[0] = "";
            tableKeywords.Rows.Add(tableRow);

            // Fill additional unused rows
            for (int i = 0; i < m_devSettings.KeywordContentCount; i++)
            {
                tableRow = tableKeywords.NewRow();
                tableRow[0] = "";
                tableKeywords.Rows.Add(tableRow);
            }
            
            // Asign table as datasource for grid control
            ultraGrid1.DataSource = tableKeywords;

            // Hack the appearance of the first row
            ultraGrid1.Rows[0].Appearance.BackColor = StyleConstants.DefaultWindowBackgroundColor;
            // Only the first row is restyled: background color and bold text.
            ultraGrid1.Rows[0].Appearance.FontData.Bold = DefaultableBoolean.True;

            // Hide all columns beyond the third one for these devices.
            if (m_devSettings.DeviceType == dpmDeviceType.dpmDeviceType_DSS9850 || m_devSettings.DeviceType == dpmDeviceType.dpmDeviceType_DSS9970)
            {
                // For DSS9850 and DSS9970, columns at index 3 and above are hidden, so at most
                // three keyword columns are visible.
                for (int i = 0; i < ultraGrid1.DisplayLayout.Bands[0].Columns.Count; i++)
                {
                    if (i > 2)
                        ultraGrid1.DisplayLayout.Bands[0].Columns[i].Hidden = true;
                }
            }

            // Reads DpmCtrl.DeviceStatus and discards the value, so only the getter's own effect
            // matters here.
            _ = m_devSettings.DpmCtrl.DeviceStatus;
            // Applied after the data source is set, since the layout acts on the grid's bound
            // columns.
            InitializeLayout(ultraGrid1);

        }

        /// <summary>
        /// Starts from the designer texts and replaces them per device type. For example, the 9450
        /// POCKETMEMO types change all three texts, while the 9750 Air changes only the
        /// download-button text.
        /// </summary>
        private void InitButtonStrings()
        {
            Trace.LogEnter("DpmWizard", "InitButtonStrings");

            String lpBtnStr = checkBoxLPButton.Text;
            String delBtnStr = checkBoxDELButton.Text;
            String dlvcBtnStr = radioAfterDLVC.Text;

            switch (m_devSettings.DeviceType)
            {
                case dpmDeviceType.dpmDeviceType_DPM9220:
                    lpBtnStr = DPMStrings.LPBUTTON_9220;
                    break;

                case dpmDeviceType.dpmdtDPM9400:
                case dpmDeviceType.dpmdtDPM9400Nomic:
                    delBtnStr = DPMStrings.DELBUTTON_9400;
                    break;

                case dpmDeviceType.dpm9450__POCKETMEMO:
                case dpmDeviceType.dpm9450Plus__POCKETMEMO:
                    lpBtnStr = DPMStrings.LPBUTTON_9450;
                    delBtnStr = DPMStrings.DELBUTTON_9400;
                    dlvcBtnStr = DPMStrings.DLVCBUTTON_9450;
                    break;

                case dpmDeviceType.dpm9750_Air:
                    dlvcBtnStr = DPMStrings.DLVCBUTTON_9750;
                    break;
            }

            // Runs after the switch, so DPM3 devices always get the DPM3 LP text whatever their
            // type.
            if (m_bIsDPM3) //for DPM3 devices we don't require these buttons to be mapped with actual text. this is used only to show the buttons in the UI.
                lpBtnStr = DPMStrings.LPBUTTON_DPM3;

            // Every device gets the offline note appended to the LP text.
            checkBoxLPButton.Text = lpBtnStr + " (" + DPMStrings.AVAILABLE_IF_DPM_OFFLINE + ")";
            checkBoxDELButton.Text = delBtnStr;
            radioAfterDLVC.Text = dlvcBtnStr;
        }

        /// <summary>
        /// Set parameters for grid generally
        /// </summary>
        /// <param name="ultraGrid"></param>
        /// <remarks>No need for DPM3 devices to call this method.</remarks>
        private void InitializeLayout(UltraGrid ultraGrid)
        {
            // The last two settings below go through the ultraGrid1 field rather than the
            // parameter; the only caller passes ultraGrid1, so all settings reach the same grid.
            Trace.LogEnter("DpmWizard", "InitializeLayout");

            // Switches between Fit All, Fit Visible(No horizontal scrollbars) and None(horizontal scrollbars)
            ultraGrid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

            // Set up texttrimming to prevent the text from wrapping on too small rows
            ultraGrid.DisplayLayout.Override.CellAppearance.TextTrimming = TextTrimming.Word;

            // Limits vertical scrolling so the last row stops at the bottom of the view.
            ultraGrid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;

            // Disable display of tooltip on scrolling columns
            ultraGrid.DisplayLayout.Override.TipStyleScroll = TipStyle.Hide;

            // Enable scrolling only to a given number of columns until noscrolling takes place
            ultraGrid.DisplayLayout.MaxColScrollRegions = 1;
            // One column region and one row region stop the user from splitting the grid.
            ultraGrid.DisplayLayout.MaxRowScrollRegions = 1;

            // No special row selectors
            ultraGrid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;

            // Turn off the deletions
            this.ultraGrid1.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;

            // Turn off the sorts
            this.ultraGrid1.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.ExternalSortSingle;
        }

        /// <summary>
        /// Registers all twelve pages, including those removed for this device, so a later page set
        /// needs no change here.
        /// </summary>
        protected virtual void addTabToHelpIDRelations()
        {
            Trace.LogEnter("DpmWizard", "addTabToHelpIDRelations");

            // Remove all stored data
            m_hshTabToHelpIDRelation.Clear();

            // Cleared first because Hashtable.Add throws on a duplicate key, so a second call
            // would otherwise fail.
            m_hshTabToHelpIDRelation.Add(tabPage1.Name, (int)App_Wizard_Page.INFO_WIZ);

            m_hshTabToHelpIDRelation.Add(tpDPMSettings.Name, (int)App_Wizard_Page.DPM_SETTINGS_WIZ);
            m_hshTabToHelpIDRelation.Add(tpAppearance.Name, (int)App_Wizard_Page.APPRNCE_WIZ);
            m_hshTabToHelpIDRelation.Add(tpRecFormatAndMicSens.Name, (int)App_Wizard_Page.REC_FORMAT_WIZ);
            m_hshTabToHelpIDRelation.Add(tpDPMFileNames.Name, (int)App_Wizard_Page.DPM_FILENAMES_WIZ);
            m_hshTabToHelpIDRelation.Add(tpKwDefinition.Name, (int)App_Wizard_Page.KWD_WIZ);
            m_hshTabToHelpIDRelation.Add(tpDlModeAndFileType.Name, (int)App_Wizard_Page.DL_MODE_WIZ);
            m_hshTabToHelpIDRelation.Add(tpRecTime.Name, (int)App_Wizard_Page.RECTIME_WIZ);
            m_hshTabToHelpIDRelation.Add(tpDPMButtons.Name, (int)App_Wizard_Page.DPM_BUTTONS_WIZ);
            m_hshTabToHelpIDRelation.Add(tpBarcodeSettings.Name, (int)App_Wizard_Page.BARCODE_SETTINGS_WIZ);
            m_hshTabToHelpIDRelation.Add(tpProtection.Name, (int)App_Wizard_Page.PROTECTION_WIZ);
            m_hshTabToHelpIDRelation.Add(tpCompleted.Name, (int)App_Wizard_Page.FINISHED_WIZ);
        }

        /// <summary>
        /// Applies only on the non-DPM3 path; DPM3 control states come from
        /// DPMControlVisibilityLoader and view-model bindings.
        /// </summary>
        private void setControlsVisibility()
        {
            Trace.LogEnter("DpmWizard", "setControlsVisibility");
            if (!m_bIsDPM3)
            {
                // Appearance radios are disabled when the device offers at most one display mode,
                // or for product 9850.
                if (m_devSettings.Caps.DisplayModeCount <= 1 || m_devSettings.Caps.ProductId == 9850)
                {
                    radioBtnAppearanceStandardDisplay.Enabled = false;
                    radioBtnAppearanceAdvancedDisplay.Enabled = false;
                }
                if (m_devSettings.Caps.ProductId == 9850)
                {
                    checkBoxLPButton.Enabled = false;
                    checkBoxGenOneFile.Enabled = false;
                }
                // Product ids 9220, 9850 and 9500 cannot change the recording-time display.
                if (m_devSettings.Caps.ProductId == 9220 || m_devSettings.Caps.ProductId == 9850 ||
                    m_devSettings.Caps.ProductId == 9500)
                {
                    radioBtnUsedTime.Enabled = false;
                    radioBtnRemainingTime.Enabled = false;
                }

                // Noise reduction stays enabled only for the 9600, 9620 and 9550 Mobile types; the
                // DSS mode block below uses the same three types.
                if (m_devSettings.DeviceType != dpmDeviceType.dpm9600Mobile && m_devSettings.DeviceType != dpmDeviceType.dpm9620Mobile && m_devSettings.DeviceType != dpmDeviceType.dpm9550Mobile)
                {
                    checkBoxEnableNoiseReduction.Enabled = false;
                }
                // Product 9500 also loses the insert and delete button options and both
                // download-mode choices.
                if (m_devSettings.Caps.ProductId == 9500)
                {
                    checkBoxINSOVRButton.Enabled = false;
                    checkBoxDELButton.Enabled = false;
                    radioBtnAfterConnecting.Enabled = false;
                    radioAfterDLVC.Enabled = false;                    
                }
                // Chained assignment: both barcode-mode radios follow the BarcodeEvent capability.
                radioBtnBarcodeEvent.Enabled = radioBtnKeyboard.Enabled = m_devSettings.Caps.BarcodeEvent;
                comboBoxSelectBarcodeScanButton.Enabled = m_devSettings.Caps.BarcodeScanButton;

                if (m_devSettings.DeviceType != dpmDeviceType.dpm9600Mobile && m_devSettings.DeviceType != dpmDeviceType.dpm9620Mobile && m_devSettings.DeviceType != dpmDeviceType.dpm9550Mobile)
                {
                    radioBtnDSSMode.Enabled = false;
                    radioBtnDSSProMode.Enabled = false;
                }

                // Kept visible because the format combo is switched on and off through Enabled
                // instead; see UpdateRecordingFormatComboBoxVisibility.
                comboBoxRecordingFormat.Visible = true;   // 955 does have PCM(Sp16/Sp8) now.
                // The PCM checkbox is enabled only for the 955.
                checkBoxEnablePCM.Enabled = m_bIs955;

                // DPM-3 and DPM3 Plus controls are enabled/disabled by xml file.
                if (m_bIsDPM3 && !m_bIs955) // be careful these opt out flags values are only used by (new) DPM3 devices
                {
                    checkBoxAppendMode.Enabled = true;
                    picDPM3PlusAppendModeWarning.Visible = true;
                }
                else
                {
                     // m_bIsDPM3 is false inside this block, so this branch is the one that runs:
                     // append mode is disabled and its warning hidden.
                     checkBoxAppendMode.Enabled = false;
                     picDPM3PlusAppendModeWarning.Visible = false;
                }

                // The lower-area choice is hidden on this path; DPM3 devices set it through their
                // bindings.
                groupBoxLowerArea.Visible = false; // DPM appearance mode area is available now only on DPM3 and DPM3 Plus.

                // Each radio button is paired with the editor it governs, matching the
                // Is...Enabled bindings used for DPM3 devices.
                _controlAccessHelper.AddCheckWatch(radioBtnFileNamePrefix, textBoxFileNamePrefixString);
                _controlAccessHelper.AddCheckWatch(radioBtnDictationNumberStartNew, numericUpDownDictationNumberNewSequenceValue);
                _controlAccessHelper.AddCheckWatch(radioBtnFilesKw1, textBoxFilesKw1);
            }
        }

        
        /// <summary>
        /// Enables the combo only when there is a real choice: exactly one item disables it, while
        /// zero or two or more items enable it.
        /// </summary>
        private void UpdateRecordingFormatComboBoxVisibility()
        {
            Trace.LogEnter("DpmWizard", "UpdateRecordingFormatComboBoxVisibility");

            //it's established UX standard not to hide inapplicable controls
                //we can't use the Visible property here of comboBoxRecordingFormat since the UI styling component's behavior doesn't allow that (visible prop is bound to some hidden bit mask)
            if (comboBoxRecordingFormat.Items.Count == 1)
            {
                comboBoxRecordingFormat.Enabled = false;                
            }
            else
            {
                comboBoxRecordingFormat.Enabled = true;                
            }
        }

        #endregion Private methods
                
        #region event handlers

        /// <summary>
        /// Clicking a header is set to external sorting, and cancelling here means the rows never
        /// get re-sorted, so the placeholder row stays first.
        /// </summary>
        private void ultraGrid1_BeforeSortChange(object sender, BeforeSortChangeEventArgs e)
        {
            Trace.LogEnter("DpmWizard", "ultraGrid1_BeforeSortChange");
            e.Cancel = true;
        }

        /// <summary>
        /// Rebuilds the format list from the live PCM and pro-mode controls rather than from
        /// m_devSettings, so the options match the current choices.
        /// </summary>
        private void DSSMode_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("DpmWizard", "DSSMode_CheckedChanged");
            
            comboBoxRecordingFormat.DataSource = m_devSettings.getAllRecordingFormatsColl(m_devSettings.DeviceType, checkBoxEnablePCM.Checked, radioBtnDSSProMode.Checked);
            UpdateRecordingFormatComboBoxVisibility();
        }

        /// <summary>
        /// Checks in order: invalid keywords, then the device-type discard event, then the copy
        /// back. Setting DialogResult to None keeps the form open.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("DpmWizard", "btnFinish_Click");

            // Returns before copying, so nothing is written to m_devSettings while keywords are
            // invalid.
            if (KeywordsInvalid)
            {
                KeywordsBinding.MsgInvalidCharInput(enDpmSettProperties.SetKeywordUsageString, Text);
                return;
            }

            // A subscriber returning true aborts Finish and keeps the dialog open; with no
            // subscriber, the copy goes ahead.
            if (DiscardTransferSettingsToDifferentDeviceType != null && DiscardTransferSettingsToDifferentDeviceType.Invoke((enDpmDeviceType)m_devSettings.DeviceType)) //do the same operation as the device class' Dispose did
            {
                this.DialogResult = DialogResult.None;
                return;
            }


            // Only ExDpmComException is caught; other exceptions from the copy propagate to the
            // caller.
            try
            {
                TransferSettingsFromControls();
            }
            catch (ExDpmComException ex)
            {                
                Trace.LogError(ex);
                // The error text is passed on only if someone subscribed; the dialog stays open
                // either way.
                if (ErrorDuringTransferSettings != null)
                    ErrorDuringTransferSettings(ex.ErrorString);

                this.DialogResult = DialogResult.None;
            }
            
        }

        /// <summary>
        /// Also detached and reattached around the programmatic Checked change in
        /// TransferSettingsToControlsForNonDPM3Devices, so loading settings does not rebuild the
        /// list.
        /// </summary>
        private void checkBoxEnablePCM_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("DpmWizard", "checkBoxEnablePCM_CheckedChanged");
            comboBoxRecordingFormat.DataSource = m_devSettings.getAllRecordingFormatsColl(m_devSettings.DeviceType, checkBoxEnablePCM.Checked, radioBtnDSSProMode.Checked);
            UpdateRecordingFormatComboBoxVisibility();
        }

        /// <summary>
        /// Attached only on the non-DPM3 path; DPM3 devices drive the same icon through the
        /// IsQPFormatWarningVisible binding.
        /// </summary>
        private void comboBoxRecordingFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("DpmWizard", "comboBoxRecordingFormat_SelectedIndexChanged");
            EnumValue selectedItem = comboBoxRecordingFormat.SelectedItem as EnumValue;
            if (selectedItem != null)
            {
                // The warning shows only when format id 6 is selected on a device other than the
                // 955, 9600 and 9620. No selection leaves the icon unchanged.
                picDPM3PlusQPFormatWarning.Visible = selectedItem.Value.Id == 6 && m_devSettings.DeviceType != dpmDeviceType.dpm9550Mobile && m_devSettings.DeviceType != dpmDeviceType.dpm9600Mobile && m_devSettings.DeviceType != dpmDeviceType.dpm9620Mobile;       
            }               
        }

        #endregion event handlers

      #region Events

        /// <summary>
        /// This event is fired when user selected a different device type from the device selection dropdown
        /// . Put the transfer device setting function in its handler to make sure the current device settings are
        /// applied before the new device dialog is shown.
        /// </summary>        
        public event DifferentDeviceTypeEvent DiscardTransferSettingsToDifferentDeviceType;

        /// <summary>
        /// This event is raised if there was a problem in transferring dpm settings from controls to the dpm device
        /// </summary>
        public event Common.EventHandling.TemplatedVoidDelegate<string> ErrorDuringTransferSettings;       

        #endregion

    }



}
