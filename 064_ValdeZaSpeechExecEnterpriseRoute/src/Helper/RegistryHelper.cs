namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper
{
	using System.Reflection;

	using ValdeZa.SpeechExec.Common.SystemSettings;

	/// <summary>
	/// This singleton registry helper class provides run-time information as well as
	/// persistence for settings stored in the Windows registry.
	/// </summary>
	internal sealed class RegistryHelper
	{
		// Fields
		private static RegistryHelper m_instance;

		// Consts
		private const string AutoRunKeyName = "ZentevikSpeechExecWorkflowManagerAutoRun";

		// CTOR
		private RegistryHelper()
		{
			// Initialize SpeechExec Registry Settings.
			CommonRegistrySettings.initialize(false, ValdeZa.SpeechExec.Common.Enums.WorklistAppType.Undefined,
				ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Undefined, false, ValdeZa.SpeechExec.Common.Enums.ManagerAppType.NONE);
		}

		// Static
		static RegistryHelper()
		{
			// Created in the static constructor, so the registry settings are initialized once
			// before the first use of I.
			m_instance = new RegistryHelper();
		}

		// methods
		internal void SetAutoRun(bool autoRunEnabled)
		{
			if (autoRunEnabled)
			{
				// The path is quoted so a location containing spaces stays a single command-line
				// argument.
				string location = "\"" + Assembly.GetExecutingAssembly().Location + "\"";
				// Registers the executing assembly to start at Windows logon under a fixed value
				// name; enabling again rewrites the same entry.
				CommonRegistrySettings.CommonInstance.InstallAutoRunCommandLine(AutoRunKeyName, location);
			}
			else
			{
				// Deletes the entry under the same name used when it was installed.
				CommonRegistrySettings.CommonInstance.DeleteAutoRunCommandLine(AutoRunKeyName);
			}
		}

		// properties
		internal static RegistryHelper I
		{
			get { return m_instance; }
		}
	}
}
