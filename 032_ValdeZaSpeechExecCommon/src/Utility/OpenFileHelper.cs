using System.Diagnostics;

namespace ValdeZa.SpeechExec.Common.Utility
{
	/// <summary>
	/// Opens a file with the program that the system associates with it (a document, a file property's value).
	/// </summary>
	public static class OpenFileHelper
	{
		/// <summary>
		/// Starts the associated program on the file and returns its process (null when the system reuses a running
		/// one); waits for it to end when asked. A file that can't be opened throws.
		/// </summary>
		public static Process showFile(string fileName, bool useShellExecute = true, bool waitForExit = false)
		{
			Process process = Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = useShellExecute });
			if (waitForExit && process != null)
				process.WaitForExit();
			return process;
		}
	}
}
