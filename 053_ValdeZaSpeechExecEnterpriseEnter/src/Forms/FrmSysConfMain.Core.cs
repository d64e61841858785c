/*
 * Part of FrmSysConfMain. The search boxes above the groups and users grids hide the rows that do
 * not match. The pending-folder combo box passes its chosen mode to EMSystemManagementCenter, and
 * the buttons of the SpeechMagic and mobile device pages open dialogs or reload the repository.
 * The filters only toggle Hidden on the rows already in the grids, so they must run again whenever
 * the grids are refilled. Button errors are shown and logged, and the SpeechMagic import and the
 * refresh may also close the system configuration center, depending on the exception.
 */
namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinGrid;
    using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
    using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
    using ValdeZa.SpeechExec.Enterprise.EMGroupManager;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels;
    using ValdeZa.SpeechExec.UICommon.Forms;

    /// <summary>
    /// The searches in the groups and users lists, the displayed names of pending folders, and the buttons of the
    /// SpeechMagic and mobile device pages.
    /// </summary>
    internal partial class FrmSysConfMain : FrmBase
    {
        private void spGroups_OnSearchValueChanged(object sender, EventArgs e)
        {
            this.UpdateFilteredGroups();
        }

        private void spUsers_OnSearchValueChanged(object sender, EventArgs e)
        {
            // Passes true because the search can deselect rows, so the buttons that depend on the
            // selected users have to follow the new selection.
            this.UpdateFilteredUsers(true);
        }

        /// <summary>
        /// Shows the groups whose names contain the search text (case is ignored); the selected group is kept when it
        /// stays visible.
        /// </summary>
        private void UpdateFilteredGroups()
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(UpdateFilteredGroups));
            // A null search text counts as empty and surrounding spaces are dropped, so a search
            // of only spaces shows every row.
            string search = (this.spGroups.SearchText ?? string.Empty).Trim();
            foreach (UltraGridRow row in this.griGroups.Rows)
            {
                // For example, the search "sales" keeps "Sales EU" and "presales" and hides
                // "Finance". An empty search shows all rows.
                row.Hidden = search.Length > 0 && row.Cells[GroupManager.COLUMN_GROUP_NAME].Text.IndexOf(search, StringComparison.OrdinalIgnoreCase) < 0;
                // A hidden row loses its selection, so the selection never holds a row the
                // administrator cannot see.
                if (row.Hidden && row.Selected)
                {
                    row.Selected = false;
                }
            }
        }

        /// <summary>
        /// Shows the users whose login or displayed names contain the search text (case is ignored).
        /// </summary>
        /// <param name="updateButtons">true also sets the user buttons for the selection left.</param>
        private void UpdateFilteredUsers(bool updateButtons)
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(UpdateFilteredUsers), "{0}", updateButtons);
            string search = (this.spUsers.SearchText ?? string.Empty).Trim();
            foreach (UltraGridRow row in this.griUsersOfGroup.Rows)
            {
                // A row matches when either its login name or its displayed name contains the
                // text. An empty search matches every row.
                bool matches = search.Length == 0
                    || row.Cells[GroupManager.COLUMN_USER_NAME].Text.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0
                    || row.Cells[GroupManager.COLUMN_USER_DISPLAY_NAME].Text.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
                row.Hidden = !matches;
                if (!matches && row.Selected)
                {
                    row.Selected = false;
                }
            }

            // The buttons are updated only when the administrator may edit the current group.
            // Otherwise their state is left unchanged.
            if (updateButtons && this.IsCurrentGroupEditableByAdmin)
            {
                this.UpdateEnabledStateOfUserDependentButtons();
            }
        }

        private void cmbPendingFolderDisplayedUserNameModes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 while nothing is selected, for example after the items are
            // cleared, and that case is not passed on. The index itself is what is stored as the
            // mode.
            if (this.cmbPendingFolderDisplayedUserNameModes.SelectedIndex >= 0)
            {
                EMSystemManagementCenter.I.SetDisplayedUserNameModeForPendingFolders(this.cmbPendingFolderDisplayedUserNameModes.SelectedIndex);
            }
        }

        /// <summary>
        /// Imports the users of the SpeechMagic servers into a group.
        /// </summary>
        private void btnSpeechMagicCreateSpeechExecUsers_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(btnSpeechMagicCreateSpeechExecUsers_Click));
            try
            {
                // The default group is left out of the groups offered as targets for the import.
                // The view model and the dialog are both disposed when the block ends, also on an
                // exception.
                using (var vm = new ImportSpeechMagicUsersVM(ConfigurationManager.Instance.SEERootDirPath,
                    EMSystemManagementCenter.I.GetGroupItems().Where(x => x.ID != EMSystemManagementCenter.I.GetIDOfDefaultGroup())))
                using (var frm = new FrmCreateUsersFromSpeechMagic(vm))
                {
                    frm.ShowDialog(this);
                    // The repository is reloaded only if the dialog created at least one user, so
                    // closing it without changes causes no reload.
                    if (vm.IsAnyUserCreated)
                    {
                        EMSystemManagementCenter.I.ReloadRepository(EMStrings.TEXT_REFRESHING_SYSTEM_CONFIGURATION + "...");
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
                // Runs after the message, so the administrator sees the error before the center
                // may close.
                this.CloseSystemConfigCenterIfNecessary(ex);
            }
        }

        private void btnEditMobileDeviceAssignments_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(btnEditMobileDeviceAssignments_Click));
            try
            {
                // Errors from this dialog are only shown and logged. Unlike the other two buttons,
                // this handler never closes the center.
                using (var frm = new FrmUserMobileDeviceAssignments())
                {
                    frm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// Reads the SEE root again, so that the device assignments show the current users.
        /// </summary>
        private void btnRefreshMobilDeviceInfos_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(btnRefreshMobilDeviceInfos_Click));
            try
            {
                // Reads the whole repository again under the given progress text, so the page
                // afterwards shows the current users.
                EMSystemManagementCenter.I.ReloadRepository(EMStrings.TEXT_REFRESHING_SYSTEM_CONFIGURATION + "...");
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
                this.CloseSystemConfigCenterIfNecessary(ex);
            }
        }

        private void lnklblMobileDeviceAssignmentExplanation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ShowHelp();
        }
    }
}
