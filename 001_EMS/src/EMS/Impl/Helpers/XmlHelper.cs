/*
 * Reads the block IDs listed in a block-list XML document.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace EMS.Impl.Helpers
{
    public class XmlHelper
    {
        /// <summary>
        /// Returns the text of each Latest element directly under a root BlockList, in document
        /// order. Other elements are ignored, and the array is empty when nothing matches.
        /// </summary>
        public static string[] ReadBlockIDList(XmlDocument xmlDocument)
        {
            List<string> blockIdList = new List<string>();
            XPathNavigator xpn = xmlDocument.CreateNavigator();

            XPathNodeIterator xpni;

            xpni = xpn.Select(@"/BlockList/Latest");

            while (xpni.MoveNext())
            {
                string blockID = xpni.Current.Value;
                blockIdList.Add(blockID);
            }

            return blockIdList.ToArray();
        }
    }
}
