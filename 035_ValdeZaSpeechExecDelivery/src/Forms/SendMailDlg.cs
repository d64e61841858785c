#region Using Directives

using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Resources;
using SpExec.Core.UI.Resources;


using ValdeZa.SpeechExec.Delivery.Interfaces;
using ValdeZa.SpeechExec.Delivery.Exceptions;
using ValdeZa.SpeechExec.Common.Utility;
using System.Collections.Generic;
using ValdeZa.SpeechExec.Shared.Logging;

#endregion

namespace ValdeZa.SpeechExec.Delivery.Forms
{
	/// <summary>
	/// Allows the user to send an email message to an address or a set of addresses. Allows the user to specify an email address, a subject, a message, and attachments.
	/// </summary>
	public class SendMailDlg : FrmBase, ISendDlg
	{
		#region Public methods

		/// <summary>
		/// Constructor initializes a new instance of <see cref="SendMailDlg" />
		/// </summary>
		public SendMailDlg()
		{
			Trace.LogEnter("SendMailDlg", "SendMailDlg");

			// InitializeComponent must run first: the field resets below and
			// updateOKButtonEnabledState read controls it creates, and m_baseText captures the
			// caption it applies from resources.
			InitializeComponent();

			//Initialize member variables
			m_slTo = null;
			m_slCc = null;
			m_slBcc = null;
			m_sSubject = "";
			m_sMailBody = "";
			m_slAttachments = null;
			m_sMailProfile = "";
			m_sPassword = "";
			m_sAddressPrefix = "";
			m_bIsPreconfigurationDialog = false;
			m_oMailAddressHistory = null;
			m_bIsSendNotificationDialog = false;
		    HelpID = SpeechExec.Common.SystemSettings.AppType.I.IsAdmin ? 2 : 55;
			// The caption after resources are applied is kept so Initialize can restore it when
			// the same instance is reused for another delivery.
			m_baseText = Text;
            // Called once here so OK starts disabled while the To box is empty; afterwards only To
            // text changes and TransferSettingsToControls refresh it.
            updateOKButtonEnabledState();
		}

        /// <summary>
        /// Initializes the control.
        /// </summary>
        public void Initialize()
        {
            // Resets only the message content and caption. Mail profile, password, address prefix,
            // history and the dialog mode flags deliberately survive, so a reused instance keeps
            // its login and mode settings.
            Trace.LogEnter("SendMailDlg", "Initialize");

            //Initialize member variables
            m_slTo = null;
            m_slCc = null;
            m_slBcc = null;
            m_sSubject = "";
            m_sMailBody = "";
            m_slAttachments = null;
            Text = m_baseText;
        }

        /// <summary>
        /// Shows the modal dialog and sets the icon of the dialog to the parent form icon
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        public new DialogResult ShowDialog(IWin32Window parent)
        {
            Trace.LogEnter("SendMailDlg", "ShowDialog");

            // Only a Form parent lends its icon; any other IWin32Window leaves the dialog's own
            // icon in place.
            Form parentForm = parent as Form;

            if (parentForm != null && parentForm.Icon != null)
            {
                Icon = parentForm.Icon;
            }
            // Declared with new, so this icon copy runs only when the call is made through a
            // SendMailDlg reference, not through Form.
            return base.ShowDialog(parent);
        }

		/// <summary>
		/// Override this method to update other controls based on the values of member variables (e.g., to Enabled, to Disabled, etc.)
		/// </summary>
		protected virtual void UpdateControlStatesAfterTransferSettingsToControls()
		{
			Trace.LogEnter("SendMailDlg", "UpdateControlStatesAfterTransferSettingsToControls");

            // Mode flags may have changed since construction, so the OK state is recomputed after
            // every transfer into the controls.
            updateOKButtonEnabledState();
		}

