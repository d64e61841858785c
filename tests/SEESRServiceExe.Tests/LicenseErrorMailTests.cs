using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using SEEDNSSrServerImpl.Licensing;
using SEEDNSSrServerImpl.Mail;
using SEEDNSSrServerImpl.Settings;
using SEEDNSSrServerImpl.Threading;
using SpExec.Common.Profiles;
using SpExec.Common.Profiles.Delivery;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Shared;
using Xunit;

namespace SEESRServiceExe.Tests
{
    /// <summary>
    /// A job whose license request is refused is rejected, and the administrator is mailed once for a run of refusals,
    /// through the SRServer_SMTP e-mail profile to an SMTP listener on 127.0.0.1.
    /// </summary>
    [Collection("SR server")]
    public class LicenseErrorMailTests : SRServerSeeRoot
    {
        private const int SmtpPort = 22260;
        private const int NoLicenseServerPort = 22261;
        private readonly TcpListener _smtp = new TcpListener(IPAddress.Loopback, SmtpPort);
        private readonly List<string> _messages = new List<string>();

        public LicenseErrorMailTests()
        {
            _smtp.Start();
            new Thread(ServeSmtp) { IsBackground = true }.Start();
        }

        public override void Dispose()
        {
            _smtp.Stop();
            using (var key = Registry.LocalMachine.CreateSubKey(CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_ROOT_KEY))
            {
                key.DeleteValue("AdminEmails", false);
            }
            base.Dispose();
        }

        /// <summary>Answers each SMTP command with success and keeps the text of every message sent.</summary>
        private void ServeSmtp()
        {
            try
            {
                while (true)
                {
                    using (var client = _smtp.AcceptTcpClient())
                    {
                        var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                        var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                        writer.WriteLine("220 localhost");
                        string line;
                        while ((line = reader.ReadLine()) != null && !line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase))
                        {
                            if (line.StartsWith("DATA", StringComparison.OrdinalIgnoreCase))
                            {
                                writer.WriteLine("354 go ahead");
                                var message = new StringBuilder();
                                while ((line = reader.ReadLine()) != null && line != ".")
                                {
                                    message.AppendLine(line);
                                }
                                lock (_messages) { _messages.Add(message.ToString()); }
                            }
                            writer.WriteLine("250 ok");
                        }
                        writer.WriteLine("221 bye");
                    }
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException || ex is IOException)
            {
            }
        }

        private void WriteSettings()
        {
            using (var key = Registry.LocalMachine.CreateSubKey(CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_ROOT_KEY))
            {
                key.SetValue("AdminEmails", "admin@example.test");
            }
            var settings = new StringBuilder("<NewDataSet>");
            foreach (var setting in new Dictionary<string, string> { { "SMTPServer", "127.0.0.1" }, { "SMTPPortNumber", SmtpPort.ToString() },
                { "UseSMTPAuthentication", "false" }, { "SMTPUser", "" }, { "SMTPPassword", "" }, { "SenderAddress", "srserver@example.test" },
                { "SMTPSecureAuthentication", "0" } })
            {
                settings.Append("<tblPOPSMTPSettings><colPOPSMTPSettingId>" + setting.Key + "</colPOPSMTPSettingId><colPOPSMTPSettingValue>"
                                + setting.Value + "</colPOPSMTPSettingValue></tblPOPSMTPSettings>");
            }
            var profiles = new ProfileCollection { new SMTPProfile { CollectionKey = "SRServer_SMTP", SpecialSettingString = settings + "</NewDataSet>" } };

            var userSettings = new UserSettings(true, enWorklistUserRoleEnum.Author, false, false, SysSettingsController.CreateNewSystemSettings(Path.Combine(Folder, "sysdef.xml")));
            userSettings.setItem(SettingIDs.SR_QueueForEnterpriseFolder, InputFolder, (int)enWorklistUserRoleEnum.Author);
            userSettings.setItem(SettingIDs.Enterprise_LicenseServerName, "127.0.0.1", (int)enWorklistUserRoleEnum.Author);
            userSettings.setItem(SettingIDs.Enterprise_LicenseServerPort, NoLicenseServerPort.ToString(), (int)enWorklistUserRoleEnum.Author);
            userSettings.setItem(SettingIDs.WL_EMailProfiles, XMLProfileListHelper.toBase64(profiles), (int)enWorklistUserRoleEnum.Author);
            UserSettingsController.Initialize(userSettings);
        }

        [Fact]
        public void ARefusedLicenseMailsTheAdministratorOnce()
        {
            WriteSettings();
            var queue = new SRQueueManager(null);
            var mailManager = new MailManager();
            var handler = new LicenseErrorHandler(mailManager, new SRServiceLicenseManager(), queue);
            var rejected = new List<Exception>();
            var bothRejected = new ManualResetEvent(false);
            queue.DictationRejected += (path, reason) => { lock (rejected) { rejected.Add(reason); if (rejected.Count == 2) bothRejected.Set(); } };
            mailManager.Initialize();
            handler.Initialize();
            queue.Start();

            queue.Add(Path.Combine(InputFolder, "first.wav"), null);
            queue.Add(Path.Combine(InputFolder, "second.wav"), null);

            Assert.True(bothRejected.WaitOne(60000));
            queue.Stop();
            handler.Deinitialize();
            mailManager.Deinitialize();
            Assert.Single(_messages);
            Assert.Contains("admin@example.test", _messages[0]);
            Assert.Contains("Subject: Speech Recognition Service: license request failed", _messages[0]);
        }
    }
}
