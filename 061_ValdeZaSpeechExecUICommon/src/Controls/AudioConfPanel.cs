/*
 * Lets the user pick a recording file type (DSS, DS2 or WAV) with radio buttons, then an audio
 * format and a subformat from two linked combo boxes, and reports the choice through Extension and
 * SelectedWaveFormat. Changes cascade: a radio change refills the format combo, a format change
 * refills the subformat combo, and the unsupported-formats checkbox refills the format combo with
 * either supported or all formats. Three handler flags gate these cascades. setSelectedAudioFormat
 * turns all three off while it applies a stored WAVEFORMATEX, then turns them back on.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Common.Audio;
using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;
using SpeechExec.Core.UI;
using SpeechExec.Core.UI.WinForms;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// Advanced Settings/Configure Advanced Audio Recording panel
    /// </summary>
    public class AudioConfPanel : System.Windows.Forms.UserControl
    {
        #region class members
        /// <summary>
        /// Starts false and is set true only in setSelectedAudioFormat's finally block, so radio
        /// changes do not refill the format combo until a format has been applied once.
        /// </summary>
        protected  bool m_bHandleRadioSelChange = false;
        /// <summary>
        /// This flag and the next become true in the Load handler, so combo or checkbox changes
        /// made before Load trigger no refills.
        /// </summary>
        protected  bool m_bHandleFormatComboSelChange = false;
        protected  bool m_bHandleSupportedCheckboxCheck = false;
        protected  bool m_bConversionMode = false;

        /// <summary>
        /// Invoked with the Enabled state of whichever extension radio is checked. This happens
        /// when a radio becomes checked, or when DSSEnabled or DS2Enabled changes the state of the
        /// checked radio.
        /// </summary>
        public delegate void ValidExtensionEventHandler(bool valid);
        public ValidExtensionEventHandler ValidExtensionSelected;

        #endregion
      
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public AudioConfPanel()
        {
            Trace.LogEnter(nameof(AudioConfPanel), nameof(AudioConfPanel));
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #endregion

        #region Control events
        /// <summary>
        /// Control's load event. Initialize control
        /// </summary>
        private void AudioConfPanel_Load(object sender, System.EventArgs e)
        {
            Trace.LogEnter(nameof(AudioConfPanel), nameof(AudioConfPanel_Load));
            // Nothing is populated at design time.
            if (DesignMode)
                return;
            m_bHandleFormatComboSelChange = true;
            m_bHandleSupportedCheckboxCheck = true;
            // When nothing is selected yet, setChkEnableUnsupported(false) forces a CheckedChanged
            // event. With checkbox handling now on, that event fills the format combo with the
            // supported formats for the current extension.
            if (cmbFormat.SelectedIndex == -1 && cmbSubFormat.SelectedIndex == -1)
                setChkEnableUnsupported(false);
        }

        /// <summary>
        /// audio format changed. populate the subformat dropdown
        /// </summary>
        private void cmbFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Trace.LogEnter(nameof(AudioConfPanel), nameof(cmbFormat_SelectedIndexChanged));
            // Ignored while format handling is off, so bulk updates can set the format without the
            // subformat list being rebuilt underneath them.
            if (!m_bHandleFormatComboSelChange)
                return;
            fillAudioSubFormatCombo(SupportedOnly);
        }

        /// <summary>
        /// 'Enable writing in unsupported formats' clicked on. Refresh field data...
        /// </summary>
        private void chkEnableUnsupported_CheckedChanged(object sender, System.EventArgs e)
        {
            Trace.LogEnter(nameof(AudioConfPanel), nameof(chkEnableUnsupported_CheckedChanged));
            if (!m_bHandleSupportedCheckboxCheck)
                return;
            fillAudioFormatCombo(SupportedOnly);
        }
        
        /// <summary>
        /// fire the ValidExtensionEventHandler event 
        /// </summary>
        private void onExtensionRadioButtonCheckedChanged(object sender, System.EventArgs e)
        {
            Trace.LogEnter(nameof(AudioConfPanel), nameof(onExtensionRadioButtonCheckedChanged));
            if (DesignMode)
                return;
            RadioButton rb = sender as RadioButton;
            // Radio buttons raise CheckedChanged both for the one being cleared and for the one
            // being checked. Only the newly checked one reports its Enabled state and refills the
            // format combo.
            if (ValidExtensionSelected != null && rb.Checked)
                ValidExtensionSelected(rb.Enabled);
            if (rb == null || !rb.Checked || !m_bHandleRadioSelChange)
                return;
            fillAudioFormatCombo(SupportedOnly);
        }

        #endregion

        #region Properties
        /// <summary>
        /// DSS radio button enable/disable
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
        public bool DSSEnabled
        {
            set
            {
                radDSS.Enabled = value;
                // Setting DSS also sets DS2 to the same value, so DS2Enabled must be set after
                // this if the two should differ.
                DS2Enabled = value;
                if (ValidExtensionSelected != null && radDSS.Checked)
                    ValidExtensionSelected(radDSS.Enabled);
            }
        }

        /// <summary>
        /// DS2 radioBtton enable/disable
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
        public bool DS2Enabled
        {
            set 
            { 
                radDS2.Enabled = value;
                if (ValidExtensionSelected != null && radDS2.Checked)
                    ValidExtensionSelected(radDS2.Enabled);
            }
        }

        /// <summary>
        /// Conversion mode setter
        /// </summary>
        [Browsable(false)]
        public bool ConversionMode
        {
            get { return m_bConversionMode; }
            set 
            { 
                m_bConversionMode = value;
                // Resets to supported formats only. This forces a checkbox event and refills the
                // format combo.
                SupportedOnly = true;
                if (value)
                {
                    // Conversion mode starts on WAV, and the unsupported-formats checkbox is shown
                    // only in conversion mode.
                    radWAV.Checked = true;
                    chkEnableUnsupported.Visible = true;
                }
                else
                    chkEnableUnsupported.Visible = false;
            }
        }

        /// <summary>
        /// SupportedOnly property. Helper property that shows if combos should contain only supported audio formats.
        /// Maps appropriately on 'Enable writing in unsupported formats' (inverted)
        /// </summary>
        [Browsable(false)]
        private bool SupportedOnly
        {
            // True while the unsupported-formats checkbox is unchecked.
            get { return !chkEnableUnsupported.Checked; }
            set
            {
                // A false value outside conversion mode is ignored. Otherwise the checkbox is set
                // to the inverse, with handling switched on for that moment so the format combo is
                // refilled, and then the caller's flag is restored.
                if (!ConversionMode && !value) //NOP: SupportedOnly is only false in ConversionMode
                    return;
                bool bHandleSupportedCheck = m_bHandleSupportedCheckboxCheck;
                m_bHandleSupportedCheckboxCheck = true;
                setChkEnableUnsupported(!value);
                m_bHandleSupportedCheckboxCheck = bHandleSupportedCheck;
            }
        }

        /// <summary>
        /// Get the currently selected extension
        /// </summary>
        [Browsable(false)]
        public string  Extension
        {
            get
            {
                if (radDSS.Checked)
                    return "DSS";
                if (radDS2.Checked)
                    return "DS2";
                // Any other state, including no radio checked, is reported as WAV.
                return "WAV";
            }
        }

        /// <summary>
        /// Selected wavefromat
        /// </summary>
        [Browsable(false)]
        public WAVEFORMATEX SelectedWaveFormat
        {
            get
            {
                AudioSubFormat subformat = SelectedAudioSubformat;
                // Empty when no subformat is selected, for example right after the subformat combo
                // was cleared.
                return subformat == null ? WAVEFORMATEX.Empty : subformat.WaveFormatEx;
            }
        }

        /// <summary>
        /// SelectedAudioSubformat property. 
        /// </summary>
        [Browsable(false)]
        protected AudioSubFormat SelectedAudioSubformat
        {
            get { return cmbSubFormat.SelectedItem as AudioSubFormat; }
        }
        #endregion
       
        #region public API

        /// <summary>
        ///Fill in the fields from curent configuration
        /// </summary>
        public void setSelectedAudioFormat(WAVEFORMATEX wfx)
        {          
            Trace.LogEnter(nameof(AudioConfPanel), nameof(setSelectedAudioFormat));
            try
            {
                // when writing a filetype setting...
                // refresh the audio format combo for the selected extension
                string sExtension = AudioFormatHelper.getFileExtensionByAudioFormat(wfx);
                // All three handlers are off so that checking the radios and filling the combos do
                // not cascade into refills that would overwrite the selections made here.
                m_bHandleRadioSelChange = false;
                m_bHandleFormatComboSelChange = false;
                m_bHandleSupportedCheckboxCheck = false;
                radDSS.Checked = sExtension == "DSS";
                radDS2.Checked = sExtension == "DS2";
                radWAV.Checked = sExtension == "WAV";
                // This also applies the default GSM 6.10 selection. The explicit selections below
                // override it when the format tag is known.
                fillAudioFormatCombo(SupportedOnly);
                if (wfx.wFormatTag != (UInt16)eWave_FormatTagType.WAVE_FORMAT_UNKNOWN)
                    selectAudioFormatById(wfx);
                // The subformat list depends on the format just selected, so it must be filled
                // after selectAudioFormatById and before the subformat is chosen.
                fillAudioSubFormatCombo(SupportedOnly);
                if (wfx.wFormatTag != (UInt16)eWave_FormatTagType.WAVE_FORMAT_UNKNOWN)
                    selectAudioSubFormatByWaveFormatEX(wfx);
            }
            finally
            {
                // Restored even if a step throws. This is also the first point at which radio
                // handling becomes active.
                m_bHandleRadioSelChange = true;
                m_bHandleFormatComboSelChange = true;
                m_bHandleSupportedCheckboxCheck = true;
            }
        }
        
        #endregion

        #region filling combos routines
        /// <summary>
        /// Fills the audio format combo
        /// </summary>
        protected void fillAudioFormatCombo(bool bSupportedOnly)
        {
            Trace.LogEnter(nameof(AudioConfPanel), nameof(fillAudioFormatCombo), "{0}", bSupportedOnly);
            // Cleared first so that subformats from the previous extension are not left in place.
            cmbSubFormat.DataSource = null;
            AudioFormat[] formats = bSupportedOnly ? AudioFormatHelper.getSupportedAudioFormatsByExtension(Extension) 
                                                   : AudioFormatHelper.getAllAudioFormatsByExtension(Extension);
            // Rebinding can raise SelectedIndexChanged, which refills the subformat combo only
            // while format handling is on.
            cmbFormat.DataSource = formats;
            SelectDefaultWAVAudioFormat();
        }

        /// <summary>
        /// Selects the default audio format for the selected extension
        /// </summary>
        private void SelectDefaultWAVAudioFormat()
        {
            Trace.LogEnter(nameof(AudioConfPanel), nameof(SelectDefaultWAVAudioFormat));
            // The preferred default is the GSM 6.10 11025 Hz mono format. Because of the
            // short-circuit, the subformat is searched only if the format was found. When either
            // lookup fails, the first format is selected instead.
            WAVEFORMATEX wfx = SupportedAudioFormats.GSM610_11025HzMono.WaveFormatEx;
            if (selectAudioFormatById(wfx) == -1 || selectAudioSubFormatByWaveFormatEX(wfx) == -1) //not selected
            {
                //just select first items
                safeSelectComboItem(cmbFormat, 0);
                safeSelectComboItem(cmbFormat, 0);
            }
        }

        /// <summary>
        /// Safely lets you select combo item
        /// </summary>
        /// <param name="cmb">combobox to operate on</param>
        /// <param name="iIndex">combo item to select</param>
        protected void safeSelectComboItem(ComboBox cmb, int iIndex)
        {
            Trace.LogEnter(nameof(AudioConfPanel), nameof(safeSelectComboItem), "{0}", iIndex);
            // Out-of-range indexes, including -1 from a failed search, and empty combos are
            // ignored, so the current selection stays unchanged.
            if (cmb.Items.Count > 0 && iIndex >= 0 && iIndex < cmb.Items.Count)
                cmb.SelectedIndex = iIndex;
        }

        /// <summary>
        /// Fills the audio subformat combo
        /// </summary>
        protected void fillAudioSubFormatCombo(bool bSupportedOnly)
        {
            Trace.LogEnter(nameof(AudioConfPanel), nameof(fillAudioSubFormatCombo), "{0}", bSupportedOnly);
            cmbSubFormat.DataSource = null;

            AudioFormat selectedAudioFormat = cmbFormat.SelectedItem as AudioFormat;
            // With no format selected, the subformat combo stays empty.
            if (selectedAudioFormat != null)
                cmbSubFormat.DataSource = bSupportedOnly ? selectedAudioFormat.SupportedSubFormats 
                                                         : selectedAudioFormat.AllSubFormats;
            // A single subformat leaves nothing to choose, so the combo is enabled only when it
            // holds two or more items.
            cmbSubFormat.Enabled = cmbSubFormat.Items.Count > 1;
        }

        /// <summary>
        /// Selects the audio subformat combo item by waveformat
        /// </summary>
        protected int selectAudioSubFormatByWaveFormatEX(WAVEFORMATEX wfx)
        {
            Trace.LogEnter(nameof(AudioConfPanel), nameof(selectAudioSubFormatByWaveFormatEX));
            AudioSubFormat af;
            int iIdx = -1;
            // Finds the first item whose WaveFormatEx equals wfx, selects it, and returns its
            // index. Returns -1 and leaves the selection as it was when nothing matches.
            for (int i = 0; i < cmbSubFormat.Items.Count; ++ i)
            {
                af = cmbSubFormat.Items[i] as AudioSubFormat;
                if (af != null && af.WaveFormatEx == wfx)
                {
                    iIdx = i;
                    break;
                }
            }
            safeSelectComboItem(cmbSubFormat, iIdx);
            if (iIdx== -1)
                safeSelectComboItem(cmbSubFormat, iIdx);
            return iIdx;
        }

        /// <summary>
        /// Selects the audio format combo item by waveformat
        /// </summary>
        protected int selectAudioFormatById(WAVEFORMATEX wfx)
        {
            Trace.LogEnter(nameof(AudioConfPanel), nameof(selectAudioFormatById));
            AudioFormat af;
            int iIdx = -1;
            
            for (int i = 0; i < cmbFormat.Items.Count; ++ i)
            {
                af = cmbFormat.Items[i] as AudioFormat;
                // A format matches only if its ID equals the format tag and it also has a
                // subformat for wfx, so a format with the right tag but no matching subformat is
                // skipped.
                if (af != null && af.ID == wfx.wFormatTag && af.getSubFormat(wfx) != null)
                {
                    iIdx = i;
                    break;
                }
            }
            safeSelectComboItem(cmbFormat, iIdx);
            if (iIdx == -1)
                safeSelectComboItem(cmbFormat, iIdx);
            return iIdx;
        }

        private void setChkEnableUnsupported(bool bChecked)
        {
            Trace.LogEnter(nameof(AudioConfPanel), nameof(setChkEnableUnsupported), "{0}", bChecked);
            // Setting Checked to its current value raises no event. So the box is first flipped to
            // the opposite value with handling off, then set to the target, which raises exactly
            // one event under the caller's handling flag. For example, if the box is unchecked and
            // the call passes false, it goes to true silently and back to false, and the handler
            // refills the format combo if handling was on.
            if (chkEnableUnsupported.Checked == bChecked) //force Check event firing
            {
                bool bHandleSupportedCheck = m_bHandleSupportedCheckboxCheck;
                m_bHandleSupportedCheckboxCheck = false;
                chkEnableUnsupported.Checked = !bChecked;
                m_bHandleSupportedCheckboxCheck = bHandleSupportedCheck;
            }
            chkEnableUnsupported.Checked = bChecked;
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            Trace.LogEnter(nameof(AudioConfPanel), nameof(Dispose), "{0}", disposing);
            // InitializeComponent never assigns components, so it is null here and only the base
            // disposal runs.
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// radDSS is checked before its CheckedChanged handler is attached, so that initial state
        /// causes no handler call. All three radios share onExtensionRadioButtonCheckedChanged, and
        /// only cmbFormat has a selection handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioConfPanel));
            this.grpFiletype = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.radDS2 = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radWAV = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radDSS = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.grpFormat = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.chkEnableUnsupported = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.lblFormatSubtype = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.cmbSubFormat = new ValdeZa.SpeechExec.UICommon.Controls.ExecComboBoxCommonStyle();
            this.cmbFormat = new ValdeZa.SpeechExec.UICommon.Controls.ExecComboBoxCommonStyle();
            this.grpFiletype.SuspendLayout();
            this.grpFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpFiletype
            // 
            this.grpFiletype.Controls.Add(this.radDS2);
            this.grpFiletype.Controls.Add(this.radWAV);
            this.grpFiletype.Controls.Add(this.radDSS);
            resources.ApplyResources(this.grpFiletype, "grpFiletype");
            this.grpFiletype.Name = "grpFiletype";
            this.grpFiletype.TabStop = false;
            // 
            // radDS2
            // 
            resources.ApplyResources(this.radDS2, "radDS2");
            this.radDS2.Name = "radDS2";
            this.radDS2.CheckedChanged += new System.EventHandler(this.onExtensionRadioButtonCheckedChanged);
            // 
            // radWAV
            // 
            resources.ApplyResources(this.radWAV, "radWAV");
            this.radWAV.Name = "radWAV";
            this.radWAV.CheckedChanged += new System.EventHandler(this.onExtensionRadioButtonCheckedChanged);
            // 
            // radDSS
            // 
            this.radDSS.Checked = true;
            resources.ApplyResources(this.radDSS, "radDSS");
            this.radDSS.Name = "radDSS";
            this.radDSS.TabStop = true;
            this.radDSS.CheckedChanged += new System.EventHandler(this.onExtensionRadioButtonCheckedChanged);
            // 
            // grpFormat
            // 
            this.grpFormat.Controls.Add(this.chkEnableUnsupported);
            this.grpFormat.Controls.Add(this.lblFormatSubtype);
            this.grpFormat.Controls.Add(this.cmbSubFormat);
            this.grpFormat.Controls.Add(this.cmbFormat);
            resources.ApplyResources(this.grpFormat, "grpFormat");
            this.grpFormat.Name = "grpFormat";
            this.grpFormat.TabStop = false;
            // 
            // chkEnableUnsupported
            // 
            resources.ApplyResources(this.chkEnableUnsupported, "chkEnableUnsupported");
            this.chkEnableUnsupported.Name = "chkEnableUnsupported";
            this.chkEnableUnsupported.CheckedChanged += new System.EventHandler(this.chkEnableUnsupported_CheckedChanged);
            // 
            // lblFormatSubtype
            // 
            resources.ApplyResources(this.lblFormatSubtype, "lblFormatSubtype");
            this.lblFormatSubtype.Name = "lblFormatSubtype";
            // 
            // cmbSubFormat
            // 
            resources.ApplyResources(this.cmbSubFormat, "cmbSubFormat");
            this.cmbSubFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubFormat.Name = "cmbSubFormat";
            // 
            // cmbFormat
            // 
            resources.ApplyResources(this.cmbFormat, "cmbFormat");
            this.cmbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormat.Name = "cmbFormat";
            this.cmbFormat.SelectedIndexChanged += new System.EventHandler(this.cmbFormat_SelectedIndexChanged);
            // 
            // AudioConfPanel
            // 
            this.Controls.Add(this.grpFiletype);
            this.Controls.Add(this.grpFormat);
            this.Name = "AudioConfPanel";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Load += new System.EventHandler(this.AudioConfPanel_Load);
            this.grpFiletype.ResumeLayout(false);
            this.grpFormat.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Child controls created in InitializeComponent and driven by the selection logic above.
        /// </summary>
        private ExecRadioButtonCommonStyle radDS2;
        private ExecUltraGroupBoxCommonStyle grpFiletype;
        private ExecRadioButtonCommonStyle radWAV;
        private ExecRadioButtonCommonStyle radDSS;
        private ExecUltraGroupBoxCommonStyle grpFormat;
        private ExecUltraLabelCommonStyle lblFormatSubtype;
        private ExecCheckBoxCommonStyle chkEnableUnsupported;
        private ExecComboBoxCommonStyle cmbSubFormat;
        private ExecComboBoxCommonStyle cmbFormat;
        private System.ComponentModel.Container components;
    }
}
