/*
 * Lets the delivery program send and receive mail through an Outlook session opened with the
 * Redemption library. The profile, address prefix and password are kept in m_oMAPISettings and
 * stored as XML in a one-table DataSet of id/value rows. Connect must run before sending,
 * receiving, deleting or the address book. It opens the session once, logs on with the stored
 * profile, and reuses the session until Disconnect. Receiving keeps a cursor, _currentInboxItem.
 * PrepareReceiving sets it to the first mail in the default folder, and AlreadyReceived and
 * ReceiveMail each move it on. On a 64-bit Outlook, each session call that moves the cursor, sends
 * mail or opens the address book goes through a helper that reconnects and retries once after a
 * RemotingException.
 */
using System;

using System.Windows.Forms;

using System.Runtime.InteropServices;
using System.Threading;

using System.Data;
using System.IO;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Delivery.Exceptions;
using ValdeZa.SpeechExec.Delivery.Forms;
using ValdeZa.SpeechExec.Delivery.Mapi;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.UICommon.Forms.ProgressForms;
using ValdeZa.SpeechExec.Delivery.Templates;
using ValdeZa.SpeechExec.Delivery.Properties;
using ValdeZa.SpeechExec.UICommon.Resources;
using SpExec.Email.Mapi.Shared;

namespace ValdeZa.SpeechExec.Delivery.PlugIns
{
	public class MAPIPlugIn : MailPlugIn
	{
		/// <summary>
		/// Table name, column names and row ids shared by both private XML2Settings and
		/// Settings2XML, so XML written by one is read back by the other.
		/// </summary>
		private const string MAPIPLUGINSETTINGS_TABLENAME = "tblSMAPISettings";
		private const string MAPIPLUGINSETTINGS_IDCOLUMNCAPTION = "colSMAPISettingId";
		private const string MAPIPLUGINSETTINGS_VALUECOLUMNCAPTION = "colSMAPISettingValue";
		private const string MAPIPROFILE_ID = "MAPIProfile";
		private const string ADDRESSPREFIX_ID = "AddressPrefix";
		private const string PASSWORD_ID = "Password";

		/// <summary>
		/// Active settings used by Connect for logon, by SendMail for the address prefix, and by
		/// the public properties. XML2Settings(string) replaces it as a whole.
		/// </summary>
		private MAPISettings m_oMAPISettings;

		/// <summary>
		/// Text searched for in the messages of FileNotFoundException and COMException from
		/// GetNewSession, to tell a missing or unregistered Redemption.dll apart from other
		/// failures.
		/// </summary>
		public const string ExRedemptionClassId = "29AB7A12-B531-450E-8F7A-EA94C2F3C05F";

		/// <summary>
		/// Starts with empty settings and no session; the session is created lazily by Connect.
		/// </summary>
		public MAPIPlugIn()
		{
			Trace.LogEnter(nameof(MAPIPlugIn), nameof(MAPIPlugIn));

			m_oMAPISettings.sMAPIProfile =  "";
			m_oMAPISettings.sAddressPrefix = "";
			m_oMAPISettings.sPassword = "";
            _session = null;
        }

        /// <summary>
        /// All three properties lock on the instance, the same lock taken by DisplaySettingsDialog,
        /// SendMail, ReceiveMail and DeleteMail.
        /// </summary>
        public string MAPIProfile
        {
            get
            {
                lock (this)
                {
                    return m_oMAPISettings.sMAPIProfile;
                }
            }
            set
            {
                lock (this)
                {
                    m_oMAPISettings.sMAPIProfile = value;
                }
            }
        }

        public string AddressPrefix
        {
            get
            {
                lock (this)
                {
                    return m_oMAPISettings.sAddressPrefix;
                }
            }
            set
            {
                lock (this)
                {
                    m_oMAPISettings.sAddressPrefix = value;
                }
            }
        }

        public string Password
        {
            get
            {
                lock (this)
                {
                    return m_oMAPISettings.sPassword;
                }
            }
            set
            {
                lock (this)
                {
                    m_oMAPISettings.sPassword = value;
                }
            }
        }

