using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using SpExec.Common.Profiles;
using SpExec.Common.Profiles.Delivery;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Shared;

namespace SEESRServiceExe.Tests
{
    /// <summary>
    /// The administrator's mailbox: an SMTP listener on 127.0.0.1 that answers each command with success and keeps the
    /// text of every message, the SRServer_SMTP e-mail profile pointed at it, and the AdminEmails registry value.
    /// </summary>
    public sealed class AdminMailbox : IDisposable
    {
        private readonly int _port;
        private readonly TcpListener _smtp;
        public readonly List<string> Messages = new List<string>();

        public AdminMailbox(int port)
        {
            _port = port;
            CommonRegistrySettings.initialize(false, WorklistAppType.SRSERVER, enWorklistUserRoleEnum.Author, true, ManagerAppType.NONE);
            _smtp = new TcpListener(IPAddress.Loopback, port);
            _smtp.Start();
            new Thread(ServeSmtp) { IsBackground = true }.Start();
            using (var key = Registry.LocalMachine.CreateSubKey(CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_ROOT_KEY))
            {
                key.SetValue("AdminEmails", "admin@example.test");
            }
        }

        public void Dispose()
        {
            _smtp.Stop();
            using (var key = Registry.LocalMachine.CreateSubKey(CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_ROOT_KEY))
            {
                key.DeleteValue("AdminEmails", false);
            }
        }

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
            userSettings.setItem(SettingIDs.WL_EMailProfiles, XMLProfileListHelper.toBase64(profiles), (int)enWorklistUserRoleEnum.Author);
        }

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
                                lock (Messages) { Messages.Add(message.ToString()); }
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
    }
}
