using System;
using System.IO;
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

		/// <summary>
		/// The MAPI address types that can be put before an address ("SMTP:" for an Internet address).
		/// </summary>
		public static string[] GetAvailableAddressPrefixes()
		{
			return new[] { "SMTP:", "EX:", "X400:", "FAX:" };
		}

		/// <summary>
		/// The folder under the temp folder in which mail attachments are copied before they are sent.
		/// </summary>
		private static string TempAttachmentsRoot => Path.Combine(Path.GetTempPath(), "SpeechExecMailAttachments");

		public static void CreateTempAttachmentsRoot()
		{
			Directory.CreateDirectory(TempAttachmentsRoot);
		}

		/// <summary>
		/// Copies the files of a folder (not its subfolders) into the attachments folder of a mail, named by its GUID,
		/// and returns that folder.
		/// </summary>
		public static string CopyAttachments(string sourceFolder, string mailGuid)
		{
			string target = Directory.CreateDirectory(Path.Combine(TempAttachmentsRoot, mailGuid)).FullName;
			foreach (string file in Directory.GetFiles(sourceFolder))
			{
				File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
			}
			return target;
		}
	}
}
