/*
 * Wraps a single shared delivery object to show the configuration and mail-contents dialogs of
 * delivery plug-ins and to map delivery profiles to plug-in IDs. The instance is created lazily on
 * the first access to I; its constructor creates the delivery object and initialises it with the
 * temp directory and, when available, the local preferences file. Profile editing and
 * mail-contents editing report their outcome through the Cancel flag of the event args. Settings
 * travel as XML strings between the profile and the plug-in dialog.
 */
using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Delivery;
using ValdeZa.SpeechExec.Delivery.Exceptions;
using ValdeZa.SpeechExec.DictController;
using SpExec.Common.Profiles.Delivery;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    internal sealed class DeliveryUIHelper
    {
        private static DeliveryUIHelper m_I;

        private static SpeechExec.Delivery.Delivery m_objDlvr;

        private DeliveryUIHelper()
        {
            m_objDlvr = new SpeechExec.Delivery.Delivery();
            try
            {
                // A failed Initialize is only logged. The object is kept, and later calls go to it
                // anyway.
                m_objDlvr.Initialize(null, "", Common.Utility.DirectoryHelper.getTempDirectory(),
                    "", "", LocalPreferencesManager.I == null ? "" : LocalPreferencesManager.I.LocalPreferencesFilePath);
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }
        }

        /// <summary>
        /// Creates the instance on first use; there is no public way to reset it.
        /// </summary>
        internal static DeliveryUIHelper I
        {
            get 
            {
                if (m_I == null)
                {
                    initialize();
                }
                return m_I;
            }
        }

        internal String[] SystemDialupProfiles
        {
            get
            {
                // Returns an empty array rather than null when there is no delivery object.
                String[] sDialUpConnections = new String[] { };
                if (m_objDlvr != null)
                {
                    sDialUpConnections = m_objDlvr.GetAvailableDialUpConnections();
                }
                return sDialUpConnections;
            }
        }

        private static void initialize()
        {
            deinitialize();
            m_I = new DeliveryUIHelper();
        }

        private static void deinitialize()
        {
            m_I = null;
        }

        /// <summary>
        /// Starts from an empty string, so a plug-in that supplies nothing gives back an empty
        /// string.
        /// </summary>
        internal String FetchXMLSettingsString(String sPlugInId)
        {
            String sResult = "";
            m_objDlvr.FetchXMLSettingsString(sPlugInId, ref sResult);
            return sResult;
        }

        /// <summary>
        /// Maps the plug-in's OK flag to OK and everything else to Cancel, and updates
        /// rsSettingsAsXML in place.
        /// </summary>
        internal DialogResult DisplayConfigurationDialog(IWin32Window owner, String sPlugInId, ref String rsSettingsAsXML)
        {
            Boolean bOK;
            m_objDlvr.DisplayConfigurationDialog(owner, sPlugInId, true, ref rsSettingsAsXML, out bOK);
            if (!bOK)
            {
                return DialogResult.Cancel;
            }

            return DialogResult.OK;
        }

        /// <summary>
        /// The MAPI check comes first and splits on protocol: SimpleMAPI gives PlugInMAPI and every
        /// other protocol gives PlugInSMAPI. A profile type not matched here gives an empty string.
        /// </summary>
        internal String getPluginIDFromProfile(DeliveryProfileBase profile)
        {
            MAPIProfile mapiProfile = profile as MAPIProfile;
            if (mapiProfile != null)
            {
                if (mapiProfile.EMailProtocolType != EMailProtocolTypeEnum.SimpleMAPI)
                {
                    return "PlugInSMAPI";
                }
                return "PlugInMAPI";
            }
            if (profile is FTPProfile)
            {
                return "PlugInFTP";
            }
            if (profile is SMTPProfile)
            {
                return "PlugInPOPSMTP";
            }
            if (profile is LotusNotesProfile)
            {
                return "PlugInNotes";
            }
            if (profile is GroupWiseProfile)
            {
                return "PlugInGroupwise";
            }
            return "";
        }

        internal void genericEditDeliveryProfile(EditProfileEventArgs e)
        {
            // Cancel is set up front, so only a dialog that is not cancelled clears it and stores
            // the new settings.
            e.Cancel = true;
            DeliveryProfileBase profile = e.Profile as DeliveryProfileBase;
            String sPluginID = getPluginIDFromProfile(profile);
            String sSettings = profile.SpecialSettingString;
            // A profile with no stored settings starts from the plug-in's current settings.
            if (sSettings == "")
            {
                sSettings = FetchXMLSettingsString(sPluginID);
            }
            if (DisplayConfigurationDialog(FormManager.I.TopMostForm, sPluginID, ref sSettings) != DialogResult.Cancel)
            {
                profile.SpecialSettingString = sSettings;
                e.Cancel = false;
            }
        }

        internal void genericEditEmailContents(EditEmailContentsEventArgs e)
        {
            // Without an active mail profile only QuickSend may go on; otherwise a warning is
            // shown and Cancel stays as it was.
            if (e.ActiveMailProfile == null && !e.QuickSend)
            {
                MessageBox.Show(FormManager.I.TopMostForm, WLStrings.MESSAGE_ERROR_NO_DEFAULT_MAIL_PROFILE_SET,
                    WLResourcesHelper.FORM_TITLE_ADMIN_TYPE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                String sEmailPluginID = "";
                if (e.ActiveMailProfile != null)
                {
                    sEmailPluginID = getPluginIDFromProfile(e.ActiveMailProfile);
                    // The profile's settings are pushed into the delivery object before the form
                    // opens, so the form works with that profile's configuration.
                    m_objDlvr.ApplyXMLSettingsString(sEmailPluginID, e.ActiveMailProfile.SpecialSettingString);
                }

                using (FrmEmailContentsConfig frm = new FrmEmailContentsConfig())
                {
                    if (e.ActiveMailProfile != null)
                    {
                        frm.ActiveMailProfileName = e.ActiveMailProfileName;
                        frm.ActiveMailProfilePluginID = sEmailPluginID;
                    }
                    frm.MailContentsXML = e.MailContentsXML;
                    frm.AlwaysDisplayMailDialog = e.AlwaysDisplayMailDialog;
                    frm.QuickSend = e.QuickSend;
                    // Contents and the always-display flag are copied back only when the form is
                    // not cancelled.
                    e.Cancel = DialogResult.Cancel == frm.ShowDialog(FormManager.I.TopMostForm);
                    if (!e.Cancel)
                    {
                        e.MailContentsXML = frm.MailContentsXML;
                        e.AlwaysDisplayMailDialog = frm.AlwaysDisplayMailDialog;
                    }
                }
            }
        }

        /// <summary>
        /// An empty plug-in ID selects the QuickSend dialog. The dialog edits a copy, so
        /// sContentsAsXML changes only on OK.
        /// </summary>
        internal DialogResult displayEmailContents(String sPluginID, ref String sContentsAsXML)
        {
            Boolean bCancel = false;
            String sTemp = sContentsAsXML;
            try
            {
                if (sPluginID == "")	// for Quicksend special case
                {
                    m_objDlvr.DisplayPreconfigureSendDialogForQuickSend(FormManager.I.TopMostForm, ref sTemp, out bCancel);
                }
                else
                {
                    m_objDlvr.DisplayPreconfigureSendDialog(FormManager.I.TopMostForm, sPluginID, ref sTemp, out bCancel);
                }
            }
            catch (Exception lExc)
            {
                // A delivery exception found anywhere in the inner-exception chain is shown and
                // turned into Cancel. Any other exception is rethrown.
                ExBaseDeliveryException ex = ExecBaseException.GetDeepestInnerException(lExc, typeof(ExBaseDeliveryException)) as ExBaseDeliveryException;
                if (ex != null)
                {
                    FormManager.MsgBoxError(ex.Message);
                    return DialogResult.Cancel;
                }

                throw;
            }

            if (!bCancel)
            {
                sContentsAsXML = sTemp;
            }

            if (!bCancel)
            {
                return DialogResult.OK;
            }

            return DialogResult.Cancel;
        }
    }
}