        /// <summary>
        /// Works on the settings passed in as XML, not on m_oMAPISettings. After OK, the edited
        /// values are written back into sSettingsAsXML; after Cancel, sSettingsAsXML is left as it
        /// was. If the XML can't be read, XML2Settings throws ExInternalError before the dialog is
        /// shown.
        /// </summary>
        public override void DisplaySettingsDialog(IWin32Window owner, bool bEnableSendSpecificSettings, ref string sSettingsAsXML, ref bool rbClosedWithOK)
        {
            Trace.LogEnter(nameof(MAPIPlugIn), nameof(DisplaySettingsDialog), "{0}, {1}", bEnableSendSpecificSettings, rbClosedWithOK);

            lock (this)
            {
                MAPISettingsDlg oMAPISettingsDlg = new MAPISettingsDlg();
                oMAPISettingsDlg.Initialize();

                MAPISettings oMAPISettingsTemp = new MAPISettings();

                XML2Settings(sSettingsAsXML, ref oMAPISettingsTemp);

                // Get MAPI profile names and available address prefixes.

                string[] sProfileNames = null;
                string[] sAvailableAddressPrefixes = null;
                // If GetProfileNames throws, the prefix lookup is skipped too, and the dialog gets
                // null for both lists.
                try
                {
                    sProfileNames = GetProfileNames();
                    sAvailableAddressPrefixes = Common.Utility.EMailHelper.GetAvailableAddressPrefixes();
                }
                catch
                {
                    // Do not show an exception messagebox on this place.
                }

                oMAPISettingsDlg.MailProfiles = sProfileNames;
                oMAPISettingsDlg.AddressPrefixes = sAvailableAddressPrefixes;

                oMAPISettingsDlg.Profile = oMAPISettingsTemp.sMAPIProfile;
                oMAPISettingsDlg.AddressPrefix = oMAPISettingsTemp.sAddressPrefix;
                oMAPISettingsDlg.Password = oMAPISettingsTemp.sPassword;

                // Runs after all settings properties are set, so the controls show the loaded
                // values.
                oMAPISettingsDlg.TransferSettingsToControls();

                if (oMAPISettingsDlg.ShowDialog(owner) == DialogResult.OK)
                {
                    // Copies the control values into Profile, AddressPrefix and Password before
                    // they are read below.
                    oMAPISettingsDlg.TransferControlsToSettings();

                    MAPISettings oMAPISettingsTemp2 = new MAPISettings();


                    oMAPISettingsTemp2.sMAPIProfile = oMAPISettingsDlg.Profile;
                    oMAPISettingsTemp2.sAddressPrefix = oMAPISettingsDlg.AddressPrefix;
                    oMAPISettingsTemp2.sPassword = oMAPISettingsDlg.Password;

                    Settings2XML(oMAPISettingsTemp2, ref sSettingsAsXML);

                    rbClosedWithOK = true;
                }
                else
                {
                    rbClosedWithOK = false;
                }
            }
        }
		#region Mapi

        /// <summary>
        /// Null means not connected. Connect creates it only while null; Disconnect, a failed logon
        /// and the retry helper set it back to null.
        /// </summary>
        private SpExec.Email.Mapi.Shared.ISERedemptionSession _session;

		/// <summary>
		/// Handle RemotingException
		/// a.) Bug 16310: Delivery remoting exception, <ExRemoting: An unknown exception occured.>
		/// b.) Issue 5: Outlook 2016 Lock-up possibilities
		/// </summary>
		protected void RetryOperationOnceIfRemotingExceptionOccuredWithOutlook64(Action actionToRetry, Form parentForm)
		{
            // Retries only on a 64-bit Outlook; otherwise the action runs once and any exception
            // reaches the caller. The retry reconnects with the parameterless Connect, so no
            // custom-window events are raised. A second failure, or a failure in Connect, is not
            // caught. With a parentForm, the action runs inside a text-only modal progress form.
            if (RedemptionFactory.I.IsOutlook64Bit)
            {
                if (parentForm != null)
                {
                    using (var blockingForm = new TransparentProgress())
                    {
                        blockingForm.InitializeFormToShowTextOnly();
                        blockingForm.ShowDialogWithBackgroundTask(parentForm, () =>
                        {
                            blockingForm.SetProgressLabel(UICommonStrings.DELIVERY_TEXT_DISPLAY_OUTLOOK_ADDRESS_BOOK);
                            // BUG:16310
                            try
                            {
                                actionToRetry();
                            }
                            catch (System.Runtime.Remoting.RemotingException)
                            {
                                // Reconnect since Redemption Session got corrupted
                                _session = null;
                                Connect();
                                actionToRetry();
                            }
                        },
                        exc => true);
                    }
                }
                else
                {
                    try
                    {
                        actionToRetry();
                    }
                    catch (System.Runtime.Remoting.RemotingException)
                    {
                        // Reconnect since Redemption Session got corrupted
                        _session = null;
                        Connect();
                        actionToRetry();
                    }
                }

            }
            else
            {
                actionToRetry();
            }
		}

