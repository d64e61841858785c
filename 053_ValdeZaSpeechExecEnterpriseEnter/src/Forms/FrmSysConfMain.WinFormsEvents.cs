/*
 * Manages the group and user grids, the navigation tree, the SpeechMagic server fields and the
 * per-user mobile-service checkboxes of the system configuration form. Selecting a tree node picks
 * a tab and prepares it, or runs an action such as the AD synchronization wizard and then returns
 * to the groups node. Selecting a group sets the enabled state of the group and user buttons, then
 * loads that group's members into three role-filtered tables that back the users grid. Selecting
 * users sets the user buttons and refreshes display names. A grid Click stores the current
 * selection in selectedRowsBeforeSelectionUpdate, and the ClickCell handler that follows reads it
 * to toggle mobile access for several rows at once. Most failures are shown to the user and passed
 * to CloseSystemConfigCenterIfNecessary, which may close the form.
 */
#region Usings

using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.SystemSettings.Enterprise;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DictationPropertyConfigurationTool;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Enterprise.EMGroupManager;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.MobileServiceLicensing;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels;
using ValdeZa.SpeechExec.PropertyControls;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
	internal partial class FrmSysConfMain : FrmBase
	{
		/// <summary>
		/// Does nothing when a group admin is logged in or AD synchronization is allowed. Otherwise
		/// it deletes only when exactly one group row is selected, then refreshes the filtered
		/// group list.
		/// </summary>
		private void DeleteSelectedGroup()
		{
			Trace.LogEnter("FrmSysConfMain", "DeleteSelectedGroup");

			if (IsGroupAdminLoggedIn || _isADSyncAllowed)
			{
				return;
			}

			try
			{
				Cursor = Cursors.WaitCursor;

				Selected selected = griGroups.Selected;
				if (selected != null && selected.Rows.Count == 1)
				{
					int groupId;
					UltraGridRow row = selected.Rows[0];
					// TryParse silently skips a row whose ID cell is not numeric, so that case
					// deletes nothing and shows no error.
					if (row != null && Int32.TryParse(row.Cells[GroupManager.COLUMN_GROUP_ID].Text, out groupId))
					{
						EMSystemManagementCenter.I.DeleteGroup(groupId);
						UpdateFilteredGroups();
					}
				}
			}
			catch (Exception exception)
			{
				ErrorHelper.ShowAndLogErrorMessage(this, exception);
				
				// Exit in case of license failures
				CloseSystemConfigCenterIfNecessary(exception);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// opens the groupsettings dialog
		/// </summary>
		private void EditSelectedGroup()
		{
			Trace.LogEnter("FrmSysConfMain", "EditSelectedGroup");

			// Returns before the wait cursor is set, so the finally block below is not involved in
			// this early exit.
			if (!IsCurrentGroupEditableByAdmin)
			{
				return;
			}

			try
			{
				Cursor = Cursors.WaitCursor;

				Selected selected = griGroups.Selected;
				if (selected != null && selected.Rows.Count == 1)
				{
					UltraGridRow row = selected.Rows[0];
					if (row != null)
					{
						// Unlike DeleteSelectedGroup, this uses Parse, so a non-numeric ID cell
						// throws FormatException and the catch below shows it as an error.
						int groupId = Int32.Parse(row.Cells[GroupManager.COLUMN_GROUP_ID].Text);
						EMSystemManagementCenter.I.EditGroupSettings(groupId);
					}
				}
			}
			catch (Exception exception)
			{
				ErrorHelper.ShowAndLogErrorMessage(this, exception);

				// Exit in case of license failures
				CloseSystemConfigCenterIfNecessary(exception);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void UpdateSpeechMagicServerSettings()
		{
			// Writes each configured server on its own line. SaveSpeechMagicServerSettings also
			// calls this after a failed save to reload the stored values.
			Trace.LogEnter("FrmSysConfMain", "UpdateSpeechMagicServerSettings");

			txtSpeechMagicRemoteSMAPIServers.Text = string.Join(Environment.NewLine, EMSystemManagementCenter.I.Settings.GetRemoteSMAPIServers());
			txtSpeechMagicDataSyncServers.Text = string.Join(Environment.NewLine, EMSystemManagementCenter.I.Settings.GetDataSynchronizationServers());
		}

		/// <summary>
		/// saves the server settings
		/// </summary>
		/// <returns></returns>
		private bool SaveSpeechMagicServerSettings()
		{
			Trace.LogEnter("FrmSysConfMain", "SaveSpeechMagicServerSettings");

			try
			{
				Cursor = Cursors.WaitCursor;

				// The raw multi-line text of both boxes is passed as is. The save button is
				// disabled only after the call returns without throwing.
				EMSystemManagementCenter.I.SetSpeechMagicServerSettings(txtSpeechMagicRemoteSMAPIServers.Text, txtSpeechMagicDataSyncServers.Text);
				btnSpeechMagicServerSave.Enabled = false;

				return true;
			}
			catch (Exception exception)
			{
				Trace.LogError(exception);

				ErrorHelper.ShowDetailedErrorMessage(this, EMStrings.MESSAGE_CAPTION,
					string.Format(EMStrings.ERROR_COULD_NOT_SAVE_SYSTEM_SETTINGS, EMStrings.MESSAGE_CAPTION), ErrorHelper.GetErrorMessage(exception));

				//// Exit in case of license failures
				if (!CloseSystemConfigCenterIfNecessary(exception))
				{
					// When the form is not being closed, the text boxes are reloaded from the
					// stored settings, which discards the edits that failed to save. The method
					// then returns false.
					UpdateSpeechMagicServerSettings();
				}

				return false;
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private MobileServiceLicenseManager CreateNewMobileServiceLicenseManager()
		{
			Trace.LogEnter("FrmSysConfMain", "CreateNewMobileServiceLicenseManager");

			// Returns a manager bound to the configured EMS license server address and port only
			// when CanUseEMSForADSync is true. Otherwise it returns null, and that null is passed
			// to the AD sync wizard.
			if (CanUseEMSForADSync)
			{
				string emsLicenseServerHost = EMSystemManagementCenter.I.Settings.EMSLicenseServerAddress;
				int emsLicenseServerPort = EMSystemManagementCenter.I.Settings.EMSLicenseServerPort;
				return new MobileServiceLicenseManager(emsLicenseServerHost, emsLicenseServerPort);
			}
			return null;
		}

		private void CheckForUnusedEMSLicenses()
		{
			// SR20062168 - If AD Sync fails or is unable to complete path where unallocated TM-EMS licenses are removed is skipped.
			// This leaves unallocated EMS licenses and they're added automatically when user does manual changes
			// This function adds fix for this issue by checking for removed users and removing corresponding TM-EMS licenses
			Trace.LogEnter("FrmSysConfMain", "CheckForUnusedEMSLicenses");
			try
			{
				// Gathers members from every group in _dtGroups. A user in several groups appears
				// more than once, which does not affect the Contains check below.
				List<string> allUsers = new List<string>();
				foreach (DSGROUPSETT.GROUPRow groupRow in _dtGroups.Select())
				{
					DSGROUPSETT.USERDataTable groupMembersToDisplay = EMSystemManagementCenter.I.GetGroupMembers(groupRow.GRP_ID);
					if (groupMembersToDisplay != null)
					{
						allUsers.AddRange(groupMembersToDisplay.Users);
					}
				}

				// Get id's to remove
				List<string> mobileUsersToRemove = new List<string>();
				foreach (string userId in _emsSettingsVM.CurrentUserList)
				{
					// The comparison ignores case, so an EMS entry "JDoe" is kept when a group
					// contains "jdoe".
					if (!allUsers.Contains(userId, StringComparer.InvariantCultureIgnoreCase))
					{
						mobileUsersToRemove.Add(userId);
					}
				}

				// Remove unused users and save
				if (mobileUsersToRemove.Count > 0)
				{
					// The view model is changed and saved only when at least one stale user is
					// found, so a clean list causes no save.
					_emsSettingsVM.RemoveUsers(mobileUsersToRemove.ToArray());
					_emsSettingsVM.SavePendingUserListChanges();
				}
			}
			catch (Exception ex)
			{
				// Failures are only logged, and no message reaches the user.
				Trace.LogError(ex);
			}
		}

		#region Override methods from FrmBase

		public override void ShowHelp()
		{
			Trace.LogEnter("FrmSysConfMain", "ShowHelp");
			HelpID = 4;
			base.ShowHelp();
		}

		#endregion Override methods from FrmBase

		#region WinForms events

		private void FrmSysConfMain_Load(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmSysConfMain", "FrmSysConfMain_Load");

			try
			{
				// Sizing the left panel to the tree and fixing Panel1 means that resizing the form
				// changes only the right panel.
				this.splitContainer1.SplitterDistance = treeObject.Width;
				this.splitContainer1.FixedPanel = FixedPanel.Panel1;

				// Align login type and login security level labels in login settings
				int gap = 10;
				// The value labels start 10 pixels after the wider caption label, and a tie uses
				// lblLoginType. Example: lblLoginType at Left 12, Width 80, and
				// lblLoginSecurityLevel at Left 12, Width 120, give position 12 + 120 + 10 = 142
				// for both value labels.
				int position = this.lblLoginSecurityLevel.Width > this.lblLoginType.Width
					? this.lblLoginSecurityLevel.Left + this.lblLoginSecurityLevel.Width + gap
					: this.lblLoginType.Left + this.lblLoginType.Width + gap;
				this.lblLoginTypeValue.Left = this.lblLoginSecurityLevelValue.Left = position;
			}
			catch (Exception exception)
			{
				ErrorHelper.ShowAndLogErrorMessage(this, exception);
			}

			// Display message to user if license server connection didn't succeed
			if (_emsSettingsVM.UseEMS && !_emsSettingsVM.IsLicenseServerConnectionSucceeded)
			{
				string licSrvIp = EMSystemManagementCenter.I.Settings.EMSLicenseServerAddress;
				int licSrvPort = EMSystemManagementCenter.I.Settings.EMSLicenseServerPort;
				string message = string.Format(EMStrings.TEXT_MOBILE_SERVICE_LICENSE_SERVER_CONNECTION_FAILED, licSrvIp, licSrvPort);
				ErrorHelper.ShowError(this, message);
			}
		}

		private void treeObject_AfterSelect(object sender, SelectEventArgs e)
		{
			Trace.LogEnter("FrmSysConfMain", "treeObject_AfterSelect");

			try
			{
				UltraTreeNode node = null;
				// An empty NewSelections makes the index throw. The empty catch then leaves node
				// null, and the handler does nothing.
				try
				{
					node = e.NewSelections[0];
				}
				catch
				{
				}

				if (node != null && !string.IsNullOrEmpty(node.Key))
				{
					UltraTab tab = null;

					// Maps the node key to a tab and prepares that tab's content. Three keys share
					// the groups tab, and two of them trigger actions further below.
					switch (node.Key)
					{
						case NODEKEY_DICT_PROPS:
							tab = tpDictProps.Tab;
							break;
						case NODEKEY_LOGIN:
							tab = tpLogin.Tab;
							PrepareLoginSettingsTab();
							break;
						case NODEKEY_PERFORM_AD_SYNC:
						case NODEKEY_GROUPS_AND_USERS:
						case NODEKEY_CREATE_GROUPS_AND_USERS_IN_AD:
							tab = tpGroupsAndUsers.Tab;
							PrepareGroupsAndUsersTab();
							break;
						case NODEKEY_RELATIONSHIPS:
							tab = tpRelationships.Tab;
							UpdateOperatingModeRelatedUI();
							break;
						case NODEKEY_SYSTEM_SETTINGS:
							tab = tpSystemSettings.Tab;
							UpdateEMSystemSettingsRelatedUI();
							break;
						case NODEKEY_SPEECHMAGIC_SETTINGS:
							tab = tpSpeechMagicSettings.Tab;
							UpdateEMSpeechMagicRelatedUI();
							break;
						case NODEKEY_USER_MOBILE_DEVICE_ASSIGNMENTS:
							tab = tpUserMobileDeviceAssignments.Tab;
							break;
						case NODEKEY_SPEECHLIVE_SERVICE:
							tab = tpSpeechLiveService.Tab;
							break;
						default:
							break;
					}

					// An unknown key leaves tab null, so the current tab stays selected.
					if (tab != null)
					{
						try
						{
							TAB.SelectedTab = tab;

							// This node runs an action rather than showing a page: it opens the
							// wizard modally and then moves the selection back to the groups node.
							if (node.Key == NODEKEY_PERFORM_AD_SYNC)
							{
								using (FrmADSyncWizard frm = new FrmADSyncWizard(ConfigurationManager.Instance.SEERootDirPath, false, CanUseEMSForADSync, CreateNewMobileServiceLicenseManager()))
								{
									DialogResult result = frm.ShowDialog(this);

									// Exit in case of license failures
									if (CloseSystemConfigCenterIfNecessary(frm.ExceptionDuringSynchronization))
									{
										return;
									}

									// The UI is refreshed on OK, or when the AD sync setting
									// changed even if the wizard was cancelled. The repository is
									// reloaded only when the AD source itself changed.
									if (result == DialogResult.OK || frm.IsADSyncSettingValueChanged)
									{
										// Refresh data sets if ad synchronized (active directory or local test folder) was changed
										if (frm.IsADHasChanged)
										{
											EMSystemManagementCenter.I.ReloadRepository(EMStrings.TEXT_REFRESHING_SYSTEM_CONFIGURATION + "...");
										}

										// Update "Perform AD Synchronization" button and "Login settings" tab if AD sync setting value has been changed
										if (frm.IsADSyncSettingValueChanged)
										{
											UpdateAllowADSyncRelatedUI();
										}
									}
								}

								// Select group and users node
								treeObject.GetNodeByKey(NODEKEY_GROUPS_AND_USERS).Selected = true;

								// Update license counts so that they display the latest values
								_emsSettingsVM.RefreshLicenseCounts();
							}
							else if (node.Key == NODEKEY_CREATE_GROUPS_AND_USERS_IN_AD)
							{

								// Create user accounts
								CreateGroupsAndUsersInAD();

								// Selec group and users node
								treeObject.GetNodeByKey(NODEKEY_GROUPS_AND_USERS).Selected = true;
							}
						}
						catch (Exception ex)
						{
							// Failures in the tab switch or the node actions are only logged. Only
							// errors outside this block reach the dialog in the outer catch.
							Trace.LogError(ex);
						}
					}
				}
			}
			catch (Exception exception)
			{
				ErrorHelper.ShowAndLogErrorMessage(this, exception);
			}
		}

		#endregion WinForms events

		#region DictPropertyConfig WinForms events

		private void btnShowDictPropConfig_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmSysConfMain", "btnShowDictPropConfig_Click");

			ShowDictPropConfig();
		}

		#endregion  DictPropertyConfig WinForms events

		#region GroupSpecificDictProps Winforms events

		private void btnShowGroupSpecDictProps_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmSysConfMain", "btnShowGroupSpecDictProps_Click");

			ShowGroupSpecDictProps();
		}

		#endregion GroupSpecificDictProps Winforms events
		
		#region Login WinForms events

		private void btnShowLoginSettings_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FrmSysConfMain", "btnShowLoginSettings_Click");
			ShowLoginSettings();
		}

		#endregion Login WinForms events

		#region GroupsAndUsers WinForms events

		/// <summary>
		/// Changes the appearance of a Group which you mustn't change
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void griGroups_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			Trace.LogEnter("FrmSysConfMain", "griGroups_InitializeRow");

			// Applies only to group admins. Groups they may not edit stay visible but get a
			// warning icon and a tooltip in the name cell.
			if (IsGroupAdminLoggedIn)
			{
				string groupName = e.Row.Cells[GroupManager.COLUMN_GROUP_NAME].Text;
				if (!IsGroupEditableByAdmin(groupName))
				{
					e.Row.Cells[GroupManager.COLUMN_GROUP_NAME].Appearance.Image = ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_16x16;
					e.Row.Cells[GroupManager.COLUMN_GROUP_NAME].Appearance.ImageHAlign = HAlign.Left;
					e.Row.Cells[GroupManager.COLUMN_GROUP_NAME].ToolTipText = EMStrings.WARNING_GROUP_ADMIN_CANNOT_ACCESS_THIS_GROUP;
				}
			}
		}

		private void griGroups_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
		{
			Trace.LogEnter("FrmSysConfMain", "griGroups_AfterSelectChange");

			try
			{
				Cursor = Cursors.WaitCursor;

				Selected selected = griGroups.Selected;
				// No selection or a multi-row selection clears the users grid and its tab caption,
				// and disables all nine group and user buttons.
				if (selected == null || selected.Rows.Count != 1)
				{
					tpAssignedUsersAD.Tab.Text = string.Empty;
					griUsersOfGroup.DataSource = null;

					btnRenameGroup.Enabled = false;
					btnCopyGroup.Enabled = false;
					btnDeleteGroup.Enabled = false;
					btnEditGroupDefaults.Enabled = false;
					btnCreateUsers.Enabled = false;
					btnMoveUsers.Enabled = false;
					btnCopyUsers.Enabled = false;
					btnDeleteUsers.Enabled = false;
					btnEditUser.Enabled = false;
				}
				else
				{
					UltraGridRow row = selected.Rows[0];

					// Values come from the typed GROUPRow when the bound item provides one, and
					// otherwise from the parsed cell texts.
					DSGROUPSETT.GROUPRow groupRow = (row.ListObject as DataRowView).Row as DSGROUPSETT.GROUPRow;
					string group = groupRow != null ? groupRow.GRP_NAME : row.Cells[GroupManager.COLUMN_GROUP_NAME].Text;
					int grpid = groupRow != null ? groupRow.GRP_ID : int.Parse(row.Cells[GroupManager.COLUMN_GROUP_ID].Text);
					enWorklistUserRoleEnum groupRole = (enWorklistUserRoleEnum)(groupRow != null ? (int)groupRow.GRP_ROLE : int.Parse(row.Cells[GroupManager.COLUMN_GROUP_ROLE].Text));

					// A group the admin may not edit gets every group and user button disabled.
					// The branch below enables them for editable groups.
					if (!IsGroupEditableByAdmin(group))  //this group must not be displayed/modified by group admin (too high role)!!
					{
						btnRenameGroup.Enabled = false;
						btnDeleteGroup.Enabled = false;
						btnCopyGroup.Enabled = false;
						btnEditGroupDefaults.Enabled = false;
						btnCreateUsers.Enabled = false;
						btnMoveUsers.Enabled = false;
						btnCopyUsers.Enabled = false;
						btnDeleteUsers.Enabled = false;
						btnEditUser.Enabled = false;
					}
					else
					{
						// Default group -> Rename and Delete are disabled
						if (group != null && group.Trim().ToLower() == GroupManager.DisplayNameOfDefaultGroup.Trim().ToLower())
						{
							btnRenameGroup.Enabled = false;
							btnDeleteGroup.Enabled = false;
						}
						else
						{
							btnRenameGroup.Enabled = true;
							btnDeleteGroup.Enabled = true;
						}

						btnCopyGroup.Enabled = true;
						btnEditGroupDefaults.Enabled = true;
						btnCreateUsers.Enabled = true;
					}

					if (_isADSyncAllowed)
					{
						// With AD sync allowed, the default group cannot have defaults edited or
						// users created. The tab caption then follows the group role, and any
						// other role falls back to "Users".
						if (grpid == EMSystemManagementCenter.I.GroupManager.GetIDOfDefaultGroup())
						{
							btnEditGroupDefaults.Enabled = false;
							btnCreateUsers.Enabled = false;
							tpAssignedUsersAD.Tab.Text = EMStrings.TEXT_USERS;
						}
						else
						{
							switch (groupRole)
							{
								case enWorklistUserRoleEnum.Author:
									tpAssignedUsersAD.Tab.Text = EMStrings.TEXT_AUTHORS;
									break;
								case enWorklistUserRoleEnum.Transcriptionist:
									tpAssignedUsersAD.Tab.Text = EMStrings.TEXT_TRANSCRIPTIONIST;
									break;
								default:
									tpAssignedUsersAD.Tab.Text = EMStrings.TEXT_USERS;
									break;
							}
						}
					}

					// The grid is unbound before the member lists are replaced, so a failure below
					// leaves it empty instead of showing the previous group's users.
					griUsersOfGroup.DataSource = null;

					// Perform a refresh of all the group XML files to show the current status
					RoleCategorizedGroupMemberList members = EMSystemManagementCenter.I.GetRoleCategorizedGroupMemberList(grpid);

					// If there users whose xml files aren't accessible -> show a warning
					if (members.InaccessibleUsers.Length > 0)
					{
						// The names of the inaccessible users go into the detail text, one per
						// line, while loading continues.
						ErrorHelper.ShowDetailedErrorMessage(this,
															 EMStrings.MESSAGE_CAPTION,
															 string.Format(EMStrings.USER_XML_FILES_ARE_INACCESSIBLE, EMStrings.MESSAGE_CAPTION),
															 string.Join(Environment.NewLine, members.InaccessibleUsers));
					}

					if (members != null)
					{
						// These three fields feed BindDataToDataGrid. The mobile-column handlers
						// below also take column names from the authors table.
						_dtUsersOfGroup_AuthorsFilter = members.Authors;
						_dtUsersOfGroup_TransFilter = members.Transcriptionists;
						_dtUsersOfGroup_AllFilter = members.All;

						BindDataToDataGrid(griUsersOfGroup);
					}

					// For groups the admin may not edit, the user buttons stay disabled as set
					// above, because they are not recomputed here.
					if (IsGroupEditableByAdmin(group))
					{
						UpdateEnabledStateOfUserDependentButtons();
					}
				}
			}
			catch (Exception ex)
			{
				ErrorHelper.ShowAndLogErrorMessage(this, ex);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void btnNewGroup_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmSysConfMain", "btnNewGroup_Click");
			CreateNewGroup();
		}

		private void btnRenameGroup_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmSysConfMain", "btnRenameGroup_Click");
			RenameSelectedGroup();
		}

		private void btnCopyGroup_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmSysConfMain", "btnCopyGroup_Click");
			CopySelectedGroup();
		}

		private void btnDeleteGroup_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmSysConfMain", "btnDeleteGroup_Click");
			DeleteSelectedGroup();
		}

		#endregion GroupsAndUsers WinForms events
		
		#region UsersOfGroup WinForms events

		private void griUsersOfGroup_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
		{
			Trace.LogEnter("FrmSysConfMain", "griUsersOfGroup_AfterSelectChange");

			try
			{
				Cursor = Cursors.WaitCursor;

				// With no user selected, the four user buttons are disabled whatever the group's
				// editability.
				if (griUsersOfGroup.Selected == null || griUsersOfGroup.Selected.Rows.Count <= 0)
				{
					btnMoveUsers.Enabled = false;
					btnCopyUsers.Enabled = false;
					btnDeleteUsers.Enabled = false;
					btnEditUser.Enabled = false;
				}
				else
				{
					if (IsCurrentGroupEditableByAdmin)
					{
						// A single row enables every user action. Edit is blocked only when AD
						// sync is on and the selection is limited to the default group. Several
						// rows allow only moving and deleting.
						if (griUsersOfGroup.Selected.Rows.Count == 1)
						{
							btnMoveUsers.Enabled = true;
							btnCopyUsers.Enabled = true;
							btnDeleteUsers.Enabled = true;
							btnEditUser.Enabled = !EMSystemManagementCenter.I.Settings.IsADSynchronizationEnabled || !IsOnlyDefaultGroupSelected();
						}
						else
						{
							btnMoveUsers.Enabled = true;
							btnCopyUsers.Enabled = false;
							btnDeleteUsers.Enabled = true;
							btnEditUser.Enabled = false;
						}
					}

					// Display names are refreshed for every selected user, even when the current
					// group is not editable.
					foreach (UltraGridRow row in griUsersOfGroup.Selected.Rows)
					{
						EMSystemManagementCenter.I.UpdateUserDisplayName(row.Cells[GroupManager.COLUMN_USER_NAME].Text);
					}
				}
			}
			catch (Exception exception)
			{
				ErrorHelper.ShowAndLogErrorMessage(this, exception);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}
		#endregion UsersOfGroup WinForms events

		#region ViewModel events

		private void _emsSettingsVM_EMSEnabledChanged(object sender, EMSEnabledChangedEventArgs e)
		{
			// Rebinding rebuilds the users grid so that its columns match the new EMS state.
			BindDataToDataGrid(griUsersOfGroup);
		}
		#endregion ViewModel events
		
		#region Mobile password logic

		// Save selected rows because UltraGrid nullifies selection when mouse button is down
		// We need selection information when click handler is called
		private void GriUsersOfGroup_Click(object sender, EventArgs e)
		{
			MouseEventArgs mouseEvent = e as MouseEventArgs;
			try
			{
				if (mouseEvent != null && mouseEvent.Button == MouseButtons.Left)
				{
					// Hit-tests the mouse position to find the cell. A visible cell in the
					// mobile-service column stores a copy of the current selection. Any other cell
					// stores an empty array, so ClickCell falls back to a single row.
					UltraGridCell gridElement = griUsersOfGroup.DisplayLayout.UIElement.ElementFromPoint(new Point(mouseEvent.X, mouseEvent.Y)).GetContext(typeof(UltraGridCell)) as UltraGridCell;
					if (gridElement != null && gridElement.Column.Key == _dtUsersOfGroup_AuthorsFilter.USR_MOBILE_SERVICE_ALLOWEDColumn.ColumnName && !gridElement.Hidden)
					{
						selectedRowsBeforeSelectionUpdate = new UltraGridRow[griUsersOfGroup.Selected.Rows.Count];
						griUsersOfGroup.Selected.Rows.CopyTo(selectedRowsBeforeSelectionUpdate, 0);
					}
					else
					{
						selectedRowsBeforeSelectionUpdate = new UltraGridRow[] { };
					}
				}
			}
			catch (Exception exception)
			{
				// On failure, and for clicks other than the left button, the field keeps its
				// previous value.
				Trace.LogError(exception);
			}
		}

		// Update license status for clicked or from multiple selection of rows
		private void GriUsersOfGroup_ClickCell(object sender, ClickCellEventArgs e)
		{
			string columnKey = e.Cell.Column.Key;
			try
			{
				// Allow changes only if user have AD Synchronization disabled
				if (columnKey != _dtUsersOfGroup_AuthorsFilter.USR_MOBILE_SERVICE_ALLOWEDColumn.ColumnName || _isADSyncAllowed)
				{
					return;
				}

				// Get all rows that we want to handle
				UltraGridRow[] allEffectedRows = selectedRowsBeforeSelectionUpdate;
				// Fewer than two stored rows means a single click, so only the first selected row
				// is used. For example, three stored rows are all toggled together.
				if (allEffectedRows == null || allEffectedRows.Length <= 1)
				{
					allEffectedRows = new UltraGridRow[] { griUsersOfGroup.Selected.Rows[0] };
				}

				// Get checkbox values and multiple selection mode state
				bool isSelected = !(bool)e.Cell.Value;
				// Reads Shift from the WPF keyboard state, because this event's arguments carry no
				// modifier keys.
				bool isMultiSelectOn = (System.Windows.Input.Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Shift) > 0;

				// Update EMS license server and selected rows
				UltraGridColumn column = griUsersOfGroup.DisplayLayout.Bands[0].Columns[_dtUsersOfGroup_AuthorsFilter.USR_MOBILE_SERVICE_ALLOWEDColumn.ColumnName];
				var userIdsToPropagate = new List<string>();
				foreach (UltraGridRow row in allEffectedRows)
				{
					UltraGridCell cell = row.Cells[_dtUsersOfGroup_AuthorsFilter.USR_MOBILE_SERVICE_ALLOWEDColumn.ColumnName];

					// Rows whose cell is hidden are skipped. When the column is not editable,
					// every row is skipped.
					if (cell.Hidden || column.CellActivation == Activation.NoEdit)
					{
						continue;
					}

					// Focus changed rows to give visual look that they are updated
					row.Selected = true;

					// With Shift held, rows are only selected, and no value is changed or ID
					// collected. The view model then receives an empty array.
					if (!isMultiSelectOn)
					{
						cell.Value = isSelected;

						// Get id to server update list
						string userId = row.GetCellValue(_dtUsersOfGroup_AuthorsFilter.USR_NAMEColumn.ColumnName) as string;
						if (!string.IsNullOrEmpty(userId))
						{
							userIdsToPropagate.Add(userId);
						}
						else
						{
							Trace.LogError("Unable to get username for EMS user Mobile Access changes!", null);
						}
					}
				}

				// Update EMS user list
				if (isSelected)
				{
					_emsSettingsVM.AddUsers(userIdsToPropagate.ToArray());
				}
				else
				{
					_emsSettingsVM.RemoveUsers(userIdsToPropagate.ToArray());
				}
				ShowEMSSaveNotificationIfNeeded();
			}
			catch (Exception exception)
			{
				Trace.LogError(exception);
			}
		}

		#endregion Mobile password logic
	}
}
