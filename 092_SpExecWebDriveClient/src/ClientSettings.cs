using System;
using System.IO;
using System.Xml.Linq;

namespace SpExec.WebDrive.Client
{
    /// <summary>
    /// The client's settings: the SpeechLive server address and the user's account, kept in ClientSettings.xml in the
    /// user's application data (SpExec.WebDrive.Client folder). Without the file, the server is http://127.0.0.1/
    /// and no account is set (WebDrive disabled).
    /// </summary>
    public static class ClientSettings
    {
        public const string DEFAULT_SERVER_ADDRESS = "http://127.0.0.1/";

        public static string FilePath => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SpExec.WebDrive.Client", "ClientSettings.xml");

        /// <summary>The base address of the broker and the regional service, ending with a slash.</summary>
        public static string ServerAddress
        {
            get
            {
                string address = (string)Load().Element("ServerAddress") ?? DEFAULT_SERVER_ADDRESS;
                return address.EndsWith("/") ? address : address + "/";
            }
            set { Save("ServerAddress", value); }
        }

        /// <summary>The account of the logged-in user; its device ID is made once and kept.</summary>
        public static UserAccount UserAccount
        {
            get
            {
                XElement settings = Load();
                string deviceId = (string)settings.Element("DeviceId");
                if (string.IsNullOrEmpty(deviceId))
                {
                    deviceId = Guid.NewGuid().ToString();
                    Save("DeviceId", deviceId);
                }
                return new UserAccount
                {
                    Email = (string)settings.Element("Email"),
                    Password = (string)settings.Element("Password"),
                    DeviceId = deviceId,
                    IsWebDriveEnabled = (bool?)settings.Element("IsWebDriveEnabled") ?? false
                };
            }
            set
            {
                Save("Email", value.Email);
                Save("Password", value.Password);
                Save("IsWebDriveEnabled", value.IsWebDriveEnabled);
            }
        }

        private static XElement Load()
        {
            return File.Exists(FilePath) ? XDocument.Load(FilePath).Root : new XElement("ClientSettings");
        }

        private static void Save(string name, object value)
        {
            XElement settings = Load();
            settings.SetElementValue(name, value);
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            settings.Save(FilePath);
        }
    }

    public class UserAccount
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string DeviceId { get; set; }
        public bool IsWebDriveEnabled { get; set; }
    }
}
