/*
 * Edits one language/topic pair in a dialog. The constructor binds the two combo boxes to the
 * supported language and topic lists and, for authors, hides the SR-server checkbox and closes the
 * gap it leaves. SetFields preloads an existing item and disables Save. Typing a code or topic ID
 * looks up the matching entry to fill its name box, and edits re-evaluate whether Save is enabled.
 * Save builds NewItem from the trimmed fields and closes with OK only when the SaveChanges
 * callback is absent or returns true.
 */
using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.UICommon.Resources;
using StringHelper = ValdeZa.SpeechExec.Common.Utility.StringHelper;
using SpeechKitProfileHelper = ValdeZa.SpeechExec.Common.Utility.SpeechKitProfileHelper;
using SpeechKitLanguageAndTopicItem = ValdeZa.SpeechExec.Common.Utility.SpeechKitLanguageAndTopicItem;
using SpeechKitLanguage = ValdeZa.SpeechExec.Common.Utility.SpeechKitLanguage;
using SpeechKitTopic = ValdeZa.SpeechExec.Common.Utility.SpeechKitTopic;

namespace ValdeZa.SpeechExec.UICommon.Forms.Recognition.SpeechKit
{
    /// <summary>
    /// Dialog for (language, topic) pair editing
    /// </summary>
    public partial class FrmLanguageAndTopicEditor : FrmBase
    {
        /// <summary>
        /// Last trimmed short keyword seen by txtShortKeyword_TextChanged; it starts null, so the
        /// first change is compared against null.
        /// </summary>
        private string _shortKeywordBeforeChange;
        /// <summary>
        /// Fixed at construction; when true the checkbox is hidden and IsDefaultForSRServer is
        /// always saved as false.
        /// </summary>
        private readonly bool _isAuthor;

        /// <summary>
        /// Called when user presses Save button
        /// </summary>
        public Func<bool> SaveChanges;

        /// <summary>
        /// Result of dialog
        /// </summary>
        public SpeechKitLanguageAndTopicItem NewItem { get; set; }

        /// <summary>
        /// Class constructor
        /// </summary>
        public FrmLanguageAndTopicEditor(bool isAuthor)
        {
            Trace.LogEnter(nameof(FrmLanguageAndTopicEditor), nameof(FrmLanguageAndTopicEditor));

            // Creates every control, so it must run before any of them is touched below.
            InitializeComponent();

            _isAuthor = isAuthor;

            this.BackColor = System.Drawing.Color.White;

            // The designer leaves WaterMarkText null, so the localized watermarks are applied
            // here.
            txtLanguageName.WaterMarkText = UICommonStrings.TEXT_WATERMARK_SPEECHKIT_LANGUAGE_NAME;
            txtLanguageName.WaterMarkTextVisible = true;

            txtTopicName.WaterMarkText = UICommonStrings.TEXT_WATERMARK_SPEECHKIT_TOPIC_NAME;
            txtTopicName.WaterMarkTextVisible = true;

            cmbLanguageCode.DataSource = SpeechKitProfileHelper.SupportedSpeechKitLanguages;
            // Clears the selection after binding so the dialog opens with no language chosen.
            cmbLanguageCode.SelectedIndex = -1;

            // Display, value and group members are set before DataSource so the binding uses them;
            // items show their ID and are grouped and sorted by Group.
            this.cmbTopicID.DisplayMember = nameof(SpeechKitTopic.ID);
            this.cmbTopicID.ValueMember = nameof(SpeechKitTopic.GROUP_ANDTOPIC_SORT);
            this.cmbTopicID.GroupMember = nameof(SpeechKitTopic.Group);
            this.cmbTopicID.SortMode = global::SpeechExec.Core.UI.WinForms.Controls.GroupItemSortModes.ByGroup;
            this.cmbTopicID.DataSource = SpeechKitProfileHelper.SupportedSpeechKitTopics;
            this.cmbTopicID.SelectedIndex = -1;

            if (_isAuthor)
            {
                chkUseDefaultForSRServer.Visible = false;

                // The four controls below the checkbox move up by its height and the form shrinks
                // by the same amount; a 17-pixel checkbox moves each of them up 17 pixels.
                int checkBoxHeight = chkUseDefaultForSRServer.Height;
                lblShortKeywordExplanation.Top -= checkBoxHeight;
                lblShortKeyword.Top -= checkBoxHeight;
                txtShortKeyword.Top -= checkBoxHeight;
                lnkGenerateShortKeyword.Top -= checkBoxHeight;
                this.Height -= checkBoxHeight;
            }
        }

        /// <summary>
        /// Fill dialog fields from existing existingItem
        /// </summary>
        /// <param name="existingItem">item whose values are shown</param>
        public void SetFields(SpeechKitLanguageAndTopicItem existingItem)
        {
            Trace.LogEnter(nameof(FrmLanguageAndTopicEditor), nameof(SetFields));

            // Assigning Text fires cmbLanguageCode_TextChanged, which fills or clears the name
            // from the bound list; a stored non-empty name then overrides that lookup.
            cmbLanguageCode.Text = existingItem.Language.Code;
            if (!string.IsNullOrEmpty(existingItem.Language.Name))
            {
                txtLanguageName.Text = existingItem.Language.Name;
            }

            cmbTopicID.Text = existingItem.Topic.ID;
            if (!string.IsNullOrEmpty(existingItem.Topic.Name))
            {
                txtTopicName.Text = existingItem.Topic.Name;
            }

            // This assignment also fires txtShortKeyword_TextChanged, which can re-enable Save.
            txtShortKeyword.Text = existingItem.ShortKeyword;


            if (!_isAuthor)
            {
                chkUseDefaultForSRServer.Checked = existingItem.IsDefaultForSRServer;
            }

            // Disabled last because the handlers fired by the assignments above may have enabled
            // it; the user must change something before saving.
            btnSave.Enabled = false;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmLanguageAndTopicEditor) , nameof(btnSave_Click));