		/// <summary>
		/// bForSending is only traced. The finally makes sure the closed notification follows the
		/// displayed one even when logon fails or is cancelled.
		/// </summary>
		protected override void Connect(bool bForSending)
		{
			Trace.LogEnter(nameof(MAPIPlugIn), nameof(Connect), "{0}", bForSending);
			try
			{
				OnDeliveryCustomWindowDisplayed();
				Connect();
			}
			finally
			{
				OnDeliveryCustomWindowClosed();
			}
		}

		/// <summary>
		/// The disabled check comes before the reuse check, so an existing session is dropped and
		/// an error raised whenever Redemption is disabled. After that, a call with an open session
		/// returns at once.
		/// </summary>
		protected virtual void Connect()
		{
			Trace.LogEnter(nameof(MAPIPlugIn), nameof(Connect));

			if (RedemptionFactory.IsRedemptionDisabled)
			{
                _session = null;
                throw new ApplicationException(Properties.Resources.MESSAGE_ERROR_OUTLOOK_REDEMPTION_DISABLED);
			}
			if (_session != null)
			{
				return;
			}

			if (!RedemptionFactory.I.IsOutlookInstalled())
			{
				throw new ExRedemptionException(Properties.Resources.MESSAGE_TEXT_OUTLOOK_IS_NOT_INSTALLED_ON_THIS_MACHINE);
			}
			if (!RedemptionFactory.I.IsOutlookInstalledAtStartup)
			{
				throw new ExRedemptionException(Properties.Resources.MESSAGE_TEXT_RESTART_SPEECHEXEC_TO_USE_EXT_MAPI);
			}

			try
			{
                _session = RedemptionFactory.I.GetNewSession();
            }
            catch (FileNotFoundException exc)
            {
                Trace.LogError(exc);

                // A message containing the class id is mapped to the missing-DLL error; any other
                // FileNotFoundException is rethrown.
                if (exc.Message.IndexOf(ExRedemptionClassId) != -1)
                {
                    throw new ExRedemptionException(string.Format(UICommonStrings.DELIVERY_EXCEPTION_REDEMPTION_DLL_CANNOT_BE_FOUND, "Redemption.dll"), exc);
                }
                else
                {
                    throw exc;
                }
            }
            catch (COMException exc)
            {
                Trace.LogError(exc);

                // Same mapping as above, but a COMException naming the class id is reported as a
                // DLL that is not registered.
                if (exc.Message.IndexOf(ExRedemptionClassId) != -1)
                {
                    throw new ExRedemptionException(string.Format(UICommonStrings.DELIVERY_EXCEPTION_REDEMPTION_DLL_NOT_REGISTERED, "Redemption.dll"), exc);
                }
                else
                {
                    throw exc;
                }

            }
            catch (Exception exc)
            {
                Trace.LogError(exc);
                throw exc;
            }


            // Logon
            try
			{
				// Subscribers to the request event may fill in Handle; the value is passed to
				// LogOn as the window for its logon dialog.
				var windowHandleArgs = RequestWindowHandleEventArgs.EmptyNew;
				OnRequestWindowHandle(windowHandleArgs);

				int customWindowHandle = windowHandleArgs.Handle;
				_session.LogOn(m_oMAPISettings.sMAPIProfile, m_oMAPISettings.sPassword, true, customWindowHandle);
			}
			catch (COMException e)
			{
				// The session is cleared before rethrowing, so the next Connect makes a new
				// session instead of reusing one that failed to log on.
				_session = null;

				// The user cancelled the logon dialog.

				if (e.ErrorCode == unchecked((int) 0x80040113))
				{
					// Turns the cancel code into its own exception so callers can tell a cancelled
					// logon from a failure; any other COMException is rethrown unchanged.
					throw new ExMailDialogCancelHitException();
				}

				throw;
			}
			catch
			{
				_session = null;
				throw;
			}
		}

