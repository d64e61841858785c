/*
 * Handles the settings panel's UI events for the author, e-mail and FTP profile lists, e-mail
 * contents, device configuration buttons and the dictation property and column layouts. Most
 * handlers log entry and then do one of two things: open a modal editor and copy its result back
 * into event args or text boxes, or raise a panel event for the host to handle. Add and edit
 * dialogs reject duplicate names through OK-button callbacks that set Cancel. Each default profile
 * name lives in a text box, and a TextChanged handler pushes it into the profile list control.
 * Delete handlers clear those boxes and remove any folder item linked to an author profile.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Linq;
using SpExec.Common.Profiles;
using SpExec.Common.Profiles.Delivery;
using SpExec.Common.Environment;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.PropertyControls;
using ValdeZa.SpeechExec.Shared;
using SpeechExec.Core.UI.WinForms.Interfaces;
using ValdeZa.SpeechExec.AudioManager;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
	#region SettingsPanel
	public partial class SettingsPanel : TreeSettingsPanelBase, ValdeZa.SpeechExec.UICommon.Interfaces.ISettingsPanel, IToolTipProvider
	{	
		#region event handlers

		#region author profiles event handlers

		/// <summary>
		/// Shared by the add and edit buttons. It returns without change for non-Pro app types. In
		/// edit mode it also returns when e.Profile is not an AuthorProfile or its key is not in
		/// profAuthor's collection. On OK, e.Profile receives the editor's object. Cancelling a new
		/// profile sets e.Profile to null.
		/// </summary>
		private void editAuthorProfile(bool bEdit, AddProfileEventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "editAuthorProfile", "{0}", bEdit);

			if (!IsProAppType)
				return;

			AuthorProfile authorProfile = e.Profile as AuthorProfile;

			if (bEdit && (authorProfile == null || !profAuthor.Profiles.Exists(authorProfile.CollectionKey)))
				return;

			using (FrmAuthorProfileEditor authorProfileEditor = new FrmAuthorProfileEditor())
			{
				authorProfileEditor.Initialize(IsProAppType && IsAuthor);
				// Admin app type takes precedence over the author check; only when neither applies
				// is the third help ID used.
				authorProfileEditor.HelpID = ValdeZa.SpeechExec.Common.SystemSettings.AppType.I.IsAdmin ? 2 : IsAuthor ? 75 : 70;
				authorProfileEditor.Text = bEdit ? UICommonStrings.TITLE_MODIFY_AUTHOR_PROFILE : UICommonStrings.TITLE_NEW_AUTHOR_PROFILE;
				// New profiles conflict with any existing name, while edits may keep the name of
				// the profile being edited.
				authorProfileEditor.OKButtonClick += bEdit ? new CancelableAddProfileEventHandler(profAuthorOnOKButtonClickForEdit) : new CancelableAddProfileEventHandler(profAuthorOnOKButtonClickForNew);
                authorProfileEditor.EditUserDefaultDictationProperties += new EditUserDefaultDictationPropertiesEventHandler(EditUserDefaultDictationProperties);
                // When adding, a non-null e.Profile preloads the editor; otherwise the editor
                // starts from its own object.
                if (bEdit || authorProfile != null)
                    authorProfileEditor.ProfileObject = authorProfile;
				// The editor receives the current folder list so an existing folder can be picked
				// as the destination.
				authorProfileEditor.ExistingFolderItems = GetFoldersFromFolderControls();
				if (authorProfileEditor.ShowDialog(FindForm()) == DialogResult.OK)
				{
					e.Profile = authorProfileEditor.ProfileObject;
					authorProfile = e.Profile as AuthorProfile;
					// A profile without a destination folder needs no folder link, so the folder
					// handling below is skipped.
					if (!authorProfile.UseDestinationFolder)
						return;
					FolderItem folderItem = authorProfileEditor.DestinationFolderItem;
					// A null DestinationFolderItem means no existing folder was picked. A new
					// folder item is then built from the resolved DestinationFolder path and
					// appended to a copy of the current list, and that whole list is written back
					// to the folder controls.
					if (folderItem == null)
					{
						List<FolderItem> folderItems = new List<FolderItem>();
						folderItems.AddRange(GetFoldersFromFolderControls());
						FolderItem newfolderItem;
						// Author users get a GENERIC_FOLDER named from the author name and
						// TEXT_FOLDER; others get a TRAN_PENDING_FOLDER named with
						// FOLDER_TEXT_TPEN. For example, author name "X" gives "X_" followed by
						// the resource text.
						if (IsAuthor)
						{						
						 newfolderItem = new FolderItem(FolderItem.createFolderKey(),
							   FolderType.GENERIC_FOLDER,
							   DirectoryHelper.resolvePath(authorProfile.DestinationFolder),
							   authorProfile.AuthorName + "_" + UICommonStrings.TEXT_FOLDER,
							   true,true,true);
						}
						else
						{
						    newfolderItem = new FolderItem(FolderItem.createFolderKey(),
							   FolderType.TRAN_PENDING_FOLDER,
							   DirectoryHelper.resolvePath(authorProfile.DestinationFolder),
							   authorProfile.AuthorName + "_" + CommonStrings.FOLDER_TEXT_TPEN,
							   true,true,true);
						}
					
						// Storing the folder ID lets profAuthor_DeleteProfileClick later remove
						// exactly this folder.
						authorProfile.AuthorFolderId = newfolderItem.ID;
						folderItems.Add(newfolderItem);
						SetFolderItemsInFolderControls(folderItems.ToArray());
						return;
					}
					// An existing folder was picked, so the profile is only linked to it by ID and
					// the folder list stays unchanged.
					authorProfile.AuthorFolderId=folderItem.ID;
				}
				else  // anulace
				{
					if (!bEdit)
					{  // for new profile, no profile is returned
						e.Profile = null;
					}
				}
			}
		}

		/// <summary>
		/// The add and edit handlers differ only in the bEdit flag passed to editAuthorProfile.
		/// </summary>
		private void profAuthor_AddProfileClick(AddProfileEventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "profAuthor_AddProfileClick");
			editAuthorProfile(false, e);
		}

		private void profAuthor_EditProfileClick(EditProfileEventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "profAuthor_EditProfileClick");
			editAuthorProfile(true, e);
		}

		/// <summary>
		/// Deleting an author profile also removes its linked folder item from the folder controls.
		/// A profile with a null AuthorFolderId leaves the list untouched.
		/// </summary>
		private void profAuthor_DeleteProfileClick(object sender, ProfileEventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "profAuthor_DeleteProfileClick");

			AuthorProfile authorProfile = e.Profile as AuthorProfile;
			if ((authorProfile != null) && (authorProfile.AuthorFolderId != null))
			{
				System.Collections.ArrayList folderItemList = new System.Collections.ArrayList();
				foreach (FolderItem folderItem in GetFoldersFromFolderControls())
				{
					// Every folder is kept except the one whose ID equals the profile's
					// AuthorFolderId.
					if (folderItem.ID != authorProfile.AuthorFolderId)
					{
						folderItemList.Add(folderItem);
					}
				}
				// The ArrayList is converted to a typed FolderItem array because that is what
				// SetFolderItemsInFolderControls takes.
				SetFolderItemsInFolderControls((FolderItem[])folderItemList.ToArray(typeof(FolderItem)));

			}
		}

		private void profAuthor_SetAsDefaultClick(object sender, ProfileEventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "profAuthor_SetAsDefaultClick");
			// The default is stored in the text box. Its TextChanged handler then copies the name
			// into profAuthor.DefaultProfileName.
			txtRulesActiveAuthorProfileName.Text = e.Profile.CollectionKey;
		}

		private void txtRulesActiveAuthorProfileName_TextChanged(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "txtRulesActiveAuthorProfileName_TextChanged");
			// Keeps profAuthor's default name in step with the text box, whether the text was
			// typed or set by profAuthor_SetAsDefaultClick.
			if (profAuthor != null)
				profAuthor.DefaultProfileName = txtRulesActiveAuthorProfileName.Text;
		}

		private void profAuthorOnOKButtonClickForNew(CancelAddProfileEventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "profAuthorOnOKButtonClickForNew");
			// Setting e.Cancel tells the editor to refuse the OK click, and the warning tells the
			// user why.
			if (profAuthor.Profiles.Exists(e.Name))
			{
				e.Cancel = true;
				showWarningMsgBox(UICommonStrings.ERROR_AUTHOR_PROFILE_EXISTS_WITH_SAME_NAME);
			}
		}

		private void profAuthorOnOKButtonClickForEdit(CancelAddProfileEventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "profAuthorOnOKButtonClickForEdit");
			// The lookup casts with "as", so a name stored under a non-author object counts as no
			// clash. Example: editing profile "A" and keeping the name "A" finds A itself,
			// CollectionKey equals EditedID, and the OK is accepted.
			AuthorProfile authorProfile = profAuthor.Profiles[e.Name] as AuthorProfile;
			if ((authorProfile != null) && (authorProfile.CollectionKey != e.EditedID))
			{  // profil existuje s tim jmenem. Zkontroluj, jestli se nejedna o editovany profil, a pokud ne
				//  hlasime chybu
				e.Cancel = true;
				showWarningMsgBox(UICommonStrings.ERROR_AUTHOR_PROFILE_EXISTS_WITH_SAME_NAME);
			}
		}


		#endregion
		#region email profiles event handlers

        /// <summary>
        /// Method creates new profile for email delivery.
        /// </summary>
        /// <param name="e"></param>
        private void profEmail_AddProfileClick(AddProfileEventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "profEmail_AddProfileClick");
            
            // The cast -1 is a sentinel that is replaced by the dialog's selected protocol.
            EMailProtocolTypeEnum eMailProtocolType = (EMailProtocolTypeEnum)(-1);
            string profileName = "";

            using (FrmNewMailProfile newEmailProfileForm = new FrmNewMailProfile())
            {
                newEmailProfileForm.OKButtonClick += new CancelableAddProfileEventHandler(profEMailOnOKButtonClickForNew);
				// Simple MAPI is offered to every user role except USERROLE_SETTING_DICTATION.
				newEmailProfileForm.SimpleMAPIEnabled = UserRole != enWorklistUserRoleEnum.USERROLE_SETTING_DICTATION;
                // Only a Cancel result aborts; any other dialog result goes on to read the
                // protocol and name.
                if (newEmailProfileForm.ShowDialog(FindForm()) == DialogResult.Cancel)
                {  // anulace
                    return;
                }
                eMailProtocolType = newEmailProfileForm.SelectedEMailProtocol;
                profileName = newEmailProfileForm.ProfileName;
            }
            if (eMailProtocolType == (EMailProtocolTypeEnum)(-1)) // Never true, type MUST be supplied by the form!
            {
                MessageBox.Show("E-mail type is undefined!!!");
                return;
            }
            DeliveryProfileBase profile = null;
            // SMTP and two other named protocol values each get their own profile class. Any other
            // value becomes a MAPIProfile that keeps the protocol type.
            if (eMailProtocolType == EMailProtocolTypeEnum.SMTP)
            {
                profile = new SMTPProfile(profileName);
            }
            else if (eMailProtocolType == EMailProtocolTypeEnum.GroupWise)
            {
                profile = new GroupWiseProfile(profileName);
            }
            else if (eMailProtocolType == EMailProtocolTypeEnum.LotusNotes)
            {
                profile = new LotusNotesProfile(profileName);
            }
            else
            {
                profile = new MAPIProfile(profileName, eMailProtocolType);
            }
            // The new profile is not returned at once: it first goes through EditDeliveryProfile
            // so the host can fill in its details. e.Profile is set only if that edit was not
            // cancelled, so a cancel leaves e.Profile as it came in.
            EditProfileEventArgs args = new EditProfileEventArgs();
            args.Profile = profile;
            OnEditDeliveryProfile(args);
            if (!args.Cancel)
            {
                e.Profile = args.Profile;
            }
        }

        /// <summary>
        /// Raises EditDeliveryProfile when someone has subscribed. With no subscriber nothing
        /// happens and the args keep their values. The e-mail and FTP add and edit handlers all
        /// route through here.
        /// </summary>
        protected virtual void OnEditDeliveryProfile(EditProfileEventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "OnEditDeliveryProfile");
            if (EditDeliveryProfile != null)
            {
                EditDeliveryProfile(e);
            }
        }

        private void profEMailOnOKButtonClickForNew(CancelAddProfileEventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "profEMailOnOKButtonClickForNew");
			// Same duplicate-name rule as author profiles, checked against the e-mail profile
			// collection.
			if (profEmail.Profiles.Exists(e.Name))
			{
				e.Cancel = true;
				showWarningMsgBox(UICommonStrings.ERROR_EMAIL_PROFILE_EXISTS_WITH_SAME_NAME);
			}
		}

		private void profEmail_EditProfileClick(EditProfileEventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "profEmail_EditProfileClick");
            // Editing an e-mail profile is handed entirely to the host through
            // EditDeliveryProfile.
            OnEditDeliveryProfile(e);
		}

		private void profEmail_SetAsDefaultClick(object sender, ProfileEventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "profEmail_SetAsDefaultClick");
			bool ok = true;
			// Only ExtendedMAPI profiles show a warning, and Cancel (Button2) is the default
			// button. Choosing Cancel sets e.Cancel and skips the assignment below. Other profiles
			// become the default without a prompt.
			MAPIProfile mapiProfile = e.Profile as MAPIProfile;
			if (mapiProfile != null && mapiProfile.EMailProtocolType == EMailProtocolTypeEnum.ExtendedMAPI)
			{
				e.Cancel = (DialogResult.Cancel == MessageBox.Show(FindForm(), 
					UICommonStrings.WARNING_SMAPI_PROFILE_TO_BE_MADE_DEFAULT,
					CommonStrings.WARNING, MessageBoxButtons.OKCancel,
					MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2));
				ok = !e.Cancel;
			}

			if (ok)
			{
                // The chained assignment writes the same key into all three e-mail contents
                // containers: dictation finish, manual delivery and DPM download.
                m_emailContDictFinish.ActiveMailProfileID.Text = m_emailContManualDelivery.ActiveMailProfileID.Text = m_emailContDPMDownload.ActiveMailProfileID.Text = e.Profile.CollectionKey;
			}
		}

		private void profEmail_DeleteProfileClick(object sender, ProfileEventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "profEmail_DeleteProfileClick");
			// The comparison ignores case, so "Office" matches "office". Each of the three
			// containers is cleared on its own, only if it referred to the deleted profile.
			if (string.Compare(m_emailContDictFinish.ActiveMailProfileID.Text, e.Profile.CollectionKey, true) == 0)
			{
				m_emailContDictFinish.ActiveMailProfileID.Text = "";
			}
            if (string.Compare(m_emailContManualDelivery.ActiveMailProfileID.Text, e.Profile.CollectionKey, true) == 0)
            {
                m_emailContManualDelivery.ActiveMailProfileID.Text = "";
            }
            if (string.Compare(m_emailContDPMDownload.ActiveMailProfileID.Text, e.Profile.CollectionKey, true) == 0)
            {
                m_emailContDPMDownload.ActiveMailProfileID.Text = "";
            }
        }

        #endregion
		#region ftp profiles event handlers

        /// <summary>
        /// Follows the e-mail add flow, but there is only one profile type, so the dialog supplies
        /// just the name.
        /// </summary>
        private void profFTP_AddProfileClick(AddProfileEventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "profFTP_AddProfileClick");

			string profileName = "";

			using (FrmNewFTPProfile newFTPProfileForm = new FrmNewFTPProfile())
			{
				newFTPProfileForm.OKButtonClick += new CancelableAddProfileEventHandler(profFTPOnOKButtonClickForNew);
				if (newFTPProfileForm.ShowDialog(FindForm()) == DialogResult.Cancel)
				{  // anulace
					return;
				}
				profileName = newFTPProfileForm.ProfileName;
			}

			DeliveryProfileBase ftpProfile = new FTPProfile(profileName);
            EditProfileEventArgs args = new EditProfileEventArgs();
            args.Profile = ftpProfile;
            OnEditDeliveryProfile(args);
            if (!args.Cancel)
            {
                e.Profile = args.Profile;
            }
		}

		private void profFTP_EditProfileClick(EditProfileEventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "profFTP_EditProfileClick");
            OnEditDeliveryProfile(e);
		}

		private void editFTPProfile(bool bEdit, AddProfileEventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "editFTPProfile", "{0}", bEdit);
			DeliveryProfileBase ftpProfile = null;
			if (bEdit)
			{
				ftpProfile = e.Profile as DeliveryProfileBase;
				if ((ftpProfile != null) && profFTP.Profiles.Exists(ftpProfile.CollectionKey))
				{
				}
				return;
			}
		}

        private void profFTPOnOKButtonClickForNew(CancelAddProfileEventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "profFTPOnOKButtonClickForNew");
			if (profFTP.Profiles.Exists(e.Name))
			{
				e.Cancel = true;
				showWarningMsgBox(UICommonStrings.ERROR_FTP_PROFILE_EXISTS_WITH_SAME_NAME);
			}
		}

		private void profFTPOnOKButtonClickForEdit(CancelAddProfileEventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "profFTPOnOKButtonClickForEdit");
			// Same rule as the author edit check: a name clash counts only when the existing FTP
			// profile with that name is not the one being edited.
			FTPProfile ftpProfile = profFTP.Profiles[e.Name] as FTPProfile;
			if ((ftpProfile != null) && (ftpProfile.CollectionKey != e.EditedID))
			{  // profil existuje s tim jmenem. Zkontroluj, jestli se nejedna o editovany profil, a pokud ne
			   //  hlasime chybu
				e.Cancel = true;
				showWarningMsgBox(UICommonStrings.ERROR_FTP_PROFILE_EXISTS_WITH_SAME_NAME);
			}
		}

		private void profFTP_SetAsDefaultClick(object sender, ProfileEventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "profFTP_SetAsDefaultClick");
			// As with author profiles, the text box holds the default and its TextChanged handler
			// copies it into profFTP.
			txtWLFTPActiveFTPProfileID.Text = e.Profile.CollectionKey;
		}

		private void txtWLFTPActiveFTPProfileID_TextChanged(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "txtWLFTPActiveFTPProfileID_TextChanged");
			if (profFTP != null)
				profFTP.DefaultProfileName = txtWLFTPActiveFTPProfileID.Text;
		}

		private void profFTP_DeleteProfileClick(object sender, ProfileEventArgs e)
		{		
			// The match below ignores case, like the e-mail delete handler.
			Trace.LogEnter("SettingsPanel", "profFTP_DeleteProfileClick");
			// The default FTP profile name is cleared only when the deleted profile was the default.
			if (string.Compare(txtWLFTPActiveFTPProfileID.Text, e.Profile.CollectionKey, true) == 0)
				txtWLFTPActiveFTPProfileID.Text = "";
		}

		#endregion

		#region e-mail settings event handlers

		/// <summary>
		/// Three configure buttons share this handler, and the sender selects the e-mail contents
		/// container. Any other sender, or a missing EditEmailContents subscriber, leaves
		/// everything unchanged.
		/// </summary>
		private void onGenericEmailContentsConfigureClick(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "onGenericEmailContentsConfigureClick");
			EmailContentsWrapperControl ewc = null;

			if (sender == btnDictConfigureEMailAuthor)
				ewc = m_emailContDictFinish;
			else if (sender == btnDictConfigureEMailManualDelivery)
				ewc = m_emailContManualDelivery;
            else if (sender == btnDPMConfigureEmail)
                ewc = m_emailContDPMDownload;

            if (ewc == null)
				return;

			if (this.EditEmailContents != null)
			{
				EditEmailContentsEventArgs ee = new EditEmailContentsEventArgs(true);

				// If the profile lookup throws, the error is only logged and the profile fields
				// keep their initial values. A lookup that yields no EMailProfileBase gives a null
				// profile and an empty name.
				try
				{ //try setting the current profile, but, in case of any error, keep mail profile name undefined		
					EMailProfileBase eMailProfile = profEmail.Profiles[ewc.ActiveMailProfileID.Text] as EMailProfileBase;
					ee.ActiveMailProfile = eMailProfile;
					ee.ActiveMailProfileName = eMailProfile == null ? "" : eMailProfile.CollectionKey;
				}
				catch (Exception ex)
				{
					Trace.LogError(ex);
				}

				// QuickSend comes from the shared checkbox, while the dialog flag and XML come
				// from the selected container.
				ee.QuickSend = chkDelEmailUseQuickSend.Checked;
                ee.AlwaysDisplayMailDialog = ewc.AlwaysDisplayMailDialog.Checked;
				ee.MailContentsXML = ewc.MailContentsXML.Text;

				this.EditEmailContents(ee);

				// Only the dialog-display flag and the contents XML are written back; QuickSend
				// and the profile are not.
				if (!ee.Cancel)
				{
					ewc.AlwaysDisplayMailDialog.Checked = ee.AlwaysDisplayMailDialog;
					ewc.MailContentsXML.Text = ee.MailContentsXML;
				}
			}
		}

		#endregion
		#region dpm event handlers

		private void btnUpdDPMCheckNow_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "btnUpdDPMCheckNow_Click");
			// The wait cursor is shown while the host handles the event synchronously. The finally
			// block resets it to Default even if a handler throws.
			try
			{
				this.Cursor = Cursors.WaitCursor;
				if (CheckDPMUpdateNowButtonClicked != null)
				{
					CheckDPMUpdateNowButtonClicked(this, EventArgs.Empty);
				}
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void btnUpdSECheckNow_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "btnUpdSECheckNow_Click");
			// Same wait-cursor pattern as the DPM update check.
			try
			{
				this.Cursor = Cursors.WaitCursor;
				if (CheckSpeechExecUpdateNowButtonClicked != null)
				{
					CheckSpeechExecUpdateNowButtonClicked(this, EventArgs.Empty);
				}
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void btnDPMAdvDevConf_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "btnDPMAdvDevConf_Click");
			// The advanced, import, export and wizard buttons go through
			// fireDPMRelatedConfigurationEvent and differ only in the enum value.
			fireDPMRelatedConfigurationEvent(DPMRelatedConfigurationTypeEnum.ShowAdvancedDPMSettings);
		}

		private void btnDPMImportConfigFromFile_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "btnDPMImportConfigFromFile_Click");
			fireDPMRelatedConfigurationEvent(DPMRelatedConfigurationTypeEnum.ImportDPMSettingsFromFile);
		}

		private void btnDPMExportConfigToFile_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "btnDPMExportConfigToFile_Click");
			fireDPMRelatedConfigurationEvent(DPMRelatedConfigurationTypeEnum.ExportDPMSettingsToFile);
		}

		private void btnDPMTransferFromDevice_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "btnDPMTransferFromDevice_Click");
			// The transfer buttons build their args directly and pass true as the second
			// constructor argument.
			OnDPMRelatedConfiguration(new DPMRelatedConfigurationEventArgs(DPMRelatedConfigurationTypeEnum.TransferSettingsFromDevice, true));
		}

		private void btnDPMTransferToDevice_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "btnDPMTransferToDevice_Click");
			OnDPMRelatedConfiguration(new DPMRelatedConfigurationEventArgs(DPMRelatedConfigurationTypeEnum.TransferSettingsToDevice, true));
		}

		private void btnDPMWizard_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "btnDPMWizard_Click");
			fireDPMRelatedConfigurationEvent(DPMRelatedConfigurationTypeEnum.ShowDPMWizard);
		}

		private void btnMikeWizard_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "btnMikeWizard_Click");
			fireSpeechMikeRelatedConfigurationEvent(SpeechMikeRelatedConfigurationTypeEnum.ShowSpeechMikeWizard);
		}

		private void btnMikeTroubleshooting_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "btnMikeTroubleshooting_Click");
			// The troubleshooting button maps to the ResetDevice request.
			fireSpeechMikeRelatedConfigurationEvent(SpeechMikeRelatedConfigurationTypeEnum.ResetDevice);
		}

		private void chkWLUseLicenseServer_CheckedChanged(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "chkWLUseLicenseServer_CheckedChanged");
			// While EnableCheckBoxEventHandlingByUser is false, changes to the checkbox do not
			// update notification icons.
			if (!EnableCheckBoxEventHandlingByUser)
				return;
			// Only in SYSTEM_ADMIN mode, and only when the box becomes checked, do the checkbox
			// and its label get notification icons on their admin-default containers. Unchecking
			// does nothing here.
			if (WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN && chkWLUseLicenseServer.Checked)
			{
				foreach (Control control in new Control[] { chkWLUseLicenseServer, lblWLLicenseServer })
				{
					AdminDefaultableControlCont adminDefCont = getAdminDefContByClickedControl(control);
					if (adminDefCont != null)
						setNotificationIconByAdminDefContainer(adminDefCont, true, true);
				}
			}
		}

		#endregion
		#region layout configuration

		private void btnDPMConfigurePINCode_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnDPMConfigurePINCode_Click");
            // Raises the event only when a handler is subscribed; the PUK button below follows the
            // same pattern.
            if (ConfigureDPMPinCodeButtonClicked != null)
            {
                ConfigureDPMPinCodeButtonClicked(this, EventArgs.Empty);
            }
        }

		private void btnDPMConfigurePUKCode_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnDPMConfigurePUKCode_Click");
            if (ConfigureDPMPukCodeButtonClicked != null)
            {
                ConfigureDPMPukCodeButtonClicked(this, EventArgs.Empty);
            }
        }

		private void lnkLblEncrEncrDuringDPMDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "lnkLblEncrEncrDuringDPMDownload_LinkClicked");
            // These links move the settings tree to another page instead of opening a dialog.
            selectTreeNode(TreeNodeKeysEnum.DPM_DOWNLOADED_DICTATIONS);
        }     

		private void lnkLblDPMEncrNormal_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "lnkLblDPMEncrNormal_LinkClicked");
            selectTreeNode(TreeNodeKeysEnum.ENCRYPT_SETTINGS);
        }

		private void lnkLblEncrMethodsExplanation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "lnkLblEncrMethodsExplanation_LinkClicked");
            ShowHelp(96);
        }

		private void radDictModeDSSPro_CheckedChanged(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "radDictModeDSSPro_CheckedChanged");
			if (!EnableCheckBoxEventHandlingByUser)
				return;
			// Ask user whether DSS Pro dictation mode is to be enabled (by showing warnings - what functionality will be lost)
			if (radDictModeDSSPro.Checked && DialogResult.No == MessageBox.Show(UICommonStrings.WARNING_DSS_PRO_OPTION,
				CommonStrings.WARNING, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
			{
				radDictModeDSSPro.Checked = false;
				radDictModeDSS.Checked = true;
			}
		}
		
		#endregion

		#region properties and other configuration
		/// <summary>
		/// The hidden and order strings go to the host. Unless cancelled, the returned strings and
		/// list items replace the current ones, and the list is cleared first so it shows only the
		/// returned items.
		/// </summary>
		private void btnChangeDictPropsVisibilityAndOrder_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "btnChangeDictPropsVisibilityAndOrder_Click");
			if (this.EditDictationPropertiesVisibilityAndOrder != null)
			{
				EditDictationPropertiesVisibilityAndOrderEventArgs ee =
					new EditDictationPropertiesVisibilityAndOrderEventArgs();
				ee.HiddenProperties = txtDictPropsHidden.Text;
				ee.PropertiesOrder = txtDictPropsOrder.Text;
				ee.ShowUI = true;

				this.EditDictationPropertiesVisibilityAndOrder(ee);
				if (!ee.Cancel)
				{
					txtDictPropsHidden.Text = ee.HiddenProperties;
					txtDictPropsOrder.Text = ee.PropertiesOrder;
					lstDictPropVisibleAndOrder.Items.Clear();
					lstDictPropVisibleAndOrder.Items.AddRange(ee.VisPropCheckItemPropOrder);
				}
			}
		}

		private void txtBarcodeTargetPropertiesIDs_TextChanged(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "txtBarcodeTargetPropertiesIDs_TextChanged");
			// Only an exact, case-sensitive "Barcode" is replaced. Setting Text raises TextChanged
			// again, but "DPMBarcode" does not match, so there is no loop.
			if (txtBarcodeTargetPropertiesIDs.Text == "Barcode")
			{// not permited for now (may be defined by more properties)
				txtBarcodeTargetPropertiesIDs.Text = "DPMBarcode";
			}
		}

		private void btnDictAutoReusePreviousDictPropConfigure_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "btnDictAutoReusePreviousDictPropConfigure_Click");
            // The ID text box is passed so the edit can read and update the stored property IDs.
            OnEditAutoReusedDictationPropertiesIDs(txtDictAutoReusePrevDictPropIDs);
		}

		private void btnDictListColumnsChange_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "btnDictListColumnsChange_Click");
			if (this.EditDictationListColumnsVisibilityAndOrder != null)
			{
				EditDictationPropertiesVisibilityAndOrderEventArgs ee =
					new EditDictationPropertiesVisibilityAndOrderEventArgs();
				ee.HiddenProperties = txtDictListColumnsHidden.Text;
				ee.PropertiesOrder = txtDictListColumnsOrder.Text;
				// The column set comes from m_dictListColumns when it is set, otherwise from the
				// filter list panel's selectable columns.
				ee.GridColumns = this.m_dictListColumns != null ? this.m_dictListColumns : this.filterListPanel.SelectableColumns;
				ee.ShowUI = true;

				this.EditDictationListColumnsVisibilityAndOrder(ee);
				if (!ee.Cancel)
				{
					txtDictListColumnsHidden.Text = ee.HiddenProperties;
					txtDictListColumnsOrder.Text = ee.PropertiesOrder;
					lstDictListVisibleColumns.Items.Clear();
					lstDictListVisibleColumns.Items.AddRange(ee.VisPropCheckItemPropOrder);
				}
			}
		}

		private void btnStartFootControlWizard_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "btnStartFootControlWizard_Click");
			// The foot control wizard uses the SpeechMike configuration event with its own enum
			// value.
			fireSpeechMikeRelatedConfigurationEvent(SpeechMikeRelatedConfigurationTypeEnum.ShowFootControlWizard);
		}

		private void llSoundsAndAudioDevices_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "llSoundsAndAudioDevices_LinkClicked");
			if (this.SoundsAndAudioDevicesPropertiesLinkLabelClicked != null)
			{
				// The original sender and link args are passed on unchanged to the host's event.
				this.SoundsAndAudioDevicesPropertiesLinkLabelClicked(sender, e);
			}
		}
		private void lnkSrMicrosoftDescription_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "lnkSrMicrosoftDescription_LinkClicked");
			if (this.MSSapiEngineSettingsLinkLabelClicked != null)
			{
				// Forwarded the same way as the sounds and audio devices link.
				this.MSSapiEngineSettingsLinkLabelClicked(sender, e);
			}
		}
		#endregion
		#endregion		
	}
	#endregion
}
