/*
 * Reads or rewrites the machine identifier inside an activation request XML document. Both public
 * methods load the XML with external resolution turned off. They use FindType2MachineIDTag to
 * locate the Value of the first UniqueMachineNumber whose Type is 2 under the root Request
 * element. Reading stores the value in the static MachineID property, which MIDManager uses.
 * Writing replaces it with MIDManager.MachineIDForSpeechProfile and returns the resulting XML.
 */
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Exceptions;
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Helpers
{
    public class FlexnetXmlParser
    {
        /// <summary>
        /// Throws one exception when the tag is missing and another when it is present but blank;
        /// MachineID is left unchanged in both cases.
        /// </summary>
        public static void ReadMachineIDFromActivationRequest(string activationRequestXml)
        {
            Trace.LogEnter(nameof(FlexnetXmlParser), nameof(ReadMachineIDFromActivationRequest));

            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, DTDs and external entities referenced by the input are not
            // fetched.
            xmlDocument.XmlResolver = null;
            xmlDocument.LoadXml(activationRequestXml);

            XPathNavigator node = FindType2MachineIDTag(xmlDocument);

            if (node != null)
            {
                if (string.IsNullOrWhiteSpace(node.Value))
                {
                    throw new FlexnetMachineIDIsEmptyException();
                }

                MachineID = node.Value;
                Trace.LogError("MachineID set from flexnet activation xml.");
            }
            else
            {
                throw new FlexnetMachineIDParseFailedException();
            }
        }

        public static string WriteMachineIDToActivationRequest(string activationRequestXml)
        {
            Trace.LogEnter(nameof(FlexnetXmlParser), nameof(WriteMachineIDToActivationRequest));

            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.LoadXml(activationRequestXml);

            XPathNavigator node = FindType2MachineIDTag(xmlDocument);

            if (node != null)
            {
                node.SetValue(MIDManager.MachineIDForSpeechProfile);

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (XmlWriter writer = XmlWriter.Create(memoryStream))
                    {
                        xmlDocument.Save(writer);
                    }
                }

                // OuterXml reflects the in-memory edit made through the navigator.
                return xmlDocument.OuterXml;
            }

            throw new FlexnetMachineIDParseFailedException();
        }

        static XPathNavigator FindType2MachineIDTag(XmlDocument xmlDocument)
        {
            // Starts at the document root's first child, which must be named Request, else null is
            // returned.
            XPathNavigator docNav = xmlDocument.CreateNavigator();
            docNav.MoveToFirstChild();
            if (StringHelper.compare(docNav.Name, "Request", false))
            {
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(new NameTable());
                // The prefix x is bound to the root's own namespace, so the path matches elements
                // in that default namespace. Unprefixed XPath names would only match elements with
                // no namespace.
                nsmgr.AddNamespace("x", docNav.NamespaceURI);

                XPathNodeIterator idNodes = docNav.Select("x:RequestData/x:OriginData/x:UniqueMachineNumbers/x:UniqueMachineNumber[x:Type='2']/x:Value", nsmgr);
                if (idNodes.MoveNext())
                {
                    return idNodes.Current;
                }
            }

            return null;
        }

        /// <summary>
        /// Set only by a successful read; stays null until then.
        /// </summary>
        public static string MachineID { get; private set; }
    }
}
