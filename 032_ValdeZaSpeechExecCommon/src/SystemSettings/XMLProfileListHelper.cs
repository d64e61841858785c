using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using SpExec.Common.Profiles;

namespace ValdeZa.SpeechExec.Common.SystemSettings
{
	/// <summary>
	/// XMLProfileListHelper is analogous with the SpExec.Common.XMLHelper.XMLPatientHelper class
	/// it isn't derived from it though because of performance reasons. 
	/// Adding the the singletons etc. would create a heavy class
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class XMLProfileListHelper
	{
		/// <summary>
		/// Built once and reused, because an XmlSerializer is costly to create per type.
		/// </summary>
		private static readonly System.Xml.Serialization.XmlSerializer m_xmlSer = new XmlSerializer(typeof(ProfileCollection));

		private XMLProfileListHelper()
		{
		}

		// Apendix B.2.
		/// <summary>
		/// Serializes a ProfileCollection object and converts it it into a base64 string
		/// </summary>
		public static string toBase64(ProfileCollection collProf)
		{
			Trace.LogEnter("XMLProfileListHelper", "toBase64");
			MemoryStream ms = new MemoryStream(500);
			m_xmlSer.Serialize(ms, collProf);
			ms.Flush();
			// ToArray copies only the written bytes, not the 500-byte starting capacity.
			return System.Convert.ToBase64String(ms.ToArray());
		}


		//Apendix B.3.
		/// <summary>
		/// Converts a base64 string to a ProfileCollection object
		/// </summary>
		public static ProfileCollection fromBase64(string s64)
		{
			Trace.LogEnter("XMLProfileListHelper", "fromBase64", "{0}", s64);
			// A string that is not valid base64 throws a FormatException before any XML is parsed.
			MemoryStream ms = new MemoryStream(System.Convert.FromBase64String(s64));
			XmlReaderSettings readerSettings = new XmlReaderSettings();
			// Forbidding DTDs and removing the resolver keep the reader from expanding entities or
			// fetching external resources.
			readerSettings.DtdProcessing = DtdProcessing.Prohibit;
			readerSettings.XmlResolver = null;
			using (XmlReader reader = XmlReader.Create(ms, readerSettings))
			{
				return (ProfileCollection)m_xmlSer.Deserialize(reader);
			}
		}
	}
}
