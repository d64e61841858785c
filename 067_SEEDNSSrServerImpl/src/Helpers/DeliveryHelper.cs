using EASendMail;
using ValdeZa.SpeechExec.Common.Constants;
using SEEDNSSrServerImpl.Settings;
using SpExec.Common.Profiles;
using SpExec.Common.Profiles.Delivery;
using SpExec.Core.Email.Profiles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

namespace SEEDNSSrServerImpl.Helpers
{
    /// <summary>
    /// Builds SMTP profiles from the stored SRServer_SMTP email profile and sends mail through it.
    /// </summary>
    public class DeliveryHelper
    {
        public const string SRServerSMTPProfileName = "SRServer_SMTP";
        public const string LicenseKey = "<EASENDMAIL_LICENSE_KEY>";

        public void TestConnection(EMailProfileBase profile)
        {
            var smtpProfile = LoadProfile(profile);

            // Connect without sending a message to see if the profile settings are valid.
            smtpProfile.ConnectAndSend(null);
        }

        public SmtpProfile LoadSmtpProfile()
        {
            try
            {
                // Reloaded so that profile edits saved since startup are used.
                UserSettingsController.ReloadSettings();
                var emailProfiles = UserSettingsController.I.GetProfileColl(SettingIDs.WL_EMailProfiles);
                if (emailProfiles == null)
                {
                    ValdeZa.SpeechExec.Trace.LogUsage($"{SettingIDs.WL_EMailProfiles.ID} setting is not configured.");
                    return null;
                }

                // Get the SRServer_SMTP profile from the list and check if it is not null.
                var srServerSmtpProfile = emailProfiles[SRServerSMTPProfileName] as SMTPProfile;
                // A profile of that name that is not an SMTPProfile also counts as not configured.
                if (srServerSmtpProfile == null)
                {
                    ValdeZa.SpeechExec.Trace.LogUsage($"{SRServerSMTPProfileName} email profile is not configured.");
                    return null;
                }

                return this.LoadProfile(srServerSmtpProfile);
            }
            catch (Exception ex)
            {
                // Any failure is logged and returns null, the same as a missing profile.
                ValdeZa.SpeechExec.Trace.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Sends nothing when no SRServer_SMTP profile exists, and send errors propagate to the
        /// caller. Unlike LoadSmtpProfile, this does not reload settings first.
        /// </summary>
        public void SendMail(string nameOfSender, string to, string subject, string textBody)
        {
            var emailProfiles = UserSettingsController.I.GetProfileColl(SettingIDs.WL_EMailProfiles);

            if (emailProfiles != null && emailProfiles.Exists(SRServerSMTPProfileName))
            {
                var emailProfile = emailProfiles[SRServerSMTPProfileName] as EMailProfileBase;
                var smtpProfile = this.LoadProfile(emailProfile);

                var mail = new SmtpMail(LicenseKey);
                // The display name comes from the caller and the address comes from the profile.
                mail.From = new MailAddress(nameOfSender, smtpProfile.SenderAddress);
                mail.To = to;

                mail.Subject = subject;
                mail.TextBody = textBody;
                smtpProfile.ConnectAndSend(mail);
            }
        }

        /// <summary>
        /// Parses the XML data from database and returns the  the key/value pair.
        /// For possible tags of "PopOrSmtpSettingId" see also Database.sql script of table tblPOPSMTPSettings.
        /// </summary>
        private Dictionary<string, string> ReadProfileSettings(string settingsXml)
        {
            // Source data from database looks like this:
            //<NewDataSet>
            //   <tblPOPSMTPSettings>
            //      <colPOPSMTPSettingId>PopOrSmtpSettingId</colPOPSMTPSettingId>
            //      <colPOPSMTPSettingValue>PopOrSmtpSettingValue</colPOPSMTPSettingValue>
            //   </tblPOPSMTPSettings>
            //   <tblPOPSMTPSettings>
            //      <colPOPSMTPSettingId>PopOrSmtpSettingId</colPOPSMTPSettingId>
            //      <colPOPSMTPSettingValue>PopOrSmtpSettingValue</colPOPSMTPSettingValue>
            //   </tblPOPSMTPSettings>
            //   <tblPOPSMTPSettings>
            //      <colPOPSMTPSettingId>PopOrSmtpSettingId</colPOPSMTPSettingId>
            //      <colPOPSMTPSettingValue>PopOrSmtpSettingValue</colPOPSMTPSettingValue>
            //   </tblPOPSMTPSettings>
            //   <tblPOPSMTPSettings>
            //      <colPOPSMTPSettingId>PopOrSmtpSettingId</colPOPSMTPSettingId>
            //      <colPOPSMTPSettingValue>PopOrSmtpSettingValue</colPOPSMTPSettingValue>
            //   </tblPOPSMTPSettings>
            //   <tblPOPSMTPSettings>
            //      <colPOPSMTPSettingId>PopOrSmtpSettingId</colPOPSMTPSettingId>
            //      <colPOPSMTPSettingValue>PopOrSmtpSettingValue</colPOPSMTPSettingValue>
            //   </tblPOPSMTPSettings>
            //</NewDataSet>
            // "PopOrSmtpSettingId" is replaced with the Id of the record inside database,
            // e.g. "SMTPPortNumber" or "SMTPServerName" and "PopOrSmtpSettingValue" e.g. "25" or "127.0.0.1"

            var keyValueDictionary = new Dictionary<string, string>();

            var xmlSettings = new XmlDocument();
            // With no resolver, the parser fetches no external DTDs or entities named in the
            // stored XML.
            xmlSettings.XmlResolver = null;
            // Malformed XML throws here.
            xmlSettings.LoadXml(settingsXml);
            XPathNavigator xpath = xmlSettings.CreateNavigator();

            // Iterate over all child nodes named "tblPOPSMTPSettings" inside the root node "NewDataSet".
            XPathNodeIterator innerNodes = xpath.Select("/NewDataSet/tblPOPSMTPSettings");
            while (innerNodes.MoveNext())
            {
                // A missing id element gives an empty key. A repeated id, including two missing
                // ones, makes the Add below throw ArgumentException.
                string key = String.Empty;
                var settingId = innerNodes.Current.Select("colPOPSMTPSettingId");
                if (settingId.MoveNext())
                {
                    key = settingId.Current.Value;
                }

                string value = String.Empty;

                // Get the actual setting value e.g. "25" or "127.0.0.1"
                settingId = innerNodes.Current.Select("colPOPSMTPSettingValue");
                if (settingId.MoveNext())
                {
                    value = settingId.Current.Value;
                }

                // Save the created key as dictionary key with the setting value inside dictionary.
                keyValueDictionary.Add(key, value);
            }

            return keyValueDictionary;
        }

        public SmtpProfile LoadProfile(EMailProfileBase profile)
        {
            // Every key read below must be in the stored settings, or the indexer throws
            // KeyNotFoundException.
            var smtpSettings = ReadProfileSettings(profile.SpecialSettingString);
            var smtpProfile = new SmtpProfile
            {
                Server = smtpSettings["SMTPServer"],
            };

            ushort portNumber = 0;
            // A failed parse leaves 0. "25" gives 25, but "abc" or "70000" (above 65535) gives 0.
            ushort.TryParse(smtpSettings["SMTPPortNumber"], out portNumber);
            smtpProfile.PortNumber = portNumber;

            bool useSMTPAuthentication = false;
            // Only "true" or "false" in any case is accepted, so "1" or "yes" gives false.
            bool.TryParse(smtpSettings["UseSMTPAuthentication"], out useSMTPAuthentication);
            smtpProfile.UseAuthentication = useSMTPAuthentication;

            smtpProfile.User = smtpSettings["SMTPUser"];
            smtpProfile.Password = smtpSettings["SMTPPassword"];
            smtpProfile.SenderAddress = smtpSettings["SenderAddress"];

            int secureAuthType = 0;
            // The number is cast straight to the enum, and unparsable text gives 0.
            int.TryParse(smtpSettings["SMTPSecureAuthentication"], out secureAuthType);
            smtpProfile.SecureAuthentication = (SmtpSecureAuthenticationType)secureAuthType;

            return smtpProfile;
        }
    }
}
