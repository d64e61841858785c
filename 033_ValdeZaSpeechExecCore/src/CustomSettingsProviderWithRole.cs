/*
 * Scopes settings to one numeric role by keeping them in a Role element, tagged with an id
 * attribute, beneath the settings root that the base provider manages.
 */
using System.Xml;

namespace ValdeZa.SpeechExec.Core
{
    public abstract class CustomSettingsProviderWithRole : CustomSettingsProvider
    {
        private const string NodeRole = "Role";
        private const string AttributeRoleValue = "id";

        private int _role;

        public CustomSettingsProviderWithRole(int role) : base()
        {
            _role = role;
        }

        public override string Name
        {
            get
            {
                return "CustomSettingsProviderWithRole";
            }
        }

        protected override void AddRequiredNodesToXml()
        {
            // Runs first so that the settings root exists before the role node is appended to it.
            base.AddRequiredNodesToXml();

            XmlNode roleNode = _settingsXml.SelectSingleNode(RootNodeQuery);

            if (roleNode == null)
            {
                roleNode = _settingsXml.CreateNode(XmlNodeType.Element, NodeRole, string.Empty);

                XmlNode root = _settingsXml.SelectSingleNode(NodeSettingsRoot);
                XmlAttribute idAttribute = _settingsXml.CreateAttribute(AttributeRoleValue);
                idAttribute.Value = _role.ToString();

                roleNode.Attributes.Append(idAttribute);

                root.AppendChild(roleNode);
            }
        }

        protected override string RootNodeQuery
        {
            // With role 3 this gives NodeSettingsRoot/Role[@id='3']. Node creation above uses the
            // same names, so the next call finds that node instead of adding another.
            get { return string.Format("{0}/{1}[@{2}='{3}']", NodeSettingsRoot, NodeRole, AttributeRoleValue, _role); }
        }
    }
}
