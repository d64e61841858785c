/*
 * Edits a fourteen-character option string through a grid of check boxes and a combo box.
 * SetKeywordInputOptions loads the string and GetKeywordInputOptions reads it back. Each of the
 * first thirteen characters is '1' or '0' for _AllCheckBoxes at the same index, and the last
 * character is the combo's selected index as a digit. Every check box and the combo send their
 * change events to Option_Changed, which reruns EnableControls so the rules linking the barcode,
 * voice command, mandatory and linked options are applied again after each edit. Readonly has to
 * be set before loading, because EnableControls reads it only when it runs.
 */
using System;
using System.Text;
using System.Windows.Forms;

using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor
{
    public partial class KeywordInputOptionsEditorForm : FormBase
    {
        /// <summary>
        /// Thirteen equals the length of _AllCheckBoxes: four barcode, four voice command, four
        /// mandatory and the linked box.
        /// </summary>
        private const int c_CheckBoxCount = 13;
        private CheckBox[] _AllCheckBoxes;
        /// <summary>
        /// Index i in each of these three arrays is keyword i+1, so EnableControls can compare the
        /// same keyword across rows.
        /// </summary>
        private CheckBox[] _BarcodeCheckBoxes;
        private CheckBox[] _VoiceCommandCheckBoxes;
        private CheckBox[] _MandatoryCheckBoxes;
        /// <summary>
        /// One extra character holds the voice command type index.
        /// </summary>
        private const int c_DataLength = c_CheckBoxCount + 1;

        public bool Readonly;
        /// <summary>
        /// Value passed to SetKeywordInputOptions; 9500 and 9520 make EnableControls clear and lock
        /// the barcode and voice command boxes.
        /// </summary>
        private int _LFH;

        public KeywordInputOptionsEditorForm()
            : base()
        {
            GALNENIA.Common.Logger.Trace.LogEnter("KeywordInputOptionsEditorForm", "KeywordInputOptionsEditorForm");

            InitializeComponent();

            // Built after InitializeComponent, because the controls are null until it runs; the
            // order here fixes each box's character position in the option string.
            _AllCheckBoxes = new CheckBox[] {
                BarcodeKeyword1Check, BarcodeKeyword2Check, BarcodeKeyword3Check, BarcodeKeyword4Check,
                VoiceCommandKeyword1Check, VoiceCommandKeyword2Check, VoiceCommandKeyword3Check, VoiceCommandKeyword4Check,
                MandatoryKeyword1Check, MandatoryKeyword2Check, MandatoryKeyword3Check, MandatoryKeyword4Check,
                LinkedKeywordsCheck };
            _BarcodeCheckBoxes = new CheckBox[] { BarcodeKeyword1Check, BarcodeKeyword2Check, BarcodeKeyword3Check, BarcodeKeyword4Check };
            _VoiceCommandCheckBoxes = new CheckBox[] { VoiceCommandKeyword1Check, VoiceCommandKeyword2Check, VoiceCommandKeyword3Check, VoiceCommandKeyword4Check };
            _MandatoryCheckBoxes = new CheckBox[] { MandatoryKeyword1Check, MandatoryKeyword2Check, MandatoryKeyword3Check, MandatoryKeyword4Check };
        }

        public string GetKeywordInputOptions()
        {
            GALNENIA.Common.Logger.Trace.LogEnter("KeywordInputOptionsEditorForm", "GetKeywordInputOptions");
            StringBuilder data = new StringBuilder(c_DataLength);
            // Example: barcode 1 and mandatory 1 checked with "Keyword" selected gives
            // "10000000100001".
            for (int i = 0; i < c_CheckBoxCount; i++)
            {
                data.Append(_AllCheckBoxes[i].Checked ? '1' : '0');
            }

            data.Append(VoiceCommandTypeCombo.SelectedIndex.ToString());
            return data.ToString();
        }

        public void SetKeywordInputOptions(int LFH, string options)
        {
            GALNENIA.Common.Logger.Trace.LogEnter("KeywordInputOptionsEditorForm", "SetKeywordInputOptions", null, LFH, options);
            // Any other length throws before a control is touched, so the form keeps its previous
            // state.
            if (options.Length != c_DataLength)
            {
                throw new RemoteDeviceManagementInternalException("KeywordInputOptions.Lenghth != " + c_DataLength.ToString());
            }

            // Set before the boxes so that the EnableControls calls raised by each Checked
            // assignment already see the new value.
            _LFH = LFH;
            // Each changed Checked value fires Option_Changed, so the rules run during loading and
            // can alter bits; for example, a voice command bit for a keyword whose barcode bit was
            // already set is cleared again.
            for (int i = 0; i < c_CheckBoxCount; i++)
            {
                _AllCheckBoxes[i].Checked = options[i] == '1';
            }

            // Convert.ToInt32 on a char returns its character code, so subtracting '0' turns '1'
            // into index 1 (49 - 48).
            this.VoiceCommandTypeCombo.SelectedIndex = Convert.ToInt32(options[c_CheckBoxCount]) - '0';
            // Final pass covers loads where no Checked value changed and so no event fired.
            EnableControls();
        }

        private void EnableControls()
        {
            GALNENIA.Common.Logger.Trace.LogEnter("KeywordInputOptionsEditorForm", "EnableControls");
            // Read-only mode disables every input and OK but leaves all values as loaded.
            if (Readonly)
            {
                LinkedKeywordsCheck.Enabled = false;
                for (int i = 0; i < 4; i++)
                {
                    _BarcodeCheckBoxes[i].Enabled = false;
                    _VoiceCommandCheckBoxes[i].Enabled = false;
                    _MandatoryCheckBoxes[i].Enabled = false;
                }

                this.VoiceCommandTypeCombo.Enabled = false;
                this.OKBtn.Enabled = false;
                return;
            }

            // Linked keywords and the two _LFH values exclude barcode and voice command input
            // entirely; the mandatory boxes keep their current state.
            if (LinkedKeywordsCheck.Checked || _LFH == 9500 || _LFH == 9520)
            {
                for (int i = 0; i < 4; i++)
                {
                    _BarcodeCheckBoxes[i].Enabled = false;
                    _BarcodeCheckBoxes[i].Checked = false;
                    _VoiceCommandCheckBoxes[i].Enabled = false;
                    _VoiceCommandCheckBoxes[i].Checked = false;
                }

                if (_LFH == 9500 || _LFH == 9520)
                {
                    this.VoiceCommandTypeCombo.Enabled = false;
                }

                return;
            }

            // temp stays true only while no barcode or voice command box is checked; it then
            // decides whether Linked Keywords can be used.
            bool temp = true;
            int barcodeCount = 0;
            int voicecommandCount = 0;
            for (int i = 0; i < 4; i++)
            {
                // A keyword takes barcode or voice command, not both; when both are set, barcode
                // wins and the voice box is cleared.
                if (_BarcodeCheckBoxes[i].Checked)
                {
                    _VoiceCommandCheckBoxes[i].Enabled = false;
                    _VoiceCommandCheckBoxes[i].Checked = false;
                    temp = false;
                    barcodeCount++;
                }
                else if (_VoiceCommandCheckBoxes[i].Checked)
                {
                    _BarcodeCheckBoxes[i].Enabled = false;
                    _BarcodeCheckBoxes[i].Checked = false;
                    temp = false;
                    voicecommandCount++;
                }
                else
                {
                    _BarcodeCheckBoxes[i].Enabled = true;
                    _VoiceCommandCheckBoxes[i].Enabled = true;
                }
            }

            // Two or more keywords from one source are each forced mandatory and locked. Example:
            // barcode on keywords 1 and 2 and voice on 3 leaves mandatory 1 and 2 checked and
            // disabled, and 3 and 4 editable.
            if (barcodeCount >= 2 || voicecommandCount >= 2)
            {
                for (int i = 0; i < 4; i++)
                {
                    if ((barcodeCount >= 2 && _BarcodeCheckBoxes[i].Checked) ||
                        (voicecommandCount >= 2 && _VoiceCommandCheckBoxes[i].Checked))
                    {
                        _MandatoryCheckBoxes[i].Checked = true;
                        _MandatoryCheckBoxes[i].Enabled = false;
                    }
                    else
                    {
                        _MandatoryCheckBoxes[i].Enabled = true;
                    }
                }

                // With two or more voice keywords and exactly one barcode keyword, the barcode
                // keyword's mandatory box is locked in whatever state it already has.
                if (voicecommandCount >= 2 && barcodeCount == 1)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (_BarcodeCheckBoxes[i].Checked)
                        {
                            _MandatoryCheckBoxes[i].Enabled = false;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    _MandatoryCheckBoxes[i].Enabled = true;
                }
            }

            // Index 1 is the "Keyword" item; with it selected, at most two voice command keywords
            // are allowed, so the remaining voice boxes are locked.
            if (voicecommandCount == 2 && VoiceCommandTypeCombo.SelectedIndex == 1)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (!_VoiceCommandCheckBoxes[i].Checked)
                    {
                        _VoiceCommandCheckBoxes[i].Enabled = false;
                    }
                }
            }

            // Three or more voice command keywords lock the type selection.
            this.VoiceCommandTypeCombo.Enabled = voicecommandCount <= 2;

            LinkedKeywordsCheck.Enabled = temp;
            if (!temp)
            {
                LinkedKeywordsCheck.Checked = false;
            }
        }

        private void Option_Changed(object sender, EventArgs e)
        {
            GALNENIA.Common.Logger.Trace.LogEnter("KeywordInputOptionsEditorForm", "Option_Changed");
            EnableControls();
        }
    }
}
