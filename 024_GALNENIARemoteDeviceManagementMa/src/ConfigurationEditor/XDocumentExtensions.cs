/*
 * Adds XElement helpers: an XPath query built with string.Format, and an attribute read that
 * returns a default value when the attribute is missing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.XPath;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor
{
    internal static class XDocumentExtensions
    {
        public static IEnumerable<XElement> XPathQuery(this XElement element, string expression, params object[] args)
        {
            // The args are inserted as text by string.Format, so literal braces in the expression
            // must be doubled. For example, "//Item[@id='{0}']" with 5 becomes "//Item[@id='5']".
            string query = string.Format(expression, args);
            return element.XPathSelectElements(query);
        }

        public static string SafeAttributeValue(this XElement element, string attributeName, string defaultValue = "")
        {
            XAttribute attribute = element.Attribute(attributeName);
            if (attribute == null)
            {
                // Only a missing attribute gives the default, which is "" unless one is passed. An
                // attribute that is present but empty returns "".
                return defaultValue;
            }

            return attribute.Value;
        }
    }
}