		/// <summary>
		/// Does nothing when not connected. The finally clears _session even if CloseSession
		/// throws, so the next Connect starts a new session.
		/// </summary>
		protected override void Disconnect()
		{
			Trace.LogEnter(nameof(MAPIPlugIn), nameof(Disconnect));
			if (_session != null)
			{
				try
				{
                    RedemptionFactory.I.CloseSession(_session);
                }
				finally
				{
					_session = null;
				}
			}
		}

		/// <summary>
		/// Expects Connect to have set _session. With parentForm null, the action runs on this
		/// thread, so the AddressPrefix getter re-enters the instance lock that is already held;
		/// Monitor locks allow that.
		/// </summary>
		protected override void SendMail(MailTemplateClass a_oTemplate)
		{
			Trace.LogEnter(nameof(MAPIPlugIn), nameof(SendMail));

			lock (this)
			{
				try
				{
					OnDeliveryCustomWindowDisplayed();

					var sendMailItem = new SERedemptionSendMailItem
					{
						Subject = a_oTemplate.Subject,
						BodyText = a_oTemplate.BodyText,
						To = a_oTemplate.To,
						Cc = a_oTemplate.Cc,
						Bcc = a_oTemplate.Bcc,
						Attachments = a_oTemplate.Attachments

					};


                    // Bug 16310
                    RetryOperationOnceIfRemotingExceptionOccuredWithOutlook64(
                        actionToRetry: () => _session.SendMail(sendMailItem, AddressPrefix),
                        parentForm: null);
                }
				finally
				{
					OnDeliveryCustomWindowClosed();
				}
			}
		}

		/// <summary>
		/// Resets the receive cursor; AlreadyReceived and ReceiveMail treat a null cursor as the
		/// end of the folder.
		/// </summary>
		protected override void PrepareReceiving()
		{
			Trace.LogEnter(nameof(MAPIPlugIn), nameof(PrepareReceiving));
            // Bug 16310
            RetryOperationOnceIfRemotingExceptionOccuredWithOutlook64(
                actionToRetry: () => _currentInboxItem = _session.GetFirstMailFromDefaultFolder(),
                parentForm: null);
        }

        /// <summary>
        /// Mail the next receive step will look at; null when the folder is done or moving to the
        /// next mail failed.
        /// </summary>
        private SERedemptionMailItem _currentInboxItem;

		/// <summary>
		/// Sets a_oMsgId to the current mail's ID. If that mail was already received, moves the
		/// cursor on so the caller's next step sees the following mail. If not, the cursor stays
		/// put for ReceiveMail. Any failure reading the ID or checking it gives false, though
		/// a_oMsgId may already be set.
		/// </summary>
		protected override bool AlreadyReceived(out object a_oMsgId)
		{
			Trace.LogEnter(nameof(MAPIPlugIn), nameof(AlreadyReceived));

			a_oMsgId = null;

            if (_currentInboxItem == null)
            {
                return false;
            }
			bool found = false;
			try
			{
				a_oMsgId = _currentInboxItem.ID;

				// Uses the same plug-in id that ReceiveMail writes into PlugInId.
				found = CheckIfAlreadyReceived("PlugInMAPI", a_oMsgId as string);
				if (found)
				{
					try
					{
                        // Bug 16310
                        RetryOperationOnceIfRemotingExceptionOccuredWithOutlook64(
                            actionToRetry: () => _currentInboxItem = _session.GetNextMailFromDefaultFolder(),
                            parentForm: null);
                    }
					catch
					{
                        // A failed move ends the run: the cursor becomes null, but this call still
                        // reports the mail as found.
                        _currentInboxItem = null;
                    }
				}
			}
			catch
			{
				return false;
			}

			return found;
		}

