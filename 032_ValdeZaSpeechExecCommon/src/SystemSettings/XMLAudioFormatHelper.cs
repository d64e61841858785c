/*
 * Converts an XMLAudioFormat to and from a Base64 string by XML-serializing it with one shared
 * XmlSerializer, so an audio format can be stored as plain text in a setting value.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;

namespace ValdeZa.SpeechExec.Common.SystemSettings
{
	internal sealed class XMLAudioFormatHelper
	{
		private XMLAudioFormatHelper()
		{
			Trace.LogEnter("XMLAudioFormatHelper", "XMLAudioFormatHelper");
		}

		public static string toBase64(XMLAudioFormat wfx)
		{
			Trace.LogEnter("XMLAudioFormatHelper", "toBase64");

			MemoryStream ms = new MemoryStream(500);
			m_xmlSer.Serialize(ms, wfx);
			ms.Flush();
			// ToArray copies everything written, whatever the stream position. The 500 is only the
			// initial capacity, and the stream grows as needed.
			return Convert.ToBase64String(ms.ToArray());
		}

		public static XMLAudioFormat fromBase64(string s64)
		{
			Trace.LogEnter("XMLAudioFormatHelper", "fromBase64", "{0}", new object[] { s64 });

			// Malformed Base64 makes FromBase64String throw FormatException. XML that does not fit
			// XMLAudioFormat makes Deserialize throw InvalidOperationException.
			MemoryStream ms = new MemoryStream(Convert.FromBase64String(s64));
			return (XMLAudioFormat)m_xmlSer.Deserialize(ms);
		}

		private static XmlSerializer m_xmlSer = new XmlSerializer(typeof(XMLAudioFormat));
	}
}
