using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Microsoft.Win32;

using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
	/// <summary>
	/// Converts M4A audio to WAV with an external decoder, configured per user in the registry or
	/// found at a fixed install path.
	/// </summary>
	class M4AConvertHelper
	{
		private const string AACDecoder = "AACDecoder";
		private const string RegValueNameAACDecFileSpec = "AACDecoderFileSpec";
		private const string RegValueNameAACDecCmdLineArgs = "AACDecoderCommandLineArguments";
		private const string PlaceholderNameM4AInputFileSpec = "%SE_M4A_INFILE%";
		private const string PlaceholderNameWavOutputFileSpec = "%SE_WAV_OUTFILE%";
		private const string NeroAACDecExeFileName = "NeroAACDec.exe";

		/// <summary>
		/// Every failure, including a missing source file, is wrapped in ConvertM4AException for
		/// callers to report.
		/// </summary>
		internal void ConvertM4AToWav(string sourceM4aFileSpec, string destWavFileSpec)
		{
			Trace.LogEnter("M4AConvertHelper", "ConvertM4AToWav");
			try
			{
				// a) check that the source M4A file exists
				if (!ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.CommonFastFileExists(sourceM4aFileSpec, Common.Enums.FileExistsCheckMethod.FileExists))
				{
					throw new FileNotFoundException(
						string.Format(Common.Resources.CommonStrings.MESSAGE_ERROR_FILE_CANNOT_BE_FOUND, sourceM4aFileSpec));
				}

				// b) get the final command line that shall be executed
				CommandLine cmdLine = GetCmdLine(sourceM4aFileSpec, destWavFileSpec);

				// c) execute the command line to convert the M4A file into a WAV file
				Convert(cmdLine);
			}
			catch (Exception exc)
			{
				// note: we throw an exception so that higher levels have to deal with them and show some special error message to the user
				throw new ConvertM4AException(exc.Message, exc.Message, exc);
			}
		}

		/// <summary>
		/// Shows an error message with a help link that opens help topic 139.
		/// </summary>
		internal void ShowHelp(string message)
		{
			Trace.LogEnter("M4AConvertHelper", "ShowHelp");

			using (FrmMessageWithLink frmMsgBox = new FrmMessageWithLink())
			{
				frmMsgBox.Text = SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE;
				frmMsgBox.Icon = SystemIcons.Error;
				frmMsgBox.Message = message;
				frmMsgBox.MessageBoxButtons = System.Windows.Forms.MessageBoxButtons.OK;
				frmMsgBox.LinkText = Common.Resources.CommonStrings.TEXT_HELP;
				frmMsgBox.LinkCallback
					+= delegate
						{
							frmMsgBox.ShowHelp(139);
						};
				frmMsgBox.ShowDialog(FormManager.I.TopMostForm);
			}
		}

		/// <summary>
		/// Blocks until the decoder exits and treats any nonzero exit code as a failed conversion.
		/// </summary>
		private void Convert(CommandLine cmdLine)
		{
			ProcessStartInfo startInfo = new ProcessStartInfo(cmdLine.ToolFileSpec, cmdLine.CmdLineArgs);
			// Shell execute has to be off for CreateNoWindow to work and for the decoder to be
			// started directly.
			startInfo.UseShellExecute = false;
			startInfo.ErrorDialog = false;
			startInfo.CreateNoWindow = true;

			Process convertProcess = new Process { StartInfo = startInfo };

			try
			{
				convertProcess.Start();
			}
			catch (Exception exc)
			{
				throw new Exception(WLStrings.MESSAGE_ERROR_CANNOT_CONVERT_M4A_FILE, exc);
			}

			// note: now we have to wait until the process is finished
			convertProcess.WaitForExit();

			// note: zero is the official return value in case the process finished successfully
			if (convertProcess.ExitCode != 0)
			{
				throw new Exception(WLStrings.MESSAGE_ERROR_CANNOT_CONVERT_M4A_FILE);
			}
		}

		/// <summary>
		/// The registry settings take precedence; the fixed path is used only when the registry key
		/// is missing.
		/// </summary>
		private CommandLine GetCmdLine(string sourceM4aFileSpec, string destWavFileSpec)
		{
			Trace.LogEnter("M4AConvertHelper", "GetCmdLine");
			// a) try to find AAC decoder configuration in registy to create final command line
			CommandLine finalCmdLine = TryToCreateCmdLineFromRegistry(
				sourceM4aFileSpec, destWavFileSpec);
			if (finalCmdLine != null)
			{
				return finalCmdLine;
			}

			// b) not found in registry => construct alternative command line: fixed path and parameters
			string toolFileSpec = Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
				@"Zentevik Speech\SpeechExec",
				AACDecoder,
				NeroAACDecExeFileName);

			if (!ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.CommonFastFileExists(toolFileSpec, Common.Enums.FileExistsCheckMethod.FileExists))
			{
				throw new Exception(WLStrings.MESSAGE_ERROR_CANNOT_CONVERT_M4A_FILE);
			}

			// Paths are quoted so that spaces in them do not split the arguments.
			return new CommandLine
			{
				ToolFileSpec = toolFileSpec,
				CmdLineArgs = String.Format("-if \"{0}\" -of \"{1}\"", 
					sourceM4aFileSpec, destWavFileSpec)
			};
		}

		/// <summary>
		/// Returns null only if the key is missing; once the key exists, a bad tool path or bad
		/// arguments throw an exception instead of falling back.
		/// </summary>
		private CommandLine TryToCreateCmdLineFromRegistry(string sourceM4aFileSpec, string destWavFileSpec)
		{
			Trace.LogEnter("M4AConvertHelper", "TryToCreateCmdLineFromRegistry");

			// a) Open reg key that contains registry values that specify how the conversion tool is called
			RegistryKey baseKey = GetBaseKey();
			if (baseKey == null)
			{
				// note: this is not an error. in this case we simply fallback to the alternative solution
				return null;
			}

			// b) read the files spec where the external conversion tool is located
			string toolFileSpec = GetRegValue(baseKey, RegValueNameAACDecFileSpec) as string;
			if (!ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.CommonFastFileExists(toolFileSpec, Common.Enums.FileExistsCheckMethod.FileExists))
			{
				throw new Exception(WLStrings.MESSAGE_ERROR_CANNOT_CONVERT_M4A_FILE);
			}

			// c) read the command line arguments where the placeholders for the M4A and WAV file spec are specified
			string rawCmdLineArgs = GetRegValue(baseKey, RegValueNameAACDecCmdLineArgs) as string;
			string resolvedCmdLineArgs = ResolveCmdLineArgs(rawCmdLineArgs, sourceM4aFileSpec, destWavFileSpec);

			// d) return the complete command line that shall be used
			return new CommandLine
			{
				ToolFileSpec = toolFileSpec,
				CmdLineArgs = resolvedCmdLineArgs
			};
		}

		private RegistryKey GetBaseKey()
		{
			Trace.LogEnter("M4AConvertHelper", "GetBaseKey");
			RegistryKey baseKey = null;

			try
			{
				// note: we read from USER setting, so each user can have its own settings, e.g. for testing purpose
				string regPathAACDecoder = @"SOFTWARE\Zentevik Speech\SpeechExec\" + AACDecoder;
				baseKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(regPathAACDecoder);
			}
			catch
			{
				// note: we ignore all errors here so that the alternative solution is used instead
			}

			return baseKey;
		}

		private object GetRegValue(RegistryKey baseKey, string regValueName)
		{
			Trace.LogEnter("M4AConvertHelper", "GetRegValue");

			if (baseKey != null)
			{
				try
				{
					return baseKey.GetValue(regValueName);
				}
				catch
				{
					// note: we ignore all errors here so that the alternative solution is used instead
				}
			}

			return null;
		}

		/// <summary>
		/// Each placeholder must appear and is matched case-insensitively; only its first
		/// occurrence is replaced, with the quoted path.
		/// </summary>
		private string ResolveCmdLineArgs(string cmdLineArgs, string sourceM4aFileSpec, string destWavFileSpec)
		{
			Trace.LogEnter("M4AConvertHelper", "ResolveCmdLineArgs");
			if (string.IsNullOrWhiteSpace(cmdLineArgs))
			{
				throw new Exception(WLStrings.MESSAGE_ERROR_CANNOT_CONVERT_M4A_FILE);
			}

			// replace the M4A file spec
			int sourceFileSpecIndex = cmdLineArgs.ToUpperInvariant()
				.IndexOf(PlaceholderNameM4AInputFileSpec.ToUpperInvariant());
			if (sourceFileSpecIndex < 0)
			{
				throw new Exception(WLStrings.MESSAGE_ERROR_CANNOT_CONVERT_M4A_FILE);
			}
			// The index comes from the upper-cased copy; it applies to the original string because
			// upper-casing these characters keeps their length.
			cmdLineArgs = cmdLineArgs.Remove(sourceFileSpecIndex, PlaceholderNameM4AInputFileSpec.Length)
				.Insert(sourceFileSpecIndex, String.Format("\"{0}\"", sourceM4aFileSpec));

			// replace the WAV file spec
			int destFileSpecIndex = cmdLineArgs.ToUpperInvariant()
				.IndexOf(PlaceholderNameWavOutputFileSpec.ToUpperInvariant());
			if (destFileSpecIndex < 0)
			{
				throw new Exception(WLStrings.MESSAGE_ERROR_CANNOT_CONVERT_M4A_FILE);
			}
			cmdLineArgs = cmdLineArgs.Remove(destFileSpecIndex, PlaceholderNameWavOutputFileSpec.Length)
				.Insert(destFileSpecIndex, String.Format("\"{0}\"", destWavFileSpec));

			return cmdLineArgs;
		}

		/// <summary>
		/// The extension check ignores case, so .M4A also matches.
		/// </summary>
		internal static bool IsM4aFile(string fileSpec)
		{
			Trace.LogEnter("M4AConvertHelper", "IsM4aFile");
			return String.Compare(Path.GetExtension(fileSpec), ".m4a", true) == 0;
		}

		
		/// <summary>
		/// Path of the decoder and its fully resolved arguments.
		/// </summary>
		private class CommandLine
		{
			internal string ToolFileSpec { get; set; }
			internal string CmdLineArgs { get; set; }
		}
	}
}