		/// <summary>
		/// Transfers the member var values into controls for display.
		/// </summary>
		public virtual void TransferSettingsToControls()
		{
			Trace.LogEnter("SendMailDlg", "TransferSettingsToControls");

			try
			{
                // Get and add history to Combobox but exception should not happen, so nay error generated here should be swallowed here
                try
                {
                    if (m_oMailAddressHistory != null)
                    {
                        // History is reloaded and appended to the combo items on every call
                        // without clearing them first, so repeated calls (for instance after name
                        // conversion in OnChangeNamesToEmailAddresses) can list entries more than
                        // once.
                        m_oMailAddressHistory.LoadMailHistory();

                        Dictionary<MailAddressHistory.enEMailAddressType, ComboBox> dicAddressControl = new Dictionary<MailAddressHistory.enEMailAddressType, ComboBox>();
                        dicAddressControl.Add(MailAddressHistory.enEMailAddressType.nTo, editTo);
                        dicAddressControl.Add(MailAddressHistory.enEMailAddressType.nCc, editCc);
                        dicAddressControl.Add(MailAddressHistory.enEMailAddressType.nBcc, editBcc);

                        string[] sAddressHistory = null;

                        foreach (KeyValuePair<MailAddressHistory.enEMailAddressType, ComboBox> kvp in dicAddressControl)
                        {
                            sAddressHistory = null;

                            try
                            {
                                // A failure for one address type only skips that combo; the
                                // remaining types are still filled.
                                sAddressHistory = m_oMailAddressHistory.GetEmailAddressHistory(kvp.Key);
                            }
                            catch
                            {
                                // swallow exception here, history could be empty
                            }

                            // Add history to combobox
                            if (sAddressHistory != null)
                            {
                                kvp.Value.Items.AddRange(sAddressHistory);
                            }
                        }
                    }
                }
                catch
                {
                    // History problems are logged and otherwise ignored so the dialog can still be
                    // filled and shown.
                    Trace.LogWarning("SendMailDlg.TransferSettingsToControls: Reading mail address history has failed.");
                }

				//Set the controls to the member variable values
                editTo.Text = EMailHelper.MakeEmailAddressesString(m_slTo);
                editCc.Text = EMailHelper.MakeEmailAddressesString(m_slCc);
                editBcc.Text = EMailHelper.MakeEmailAddressesString(m_slBcc);
                editSubject.Text = m_sSubject;
                editBodyText.Text = m_sMailBody;

                listAttachments.Items.Clear();
                if (m_slAttachments != null)
                {
                    for (int iAttachment = 0; iAttachment < m_slAttachments.Length; iAttachment++)
                    {
                        listAttachments.Items.Add(m_slAttachments[iAttachment]);
                    }
                }

				// Notification mode fixes subject and body; only recipients remain editable.
				if (IsSendNotificationDialog)
				{
                    editTo.Enabled = true;
                    editCc.Enabled = true;
                    editBcc.Enabled = true;
                    
                    editSubject.Enabled = false;
                    editBodyText.Enabled = false;
				}
				else
				{
                    editTo.Enabled = true;
                    editCc.Enabled = true;
                    editBcc.Enabled = true;
                    
                    editSubject.Enabled = true;
                    editBodyText.Enabled = true;
				}
                // Address book buttons are enabled exactly when a DisplayAddressBook handler is
                // attached; both profile branches give the same result.
                if (DisplayAddressBook != null)
                {
                    if (MailProfile.Equals("GroupWisePlugIn"))
                    {
                        btnTo.Enabled = true;
                        btnCc.Enabled = true;
                        btnBcc.Enabled = true;
                    }
                    else
                    {
                        btnTo.Enabled = true;
                        btnCc.Enabled = true;
                        btnBcc.Enabled = true;
                    }
                }
                else
                {
                    btnTo.Enabled = false;
                    btnCc.Enabled = false;
                    btnBcc.Enabled = false;
                }

				// Preconfiguration mode sets global defaults, so attachments cannot be edited
				// there.
				if (IsPreconfigurationDialog)
				{
					btnAdd.Enabled = false;
					btnRemove.Enabled = false;
					listAttachments.Enabled = false;
				}
				else
				{
					btnAdd.Enabled = true;
					btnRemove.Enabled = true;
					listAttachments.Enabled = true;
				}
			}
			finally
			{
				// Runs in finally so derived control states and the OK button are updated even if
				// filling a control throws.
				UpdateControlStatesAfterTransferSettingsToControls();
			}
		}

