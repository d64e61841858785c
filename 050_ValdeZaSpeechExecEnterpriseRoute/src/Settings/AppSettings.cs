/*
 * Holds the router's directory and file paths and the path of the dictation property
 * configuration. Initialize runs once under a lock: it reads the configuration path from
 * application settings, creates the settings directory if needed, and checks that the directory is
 * writable by writing and deleting a probe file. On failure the flag stays false, so a later call
 * tries again, and the error is rethrown with an English and a localized message.
 */
using System;
using System.IO;
using System.Text;

using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.PropertyVariables;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Settings;


using ValdeZa.SpeechExec.Enterprise.Router.Common.Resources;
using ValdeZa.SpeechExec.Enterprise.Router.Resources;
using ValdeZa.SpeechExec.Enterprise.Router.Properties;

namespace ValdeZa.SpeechExec.Enterprise.Router.Settings
{
	internal sealed class AppSettings
	{
		private static AppSettings m_instance = null;
		private static object m_syncLock = new object();
		private bool m_initialized = false;

		/// <summary>
		/// The helper's path is joined by plain string concatenation, so it must end with a
		/// separator for "WorkflowManager\" to land inside it.
		/// </summary>
		internal static readonly string SettingsDirectory = ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.getLocalUserSpeechExecDirectory(true) + @"WorkflowManager\";
		internal static readonly string TemplateDirectory	= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Zentevik Speech\Enterprise Unified Installer\WFMServer\"); 
		internal static string StorageFileName = "tasks.storage";
		private string m_dictPropConfigXmlPath;
		/// <summary>
		/// Computed once when the instance is built, so later changes to StorageFileName do not
		/// change it.
		/// </summary>
		internal readonly string StorageFilePath = Path.Combine(SettingsDirectory, StorageFileName);

		private AppSettings()
		{
            Trace.LogEnter("AppSettings", "AppSettings");
		}

		internal void Initialize()
		{
            Trace.LogEnter("AppSettings", "Initialize");
			lock (m_syncLock)
			{
				if (!m_initialized)
				{
					ValdeZa.SpeechExec.Enterprise.Router.Properties.Settings.Default.MigrateOldUserSettingsIfNeeded();
					m_dictPropConfigXmlPath = ValdeZa.SpeechExec.Enterprise.Router.Properties.Settings.Default.DictPropConfigXmlPath;

					StreamWriter streamWriter = null;
					try
					{
						if (!Directory.Exists(SettingsDirectory))
							Directory.CreateDirectory(SettingsDirectory);

						string sDummyFilePath = SettingsDirectory + "dummy.txt";
						// File.Delete does not throw when the file is missing, so this only clears
						// a probe file left by an earlier attempt.
						File.Delete(sDummyFilePath);
						streamWriter = File.CreateText(sDummyFilePath);
						streamWriter.Write("test");
						streamWriter.Close();
						File.Delete(sDummyFilePath);

						m_initialized = true;
					}
					catch (Exception ex)
					{
						if(streamWriter != null)
						{
							try
							{
								streamWriter.Close();
							}
							catch(Exception)
							{
							}
						}
						m_initialized = false;
                        ValdeZa.SpeechExec.Trace.LogError(ex);
						// The first message is always in English and the second uses the session
						// language; both name the directory.
						throw new ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions.Runtime.InvalidOperationException(
							string.Format(ValdeZa.SpeechExec.Enterprise.Router.Resources.SessionResourceManager.I.GetString(RouterCommonStringIDs.ERROR_NO_PRIVILEGES_ACCESSING_THE_WORKFLOWMANAGER_DIRECTORY, "en"), SettingsDirectory),
							string.Format(ValdeZa.SpeechExec.Enterprise.Router.Resources.SessionResourceManager.I.GetString(RouterCommonStringIDs.ERROR_NO_PRIVILEGES_ACCESSING_THE_WORKFLOWMANAGER_DIRECTORY), SettingsDirectory), ex);
					}

				}
			}
		}

		internal static AppSettings I
		{
			get { return m_instance; }
		}

		internal bool Initialized
		{
			get { return m_initialized; }
		}

		internal string DictPropConfigXmlPath
		{
			get { return m_dictPropConfigXmlPath; }
			// Every assignment is saved to application settings at once.
			set
			{
				m_dictPropConfigXmlPath = value;
				ValdeZa.SpeechExec.Enterprise.Router.Properties.Settings.Default.DictPropConfigXmlPath = m_dictPropConfigXmlPath;
				ValdeZa.SpeechExec.Enterprise.Router.Properties.Settings.Default.Save();
			}
		}
	
		static AppSettings()
		{
			m_instance = new AppSettings();
		}

	}
}
