/*
 * In these tests the SR queue rejects dictations because no licence server answers. The licence
 * error handler sends its mails through the SRServer_SMTP profile to a local listener. Each test
 * writes the settings, wires the queue, mail manager and handler together, and waits for the
 * rejections. It then shuts all three down and counts the mails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using SEEDNSSrServerImpl.Licensing;
using SEEDNSSrServerImpl.Mail;
using SEEDNSSrServerImpl.Settings;
using SEEDNSSrServerImpl.Threading;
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
        private const int SmtpPort = 24260;
        /// <summary>
        /// No listener is started on this port, so each licence request fails.
        /// </summary>
        private const int NoLicenseServerPort = 24261;
        /// <summary>
        /// A new mailbox is created for each test instance, which starts the listener and sets the
        /// default admin address.
        /// </summary>
        private readonly AdminMailbox _mailbox = new AdminMailbox(SmtpPort);

        public override void Dispose()
        {
            // The mailbox is disposed before the base cleanup, which stops the listener and
            // removes the registry value.
            _mailbox.Dispose();
            base.Dispose();
        }

        private void WriteSettings()
        {
            // The system settings come from sysdef.xml in the base's folder.
            var userSettings = new UserSettings(true, enWorklistUserRoleEnum.Author, false, false, SysSettingsController.CreateNewSystemSettings(Path.Combine(Folder, "sysdef.xml")));
            userSettings.setItem(SettingIDs.SR_QueueForEnterpriseFolder, InputFolder, (int)enWorklistUserRoleEnum.Author);
            userSettings.setItem(SettingIDs.Enterprise_LicenseServerName, "127.0.0.1", (int)enWorklistUserRoleEnum.Author);
            userSettings.setItem(SettingIDs.Enterprise_LicenseServerPort, NoLicenseServerPort.ToString(), (int)enWorklistUserRoleEnum.Author);
            _mailbox.SetProfile(userSettings);
            // The settings are registered before the queue and handlers below are built.
            UserSettingsController.Initialize(userSettings);
        }

        [Fact]
        public void ARefusedLicenseMailsTheAdministratorOnce()
        {
            WriteSettings();
            var queue = new SRQueueManager(null);
            var mailManager = new MailManager();
            var handler = new LicenseErrorHandler(mailManager, new SRServiceLicenseManager(), queue);
            queue.MailManager = mailManager;
            var rejected = new List<Exception>();
            var bothRejected = new ManualResetEvent(false);
            // The count is changed under a lock. The event fires only when the second rejection
            // arrives.
            queue.DictationRejected += (path, reason) => { lock (rejected) { rejected.Add(reason); if (rejected.Count == 2) bothRejected.Set(); } };
            mailManager.Initialize();
            handler.Initialize();
            queue.Start();

            foreach (var name in new[] { "first.wav", "second.wav" })
            {
                // The files are empty, since only the licence request matters here.
                File.WriteAllBytes(Path.Combine(InputFolder, name), new byte[0]);
                queue.Add(Path.Combine(InputFolder, name), null);
            }

            // The wait fails if the two rejections do not arrive within 60 seconds.
            Assert.True(bothRejected.WaitOne(60000));
            queue.Stop();
            handler.Deinitialize();
            mailManager.Deinitialize();
            // There were two refusals in a row, but only one mail was sent.
            Assert.Single(_mailbox.Messages);
            Assert.Contains("admin@example.test", _mailbox.Messages[0]);
            Assert.Contains("Subject: Speech Recognition Service: license request failed", _mailbox.Messages[0]);
        }

        [Fact]
        public void EachAdministratorAddressGetsItsOwnMail()
        {
            WriteSettings();
            // This replaces the default with two addresses separated by a semicolon.
            _mailbox.SetAdminEmails("first@example.test; second@example.test");
            var queue = new SRQueueManager(null);
            var mailManager = new MailManager();
            var handler = new LicenseErrorHandler(mailManager, new SRServiceLicenseManager(), queue);
            queue.MailManager = mailManager;
            var rejected = new ManualResetEvent(false);
            queue.DictationRejected += (path, reason) => rejected.Set();
            mailManager.Initialize();
            handler.Initialize();
            queue.Start();

            File.WriteAllBytes(Path.Combine(InputFolder, "third.wav"), new byte[0]);
            queue.Add(Path.Combine(InputFolder, "third.wav"), null);

            Assert.True(rejected.WaitOne(60000));
            queue.Stop();
            handler.Deinitialize();
            mailManager.Deinitialize();
            // One rejection gives one mail for each listed address, so there are two.
            Assert.Equal(2, _mailbox.Messages.Length);
            Assert.Contains(_mailbox.Messages, message => message.Contains("first@example.test"));
            Assert.Contains(_mailbox.Messages, message => message.Contains("second@example.test"));
        }
    }
}