		/// <summary>
		/// Copies the mail under the cursor into a receive template, then moves the cursor on. It
		/// returns false when the cursor is null or there is no session. Example: if mail 3 throws
		/// while its Attachments are read, bGotMail is still false, so the catch moves the cursor
		/// to mail 4 and returns true with a null template.
		/// </summary>
		protected override bool ReceiveMail(out MailTemplateClass a_oTemplate)
		{
			Trace.LogEnter(nameof(MAPIPlugIn), nameof(ReceiveMail));
			bool bGotMail = false;
			a_oTemplate = null;

			try
			{
				lock (this)
				{
					if (_session == null)
					{
						var oExNotInitialized = new ExNotInitialized(
							$"ReceiveItem(): A connection must be established before ({nameof(Connect)}())");

						Trace.LogError(oExNotInitialized);
						// This throw is inside the outer try, so the catch below logs it. Moving
						// the cursor then fails, the cursor is cleared, and the method returns
						// false because _session is null.
						throw oExNotInitialized;
					}

					if (_currentInboxItem == null)
					{
                        // End of folder: nothing to read, and a_oTemplate stays null.
                        return false;
					}

					a_oTemplate = new MailTemplateClass();
					a_oTemplate.PlugInId = "PlugInMAPI";
					a_oTemplate.TemplateType = enTemplateType.nReceive;

					a_oTemplate.MessageType = enMsgTypes.nUnknown;

					a_oTemplate.DictationFile = "";
					a_oTemplate.ReceivedTimeStamp = _currentInboxItem.ReceivedTime.ToString();

					a_oTemplate.Subject = _currentInboxItem.Subject;

					// Body handling

					a_oTemplate.BodyText = _currentInboxItem.BodyText;


					// Handle recipients

						// Handle Senders

					a_oTemplate.Sender = _currentInboxItem.Sender;

					a_oTemplate.To = _currentInboxItem.To;
					a_oTemplate.Cc = _currentInboxItem.Cc;
					a_oTemplate.Bcc = _currentInboxItem.Bcc;
					a_oTemplate.Attachments = _currentInboxItem.Attachments;

					// The cursor moves only after every field has been copied from the current
					// item. bGotMail is set once every field has been copied.
					bGotMail = true;
					// If moving the cursor fails, it is cleared. This mail is still returned, and
					// the next call returns false.
					try
					{
                        // Bug 16310
                        RetryOperationOnceIfRemotingExceptionOccuredWithOutlook64(
                            actionToRetry: () => _currentInboxItem = _session.GetNextMailFromDefaultFolder(),
                            parentForm: null);
					}
					catch
					{
						_currentInboxItem = null;
					}
				}
			}
			catch (Exception exc)
			{
				Trace.LogError("MAPIPlugIn - ReceiveMail(...): error: " + exc.Message);

				// A mail that could not be read whole is not handed on. The caller logs the null
				// template and goes on with the next mail.
				a_oTemplate = null;

				try
				{
					// Moves on only when the failure came before all fields were copied. Once
					// bGotMail is true, the move has already been tried, so a second move would
					// skip a mail.
					if (!bGotMail)
					{
                        // Bug 16310
                        RetryOperationOnceIfRemotingExceptionOccuredWithOutlook64(
                            actionToRetry: () => _currentInboxItem = _session.GetNextMailFromDefaultFolder(),
                            parentForm: null);
                    }
				}
				catch
				{
					_currentInboxItem = null;
				}
			}

			// True after a failed read too, so one bad mail does not end the run; without a
			// session nothing can be read.
			return _session != null;
		}

		/// <summary>
		/// Only traces; the cursor is not cleared here, and the next PrepareReceiving resets it.
		/// </summary>
		protected override void EndReceiving()
		{
			Trace.LogEnter(nameof(MAPIPlugIn), nameof(EndReceiving));
		}
        #endregion

        /// <summary>
        /// Rejects a null id with ExArgument and passes the id on as text. This call doesn't go
        /// through the retry helper.
        /// </summary>
        protected override void DeleteMail(object a_oMsgId)
        {
            Trace.LogEnter(nameof(MAPIPlugIn), nameof(DeleteMail), "{0}", a_oMsgId);

            lock (this)
            {

                if (a_oMsgId == null)
                {
                    var exArgument = new ExArgument(
                            $"{nameof(DeleteMail)}(): MsgId must not be empty.");

                    Trace.LogError(exArgument);
                    throw exArgument;
                }

                _session.DeleteMail(a_oMsgId.ToString());
            }
        }

