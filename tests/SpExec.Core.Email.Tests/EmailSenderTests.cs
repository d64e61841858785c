/*
 * Runs the mail sender end to end against a local SMTP listener on 127.0.0.1. The sending tests
 * put one SMTP profile into delivery settings and pass them as the Base64 string the sender takes.
 * They then check the mails and protocol commands the listener recorded. The other tests cover
 * settings without an SMTP profile, stored entries of other types, a connection test that sends no
 * mail, and a connection to a port with nothing listening.
 */
using System;
using SpExec.Core.Email.Emailing;
using SpExec.Core.Email.Profiles;
using SpExec.Core.Email.Settings;
using SpeechExec.Tests.Shared;
using Xunit;

namespace SpExec.Core.Email.Tests
{
    public class EmailSenderTests
    {
        /// <summary>
        /// The port is cast to ushort, so callers must pass 0 to 65535. The sender address set here
        /// is the one the tests later expect in MAIL FROM.
        /// </summary>
        private static SmtpProfile Profile(int port) => new SmtpProfile("mail") { Server = "127.0.0.1", PortNumber = (ushort)port, SenderAddress = "server@example.test" };

        [Fact]
        public void SendMailFromDeliveryInfoReachesTheSmtpServer()
        {
            using (var smtp = new SmtpListener(21810))
            {
                var settings = new DeliverySettings();
                settings.Add(Profile(21810));

                // Both recipients go in one semicolon-separated string. The RCPT TO check for the
                // second address below shows the string is split into separate recipients.
                new EmailSender().SendMail(settings.ToBase64(), "License Server", "admin@example.test; second@example.test", "Low licence", "8 of 10 used");

                // Assert.Single fails if the listener got no mail, or more than one, within the
                // ten-second wait.
                string mail = Assert.Single(smtp.WaitForMails(1, TimeSpan.FromSeconds(10)));
                Assert.Contains("Subject: Low licence", mail);
                Assert.Contains("8 of 10 used", mail);
                Assert.Contains("RCPT TO:<second@example.test>", smtp.Commands);
                Assert.Contains("MAIL FROM:<server@example.test>", smtp.Commands);
            }
        }

        [Fact]
        public void SendMailWithAttachmentCarriesTheAttachment()
        {
            using (var smtp = new SmtpListener(21812))
            {
                var settings = new DeliverySettings();
                settings.Add(Profile(21812));

                new EmailSender().SendMailWithAttachment(settings.ToBase64(), "License Server", "admin@example.test", "Report", "see attachment", "report.txt", new byte[] { 65, 66, 67 });

                string mail = Assert.Single(smtp.WaitForMails(1, TimeSpan.FromSeconds(10)));
                Assert.Contains("report.txt", mail);
                // The raw mail text must contain both the attachment's file name and this fixed
                // string.
                Assert.Contains("QUJD", mail);
            }
        }

        [Fact]
        public void DeliveryInfoWithoutSmtpProfileIsRefused()
        {
            // Empty settings serialise to a string with no SMTP profile, and the sender reports
            // that as ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => new EmailSender().SendMail(new DeliverySettings().ToBase64(), "s", "a@example.test", "s", "b"));
        }

        [Fact]
        public void DeliveryInfoHoldingOtherTypesIsNotRead()
        {
            var stored = new DeliverySettings();
            stored.Add(Profile(21814));
            // A Hashtable is stored next to the SMTP profile. Reading the string back gives no
            // profiles at all, so the whole list is refused, not just the foreign entry.
            stored.DeliveryProfiles.Add(new System.Collections.Hashtable());

            var settings = new DeliverySettings();
            settings.FromBase64(stored.ToBase64());
            Assert.Empty(settings.DeliveryProfiles);
        }

        [Fact]
        public void TestSmtpConnectionStopsBeforeTheMailIsSent()
        {
            using (var smtp = new SmtpListener(21813))
            {
                SmtpProfile profile = Profile(21813);
                profile.TestSMTPConnection(new EmailSender().ConstructMail("s", profile.SenderAddress, "a@example.test", "test", "body"));

                Assert.Contains(smtp.Commands, c => c.StartsWith("EHLO"));
                // EHLO was received but no mail, so the connection test stops after the greeting.
                Assert.Empty(smtp.Mails);
            }
        }

        [Fact]
        public void ConnectToAClosedPortFails()
        {
            // Nothing listens on this port in this test, so ConnectAndSend is expected to throw;
            // ThrowsAny accepts any exception type.
            Assert.ThrowsAny<Exception>(() => Profile(21811).ConnectAndSend(null));
        }
    }
}
