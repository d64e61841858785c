using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SpExec.Common.Profiles;
using SpExec.Common.Profiles.Delivery;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Delivery.Templates;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Resources;
using FolderType = ValdeZa.SpeechExec.Common.IDs.FolderType;
using SettingID = ValdeZa.SpeechExec.Common.IDs.SettingID;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// The worklist's side of the delivery: which profile and contents the user set for sending by hand, on
    /// finishing a dictation and for notifications, read from the user settings; the Outbox and Sent items folders
    /// from the user's folders.
    /// </summary>
    internal sealed partial class DeliveryController
    {
        private static bool m_transferEnabled = true;

        /// <summary>Sets the delivery up from the user settings (WorklistMainClass.initializeWLInstance).</summary>
        internal static void initialize()
        {
            Trace.LogEnter(nameof(DeliveryController), nameof(initialize));
            deinitialize();
            string history = LocalPreferencesManager.I == null ? "" : LocalPreferencesManager.I.LocalPreferencesFilePath;
            m_I = new DeliveryController(folderPath(FolderType.OUTBOX_FOLDER, "Outbox"), folderPath(FolderType.SENT_FOLDER, "Sent"), history);
            m_I.reloadProfiles();
            UserSettController.UserSettingsChanged -= onUserSettingsChanged;
            UserSettController.UserSettingsChanged += onUserSettingsChanged;
        }

        internal static void deinitialize()
        {
            Trace.LogEnter(nameof(DeliveryController), nameof(deinitialize));
            UserSettController.UserSettingsChanged -= onUserSettingsChanged;
            if (m_I != null)
            {
                m_I.requestStop();
                m_I.waitForRunEnd(5000);
                m_I = null;
            }
        }

        private static void onUserSettingsChanged(UserSettingsChangedEventArgs e)
        {
            m_I?.reloadProfiles();
        }

        /// <summary>A user folder's path; where the user has none, a folder of that name in the temp delivery folder.</summary>
        private static string folderPath(FolderType type, string fallbackName)
        {
            FolderItem item = UserSettController.I.getFolderItem(type);
            if (item != null && !string.IsNullOrEmpty(item.Path))
            {
                return DirectoryHelper.resolvePath(item.Path);
            }
            return Path.Combine(DirectoryHelper.getTempDirectory(), "Delivery", fallbackName);
        }

        private void reloadProfiles()
        {
            setProfiles(EmailProfiles.Concat(FtpProfiles));
        }

        private static IEnumerable<DeliveryProfileBase> profilesOf(SettingID id)
        {
            ProfileCollection profiles = UserSettController.I.getProfileColl(id);
            return profiles == null ? Enumerable.Empty<DeliveryProfileBase>() : profiles.OfType<DeliveryProfileBase>();
        }

        private static IEnumerable<DeliveryProfileBase> EmailProfiles => profilesOf(SettingIDs.WL_EMailProfiles);

        private static IEnumerable<DeliveryProfileBase> FtpProfiles => profilesOf(SettingIDs.WL_FTPProfiles);

        private static DeliveryProfileBase emailProfile(SettingID activeProfileID)
        {
            string name = UserSettController.I.getStringItem(activeProfileID)?.Value ?? "";
            return EmailProfiles.FirstOrDefault(p => string.Equals(p.CollectionKey, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The active FTP profile; the first one where none is set active.</summary>
        private static DeliveryProfileBase FtpProfile
        {
            get
            {
                string name = UserSettController.I.getStringItem(SettingIDs.WL_FTPActiveProfileID)?.Value ?? "";
                List<DeliveryProfileBase> profiles = FtpProfiles.ToList();
                return profiles.FirstOrDefault(p => string.Equals(p.CollectionKey, name, StringComparison.OrdinalIgnoreCase)) ?? profiles.FirstOrDefault();
            }
        }

        private static bool Bool(SettingID id) => UserSettController.I.getBoolItem(id)?.BoolValue ?? false;

        private static string Str(SettingID id) => UserSettController.I.getStringItem(id)?.Value ?? "";

        #region availability

        internal static bool IsDeliverySubsystemAvailable => m_I != null;

        /// <summary>Whether the user has any e-mail profile.</summary>
        internal static bool IsAnyEmailAvailable => m_I != null && EmailProfiles.Any();

        internal static bool IsDictFinishDelEmailAvailable =>
            m_I != null && Bool(SettingIDs.Dict_SendByMailWhenDictFinished) && emailProfile(SettingIDs.Dict_ActiveMailProfileIDWhenDictFinished) != null;

        internal static bool IsDictFinishDelFTPAvailable =>
            m_I != null && Bool(SettingIDs.Dict_SendByFTPWhenDictFinished) && FtpProfile != null;

        /// <summary>Whether "Send now" can run: a delivery, not stopped by a settings change, not running, something in the Outbox.</summary>
        internal static bool IsDeliveryTransferPossible =>
            m_I != null && m_transferEnabled && !m_I.IsDeliveryRunning && m_I.OutboxItems.Length > 0;

        /// <summary>Stops a running "Send now" (settings are about to change).</summary>
        internal static void disableDeliveryTransfer()
        {
            Trace.LogEnter(nameof(DeliveryController), nameof(disableDeliveryTransfer));
            m_transferEnabled = false;
            m_I?.requestStop();
        }

        /// <summary>Allows "Send now" again, with the profiles as the settings are now.</summary>
        internal static void enableDeliverySendNowIfPossible()
        {
            Trace.LogEnter(nameof(DeliveryController), nameof(enableDeliverySendNowIfPossible));
            m_transferEnabled = true;
            m_I?.reloadProfiles();
        }

        #endregion

        #region sending as the settings say

        private static IWin32Window Owner => FormManager.I?.TopMostForm;

        /// <summary>Sends a dictation by e-mail by hand (manual delivery settings); false where that is off or cancelled.</summary>
        internal bool manualEMailDeliverDictationIfConfigured(string dictFile)
        {
            Trace.LogEnter(nameof(DeliveryController), nameof(manualEMailDeliverDictationIfConfigured), "{0}", dictFile);
            return sendIfConfigured(Bool(SettingIDs.ManDel_EMailEnabled), emailProfile(SettingIDs.ManDel_ActiveMailProfileID), dictFile,
                Str(SettingIDs.ManDel_MailContentsXML), Bool(SettingIDs.ManDel_AlwaysDisplayMailDialog), true);
        }

        /// <summary>Uploads a dictation by FTP by hand; false where that is off.</summary>
        internal bool manualFTPDeliverDictationIfConfigured(string dictFile)
        {
            Trace.LogEnter(nameof(DeliveryController), nameof(manualFTPDeliverDictationIfConfigured), "{0}", dictFile);
            return sendIfConfigured(Bool(SettingIDs.ManDel_FTPEnabled), FtpProfile, dictFile, "", false, true);
        }

        /// <summary>Sends a finished dictation by e-mail where the user set that up.</summary>
        internal bool dictFinishEMailDeliverDictationIfConfigured(string dictFile)
        {
            Trace.LogEnter(nameof(DeliveryController), nameof(dictFinishEMailDeliverDictationIfConfigured), "{0}", dictFile);
            return sendIfConfigured(Bool(SettingIDs.Dict_SendByMailWhenDictFinished), emailProfile(SettingIDs.Dict_ActiveMailProfileIDWhenDictFinished),
                dictFile, Str(SettingIDs.Dict_MailContentsXMLWhenDictFinished), Bool(SettingIDs.Dict_AlwaysDisplayMailDialogWhenDictFinished), false);
        }

        /// <summary>Uploads a finished dictation by FTP where the user set that up.</summary>
        internal bool dictFinishFTPDeliverDictationIfConfigured(string dictFile)
        {
            Trace.LogEnter(nameof(DeliveryController), nameof(dictFinishFTPDeliverDictationIfConfigured), "{0}", dictFile);
            return sendIfConfigured(Bool(SettingIDs.Dict_SendByFTPWhenDictFinished), FtpProfile, dictFile, "", false, false);
        }

        private bool sendIfConfigured(bool enabled, DeliveryProfileBase profile, string dictFile, string contentsXML, bool alwaysDisplayDialog, bool manual)
        {
            if (!enabled)
            {
                return false;
            }
            if (profile == null)
            {
                if (manual)
                {
                    MessageBox.Show(Owner as Form, WLStrings.MESSAGE_ERROR_NO_DEFAULT_MAIL_PROFILE_SET, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return false;
            }
            try
            {
                return deliverDictations(profile, new[] { dictFile }, contentsXML, alwaysDisplayDialog, Owner);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
                return false;
            }
        }

        /// <summary>
        /// A transcriptionist's notification to the addresses the author asked for (by the manual e-mail profile), the
        /// dictation attached where it is complete.
        /// </summary>
        internal void manualEMailTranscriptionistNotificationsIfConfigured(string dictXmlFile, string[] replyToAddresses, bool completeFiles)
        {
            Trace.LogEnter(nameof(DeliveryController), nameof(manualEMailTranscriptionistNotificationsIfConfigured), "{0}, {1}", dictXmlFile, completeFiles);
            DeliveryProfileBase profile = emailProfile(SettingIDs.ManDel_ActiveMailProfileID) ?? EmailProfiles.FirstOrDefault();
            if (profile == null)
            {
                return;
            }
            try
            {
                deliverNotification(profile, dictXmlFile, replyToAddresses, completeFiles, Owner);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        #endregion

        #region quick send (the default mail program)

        /// <summary>Hands dictations (at most five) to the default mail program with the manual contents.</summary>
        internal bool quickSendDictationsWithDefaultProgram(string[] dictFiles, string contentsXML)
        {
            Trace.LogEnter(nameof(DeliveryController), nameof(quickSendDictationsWithDefaultProgram), "{0}", dictFiles?.Length);
            try
            {
                return deliverDictations(new MAPIProfile { CollectionKey = WLStrings.DELIVERY_SIMPLE_MAPI, EMailProtocolType = EMailProtocolTypeEnum.ExtendedMAPI },
                    dictFiles, contentsXML, true, Owner);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
                return false;
            }
        }

        /// <summary>A mail in the default mail program with the recognized text as its body.</summary>
        internal void QuickSendDictationContentWithDefaultProgram(string text)
        {
            Trace.LogEnter(nameof(DeliveryController), nameof(QuickSendDictationContentWithDefaultProgram));
            quickSendMessage(new string[0], text);
        }

        /// <summary>A mail in the default mail program with the document attached.</summary>
        internal void QuickSendDictationDocumentWithDefaultProgram(string documentFile)
        {
            Trace.LogEnter(nameof(DeliveryController), nameof(QuickSendDictationDocumentWithDefaultProgram), "{0}", documentFile);
            quickSendMessage(new[] { documentFile }, "");
        }

        private void quickSendMessage(string[] files, string bodyText)
        {
            try
            {
                var profile = new MAPIProfile { CollectionKey = WLStrings.DELIVERY_SIMPLE_MAPI, EMailProtocolType = EMailProtocolTypeEnum.ExtendedMAPI };
                MailTemplateClass contents = new MailTemplateClass { BodyText = bodyText };
                string contentsXML = "";
                bool aborted = false;
                contents.ApplySettingsAndCreateXML(null, ref contentsXML, ref aborted, true);
                deliverDictations(profile, files, contentsXML, true, Owner);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        #endregion

        /// <summary>The delivery details of a mail folder item (its plug-in's delivery dialog).</summary>
        internal void showDictationDeliveryPropDialog(string dictationFile, string deliveryInfo)
        {
            Trace.LogEnter(nameof(DeliveryController), nameof(showDictationDeliveryPropDialog), "{0}", dictationFile);
            string pluginID = "";
            TemplateClass.DeterminePlugInId(deliveryInfo ?? "", ref pluginID);
            if (string.IsNullOrEmpty(pluginID))
            {
                return;
            }
            createPlugIn(pluginID).DisplayDeliveryDialog(Owner, dictationFile, deliveryInfo);
        }
    }
}