        protected override void SaveAttachments(object a_oMsgId, string a_sAttachmentPath)
        {
            Trace.LogEnter(nameof(MAPIPlugIn), nameof(SaveAttachments), "{0}, {1}", a_oMsgId, a_sAttachmentPath);

            // The id is cast with as string, so an id that is not a string reaches SaveAttachments
            // as null.
            _session.SaveAttachments(a_oMsgId as string, a_sAttachmentPath);
        }

        /// <summary>
        /// Reports 0 while not connected, without trying to connect.
        /// </summary>
        protected override int GetNumberOfMails()
        {
            Trace.LogEnter(nameof(MAPIPlugIn), nameof(GetNumberOfMails));

            if (_session != null)
            {
                return _session.GetMessagesCount();
            }

            return 0;
        }
        #region Private
        internal override void ChangeNamesToEmailAddresses(ref string[] slTOs, ref string[] slCCs, ref string[] slBCCs)
        {
            Trace.LogEnter(nameof(MAPIPlugIn), nameof(ChangeNamesToEmailAddresses));
            // If a session is already open, Connect reuses it, and the Disconnect below still
            // closes it. The plug-in is therefore always disconnected after a successful call.
            Connect(true);
            // Passes no address prefix, unlike the address book, which passes sAddressPrefix.
            var changedRecipients = _session.ConvertToOutlookAddresses(slTOs, slCCs, slBCCs, null);
            slTOs = changedRecipients.ToList;
            slCCs = changedRecipients.CcList;
            slBCCs = changedRecipients.BccList;
            Disconnect();
        }

		/// <summary>
		/// Uses the session that is already open. When the address book returns null, the ref
		/// arrays are left as they came in.
		/// </summary>
		protected override void DoDisplayAddressBook(Form parentForm, ref string[] slTOs, ref string[] slCCs, ref string[] slBCCs,
			string sProfile, string sPassword, string sAddressPrefix)
        {
			Trace.LogEnter(nameof(MAPIPlugIn), nameof(DoDisplayAddressBook), "{0}, {1}", sProfile, sAddressPrefix);
            // Copied to locals because a lambda can't capture ref parameters.
            var originalTos = slTOs;
            var originalCcs = slCCs;
            var originalBccs = slBCCs;
            SpExec.Email.Mapi.Shared.RecipientList currentRecipients = null;
            SpExec.Email.Mapi.Shared.RecipientList selectedRecipients = null;
            // parentForm must not be null here; its handle becomes the owner of the address book
            // window.
            int ownerWindowHandle = (int)parentForm.Handle;
            // Bug: 16310
            RetryOperationOnceIfRemotingExceptionOccuredWithOutlook64(
                actionToRetry: () =>
                {
                    currentRecipients = _session.ConvertToOutlookAddresses(originalTos, originalCcs, originalBccs, sAddressPrefix);
                    selectedRecipients = _session.DisplayAddressBook(ownerWindowHandle, currentRecipients, UICommonStrings.DELIVERY_ADDRESS_BOOK_CAPTION);
                },
                parentForm: parentForm);

            if (selectedRecipients != null)
            {
                slTOs = selectedRecipients.ToList;
                slCCs = selectedRecipients.CcList;
                slBCCs = selectedRecipients.BccList;
            }
        }
		#endregion

		#region Protected
		/// <summary>
		/// Parses into a temporary first, so a parse failure leaves m_oMAPISettings as it was.
		/// Unlike the properties, this method doesn't take the lock.
		/// </summary>
		protected override void XML2Settings(string sSettingsAsXML)
		{
			Trace.LogEnter(nameof(MAPIPlugIn), nameof(XML2Settings));

			MAPISettings oMAPISettings = new MAPISettings();

			XML2Settings(sSettingsAsXML, ref oMAPISettings);

			m_oMAPISettings = oMAPISettings;
		}

		protected override void Settings2XML(ref string rsSettingsAsXML)
		{
			Trace.LogEnter(nameof(MAPIPlugIn), nameof(Settings2XML));

			// Serializes the active settings, which includes the password as given.
			Settings2XML(m_oMAPISettings, ref rsSettingsAsXML);
		}
		#endregion

