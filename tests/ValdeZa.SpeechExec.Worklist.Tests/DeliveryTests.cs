/*
 * Each test makes a temp tree with a Finished folder holding the dictation, its XML sidecar and an
 * unrelated file, plus a DeliveryController whose Outbox, Sent and address-book paths lie in that
 * tree. A profile is built from plug-in settings serialized to XML and registered with
 * setProfiles. deliverDictations is then called while a local SMTP or FTP test server listens on a
 * free port. After delivery the item leaves the Outbox and becomes one directory under Sent. When
 * no server listens, the call throws and the item stays queued until a later start and
 * waitForRunEnd send it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using SpExec.Common.Profiles.Delivery;
using ValdeZa.SpeechExec.Delivery.PlugIns;
using ValdeZa.SpeechExec.Delivery.Templates;
using ValdeZa.SpeechExec.Delivery.Tests;
using ValdeZa.SpeechExec.Worklist.Controllers;
using SpeechExec.Tests.Shared;
using Xunit;

namespace ValdeZa.SpeechExec.Worklist.Tests
{
    /// <summary>
    /// Sending dictations by e-mail and FTP through the worklist's DeliveryController, to servers on 127.0.0.1: the
    /// profile's plug-in settings (as the profile dialog keeps them), the dictation put into the Outbox and sent,
    /// then moved to Sent items; a send that fails stays in the Outbox until "Send now".
    /// </summary>
    public class DeliveryTests : IDisposable
    {
        /// <summary>
        /// Unique per instance; Dispose deletes the whole tree and ignores an IOException, so
        /// cleanup never fails a test.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "delivery-" + Guid.NewGuid().ToString("N"));
        private readonly string _dictation;
        private readonly DeliveryController _delivery;

        public DeliveryTests()
        {
            string folder = Directory.CreateDirectory(Path.Combine(_root, "Finished")).FullName;
            _dictation = Path.Combine(folder, "letter.dss");
            File.WriteAllBytes(_dictation, new byte[] { 2, 100, 115, 115, 1, 2, 3 });
            File.WriteAllText(_dictation + ".xml", "<Dictation/>");
            // Lies beside the dictation but is never named in a delivery, so it must not appear in
            // the mail.
            File.WriteAllBytes(Path.Combine(folder, "other.dss"), new byte[] { 2, 100, 115, 115 });
            _delivery = new DeliveryController(Path.Combine(_root, "Outbox"), Path.Combine(_root, "Sent"), Path.Combine(_root, "addresses.txt"));
        }

        public void Dispose()
        {
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        /// <summary>
        /// Port 0 lets the system pick a free port. All probes are started before any is stopped,
        /// so the returned ports are distinct; they are then stopped so the test servers can bind
        /// them.
        /// </summary>
        private static int[] FreePorts(int count)
        {
            var probes = Enumerable.Range(0, count).Select(i => new TcpListener(IPAddress.Loopback, 0)).ToList();
            probes.ForEach(p => p.Start());
            int[] ports = probes.Select(p => ((IPEndPoint)p.LocalEndpoint).Port).ToArray();
            probes.ForEach(p => p.Stop());
            return ports;
        }

        private SMTPProfile SmtpProfile(int port)
        {
            var plugIn = new POPSMTPPlugIn { SMTPServer = "127.0.0.1", SMTPPortNumber = (ushort)port, SenderAddress = "author@example.com" };
            // Initialize comes before FetchXMLSettingsString, which fills settings with the
            // plug-in's XML; the profile carries only that string.
            plugIn.Initialize("PlugInPOPSMTP", "");
            string settings = "";
            plugIn.FetchXMLSettingsString(ref settings);
            return new SMTPProfile { CollectionKey = "Office mail", SpecialSettingString = settings };
        }

        /// <summary>The mail contents the user set (the contents dialog keeps the plug-in's template XML).</summary>
        private static string Contents(string to, string subject, string body)
        {
            var plugIn = new POPSMTPPlugIn();
            plugIn.Initialize("PlugInPOPSMTP", "");
            var template = (MailTemplateClass)plugIn.CreateTemplate(Guid.NewGuid().ToString(), "");
            template.To = new[] { to };
            template.Subject = subject;
            template.BodyText = body;
            string xml = "";
            bool aborted = false;
            // With no owner window the template writes its XML into xml; aborted is not checked
            // here.
            template.ApplySettingsAndCreateXML(null, ref xml, ref aborted);
            return xml;
        }

        [Fact]
        public void ADictationSentByEmailReachesTheSmtpServerWithItsFilesAndMovesToSentItems()
        {
            int port = FreePorts(1)[0];
            SMTPProfile profile = SmtpProfile(port);
            _delivery.setProfiles(new DeliveryProfileBase[] { profile });
            using (var smtp = new SmtpListener(port))
            {
                // Passes the profile, the single dictation path and the mail contents XML; true
                // means the send succeeded.
                bool sent = _delivery.deliverDictations(profile, new[] { _dictation }, Contents("typist@example.com", "Letter to type", "Please type."), false, null);

                Assert.True(sent);
                // Waits up to ten seconds for the mail, and Single fails unless exactly one
                // arrived.
                string mail = smtp.WaitForMails(1, TimeSpan.FromSeconds(10)).Single();
                Assert.Contains("Subject: Letter to type", mail);
                Assert.Contains("letter.dss", mail);
                Assert.Contains("letter.dss.xml", mail);
                Assert.DoesNotContain("other.dss", mail);
                // The recipient from the contents XML must reach the server as the envelope
                // address.
                Assert.Contains(smtp.Commands, c => c.StartsWith("RCPT TO:<typist@example.com>"));
            }
            Assert.Empty(_delivery.OutboxItems);
            // A sent item is one directory holding a copy of the dictation, with a settings file
            // named after the directory plus ITEM_SETTINGS_EXTENSION.
            string item = Directory.GetDirectories(Path.Combine(_root, "Sent")).Single();
            Assert.Equal(File.ReadAllBytes(_dictation), File.ReadAllBytes(Path.Combine(item, "letter.dss")));
            Assert.True(File.Exists(item + DeliveryController.ITEM_SETTINGS_EXTENSION));
            Assert.True(File.Exists(_dictation), "the original stays where it was");
        }

        [Fact]
        public void ADictationSentByFtpIsUploadedToTheServersFolder()
        {
            int[] ports = FreePorts(2);
            string serverRoot = Path.Combine(_root, "server");
            Directory.CreateDirectory(Path.Combine(serverRoot, "dictations"));
            // User name and password match those the FTP test server is started with, and MainPath
            // names the folder created beneath the server root.
            var plugIn = new FTPPlugIn { FTPServer = "127.0.0.1", PortNumber = (ushort)ports[0], UserName = "typist", Password = "secret", MainPath = "/dictations", PassiveModeEnabled = true };
            plugIn.Initialize("PlugInFTP", "");
            string settings = "";
            plugIn.FetchXMLSettingsString(ref settings);
            var profile = new FTPProfile("Typing pool") { SpecialSettingString = settings };
            _delivery.setProfiles(new DeliveryProfileBase[] { profile });

            using (new FtpServer(ports[0], ports[1], serverRoot, "typist", "secret"))
            {
                Assert.True(_delivery.deliverDictations(profile, new[] { _dictation }, "", false, null));
            }

            // The search goes through subfolders, so the test holds whether the upload lands
            // directly in dictations or beneath it; Single requires exactly one copy.
            string uploaded = Directory.GetFiles(Path.Combine(serverRoot, "dictations"), "letter.dss", SearchOption.AllDirectories).Single();
            Assert.Equal(File.ReadAllBytes(_dictation), File.ReadAllBytes(uploaded));
            Assert.Empty(_delivery.OutboxItems);
            Assert.Single(Directory.GetDirectories(Path.Combine(_root, "Sent")));
        }

        [Fact]
        public void AMailThatCannotBeSentStaysInTheOutboxUntilSendNow()
        {
            int port = FreePorts(1)[0];
            SMTPProfile profile = SmtpProfile(port);
            _delivery.setProfiles(new DeliveryProfileBase[] { profile });

            // Nothing listens on the port yet, so the send throws, yet the item has already been
            // queued in the Outbox.
            Assert.ThrowsAny<Exception>(() => _delivery.deliverDictations(profile, new[] { _dictation }, Contents("typist@example.com", "Later", ""), false, null));
            Assert.Single(_delivery.OutboxItems);

            using (var smtp = new SmtpListener(port))
            {
                // start runs a delivery pass over the Outbox now that the server listens;
                // waitForRunEnd returns true if the pass finished within 20 seconds.
                _delivery.start();
                Assert.True(_delivery.waitForRunEnd(20000));
                Assert.Contains("Subject: Later", smtp.WaitForMails(1, TimeSpan.FromSeconds(10)).Single());
            }
            // Once the run has ended, no delivery is running and the queued item has been sent and
            // removed.
            Assert.False(_delivery.IsDeliveryRunning);
            Assert.Empty(_delivery.OutboxItems);
        }
    }
}