            // A blank or whitespace-only language name is rejected with an error and the dialog
            // stays open.
            if (string.IsNullOrWhiteSpace(txtLanguageName.Text.Trim()))
            {
                MessageBox.Show(this.FindForm(), UICommonStrings.TEXT_ERROR_SPEECHKIT_LANGUAGE_NAME_CANNOT_HAVE_SPACES, CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // NewItem is assigned before the callback so SaveChanges can read it; it stays
            // assigned even if the callback returns false.
            NewItem = new SpeechKitLanguageAndTopicItem 
            { 
                Language = new SpeechKitLanguage{ Code = cmbLanguageCode.Text.Trim(), Name = txtLanguageName.Text.Trim() }, 
                Topic = new SpeechKitTopic { ID = cmbTopicID.Text.Trim(), Name = txtTopicName.Text.Trim() },
                ShortKeyword = txtShortKeyword.Text.Trim(),
                IsDefaultForSRServer = !_isAuthor && chkUseDefaultForSRServer.Checked
            };

            // With no callback the item is accepted directly; a false return keeps the dialog
            // open.
            if (SaveChanges == null || SaveChanges())
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void cmbLanguageCode_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmLanguageAndTopicEditor), nameof(cmbLanguageCode_TextChanged));
            // Localize name
            foreach (object item in cmbLanguageCode.Items)
            {
                // Looks for a bound language whose code matches the typed text via
                // StringHelper.compare.
                SpeechKitLanguage sItem = item as SpeechKitLanguage;
                if (sItem != null && StringHelper.compare(cmbLanguageCode.Text, sItem.Code, true))
                {
                    // Returns early; the Save state is then recomputed only if this assignment
                    // actually changes the name and fires txtLanguageName_TextChanged.
                    txtLanguageName.Text = sItem.Name;
                    return;
                }
            }

            // An unknown code clears the name, so a stale name never stays paired with it, and
            // Save becomes disabled.
            txtLanguageName.Text = "";
            SetSaveButtonEnabledState();
        }

        private void cmbTopicID_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmLanguageAndTopicEditor), nameof(cmbTopicID_TextChanged));
            foreach (object item in cmbTopicID.Items)
            {
                SpeechKitTopic sItem = item as SpeechKitTopic;
                // Same lookup as for languages, matching the typed text against each bound topic
                // ID.
                if (sItem != null && StringHelper.compare(cmbTopicID.Text, sItem.ID, true))
                {
                    txtTopicName.Text = sItem.Name;
                    return;
                }
            }

            // An unknown topic ID clears its name, which disables Save.
            txtTopicName.Text = "";
            SetSaveButtonEnabledState();
        }

        private void txtLanguageName_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmLanguageAndTopicEditor), nameof(txtLanguageName_TextChanged));
            SetSaveButtonEnabledState();
        }

        private void txtTopicName_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmLanguageAndTopicEditor), nameof(txtTopicName_TextChanged));
            SetSaveButtonEnabledState();
        }

        private void txtShortKeyword_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmLanguageAndTopicEditor), nameof(txtShortKeyword_TextChanged));

            // Comparing the trimmed text to the previous value means edits that only add or remove
            // outer spaces do not re-evaluate Save.
            string currentShortKeyword = txtShortKeyword.Text.Trim();
            if (!StringHelper.compare(_shortKeywordBeforeChange, currentShortKeyword, true))
            {
                SetSaveButtonEnabledState();
            }

            _shortKeywordBeforeChange = currentShortKeyword;
        }

        private void chkUseDefaultForSRServer_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmLanguageAndTopicEditor), nameof(chkUseDefaultForSRServer_CheckedChanged));
            SetSaveButtonEnabledState();
        }

        private void SetSaveButtonEnabledState()
        {
            Trace.LogEnter(nameof(FrmLanguageAndTopicEditor), nameof(SetSaveButtonEnabledState));
            // Save requires a non-blank language code, language name, topic ID and topic name; the
            // short keyword and the checkbox are optional.
            btnSave.Enabled = !string.IsNullOrWhiteSpace(cmbLanguageCode.Text) && 
                              !string.IsNullOrWhiteSpace(txtLanguageName.Text) &&  
                              !string.IsNullOrWhiteSpace(cmbTopicID.Text) &&  
                              !string.IsNullOrWhiteSpace(txtTopicName.Text);
        }

        private void lnkGenerateShortKeyword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter(nameof(FrmLanguageAndTopicEditor), nameof(lnkGenerateShortKeyword_LinkClicked));
            
            string languageKey = cmbLanguageCode.Text.Trim();
            string topicKey = cmbTopicID.Text.Trim();

            // Both keys are required to build a keyword; if either is blank the user gets a
            // warning and the keyword box is left unchanged.
            if (string.IsNullOrEmpty(languageKey) || string.IsNullOrEmpty(topicKey))
            {
                MessageBox.Show(this.FindForm(), UICommonStrings.TEXT_WARNING_SPEECHKIT_LANGUAGE_AND_TOPIC_CANNOT_BE_EMPTY, CommonStrings.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A code "en-US" and a topic "Medical" give "en-US_Medical"; a 36-character result is
            // cut to its first 30 characters, the same limit as the box's MaxLength.
            string shortKeyword = $"{languageKey}_{topicKey}";
            txtShortKeyword.Text = shortKeyword.Length > 30 ? shortKeyword.Substring(0, 30) : shortKeyword; 
        }
    }
}
