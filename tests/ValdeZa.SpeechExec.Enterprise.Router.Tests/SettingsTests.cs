/*
 * Applies SMTP and log settings through DeliveryManager and LogManager, then reads them back
 * through SettingsManager to show they were kept. The SMTP test is run against a local
 * SmtpListener on a fixed port, and against a port with no listener.
 */
using System;
using SpeechExec.Tests.Shared;
using ValdeZa.SpeechExec.Enterprise.Router.Delivery;
using ValdeZa.SpeechExec.Enterprise.Router.TaskLogging;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Delivery;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasklogging;
using Xunit;

namespace ValdeZa.SpeechExec.Enterprise.Router.Tests
{
    /// <summary>
    /// The SMTP and log settings behind ISettingsManager's licence check (DeliveryManager, LogManager), read back through
    /// SettingsManager.
    /// </summary>
    public class SettingsTests
    {
        private static SmtpProfile Profile(int port) => new SmtpProfile("mail") { Server = "127.0.0.1", PortNumber = (ushort)port, SenderAddress = "wfm@example.test" };

        [Fact]
        public void Smtp_settings_are_kept_and_their_test_reaches_the_smtp_server()
        {
            // Engine.Manager is evaluated before any manager is used; the string itself is thrown
            // away.
            Engine.Manager.ToString();
            var delivery = new DeliverySettings();
            delivery.Add(Profile(21922));
            DeliveryManager.I.ApplyDeliverySettings(delivery);

            var stored = (SmtpProfile)SettingsManager.I.GetDeliverySettings().GetProfileByType(DeliveryProfileType.EmailSmtp);
            Assert.Equal("127.0.0.1", stored.Server);
            Assert.Equal(21922, stored.PortNumber);

            using (var smtp = new SmtpListener(21922))
            {
                // An empty string is a passed test: the listener sees the EHLO greeting, but no
                // mail is sent.
                Assert.Equal("", DeliveryManager.I.TestDeliverySettings(stored));
                Assert.Contains(smtp.Commands, c => c.StartsWith("EHLO"));
                Assert.Empty(smtp.Mails);
            }
            // Nothing listens on port 21923, so the test returns error text.
            Assert.NotEqual("", DeliveryManager.I.TestDeliverySettings(Profile(21923)));
        }

        [Fact]
        public void Log_settings_are_kept()
        {
            Engine.Manager.ToString();
            // Engine.Home is used as the log folder, so the plain application setting must follow
            // it too.
            LogManager.I.ApplyLogSettings(new LogSettings { FileLoggingEnabled = true, FileLogDirectoryPath = Engine.Home });

            LogSettings stored = SettingsManager.I.GetLogSettings();

            Assert.True(stored.FileLoggingEnabled);
            Assert.Equal(Engine.Home, stored.FileLogDirectoryPath);
            Assert.Equal(Engine.Home, Properties.Settings.Default.FileLogDirectoryPath);
            // Default log settings are put back so later tests do not log into Engine.Home.
            LogManager.I.ApplyLogSettings(new LogSettings());
        }
    }
}
