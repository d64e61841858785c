/*
 * Collects the name the worklist shows for the user and, when RoleInfo.IsAuthor holds, an author
 * name, then on Finish stores them in SettingsObject and saves. The caller must set SettingsObject
 * before the form loads, because OnLoad reads the stored displayed name from it and onFinish
 * writes back to it. If it is null, the text boxes keep their defaults and Finish only closes with
 * OK. Both names are trimmed when read, and Finish will not close while a required name is empty.
 * Cancel closes with DialogResult.Cancel and writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SpExec.Common.Profiles;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Forms.NewUserWizard
{
    /// <summary>
    /// The first start's "new user" wizard: the name the worklist shows for the user and, for an author, the author
    /// name its dictations get (an author profile made active). Finish writes both into the user's settings and
    /// saves them.
    /// </summary>
    internal class FrmNewUserWizard : FrmBase
    {
        private readonly Label lblIntro;
        private readonly Label lblDisplayedName;
        private readonly TextBox txtDisplayedName;
        private readonly Label lblAuthorName;
        private readonly TextBox txtAuthorName;
        private readonly Button btnFinish;
        private readonly Button btnCancel;

        /// <summary>
        /// Builds the layout in code at fixed pixel positions. Both boxes start from the Windows
        /// account name, and the author box is upper-cased, so an account "user1" shows "user1" and
        /// "USER1".
        /// </summary>
        internal FrmNewUserWizard()
        {
            Text = WLStrings.FORM_TITLE_NEW_USER_WIZARD;
            ClientSize = new Size(400, 200);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            lblIntro = new Label { Name = "lblIntro", Text = WLStrings.LABEL_NEW_USER_WIZARD_INTRO, Location = new Point(12, 12), Size = new Size(376, 40) };
            lblDisplayedName = new Label { Name = "lblDisplayedName", Text = WLStrings.LABEL_NEW_USER_WIZARD_DISPLAYED_NAME, Location = new Point(12, 64), Size = new Size(130, 20) };
            txtDisplayedName = new TextBox { Name = "txtDisplayedName", Location = new Point(148, 60), Size = new Size(240, 22), Text = Environment.UserName };
            lblAuthorName = new Label { Name = "lblAuthorName", Text = WLStrings.LABEL_NEW_USER_WIZARD_AUTHOR_NAME, Location = new Point(12, 98), Size = new Size(130, 20) };
            txtAuthorName = new TextBox { Name = "txtAuthorName", Location = new Point(148, 94), Size = new Size(240, 22), Text = Environment.UserName.ToUpperInvariant() };
            btnFinish = new Button { Name = "btnFinish", Text = WLStrings.BUTTON_FINISH, Location = new Point(232, 160), Size = new Size(76, 26) };
            // Finish has no DialogResult of its own. Clicking it, or pressing Enter since it is
            // the AcceptButton, runs onFinish, and only onFinish decides whether the form closes.
            btnFinish.Click += onFinish;
            // Cancel closes the modal dialog through its DialogResult alone. Escape does the same
            // through CancelButton, and neither reaches onFinish.
            btnCancel = new Button { Name = "btnCancel", Text = ValdeZa.SpeechExec.Common.Resources.CommonStrings.CANCEL, DialogResult = DialogResult.Cancel, Location = new Point(312, 160), Size = new Size(76, 26) };
            Controls.AddRange(new Control[] { lblIntro, lblDisplayedName, txtDisplayedName, lblAuthorName, txtAuthorName, btnFinish, btnCancel });
            AcceptButton = btnFinish;
            CancelButton = btnCancel;
        }

        /// <summary>The user's settings the wizard writes to.</summary>
        internal UserSettings SettingsObject { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The author row is shown only for authors. For other roles the box keeps its default
            // text, and onFinish never reads it because its check short-circuits on IsAuthor.
            lblAuthorName.Visible = txtAuthorName.Visible = RoleInfo.IsAuthor;
            // The setting is keyed by the role number, the same key onFinish writes, so a stored
            // name replaces the account-name default. A null SettingsObject, a missing item or a
            // blank value leaves the default in place.
            var name = SettingsObject?.getItem(SettingIDs.User_DisplayedName, (int)RoleInfo.UserRole);
            if (name != null && !string.IsNullOrWhiteSpace(name.Value))
            {
                txtDisplayedName.Text = name.Value;
            }
        }

        /// <summary>
        /// Reads return the trimmed text, so "  Ann " becomes "Ann" and text that is only spaces
        /// becomes empty, which onFinish rejects. Writes go into the box untrimmed.
        /// </summary>
        internal string DisplayedName
        {
            get => txtDisplayedName.Text.Trim();
            set => txtDisplayedName.Text = value;
        }

        internal string AuthorName
        {
            get => txtAuthorName.Text.Trim();
            set => txtAuthorName.Text = value;
        }

        private void onFinish(object sender, EventArgs e)
        {
            // Nothing is stored until every required name is non-empty after trimming. After the
            // warning the dialog stays open for correction.
            if (DisplayedName.Length == 0 || (RoleInfo.IsAuthor && AuthorName.Length == 0))
            {
                MessageBox.Show(this, WLStrings.MESSAGE_ERROR_NEW_USER_WIZARD_NAME_MISSING, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (SettingsObject != null)
            {
                SettingsObject.setItem(SettingIDs.User_DisplayedName, DisplayedName, (int)RoleInfo.UserRole);
                if (RoleInfo.IsAuthor)
                {
                    // The trimmed author name serves both as the profile's name and as its
                    // FileNamePrefix, and is passed again to AddAuthorProfile together with the
                    // role.
                    var profile = new AuthorProfile(AuthorName) { FileNamePrefix = AuthorName };
                    SettingsObject.AddAuthorProfile(profile, AuthorName, RoleInfo.UserRole, true);
                }
                // Saving goes through UserSettController.I. When that is null, the changes stay
                // only in the SettingsObject instance.
                UserSettController.I?.save();
            }
            // Closes the modal form with OK. This also happens when SettingsObject was null and
            // nothing was written.
            DialogResult = DialogResult.OK;
        }
    }
}