		/// <summary>
		/// Transfers the control values into the member variables.
		/// </summary>
		public void TransferControlsToSettings()
		{
			Trace.LogEnter("SendMailDlg", "TransferControlsToSettings");

			//Transfer the data from the controls to the member data
            m_slTo = EMailHelper.ReadEmailAddresses(editTo.Text);
            m_slCc = EMailHelper.ReadEmailAddresses(editCc.Text);
            m_slBcc = EMailHelper.ReadEmailAddresses(editBcc.Text);

		    if (m_oMailAddressHistory != null)
		    {
                // Add addresses to addresses history and save
                // Exception should not happen, so any error here should not pop up any dialog here
                // Do not show error message here
                try
                {
                    // Check to see whether addresses should be added
                    bool bAddressAdded = false;
                    // Receives each AddEmailAddressList result; bAddressAdded remembers whether
                    // any of the three added something new.
                    bool bNewAdded = false;

                    Dictionary<MailAddressHistory.enEMailAddressType, ComboBox> dicAddressControl = new Dictionary<MailAddressHistory.enEMailAddressType, ComboBox>();
                    dicAddressControl.Add(MailAddressHistory.enEMailAddressType.nTo, editTo);
                    dicAddressControl.Add(MailAddressHistory.enEMailAddressType.nCc, editCc);
                    dicAddressControl.Add(MailAddressHistory.enEMailAddressType.nBcc, editBcc);

                    foreach (KeyValuePair<MailAddressHistory.enEMailAddressType, ComboBox> kvp in dicAddressControl)
                    {
                        string sAddresses = ((kvp.Value).Text).Trim();

                        if (!string.IsNullOrEmpty(sAddresses))
                        {
                            m_oMailAddressHistory.AddEmailAddressList(kvp.Key, sAddresses, out bNewAdded);

                            // If addresses should be added, then set bAddressAdded to true
                            if (bNewAdded)
                            {
                                bAddressAdded = true;
                            }
                        }
                    }

                    // If addresses are added, then save addresses history
                    if (bAddressAdded)
                    {
                        // Saved only when something new was added, which avoids a needless write
                        // when every address was already known.
                        m_oMailAddressHistory.SaveMailHistory();
                    }
                }
                catch
                {
                    // Swallow exception so that sending message can continue.
                }
		    }

			m_sSubject = editSubject.Text;
			m_sMailBody = editBodyText.Text;

			//TransferListItemsToMemberVariableStrings
			var slNewAttachments = new List<string>();

			// Non-string list items are skipped. The result is always a non-null array, empty when
			// there are no attachments, never null as the property doc describes.
			if (listAttachments.Items.Count > 0)
			{
				for (int iAttachment = 0; iAttachment < listAttachments.Items.Count; iAttachment++)
				{
                    var attachment = listAttachments.Items[iAttachment] as string;
                    if(attachment != null)
                    {
                        slNewAttachments.Add(attachment);
                    }
				}
			}

			Attachments = slNewAttachments.ToArray();
		}

		/// <summary>
		/// Performs validation of the members before the user's information is transfered into the members and the dialog is closed.
		/// </summary>
		/// <returns>True if validation was successful, false otherwise.</returns>
		public bool DoValidate()
		{
			Trace.LogEnter("SendMailDlg", "DoValidate");

			// Always reports failure; the OK path calls validateControls instead.
			return false;
		}

		#endregion Public methods

		#region Public properties

		/// <summary>
		/// Recipients for this delivery. Can be a string of comma-separated names or contact IDs.
		/// </summary>
		public string[] To
		{
			get { return m_slTo; }
			set { m_slTo = value; }
		}

		/// <summary>
		/// CC recipients for this delivery. Can be a string of comma-separated names or contact IDs.
		/// </summary>
		public string[] Cc
		{
			get { return m_slCc; }
			set { m_slCc = value; }
		}

		/// <summary>
		/// BCC recipients for this delivery. Can be a string of comma-separated names or contact IDs.
		/// </summary>
		public string[] Bcc
		{
			get { return m_slBcc; }
			set { m_slBcc = value; }
		}

		/// <summary>
		/// Subject of delivery. 
		/// </summary>
		public string Subject
		{
			get { return m_sSubject; }
			set { m_sSubject = value; }
		}

		/// <summary>
		/// Message body of text to include with this delivery. Will be sent to each recipient.
		/// </summary>
		public string MailBody
		{
			get { return m_sMailBody; }
			set { m_sMailBody = value; }
		}

		/// <summary>
		/// Array of paths for files to attach to this delivery. If only one file is to be attached, the array should contain only one element.
		/// If no files should be attached, set to null.
		/// </summary>
		public string[] Attachments
		{
			get { return m_slAttachments; }
			set { m_slAttachments = value; }
		}

