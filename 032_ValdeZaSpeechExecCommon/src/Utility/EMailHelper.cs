using System;
using System.Linq;

namespace ValdeZa.SpeechExec.Common.Utility
{
	/// <summary>
	/// E-mail address lists as one text, the form that address fields, templates and settings keep them in.
	/// </summary>
	public static class EMailHelper
	{
		/// <summary>
		/// The addresses of a text separated by ';', trimmed, empty entries dropped.
		/// </summary>
		public static string[] ReadEmailAddresses(string sAddresses)
		{
			if (string.IsNullOrEmpty(sAddresses))
				return new string[0];
			return sAddresses.Split(';').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
		}

		/// <summary>
		/// The addresses joined with "; "; null gives an empty text.
		/// </summary>
		public static string MakeEmailAddressesString(string[] addresses)
		{
			if (addresses == null)
				return "";
			return string.Join("; ", addresses.Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s.Trim()));
		}
	}
}
