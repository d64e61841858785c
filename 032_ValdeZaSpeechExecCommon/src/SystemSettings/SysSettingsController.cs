/*
 * Keeps one SysSettings object cached in static fields and rebuilds it on demand. Reinitialize
 * stores a file path and clears the cache, so the next GetSystemSettings call picks a file through
 * determineSysSettFile and loads it with CreateNewSystemSettings. A settings file that did not
 * exist is written out only when the chosen path is saveable.
 */
using System;

using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.Utility;

using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Common.SystemSettings
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class SysSettingsController
	{
		private static SysSettings m_sysSettObj = null;
		private static string m_systemsSetFile = null;
		private static bool m_adminMode = false;

		private SysSettingsController()
		{
			Trace.LogEnter("SysSettingsController", "SysSettingsController");
		}

		public static void Reinitialize(string systemsSetFile, bool adminMode)
		{
			Trace.LogEnter("SysSettingsController", "Reinitialize", "{0}, {1}", systemsSetFile, adminMode);
			m_systemsSetFile = systemsSetFile;
			m_sysSettObj = null;
			m_adminMode = adminMode;
		}

		public static SysSettings GetSystemSettings(bool throwExceptionIfNotExist)
		{

			// Once cached, the same object is returned until Reinitialize clears it.
			if (m_sysSettObj != null) return m_sysSettObj;

			DetermineSettFileRetVal settFile = determineSysSettFile();
			// With no file chosen, null is returned and nothing is cached, so the next call tries
			// again.
			if (settFile.SysSettFile == null || settFile.SysSettFile == "")
				return null;

			m_sysSettObj = CreateNewSystemSettings(settFile.SysSettFile, settFile.Saveable);
			return m_sysSettObj;
		}

		public static SysSettings CreateNewSystemSettings(string systemSettingsFilePath, bool saveable = true)

		{
			SysSettings sSET = new SysSettings();
			// Existence is checked before loading, so the save decision reflects the disk state
			// before this call.
			bool isNewFileCreated = !DirectoryHelper.CommonFastFileExists(systemSettingsFilePath,FileExistsCheckMethod.GetAttributes);

			Trace.Log($"{nameof(SysSettingsController)}.{nameof(GetSystemSettings)}: " +
			          systemSettingsFilePath + (isNewFileCreated ? " (new)" : ""));


			// One call per role, so default items are added for both Author and Transcriptionist.
			sSET.initFromFile(systemSettingsFilePath, enWorklistUserRoleEnum.Author);
			sSET.initFromFile(systemSettingsFilePath, enWorklistUserRoleEnum.Transcriptionist);
			// !!! Only when running in non-Admin mode
			if (isNewFileCreated & saveable)
				// otherwise the default setting file is being written 
				// i.e. the file in the Program Files.. folder.
			{
				try
				{
					sSET.saveToFile(systemSettingsFilePath);
				}
				catch (Exception e)
				{
					// A failed write is only logged; the loaded settings are still returned.
					Trace.LogError("Couldn't write system settings file to: " +
								   systemSettingsFilePath + "\n" + e.Message, null);
					// swallow
				}
			}
			return sSET;
		}


		private static DetermineSettFileRetVal determineSysSettFile()
		{
			DetermineSettFileRetVal settFile;
			settFile = new DetermineSettFileRetVal();

			if (m_systemsSetFile == null)
			{
				// Without an explicit path, an enterprise admin gets no file, and
				// GetSystemSettings then returns null.
				if (!AppType.I.IsEnterprise || !AppType.I.IsAdmin)
				{
					settFile.SysSettFile = GroupSettingsManager.I.SystemDefaultSettingsFile;
				}
			}
			else
			{
				settFile.SysSettFile = m_systemsSetFile;
				// A path set through Reinitialize is saveable, so a missing file there gets
				// created.
				settFile.Saveable = true;
			}

			return settFile;
		}
	}
}