		/// <summary>
		/// Whether to use a profile, or to direct login.
		/// </summary>
		public string MailProfile
		{
			get { return m_sMailProfile; }
			set { m_sMailProfile = value; }
		}

		/// <summary>
		/// Password for a direct login.
		/// </summary>
		public string Password
		{
			get { return m_sPassword; }
			set { m_sPassword = value; }
		}

		/// <summary>
		/// Address prefix for a direct login.
		/// </summary>
		public string AddressPrefix
		{
			get { return m_sAddressPrefix; }
			set { m_sAddressPrefix = value; }
		}

		/// <summary>
		/// Specifies whether the active dialog is a preconfiguration dialog (for setting global preconfigurations) as opposed to a send dialog (for preconfiguring specific installations and users).
		/// </summary>
		public bool IsPreconfigurationDialog
		{
			get { return m_bIsPreconfigurationDialog; }
			set { m_bIsPreconfigurationDialog = value; }
		}

        /// <summary>
        /// Sets the email address history used by the dialog.
        /// </summary>
        public MailAddressHistory EmailAddressHistory { set { m_oMailAddressHistory = value; } }

		/// <summary>
		/// If true, indicates the dialog is about to send a notification. If false, indicates
		/// that the dialog is about to send a message.
		/// </summary>
		public bool IsSendNotificationDialog
		{
			get { return m_bIsSendNotificationDialog; }
			set { m_bIsSendNotificationDialog = value; }
		}

		#endregion Public properties

		#region Protected methods

		/// <summary>
		/// Called to change the enabled state of address selection buttons in the dialog.
		/// </summary>
		/// <param name="enabled">True if they should be enabled, false otherwise.</param>
		protected void ChangeRecipientButtonEnabledState(bool enabled)
		{
			Trace.LogEnter("SendMailDlg", "ChangeRecipientButtonEnabledState", "{0}", enabled);

			btnBcc.Enabled = enabled;
			btnCc.Enabled = enabled;
			btnTo.Enabled = enabled;
		}

		#endregion Protected methods

		#region Public events

		/// <summary>
		/// Allows the user to display an address book. Is called by the dialog when it needs to add an address to the list.
		/// </summary>
        public event DisplayAddressBookCallback DisplayAddressBook;

        /// <summary>
        /// Change recipients name to email addresses callback.
        /// </summary>
        public event ChangeNamesToEmailAddressesCallback ChangeNamesToEmailAddresses;

		#endregion

		#region Event handlers

		private void btnAddressBook(object sender, EventArgs e)
		{
			Trace.LogEnter("SendMailDlg", "btnAddressBook");

			// Handle.ToInt32 forces creation of the window handle. On 64-bit Windows it throws
			// OverflowException if the handle does not fit in 32 bits.
			int hMailDlgWindowHandle = Handle.ToInt32();

			//****Make sure we have a call back first
			if (DisplayAddressBook != null)
			{
                string[] aTo = EMailHelper.ReadEmailAddresses(editTo.Text);
                string[] aCc= EMailHelper.ReadEmailAddresses(editCc.Text);
                string[] aBcc= EMailHelper.ReadEmailAddresses(editBcc.Text);

                // The same handler serves To, Cc and Bcc; the callback receives and may replace
                // all three lists by reference along with the login settings.
                DisplayAddressBook.Invoke(this, ref aTo, ref aCc, ref aBcc, m_sMailProfile, m_sPassword, m_sAddressPrefix);

                // Each returned list is shown in its combo and kept as a selectable item as well.
                SetCaseSensitiveRecipientsToComboBox(editTo, EMailHelper.MakeEmailAddressesString(aTo));
                SetCaseSensitiveRecipientsToComboBox(editCc, EMailHelper.MakeEmailAddressesString(aCc));
                SetCaseSensitiveRecipientsToComboBox(editBcc, EMailHelper.MakeEmailAddressesString(aBcc));
			}
			else
			{
				Trace.LogWarning("btnAddressBook(): No address book is available.");
			}
		}

