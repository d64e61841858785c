/*
 * Runs the delivery plug-ins against loopback servers. The tests cover an FTP upload configured
 * through the settings dialog, an FTP send followed by receive and delete, an SMTP send, and a
 * POP3 receive that also tries a wrong password. A history table check follows them. Each test
 * instance gets its own temporary root with an outbox item holding one letter.dss file, and
 * Dispose deletes that root. On receive, the plug-ins are called in the order PrepareReceiveItems,
 * ReceiveItem, DeleteCurrentItem, then EndReceiveItems.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using MimeKit;
using SpeechExec.Tests.Shared;
using ValdeZa.SpeechExec.Delivery.PlugIns;
using ValdeZa.SpeechExec.Delivery.Templates;
using Xunit;

namespace ValdeZa.SpeechExec.Delivery.Tests
{
    /// <summary>
    /// Delivery of a dictation as the worklist runs it: the settings as the delivery's settings dialog saves them,
    /// then the plug-in's send (PrepareTransmitItems, Transmit of the dictation's outbox folder, EndTransmitItems)
    /// or receive, against servers on 127.0.0.1.
    /// </summary>
    public class DeliveryJobsTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so the GUID gives every test its own root
        /// and no files are shared between tests.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "delivery-" + Guid.NewGuid().ToString("N"));
        private readonly string _item;

        public DeliveryJobsTests()
        {
            _item = Directory.CreateDirectory(Path.Combine(_root, "outbox", "item1")).FullName;
            // These fixed bytes are what the uploaded or received file is compared against, byte
            // for byte.
            File.WriteAllBytes(Path.Combine(_item, "letter.dss"), new byte[] { 2, 100, 115, 115, 1, 2, 3 });
        }

        public void Dispose()
        {
            // An IOException during cleanup is swallowed, so a failed delete does not fail the
            // test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        /// <summary>Ports that are free now, all different.</summary>
        private static int[] FreePorts(int count)
        {
            // Port 0 makes the OS assign a free port. All probes are started before any is
            // stopped, which keeps the returned ports distinct; stopping them frees the ports for
            // the servers.
            var probes = Enumerable.Range(0, count).Select(i => new TcpListener(IPAddress.Loopback, 0)).ToList();
            probes.ForEach(p => p.Start());
            int[] ports = probes.Select(p => ((IPEndPoint)p.LocalEndpoint).Port).ToArray();
            probes.ForEach(p => p.Stop());
            return ports;
        }

        /// <summary>
        /// Find with true also searches nested containers; Single fails the test if the control is
        /// missing or found twice.
        /// </summary>
        private static void Type(Form dialog, string name, string text)
        {
            ((TextBox)dialog.Controls.Find(name, true).Single()).Text = text;
        }

        [Fact]
        public void TheFtpSettingsSavedInTheDialogAreUsedToUploadADictation()
        {
            // The FTP server gets two ports. Only the first is typed into the dialog as the
            // address the plug-in connects to.
            int[] ports = FreePorts(2);
            int port = ports[0];
            Directory.CreateDirectory(Path.Combine(_root, "server", "dictations"));
            using (var server = new FtpServer(port, ports[1], Path.Combine(_root, "server"), "typist", "secret"))
            {
                var delivery = new Delivery();
                delivery.Initialize(null, Path.Combine(_root, "outbox"), _root, "", "", "");
                // A new profile starts from the plug-in's settings (the worklist's DeliveryUIHelper).
                string settings = "";
                // The settings start from the plug-in's own XML, and the dialog edits them through
                // the ref parameter.
                delivery.FetchXMLSettingsString("PlugInFTP", ref settings);
                bool saved = false;
                // DialogDriver shows the modal dialog and acts on it once it is visible. The
                // lambda returns 0 only because Run needs a result, while settings and saved are
                // set by the dialog call.
                DialogDriver.Run(() => { delivery.DisplayConfigurationDialog(null, "PlugInFTP", true, ref settings, out saved); return 0; }, dialog =>
                {
                    Type(dialog, "editFTPServer", "127.0.0.1");
                    Type(dialog, "editFTPPort", port.ToString());
                    Type(dialog, "editFTPUserName", "typist");
                    Type(dialog, "editFTPPassword", "secret");
                    Type(dialog, "editMainPath", "/dictations");
                    ((CheckBox)dialog.Controls.Find("chkPassiveMode", true).Single()).Checked = true;
                    ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
                });
                // saved confirms that the OK click stored the typed values into settings.
                Assert.True(saved);

                // A separate plug-in instance is configured only from the saved XML, so a working
                // upload proves the dialog wrote the values into it.
                var ftp = new FTPPlugIn();
                ftp.Initialize("PlugInFTP", "");
                ftp.ApplyXMLSettingsString(settings);
                string sendSettings = "";
                bool aborted = false;
                // The template writes this item's send settings into sendSettings, which Transmit
                // then needs.
                ftp.CreateTemplate(Guid.NewGuid().ToString(), _item).ApplySettingsAndCreateXML(null, ref sendSettings, ref aborted);
                ftp.PrepareTransmitItems(true);
                ftp.Transmit(_item, sendSettings);
                ftp.EndTransmitItems();

                // AllDirectories finds the file in any subfolder under dictations; Single requires
                // exactly one uploaded copy.
                string uploaded = Directory.GetFiles(Path.Combine(server.Root, "dictations"), "letter.dss", SearchOption.AllDirectories).Single();
                Assert.Equal(File.ReadAllBytes(Path.Combine(_item, "letter.dss")), File.ReadAllBytes(uploaded));
            }
        }

        [Fact]
        public void ADictationSentToAMainPathWithCapitalsIsReceivedAndDeletedFromIt()
        {
            int[] ports = FreePorts(2);
            // The server folder and MainPath both use a capital D. With individual dictation
            // folders switched off, the file lands directly in Dictations and is received from
            // there.
            Directory.CreateDirectory(Path.Combine(_root, "server", "Dictations"));
            using (var server = new FtpServer(ports[0], ports[1], Path.Combine(_root, "server"), "typist", "secret"))
            {
                var ftp = new FTPPlugIn();
                ftp.Initialize("PlugInFTP", "");
                ftp.FTPServer = "127.0.0.1";
                ftp.PortNumber = (ushort)ports[0];
                ftp.UserName = "typist";
                ftp.Password = "secret";
                ftp.MainPath = "/Dictations";
                ftp.PassiveModeEnabled = true;
                ftp.CreateIndividualDirsForDictationDuringUpload = false;
                string sendSettings = "";
                bool aborted = false;
                ftp.CreateTemplate(Guid.NewGuid().ToString(), _item).ApplySettingsAndCreateXML(null, ref sendSettings, ref aborted);
                ftp.PrepareTransmitItems(true);
                ftp.Transmit(_item, sendSettings);
                ftp.EndTransmitItems();

                string inbox = Directory.CreateDirectory(Path.Combine(_root, "inbox")).FullName;
                // The receive path runs in Transcriptionist mode. DeleteCurrentItem then removes
                // the item from the server, which the last assertion checks by finding Dictations
                // empty.
                ftp.PrepareReceiveItems(Delivery.enReceivingMode.nTranscriptionist);
                TemplateClass received = null;
                ftp.ReceiveItem(inbox, ref received, null);
                ftp.DeleteCurrentItem();
                // out _ discards the output value that EndReceiveItems returns.
                ftp.EndReceiveItems(out _);

                Assert.Equal(File.ReadAllBytes(Path.Combine(_item, "letter.dss")), File.ReadAllBytes(Path.Combine(inbox, "letter.dss")));
                Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(server.Root, "Dictations")));
            }
        }

        /// <summary>
        /// A test that only sends passes 0 for the POP port, and one that only receives passes 0
        /// for SMTP. The properties are set before Initialize, whose second argument is a file
        /// under the test root.
        /// </summary>
        private POPSMTPPlugIn MailPlugIn(int smtpPort, int popPort, string password)
        {
            var mail = new POPSMTPPlugIn
            {
                SMTPServer = "127.0.0.1", SMTPPortNumber = (ushort)smtpPort, SenderAddress = "author@example.com",
                POPServer = "127.0.0.1", POPPortNumber = (ushort)popPort, POPUser = "typist", POPPassword = password
            };
            mail.Initialize("PlugInPOPSMTP", Path.Combine(_root, "addresses.txt"));
            return mail;
        }

        [Fact]
        public void TheSmtpPlugInMailsADictationToItsRecipient()
        {
            int port = FreePorts(1)[0];
            using (var smtp = new SmtpListener(port))
            {
                POPSMTPPlugIn mail = MailPlugIn(port, 0, "");
                // The template is cast to MailTemplateClass so recipients, subject and body can be
                // set before it writes the send settings.
                var template = (MailTemplateClass)mail.CreateTemplate(Guid.NewGuid().ToString(), _item);
                template.To = new[] { "typist@example.com" };
                template.Subject = "Dictation for you";
                template.BodyText = "Please type.";
                string sendSettings = "";
                bool aborted = false;
                template.ApplySettingsAndCreateXML(null, ref sendSettings, ref aborted);
                mail.PrepareTransmitItems(true);
                mail.Transmit(_item, sendSettings);
                mail.EndTransmitItems();

                string sent = smtp.WaitForMails(1, TimeSpan.FromSeconds(10)).Single();
                Assert.Contains("Subject: Dictation for you", sent);
                Assert.Contains("letter.dss", sent);
                // StartsWith allows for text after the address on the RCPT TO line.
                Assert.Contains(smtp.Commands, c => c.StartsWith("RCPT TO:<typist@example.com>"));
            }
        }

        [Fact]
        public void Pop3ReceivesAMailedDictation_AndAWrongPasswordIsReportedAsSuch()
        {
            // The message is built with MimeKit with letter.dss attached, and its text is what the
            // POP3 listener serves.
            var message = new MimeMessage();
            message.From.Add(new MailboxAddress("", "author@example.com"));
            message.To.Add(new MailboxAddress("", "typist@example.com"));
            message.Subject = "Dictation for you";
            var body = new BodyBuilder { TextBody = "Please type." };
            body.Attachments.Add("letter.dss", File.ReadAllBytes(Path.Combine(_item, "letter.dss")));
            message.Body = body.ToMessageBody();
            string inbox = Directory.CreateDirectory(Path.Combine(_root, "inbox")).FullName;

            using (var pop3 = new Pop3Listener("typist", "secret", message.ToString()))
            {
                POPSMTPPlugIn mail = MailPlugIn(0, pop3.Port, "secret");
                mail.PrepareReceiveItems(Delivery.enReceivingMode.nTranscriptionist);
                TemplateClass received = null;
                mail.ReceiveItem(inbox, ref received, null);
                mail.DeleteCurrentItem();
                mail.EndReceiveItems(out _);

                Assert.Equal("Dictation for you", ((MailTemplateClass)received).Subject);
                Assert.Equal(File.ReadAllBytes(Path.Combine(_item, "letter.dss")), File.ReadAllBytes(Path.Combine(inbox, "letter.dss")));
                // A count of 0 shows DeleteCurrentItem removed the message from the mailbox.
                Assert.Equal(0, pop3.MailCount);

                // A fresh plug-in with the wrong password already fails in PrepareReceiveItems;
                // the exception type is checked by name only.
                var refused = Assert.ThrowsAny<Exception>(() => MailPlugIn(0, pop3.Port, "wrong").PrepareReceiveItems(Delivery.enReceivingMode.nTranscriptionist));
                Assert.Equal("AuthenticationException", refused.GetType().Name);
                Assert.Contains("Authentication failed", refused.Message);
            }
        }

        [Fact]
        public void ACreatedEventAddedAgainReplacesTheOneInTheHistory()
        {
            var history = new HistoryTable();
            // The table is set up on an empty DataSet and must be created before events are added.
            history.Initialize(new System.Data.DataSet());
            history.CreateHistoryTable();
            history.AddEvent(new HistoryTable.SEvent { oTimeStamp = new DateTime(2024, 1, 1), oEventType = HistoryTable.enEventTypes.nCreated, sDescription = "created" });
            // A second Created event with a later timestamp is added. GetCreatedEvent returns its
            // description, so the new event replaced the first one.
            history.AddEvent(new HistoryTable.SEvent { oTimeStamp = new DateTime(2024, 1, 2), oEventType = HistoryTable.enEventTypes.nCreated, sDescription = "created again" });

            Assert.Equal("created again", history.GetCreatedEvent().sDescription);
        }
    }
}
