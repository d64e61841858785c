/*
 * Settings provider with a fixed application name, so settings are stored in
 * WorkflowManagerClient.settings under the per-user SpeechExec directory's WorkflowManager\Client
 * folder. AppSettings works out these paths once, when the type is first initialized.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Settings
{
	using ValdeZa.SpeechExec.Common.Constants;
	using ValdeZa.SpeechExec.Common.Utility;
	using ValdeZa.SpeechExec.Core;
	using System.IO;

	public class RouterClientSettingsProvider : CustomSettingsProvider
	{
		public override string ApplicationName
		{
			get { return "WorkflowManagerClient"; }
			// Assignments are ignored, so the settings file name cannot change.
			set { /* do nothing because ApplicationName is fixed here */}
		}

		public override string Name
		{
			get { return "RouterSettingsProvider"; }
		}

		public override string GetAppSettingsPath()
		{
			return AppSettings.SettingsDirectory;
		}

		public override string GetAppSettingsFilename()
		{
			return ApplicationName + ".settings";
		}
	}

	internal sealed class AppSettings
	{
		internal static readonly string SettingsDirectory =
			DirectoryHelper.getLocalUserSpeechExecDirectory(true) + "WorkflowManager\\Client\\";

		/// <summary>
		/// Static initializers run in the order they are written, so SettingsDirectory is already
		/// set when this path is combined.
		/// </summary>
		internal static readonly string DictPropConfigXmlPath = Path.Combine(SettingsDirectory,
			"GALNENIA.SpeechExec.DictationPropConfiguration.xml");
	}
}
