/*
 * A dialog that lists the members of a directory group to check, plus an overwrite choice and an
 * optional template settings file, all built in code. The caller sets GroupMembers and
 * UserConfigFilesDir, shows the dialog, and after OK reads SelectedUsers,
 * OverwriteSpExecUserSettings and TemplateFilePath. Filling the list happens both when
 * GroupMembers is set and on load, so the folder can be assigned in either order. In single-user
 * mode the item-check handler keeps at most one member checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SpExec.Common.Profiles;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Forms.Admin
{
    /// <summary>
    /// The Enterprise Manager's "create users from the Active Directory group": the group's members to check (those
    /// without a settings file in the user files folder are checked at the start), whether existing SpeechExec user
    /// settings are overwritten, and a user settings file to start the new users from.
    /// </summary>
    internal class FrmADUserSelector : FrmBase
    {
        private readonly CheckedListBox clbUsers;
        private readonly CheckBox chkOverwrite;
        private readonly TextBox txtTemplate;
        private readonly Button btnBrowse;
        private readonly Button btnOK;
        private readonly Button btnCancel;
        private readonly Label lblUsers;
        private readonly Label lblTemplate;
        /// <summary>
        /// Never null: the GroupMembers setter turns null into an empty array, so fillUsers can
        /// enumerate it without a check.
        /// </summary>
        private string[] m_groupMembers = new string[0];

        /// <param name="singleUser">only one member may be checked</param>
        /// <param name="groupName">the AD group, shown in the title</param>
        internal FrmADUserSelector(bool singleUser, string groupName)
        {
            // Set before any control exists; fillUsers and onItemCheck read it to decide the
            // initial checks and the exclusive checking.
            SingleUser = singleUser;
            Text = string.Format(WLStrings.FORM_TITLE_AD_USER_SELECTOR, groupName);
            ClientSize = new Size(420, 380);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            lblUsers = new Label { Name = "lblUsers", Text = WLStrings.LABEL_AD_USER_SELECTOR_MEMBERS, Location = new Point(8, 8), AutoSize = true };
            clbUsers = new CheckedListBox { Name = "clbUsers", CheckOnClick = true, Location = new Point(8, 28), Size = new Size(404, 220) };
            clbUsers.ItemCheck += onItemCheck;
            chkOverwrite = new CheckBox { Name = "chkOverwrite", Text = WLStrings.LABEL_AD_USER_SELECTOR_OVERWRITE, Location = new Point(8, 256), Size = new Size(404, 22) };
            lblTemplate = new Label { Name = "lblTemplate", Text = WLStrings.LABEL_AD_USER_SELECTOR_TEMPLATE, Location = new Point(8, 284), AutoSize = true };
            txtTemplate = new TextBox { Name = "txtTemplate", Location = new Point(8, 304), Size = new Size(320, 22) };
            btnBrowse = new Button { Name = "btnBrowse", Text = "...", Location = new Point(336, 303), Size = new Size(76, 24) };
            btnBrowse.Click += onBrowse;
            btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(252, 344), Size = new Size(76, 26) };
            // btnOK also carries DialogResult.OK, so the dialog closes after this handler unless
            // the handler resets DialogResult to None.
            btnOK.Click += onOK;
            btnCancel = new Button { Name = "btnCancel", Text = ValdeZa.SpeechExec.Common.Resources.CommonStrings.CANCEL, DialogResult = DialogResult.Cancel, Location = new Point(336, 344), Size = new Size(76, 26) };
            Controls.AddRange(new Control[] { lblUsers, clbUsers, chkOverwrite, lblTemplate, txtTemplate, btnBrowse, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        internal bool SingleUser { get; }

        /// <summary>The group's members (account names).</summary>
        internal string[] GroupMembers
        {
            get => m_groupMembers;
            set
            {
                m_groupMembers = value ?? new string[0];
                // The settings folder may not be set yet here; OnLoad fills the list again so the
                // initial checks use the final folder.
                fillUsers();
            }
        }

        /// <summary>The folder of the users' settings files; members that have one there are not checked at the start.</summary>
        internal string UserConfigFilesDir { get; set; } = "";

        /// <summary>The checked members: account name and the name shown (the account name).</summary>
        internal Dictionary<string, string> SelectedUsers { get; private set; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Read live from the checkbox, so it is only meaningful while the dialog object is alive.
        /// </summary>
        internal bool OverwriteSpExecUserSettings => chkOverwrite.Checked;

        /// <summary>The settings file new users start from; "" for the defaults.</summary>
        internal string TemplateFilePath => txtTemplate.Text.Trim();

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Refills with the current UserConfigFilesDir, discarding checks made before the
            // dialog was shown.
            fillUsers();
        }

        private bool hasSettingsFile(string account)
        {
            // With no folder set, no member counts as having a file, so in multi-user mode every
            // member starts checked.
            return !string.IsNullOrEmpty(UserConfigFilesDir)
                && File.Exists(Path.Combine(UserConfigFilesDir, account + StringConstants.SETTINGS_FILE_EXTENSION.ToLower()));
        }

        private void fillUsers()
        {
            clbUsers.Items.Clear();
            // Blank names are dropped, and case-insensitive duplicates keep their first spelling.
            // For example, members "bob", "Bob", " " and "alice" give the items alice and bob.
            foreach (string member in m_groupMembers.Where(m => !string.IsNullOrWhiteSpace(m)).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(m => m, StringComparer.OrdinalIgnoreCase))
            {
                // In single-user mode nothing starts checked; otherwise a member starts checked
                // only if no settings file named after the account exists in the folder.
                clbUsers.Items.Add(member, !SingleUser && !hasSettingsFile(member));
            }
        }

        private void onItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the new state applies. Unchecking the others raises ItemCheck
            // again with Unchecked, which this condition ignores, so the handler does not recurse
            // further.
            if (SingleUser && e.NewValue == CheckState.Checked)
            {
                for (int i = 0; i < clbUsers.Items.Count; i++)
                {
                    if (i != e.Index)
                    {
                        clbUsers.SetItemChecked(i, false);
                    }
                }
            }
        }

        private void onBrowse(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "*" + StringConstants.SETTINGS_FILE_EXTENSION + "|*" + StringConstants.SETTINGS_FILE_EXTENSION, InitialDirectory = UserConfigFilesDir })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtTemplate.Text = dialog.FileName;
                }
            }
        }

        private void onOK(object sender, EventArgs e)
        {
            if (TemplateFilePath.Length > 0 && !File.Exists(TemplateFilePath))
            {
                MessageBox.Show(this, string.Format(WLStrings.MESSAGE_ERROR_AD_USER_SELECTOR_TEMPLATE_MISSING, TemplateFilePath), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Resetting the result to None keeps the dialog open, so the user can correct the
                // path or clear it to use the defaults.
                DialogResult = DialogResult.None;
                return;
            }
            // Each checked account maps to itself. Because fillUsers already removed
            // case-insensitive duplicates, ToDictionary cannot hit a duplicate key here.
            SelectedUsers = clbUsers.CheckedItems.Cast<string>().ToDictionary(u => u, u => u, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Adds the author profile to the role's profiles (replacing one of that author) and makes it the active one.</summary>
        internal static void addNewAuthorProfileAndSetActive(UserSettings userSettings, AuthorProfile authorProfile, string authorName, enWorklistUserRoleEnum role)
        {
            Trace.LogEnter(nameof(FrmADUserSelector), nameof(addNewAuthorProfileAndSetActive), "{0}, {1}", authorName, role);
            // All the work is delegated to UserSettings.AddAuthorProfile; this method only logs
            // the call first.
            userSettings.AddAuthorProfile(authorProfile, authorName, role, true);
        }
    }
}