		#region Helper Methods

		/// <summary>
		/// Converts a settings XML (created previously by
		/// 'Settings2XML') file into the pseudo object MAPISettings.
		/// </summary>
		/// <param name="sSettingsAsXML">
		/// A settings XML file description.
		/// </param>
		private void XML2Settings(string sSettingsAsXML, ref MAPISettings roMAPISettings)
		{
			Trace.LogEnter(nameof(MAPIPlugIn), nameof(XML2Settings));

			string sTemp = "";

			try
			{
				DataSet oDataSet = new DataSet();

				// The string is turned into UTF-16 bytes because ReadXml takes a stream. The
				// declaration written by Settings2XML has no encoding attribute to contradict
				// this.
				System.IO.MemoryStream oMemoryStream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(sSettingsAsXML));
				oDataSet.ReadXml(oMemoryStream);

				SettingsTable oSMTPSettingsTable = new SettingsTable();
				oSMTPSettingsTable.Initialize(oDataSet);
				oSMTPSettingsTable.TableName = MAPIPLUGINSETTINGS_TABLENAME;
				oSMTPSettingsTable.IdColumnCaption = MAPIPLUGINSETTINGS_IDCOLUMNCAPTION;
				oSMTPSettingsTable.ValueColumnCaption = MAPIPLUGINSETTINGS_VALUECOLUMNCAPTION;

				sTemp = oSMTPSettingsTable.GetValue(MAPIPROFILE_ID);
				roMAPISettings.sMAPIProfile = sTemp;

				sTemp = oSMTPSettingsTable.GetValue(ADDRESSPREFIX_ID);
				roMAPISettings.sAddressPrefix = sTemp;

				sTemp = oSMTPSettingsTable.GetValue(PASSWORD_ID);
				roMAPISettings.sPassword = sTemp;
			}
			catch (Exception exc)
			{
				ExInternalError oEx = new ExInternalError("XML2Settings() has failed.", exc);
				Trace.LogError(oEx);
				throw (oEx);
			}
		}

		/// <summary>
		/// Converts a pseudo MAPISettings object into a settings XML
		/// file description.
		/// </summary>
		/// <param name="rsSettingsAsXML">The settings XML file
		/// description.</param>
		private void Settings2XML(MAPISettings oMAPISettings, ref string rsSettingsAsXML)
		{
			Trace.LogEnter(nameof(MAPIPlugIn), nameof(Settings2XML));

			try
			{
				DataSet oDataSet = new DataSet();

				SettingsTable oSMTPSettingsTable = new SettingsTable();
				oSMTPSettingsTable.Initialize(oDataSet);
				oSMTPSettingsTable.TableName = MAPIPLUGINSETTINGS_TABLENAME;
				oSMTPSettingsTable.IdColumnCaption = MAPIPLUGINSETTINGS_IDCOLUMNCAPTION;
				oSMTPSettingsTable.ValueColumnCaption = MAPIPLUGINSETTINGS_VALUECOLUMNCAPTION;

				oSMTPSettingsTable.CreateSettingsTable();

				oSMTPSettingsTable.AddValue(MAPIPROFILE_ID, oMAPISettings.sMAPIProfile);
				oSMTPSettingsTable.AddValue(ADDRESSPREFIX_ID, oMAPISettings.sAddressPrefix);
				oSMTPSettingsTable.AddValue(PASSWORD_ID, oMAPISettings.sPassword);

				rsSettingsAsXML = "<?xml version=\"1.0\" standalone=\"yes\"?>" + oDataSet.GetXml();
			}
			catch (Exception exc)
			{
				ExInternalError oEx = new ExInternalError("", exc);
				Trace.LogError(oEx);
				throw (oEx);
			}
		}
		/// <summary>
		/// Returns a list of MAPI profile names on the local system.
		/// </summary>
		/// <returns>A list of MAPI profile names on the local system.</returns>
		protected string[] GetProfileNames()
		{
			Trace.LogEnter(nameof(MAPIPlugIn), nameof(GetProfileNames));
			var profiles = RedemptionFactory.I.GetProfileNames();
			return profiles;
		}

		#endregion
	}
}
