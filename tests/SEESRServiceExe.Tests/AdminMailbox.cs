/*
 * This is a test fixture for the administrator's mailbox. Its constructor starts an SMTP listener
 * on the given port and writes the default admin address into the SpeechExec root registry key.
 * SetProfile then points the service account's SRServer_SMTP e-mail profile at that listener.
 * Dispose stops the listener and deletes the registry value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using SpExec.Common.Profiles;
using SpExec.Common.Profiles.Delivery;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Shared;
using SpeechExec.Tests.Shared;

namespace SEESRServiceExe.Tests
{
    /// <summary>
    /// The administrator's mailbox: the shared SMTP listener on 127.0.0.1, the SRServer_SMTP e-mail profile pointed at
    /// it, and the AdminEmails registry value.
    /// </summary>
    public sealed class AdminMailbox : IDisposable
    {
        private readonly int _port;
        private readonly SmtpListener _smtp;

        public AdminMailbox(int port)
        {
            _port = port;
            // The registry settings are initialized first, because CommonInstance supplies the
            // root key path that SetAdminEmails and Dispose use.
            CommonRegistrySettings.initialize(false, WorklistAppType.SRSERVER, enWorklistUserRoleEnum.Author, true, ManagerAppType.NONE);
            _smtp = new SmtpListener(port);
            // A single default address is written, and a test can replace it later through
            // SetAdminEmails.
            SetAdminEmails("admin@example.test");
        }

        /// <summary>Sets the AdminEmails registry value.</summary>
        public void SetAdminEmails(string adminEmails)
        {
            // CreateSubKey opens the key, or creates it if it does not exist yet.
            using (var key = Registry.LocalMachine.CreateSubKey(CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_ROOT_KEY))
            {
                key.SetValue("AdminEmails", adminEmails);
            }
        }

        public void Dispose()
        {
            _smtp.Dispose();
            using (var key = Registry.LocalMachine.CreateSubKey(CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_ROOT_KEY))
            {
                // With false, DeleteValue does not throw when the value is already gone.
                key.DeleteValue("AdminEmails", false);
            }
        }

        /// <summary>The text of each mail received.</summary>
        public string[] Messages => _smtp.Mails;

        /// <summary>Sets the SRServer_SMTP e-mail profile in the service account's settings.</summary>
        public void SetProfile(UserSettings userSettings)
        {
            var settings = new StringBuilder("<NewDataSet>");
            foreach (var setting in new Dictionary<string, string> { { "SMTPServer", "127.0.0.1" }, { "SMTPPortNumber", _port.ToString() },
                { "UseSMTPAuthentication", "false" }, { "SMTPUser", "" }, { "SMTPPassword", "" }, { "SenderAddress", "srserver@example.test" },
                { "SMTPSecureAuthentication", "0" } })
            {
                settings.Append("<tblPOPSMTPSettings><colPOPSMTPSettingId>" + setting.Key + "</colPOPSMTPSettingId><colPOPSMTPSettingValue>"
                                + setting.Value + "</colPOPSMTPSettingValue></tblPOPSMTPSettings>");
            }
            var profiles = new ProfileCollection { new SMTPProfile { CollectionKey = "SRServer_SMTP", SpecialSettingString = settings + "</NewDataSet>" } };
            // The profile list is stored Base64-encoded under WL_EMailProfiles for the Author
            // role.
            userSettings.setItem(SettingIDs.WL_EMailProfiles, XMLProfileListHelper.toBase64(profiles), (int)enWorklistUserRoleEnum.Author);
        }
    }
}
