using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace SpeechExec.Recognition.Common.Data.SpeechMagic
{
	/// <summary>
	/// The autotexts of one level as kept in the settings: XML serialized and Base64 encoded.
	/// </summary>
	[Serializable]
	public class AutotextList : List<Autotext>
	{
		public AutotextList()
		{
		}

		public AutotextList(IEnumerable<Autotext> autotexts)
			: base(autotexts)
		{
		}

		/// <summary>
		/// Marks every autotext with the given level and gives the list as Base64 of its XML.
		/// </summary>
		public string ToBase64(AutotextLevel level)
		{
			foreach (Autotext autotext in this)
			{
				autotext.Level = level;
			}

			using (MemoryStream memoryStream = new MemoryStream())
			{
				new XmlSerializer(typeof(AutotextList)).Serialize(memoryStream, this);
				return Convert.ToBase64String(memoryStream.ToArray());
			}
		}
	}
}