        /// <summary>
        /// Adds the recipient string as a combo item only when no item matches it exactly
        /// (case-sensitive), then shows it as the current text. An entry differing only in case
        /// becomes a separate item.
        /// </summary>
        private void SetCaseSensitiveRecipientsToComboBox(ComboBox cbo, string recipientlist)
        {
            Trace.LogEnter("SendMailDlg", "SetCaseSensitiveRecipientsToComboBox", "{0}", recipientlist);

            bool bHasAddress = false;

            for (int idx = 0; idx < cbo.Items.Count; idx++)
            {
                if (cbo.Items[idx].ToString() == recipientlist)
                {
                    bHasAddress = true;
                    break;
                }
            }

            if (!bHasAddress)
            {
                cbo.Items.Add(recipientlist);
            }

            cbo.Text = recipientlist;
        }

		private void btnAdd_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("SendMailDlg", "btnAdd_Click");

			// The filter is reset before every open so it stays a single all-files entry with
			// index 1 selected.
			dlgSelectAttachments.Filter = "All Files|*.*";
			dlgSelectAttachments.FilterIndex = 1;

			var dlgResult = dlgSelectAttachments.ShowDialog(this);

			if (dlgResult == DialogResult.OK)
			{
				string sAttachment = dlgSelectAttachments.FileName;

				//Determine whether the attachment has already been selected:
				if (!IsAttachmentAlreadySelected(sAttachment))
				{
					// A file is added only once; duplicates are detected case-insensitively, in
					// line with Windows paths.
					listAttachments.Items.Add(sAttachment);
				}
			}
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("SendMailDlg", "btnRemove_Click");

			if (listAttachments.SelectedIndices.Count > 0)
			{
				//This for-loop removes all selected items, provided that multiple selections are enabled.
				for (int iListBoxItem = listAttachments.Items.Count - 1; iListBoxItem >= 0; iListBoxItem--)
				{
					if (listAttachments.GetSelected(iListBoxItem) == true)
					{
						listAttachments.Items.RemoveAt(iListBoxItem);
					}
				}
			}
		}

		private bool IsAttachmentAlreadySelected(string sAttachment)
		{
			Trace.LogEnter("SendMailDlg", "IsAttachmentAlreadySelected", "{0}", sAttachment);

			// ToLower uses the current culture, so case folding follows the user's locale.
			string sAttachmentLowerCase = sAttachment.ToLower();
			bool bAttachmentFound = false;
			int iAttachmentCount = 0;

			while (bAttachmentFound == false && iAttachmentCount < listAttachments.Items.Count)
			{
				if (listAttachments.Items[iAttachmentCount].ToString().ToLower() == sAttachmentLowerCase)
				{
					bAttachmentFound = true;
				}
				else
				{
					iAttachmentCount++;
				}
			} //while( bAttachmentFound == false && iAttachmentCount < listAttachments.Items.Count )

			return bAttachmentFound;
		}

		private void gwABTo_OkClick(object sender, EventArgs e)
		{
			Trace.LogEnter("SendMailDlg", "gwABTo_OkClick");
		}

		private void gwABCc_OkClick(object sender, EventArgs e)
		{
			Trace.LogEnter("SendMailDlg", "gwABCc_OkClick");
		}

		private void gwABBc_OkClick(object sender, EventArgs e)
		{
			Trace.LogEnter("SendMailDlg", "gwABBc_OkClick");
		}

		private void SendMailDlg_KeyDown(object sender, KeyEventArgs e)
		{
			Trace.LogEnter("SendMailDlg", "SendMailDlg_KeyDown");

			// Ctrl+S sends like OK. The form receives this key only if KeyPreview is set or it has
			// focus itself; KeyPreview is not set here.
			if (e.KeyCode == Keys.S && e.Modifiers == Keys.Control)
			{
				onOKClick();
			}
		}


		private void btnOK_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("SendMailDlg", "btnOK_Click");

