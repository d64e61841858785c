/*
 * Builds the notification sent when a license request fails. It makes one localized subject and a
 * body whose placeholders are filled with the machine name, the current time, the exception text
 * and the configured license server name and port. The base class decides the recipients.
 */
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using SEEDNSSrServerImpl.Mail;
using SEEDNSSrServerImpl.Resources;
using SEEDNSSrServerImpl.Settings;
using System;
using System.Collections.Generic;
using System.Text;

namespace SEEDNSSrServerImpl.Licensing
{
    public class LicenseErrorEmailBuilder : EmailItemBuilderBase
    {
        private System.Exception _exception;

        public LicenseErrorEmailBuilder(Exception exception)
        {
            _exception = exception;
        }

        public override IEnumerable<EmailItem> BuildEmails()
        {
            // ToString, unlike Message, includes the exception type, stack trace and any inner
            // exceptions, so the mail carries the full failure detail.
            var exceptionString = _exception.ToString();

            this.BeginEmailList();

            var subject = this.GetString(nameof(Strings.RequestLicenseFailSubject));
            var body = this.GetString(nameof(Strings.RequestLicenseFailBody))
                .Replace("<MachineNameOfSRServer>", Environment.MachineName)
                .Replace("<DateAndTime>", DateTime.Now.ToString())
                .Replace("<Error message>", exceptionString)
                .Replace("<LicenseServerName", ((StringSettingItem)UserSettingsController.I.
                                GetStringItem(SettingIDs.Enterprise_LicenseServerName))?.Value)
                .Replace("Port>", UserSettingsController.I.
                                GetIntItem(SettingIDs.Enterprise_LicenseServerPort)?.IntValue.ToString())
                ;

            // No recipient is passed, so AddEmail falls back on the admin addresses. This can
            // produce zero, one or several items.
            this.AddEmail(subject, body);
            return this.EndEmailList();
        }
    }
}
