namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.UserMobileDeviceManagement
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;

    /// <summary>
    /// Reads and writes the assignments of mobile devices to users (SystemConfiguration\UserToMobileDeviceAssignment\
    /// UserToMobileDeviceAssignment.xml): one User element (LoginName) per user, with its UserDetails (EmailAddress)
    /// and a Device element (ID) per device.
    /// </summary>
    public class UserMobileDeviceHelper
    {
        /// <summary>
        /// The stored assignments; none when there is no file.
        /// </summary>
        public UserMobileDeviceMapping[] ReadUserMobileDeviceAssignmentsFile()
        {
            Trace.LogEnter(nameof(UserMobileDeviceHelper), nameof(ReadUserMobileDeviceAssignmentsFile));
            string path = ConfigurationManager.Instance.UserMobileDeviceAssignmentsPath;
            if (!File.Exists(path))
            {
                return new UserMobileDeviceMapping[0];
            }

            var document = new XmlDocument();
            document.Load(path);
            var mappings = new List<UserMobileDeviceMapping>();
            foreach (XmlElement user in document.DocumentElement.SelectNodes("User").OfType<XmlElement>())
            {
                mappings.Add(MappingOf(user));
            }

            return mappings.ToArray();
        }

        /// <summary>
        /// The assignment of one user's element; null when it holds no User element.
        /// </summary>
        public UserMobileDeviceMapping ReadMobileDeviceMappingFromUserXmlContent(string userXmlContent)
        {
            var document = new XmlDocument();
            document.LoadXml(userXmlContent);
            return document.DocumentElement == null || document.DocumentElement.Name != "User" ? null : MappingOf(document.DocumentElement);
        }

        private static UserMobileDeviceMapping MappingOf(XmlElement user)
        {
            XmlNode email = user.SelectSingleNode("UserDetails/EmailAddress");
            return new UserMobileDeviceMapping
            {
                UserName = user.GetAttribute("LoginName"),
                EmailAddress = email == null ? string.Empty : email.InnerText,
                MobileDeviceIDs = user.SelectNodes("Device").OfType<XmlElement>().Select(x => x.GetAttribute("ID")).ToArray(),
                UserXmlContent = user.OuterXml
            };
        }

        /// <summary>
        /// Writes the assignments, making the folder when there is none.
        /// </summary>
        public void WriteUserMobileDeviceAssignmentsFile(XmlDocument document)
        {
            Trace.LogEnter(nameof(UserMobileDeviceHelper), nameof(WriteUserMobileDeviceAssignmentsFile));
            string path = ConfigurationManager.Instance.UserMobileDeviceAssignmentsPath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            document.Save(path);
        }
    }
}