			onOKClick();
		} /*btnOK_Click*/


		private void onOKClick()
		{
			Trace.LogEnter("SendMailDlg", "onOKClick");

			if (validateControls())
			{
                // Name-to-address conversion is skipped in preconfiguration mode, which has no
                // real recipients to resolve.
                if (!m_bIsPreconfigurationDialog)
                {
                    // Convert user name to email address
                    try
                    {
                        OnChangeNamesToEmailAddresses();

                    }
                    catch (ExMailDialogCancelHitException)
                    {
                        // User pressed Cancel button. Do nothing
                        return;
                    }
                    catch (UnauthorizedAccessException) 
                    {
                        // do not process email
                        return;
                    }
                }

                // Setting DialogResult closes the modal dialog; the caller reads the properties
                // afterwards.
                DialogResult = DialogResult.OK;
			}
		}

		private bool validateControls()
		{
			Trace.LogEnter("SendMailDlg", "validateControls");

			bool bControlEmpty = false;
			string sErrorMessage = "";

			// Only the subject is checked, and only outside preconfiguration mode; whitespace-only
			// counts as empty.
			if (bControlEmpty == false && !m_bIsPreconfigurationDialog && editSubject.Text.Trim() == "")
			{
				bControlEmpty = true;
				sErrorMessage = UICommonStrings.ERROR_EMAIL_SUBJECT_EMPTY;
			}

			if (bControlEmpty)
			{
				// Fallback message for any empty-control case that sets no message of its own.
				if (sErrorMessage == "")
				{
					sErrorMessage = UICommonStrings.ERROR_GENERIC_EMPTY_CONTROL;
				}
				MessageBox.Show(
					this, 
					sErrorMessage, 
					Strings.ERROR_GENERIC_TITLE, 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
			}

			return (!bControlEmpty);
		}

        protected void OnChangeNamesToEmailAddresses()
        {
            Trace.LogEnter("SendMailDlg", "OnChangeNamesToEmailAddresses");

            if (ChangeNamesToEmailAddresses != null)
            {
                // Settings are taken from the controls first so the callback converts the names
                // the user typed. This also writes addresses into the history.
                TransferControlsToSettings();

                // Convert user name to email address
                string[] slTo = To;
                string[] slCc = Cc;
                string[] slBcc = Bcc;
                ChangeNamesToEmailAddresses.Invoke(ref slTo, ref slCc, ref slBcc);
                To = slTo;
                Cc = slCc;
                Bcc = slBcc;

                // Restore settings to UI
                TransferSettingsToControls();
            }
        }

		#endregion Event handlers

        #region Override events

        private void editTo_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SendMailDlg", "editTo_TextChanged");

            updateOKButtonEnabledState();
        }

        protected virtual void updateOKButtonEnabledState()
        {
            Trace.LogEnter("SendMailDlg", "updateOKButtonEnabledState");

            // OK requires some To text unless in preconfiguration mode. Whitespace-only text still
            // enables it, and Cc or Bcc alone do not.
            btnOK.Enabled = !string.IsNullOrEmpty(editTo.Text) || IsPreconfigurationDialog;
        }

        #endregion Override events

        #region Private and protected data

        /// <summary>
		/// An array of recipients for a mail.
		/// </summary>
		private string[] m_slTo;

		/// <summary>
		/// An array of CC recipients for a mail.
		/// </summary>
		private string[] m_slCc;

		/// <summary>
		/// An array of BCC recipients for a mail.
		/// </summary>
		private string[] m_slBcc;

		/// <summary>
		/// The subject of the email message.
		/// </summary>
		private string m_sSubject;

		/// <summary>
		/// The mail message body.
		/// </summary>
		private string m_sMailBody;

		/// <summary>
		/// An array of attachment file paths, set to null if no attachments should be included.
		/// </summary>
		private string[] m_slAttachments;

		/// <summary>
		/// Mail profile name.
		/// </summary>
		private string m_sMailProfile;

		/// <summary>
		/// Mail login password.
		/// </summary>
		private string m_sPassword;

		/// <summary>
		/// Mail login address prefix
		/// </summary>
		private string m_sAddressPrefix;

		/// <summary>
		/// Determines whether we are doing email preconfiguration as opposed to email delivery.
		/// </summary>
		private bool m_bIsPreconfigurationDialog;

		/// <summary>
		/// Address history.
		/// </summary>
        private MailAddressHistory m_oMailAddressHistory;

		/// <summary>
		/// Determines whether we are doing a send notification.
		/// </summary>
		private bool m_bIsSendNotificationDialog;

        /// <summary>
        /// Caption applied from resources during construction; Initialize restores it.
        /// </summary>
        private string m_baseText;

        #endregion Private and protected data

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
		{
			Trace.LogEnter("SendMailDlg", "Dispose", "{0}", new object[] {disposing});

			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		
		private Label lblSubject;
		private TextBox editSubject;
		private Button btnOK;
		private Button btnCancel;
		private Button btnTo;
		private Button btnCc;
		private Button btnBcc;
		private Button btnHelp;
		private GroupBox gbContent;
		private Button btnRemove;
		private Button btnAdd;
		private Label lblAttachments;
		private ListBox listAttachments;
		private TextBox editBodyText;
		private OpenFileDialog dlgSelectAttachments;
		private ComboBox editTo;
		private ComboBox editCc;
		private ComboBox editBcc;
        private System.ComponentModel.Container components = null;

        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendMailDlg));
            lblSubject = new Label();
            editSubject = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            btnTo = new Button();
            btnCc = new Button();
            btnBcc = new Button();
            btnHelp = new Button();
            gbContent = new GroupBox();
            btnRemove = new Button();
            btnAdd = new Button();
            lblAttachments = new Label();
            listAttachments = new ListBox();
            editBodyText = new TextBox();
            dlgSelectAttachments = new OpenFileDialog();
            editTo = new ComboBox();
            editCc = new ComboBox();
            editBcc = new ComboBox();
            gbContent.SuspendLayout();
            SuspendLayout();
            // 
            // lblSubject
            // 
            resources.ApplyResources(lblSubject, "lblSubject");
            lblSubject.Name = "lblSubject";
            // 
            // editSubject
            // 
            resources.ApplyResources(editSubject, "editSubject");
            editSubject.Name = "editSubject";
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            // 
            // btnTo
            // 
            resources.ApplyResources(btnTo, "btnTo");
            btnTo.Name = "btnTo";
            btnTo.Click += new EventHandler(btnAddressBook);
            // 
            // btnCc
            // 
            resources.ApplyResources(btnCc, "btnCc");
            btnCc.Name = "btnCc";
            btnCc.Click += new EventHandler(btnAddressBook);
            // 
            // btnBcc
            // 
            resources.ApplyResources(btnBcc, "btnBcc");
            btnBcc.Name = "btnBcc";
            btnBcc.Click += new EventHandler(btnAddressBook);
            // 
            // btnHelp
            // 
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            // 
            // gbContent
            // 
            resources.ApplyResources(gbContent, "gbContent");
            gbContent.Controls.Add(btnRemove);
            gbContent.Controls.Add(btnAdd);
            gbContent.Controls.Add(lblAttachments);
            gbContent.Controls.Add(listAttachments);
            gbContent.Controls.Add(editBodyText);
            gbContent.Name = "gbContent";
            gbContent.TabStop = false;
            // 
            // btnRemove
            // 
            resources.ApplyResources(btnRemove, "btnRemove");
            btnRemove.Name = "btnRemove";
            btnRemove.Click += new EventHandler(btnRemove_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(btnAdd, "btnAdd");
            btnAdd.Name = "btnAdd";
            btnAdd.Click += new EventHandler(btnAdd_Click);
            // 
            // lblAttachments
            // 
            resources.ApplyResources(lblAttachments, "lblAttachments");
            lblAttachments.Name = "lblAttachments";
            // 
            // listAttachments
            // 
            resources.ApplyResources(listAttachments, "listAttachments");
            listAttachments.Name = "listAttachments";
            listAttachments.SelectionMode = SelectionMode.MultiSimple;
            // 
            // editBodyText
            // 
            resources.ApplyResources(editBodyText, "editBodyText");
            editBodyText.Name = "editBodyText";
            // 
            // dlgSelectAttachments
            // 
            resources.ApplyResources(dlgSelectAttachments, "dlgSelectAttachments");
            // 
            // editTo
            // 
            resources.ApplyResources(editTo, "editTo");
            editTo.Name = "editTo";
            editTo.TextChanged += new System.EventHandler(editTo_TextChanged);
            // 
            // editCc
            // 
            resources.ApplyResources(editCc, "editCc");
            editCc.Name = "editCc";
            // 
            // editBcc
            // 
            resources.ApplyResources(editBcc, "editBcc");
            editBcc.Name = "editBcc";
            // 
            // SendMailDlg
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(editBcc);
            Controls.Add(editCc);
            Controls.Add(editTo);
            Controls.Add(gbContent);
            Controls.Add(btnHelp);
            Controls.Add(btnBcc);
            Controls.Add(btnCc);
            Controls.Add(btnTo);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(editSubject);
            Controls.Add(lblSubject);
            Name = "SendMailDlg";
            KeyDown += new KeyEventHandler(SendMailDlg_KeyDown);
            gbContent.ResumeLayout(false);
            gbContent.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

		}

        #endregion Windows Form Designer generated code
    }

}
