using System;
using System.IO;

namespace ValdeZa.SpeechExec.Common.Utility
{
	/// <summary>
	/// Checks a folder that files are to be written into.
	/// </summary>
	public static class InputFolderValidator
	{
		/// <summary>
		/// True when the folder exists and a file can be written into it and deleted again.
		/// </summary>
		public static bool CheckInputFolderValidity(string folder)
		{
			if (string.IsNullOrWhiteSpace(folder) || !Directory.Exists(folder))
				return false;
			string probe = Path.Combine(folder, "~" + Guid.NewGuid().ToString("N") + ".tmp");
			File.WriteAllText(probe, string.Empty);
			File.Delete(probe);
			return true;
		}
	}
}
