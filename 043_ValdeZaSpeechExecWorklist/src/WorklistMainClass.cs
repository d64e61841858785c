using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using ValdeZa.SpeechExec.Common.API;
using ValdeZa.SpeechExec.Common.Audio;
using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.Enterprise;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Worklist.Helpers.LotusNotesInterop;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Forms.Admin;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Worklist.Helpers.InitHelpers;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Worklist.Properties;
using ValdeZa.SpeechExec.UICommon.Windows;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.GroupSettings.Exceptions;
using ValdeZa.SpeechExec.Core.Exceptions;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Dictation;
using ValdeZa.SpeechExec.Dictation.Licensing;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Delivery.Mapi;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using SpExec.Core.UI.Wpf.Extensions;
using SpExec.Controls.Wpf.Toolbar.ViewModels;
using SpExec.Functionality.Main;
using System.Collections.Generic;
using SettingID = ValdeZa.SpeechExec.Common.IDs.SettingID;
using SpeechExec.Recognition.Common.Enums;
using SpeechExec.Recognition.SpeechMagic.Remote;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.AudioManager;
using ValdeZa.SpeechExec.AudioManager.Interfaces;


namespace ValdeZa.SpeechExec.Worklist
{
	/// <summary>
	///		WorklistMainClass
	/// </summary>
	public sealed class WorklistMainClass
	{
		#region Definitions (constants, types)

		// Class name is used at Trace logging.
		private const string CLASS_NAME = "WorklistMainClass";

		#endregion

		#region Class variables/Properties

		/// <summary>
		/// IsShuttingDown
		/// </summary>
		public static bool IsShuttingDown { get; set; }

		/// <summary>
		/// Set once in the static constructor. It is true only for the Win32NT platform at version
		/// 5.0, and when true initializeInstance skips enabling visual styles.
		/// </summary>
		private static bool m_bIsOSWin2000;

		/// <summary>
		/// The object every static method works through. Each call to initializeInstance or
		/// initializeInstanceEMA replaces it rather than reusing it, so it stays null until one of
		/// them has run.
		/// </summary>
		private static WorklistMainClass m_Instance;

		/// <summary>
		/// Returns the stored instance without creating one, so callers get null before
		/// initialization.
		/// </summary>
		internal static WorklistMainClass I
		{
			get
			{
				return m_Instance;
			}
		}

		/// <summary>
		/// Only initializeInstanceEMA sets this to true. Once it is set, initializeInstance takes
		/// the admin wizard branch and deinitializeInstance skips the whole worklist teardown.
		/// </summary>
		private static bool m_bAdminMode;

		/// <summary>
		/// Holds either an FrmWorkListMain or an FrmAdminWizard. The NormalMainForm and
		/// AdminMainForm properties cast it, and each yields null when the other kind is stored.
		/// </summary>
		private Form m_MainForm;

		/// <summary>
		/// Returns the main form.
		/// Do not store the returned reference because it might change during lifetime
		/// of the main form, e.g. if the important MainForm settings (author/typist, standard/advanced) are modified by admins 
		/// while the application is running.
		/// </summary>
		internal Form MainForm
		{
			get
			{
				return m_MainForm;
			}
		}

		/// <summary>
		/// Created on first demand by showSplashScreen and not cleared anywhere in this class.
		/// Until it exists, every progress and hide call on the splash does nothing.
		/// </summary>
		private SplashScreenManager m_splashScreenMan;

		/// <summary>
		/// Assigned by initializeInstanceEMA and by InternalMain. Only InternalMain parses the
		/// arguments into it; the EMA path stores a freshly constructed, unparsed object.
		/// </summary>
		internal static CommandLineParameters CommandLineInfo;

		/// <summary>
		/// Keeps the SingleInstance object, and with it the mutexes it holds, referenced for the
		/// whole run. InternalMain sets it to null after shutdown.
		/// </summary>
		private static SingleInstance m_singleInstance;

		/// <summary>
		/// Written through LoggedOffApplication. When InternalMain finds it true after teardown, it
		/// calls Application.Restart.
		/// </summary>
		private bool m_bLoggedOffApplication;

        /// <summary>
        /// Built by InitializeMainToolbarVM during the normal worklist start. It remains null on
        /// the admin and EMA paths, which never call that method.
        /// </summary>
        private MainToolbarVM _mainToolbarVM;

		private static bool entLicRequested;


		#endregion

		#region Properties

		/// <summary>
		/// NormalMainForm
		/// </summary>
		internal FrmWorkListMain NormalMainForm
		{
			// The as cast yields null while the admin wizard is the main form. InternalMain relies
			// on this null check before it applies the hidden-start rules.
			get
			{
				return m_MainForm as FrmWorkListMain;
			}
		}

		/// <summary>
		/// AdminMainForm
		/// </summary>
		internal FrmAdminWizard AdminMainForm
		{
			get
			{
				// Null on the worklist path. initializeInstance sets WizardType through it right
				// after createAdminMainForm.
				return m_MainForm as FrmAdminWizard;
			}
		}

		internal static WorklistAppType AppType
		{
			get
			{
				// Fixed to PRO. The thread name built in initializeInstance and the checks in
				// requestUpgradeDongleLicense always see this value.
				return WorklistAppType.PRO;
			}
		}

		/// <summary>
		/// IsOSWin2000
		/// </summary>
		internal static bool IsOSWin2000
		{
			get
			{
				return m_bIsOSWin2000;
			}
		}

		internal bool LoggedOffApplication
		{
            set
			{
                // Writes to the static instance rather than to this object, so the flag lands on
                // m_Instance whichever reference the setter is called through.
                m_Instance.m_bLoggedOffApplication = value;
			}
		}

        internal MainToolbarVM MainToolbarVM
        {
            get
            {
                // Null until InitializeMainToolbarVM has run during the worklist start.
                return _mainToolbarVM;
            }
        }

		#endregion

		#region Constructors

		static WorklistMainClass()
		{
			// The runtime runs this once, before the class is first used. For example, version 6.1
			// gives false, while 5.0 on the Win32NT platform gives true.
			Version osVersion = Environment.OSVersion.Version;
			m_bIsOSWin2000 = Environment.OSVersion.Platform == PlatformID.Win32NT && osVersion.Major == 5 && osVersion.Minor == 0;
		}

		#endregion

		#region Methods (public)

		/// <summary>
		///		WorkListMainClass
		/// </summary>
		internal void WorkListMainClass()
		{
			// Only writes a trace entry; it creates no state.
			Trace.LogEnter(CLASS_NAME, "WorkListMainClass");
		}

		#endregion

		#region Methods (internal)

		internal static bool initializeInstanceEMA(string supportedAudioFormatsFile)
		{
			// Prepares the process for the EMA host. It replaces the static instance, names the
			// thread if it has no name, registers the common app type and role, loads registry
			// settings as ENTERPRISE_MANAGER, applies the UI culture, and switches on admin mode.
			// It then loads the audio formats and registers the audio functionality. It returns
			// true or throws; an empty audio format set ends it with ExACMFormatEnumInvalParam.
			Trace.LogEnter(CLASS_NAME, "initializeInstanceEMA", "{0}", supportedAudioFormatsFile);

			m_Instance = new WorklistMainClass();

			// Thread.Name can be assigned only once, and a second assignment throws. An existing
			// name is therefore kept.
			if (Thread.CurrentThread.Name == null) {
				Thread.CurrentThread.Name = "EMA";
			}

			bool bLog = false;
			// Here both trailing flags are true. The worklist path passes false for both, and the
			// admin branch of initializeInstance passes false and then true.
			ValdeZa.SpeechExec.Common.SystemSettings.AppType.I.SetAppTypeAndRoleForCommon(AppType, RoleInfo.IsAuthor, true, true);

			// Registry settings must be loaded first, because the culture change below reads
			// UILanguage from CommonInstance.
			CommonRegistrySettings.initialize(bLog, AppType, RoleInfo.UserRole, true, ManagerAppType.ENTERPRISE_MANAGER);

			DirectoryHelper.migrateOldUserDirectories();

			CultureInfoManager.changeCulture(CommonRegistrySettings.CommonInstance.UILanguage);
			// The thread culture is applied here, so resource texts loaded on this thread
			// afterwards, such as the message box texts, use the chosen language.
			Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;

			// From here on, initializeInstance in this process takes the admin branch, and
			// deinitializeInstance leaves the worklist controllers alone.
			m_bAdminMode = true;

			CommandLineInfo = new CommandLineParameters();

			FormManager.initialize();

			// An exception from here is not caught in this method and reaches the caller before
			// the audio functionality is registered.
			loadAudioFormatsEMA(supportedAudioFormatsFile);

            // Inject a reference to a SmAudioFunctionality instance
            ObjectFactory.RegisterInstance<ISmAudioFunctionality>(new EMAdminWinApiFunctionality());

			return true;
		}

		private static void loadAudioFormatsEMA(string supportedAudioFormatsFile)
		{
			// Loads format definitions from the given file and then rebuilds the format
			// enumerations. A file that fails to load is only logged, and processing continues. It
			// throws only when the rebuilt enumeration holds no subformat at all.
			Trace.LogEnter(CLASS_NAME, "loadAudioFormatsEMA", "{0}", supportedAudioFormatsFile);

			// load specific formats

			try
			{
				SupportedAudioFormats.initialize(supportedAudioFormatsFile);
			}
			catch (Exception)
			{
				Trace.LogError("'" + supportedAudioFormatsFile + "' audio definition file is not found, using defaults.");
			}

			// update their enumerations
            Trace.Log("refreshAudioFormats started");
			AudioFormatHelper.refreshAudioFormats();
            Trace.Log("refreshAudioFormats finished");

			// With zero subformats no audio format can be used, so the method throws instead of
			// returning normally.
			if (AudioFormatHelper.NumOfAllSubformats == 0)
				throw new ExACMFormatEnumInvalParam();

		}
		internal static bool initializeAdminEMA(FrmAdminWizard frmWiz,
											string dictPropConfFile, string sysDefSettFile,
											string groupDefFilePath, int groupID, ReadOnlyRepositorySettings repositorySettings)
		{
			// Continues EMA setup. It loads system default settings when a path is given, creates
			// group settings for groupID, loads the dictation property configuration, initializes
			// the property-driven helpers, and finally attaches them to the wizard. It returns
			// false only when the property configuration is corrupt, after a message has been
			// shown. Group settings errors are logged and skipped, and other wrapper errors
			// propagate.
			Trace.LogEnter(CLASS_NAME, "initializeAdminEMA", "{0}, {1}", dictPropConfFile, sysDefSettFile);

			// A null or empty path leaves the current system settings as they are.
			if (!string.IsNullOrEmpty(sysDefSettFile))
			{
				SysSettingsController.Reinitialize(sysDefSettFile, true);
			}

			try
			{
				// A failure here is logged only, so the dictation property steps below still run
				// without group settings.
				GroupSettingsManager.CreateQuickInstanceForEM(groupDefFilePath, groupID, repositorySettings);
			}
			catch (Exception ex)
			{
				Trace.LogError(ex);
			}

			// False means the corrupt-file message was already shown, so the helpers below are not
			// initialized.
			if (!initDictContWrapperEMA(dictPropConfFile))
				return false;

		    // Reads the property names from the wrapper initialized just above, so it must come
		    // after initDictContWrapperEMA.
		    Recognition.TemplateManager.I.TemplatePropertyList = DictContWrapper.GetDictationPropertyNameList();

            Trace.Log("UserDefaultPropertiesHelper.initialize");
            // Passes false here, as initializeAdmin does, while the worklist path passes true
            // after its main form exists.
            UserDefaultPropertiesHelper.initialize(false);

            Trace.Log("RenameByDictPropsHelper.initialize");
            RenameByDictPropsHelper.initialize();

            Trace.Log("PlayRecUserLabelsHelper.initialize");
			PlayRecUserLabelsHelper.initialize();

			Trace.Log("ScanBarcodeToDictPropsHelper.initialize");
            ScanBarcodeToDictPropsHelper.initialize();

			Trace.Log("CreateFinishedSubfoldersByDictPropsConfigHelper.initialize");
			CreateFinishedSubfoldersByDictPropsConfigHelper.initialize();

			Trace.Log("AutoReusedDictPropsConfigHelper.initialize");
			AutoReusedDictPropsConfigHelper.initialize();

			RedemptionFactory.Initialize(false);

			// Runs after all helpers are initialized; a null wizard skips it and the method still
			// returns true.
			if (frmWiz != null)
				frmWiz.attachHelpers();

			return true;
		}

		private static bool initDictContWrapperEMA(string propCfgFilePath)
		{
			// Returns false after a message box when the configuration file lacks required tags;
			// any other exception propagates to the caller unchanged in type.
			Trace.LogEnter(CLASS_NAME, "initDictContWrapperEMA", "{0}", propCfgFilePath);

			try
			{
				DictContWrapper.initializeEMA(propCfgFilePath);
			}
			catch (ExInvalidPropertyConfig ex)
			{
				// Each missing tag goes on its own line of the message. For example, tags A and B
				// are joined as "A\nB".
				FormManager.MsgBox(String.Format(WLStrings.MESSAGE_ERROR_CORRUPT_DICT_PROP_CONFIG_FILE, ex.CorruptDictPropConfigFileSpec, String.Join("\n", ex.MissingTags)),
									WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (Exception ex)
			{
				throw ex;
			}

			return true;
		}

		/// <summary>
		///		WorklistMainClass.initializeInstance.
		///		Call this before anything other calls!
		/// </summary>
		public static WorklistInitializationType initializeInstance(bool bQuitAfterPreLoad, System.Windows.Window fakeSplash)
		{
            // Creates the static instance, loads registry settings, applies the UI culture and
            // sets up FormManager, then picks the startup branch. In admin mode it loads group
            // settings, the environment and audio formats, builds the wizard and finishes in
            // initializeAdmin. Otherwise initializeWLInstance does the work, and only that branch
            // uses bQuitAfterPreLoad and fakeSplash. A group settings failure in admin mode
            // returns Failure after one message.
            Trace.LogEnter(CLASS_NAME, "initializeInstance");

			new RTFControlPreInitializeHelper().PreInitializeRTFControl();

			m_Instance = new WorklistMainClass();

			// Many functions depend on this old "name" -> cannot rename :(
			// It indicates thread that do work on behalf of user (vs. DPM thread)
			if (Thread.CurrentThread.Name == null) {
				// The name joins the app type and the role with an underscore. For example, PRO
				// with the Author role gives "PRO_Author".
				Thread.CurrentThread.Name = WorklistMainClass.AppType.ToString() + "_" + RoleInfo.UserRole.ToString();
			}

			// Both flags stay false. Registry settings therefore load without logging, and a group
			// settings failure below takes the plain message box branch rather than the detailed
			// box.
			bool bLog = false;
			bool confServermanagerExceptionOccured = false;

			CommonRegistrySettings.initialize(bLog, AppType, RoleInfo.UserRole, confServermanagerExceptionOccured, ManagerAppType.NONE);
            Trace.Log("CommonRegistrySettings.initialize");

			CultureInfoManager.changeCulture(CommonRegistrySettings.CommonInstance.UILanguage);
			Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
            Trace.Log("CurrentUICulture set to:" + Thread.CurrentThread.CurrentUICulture.Name);

			// Visual styles are enabled on every platform except Win32NT version 5.0.
			if (!IsOSWin2000)
			{
                Trace.Log("EnableVisualStyles");
				Application.EnableVisualStyles();

				// Let the OS draw the controls before continuing to process further.
				Application.DoEvents();
			}

			// Must come before the admin branch, because its error handling reports through
			// FormManager.MsgBoxError.
			FormManager.initialize();

			// True only when initializeInstanceEMA ran earlier in this process; a plain start
			// always goes to the else branch.
			if (m_bAdminMode)
			{
				ValdeZa.SpeechExec.Common.SystemSettings.AppType.I.SetAppTypeAndRoleForCommon(AppType, RoleInfo.IsAuthor, confServermanagerExceptionOccured, true);

				try
				{
					GroupSettingsManager.Initialize();
				}
				catch (Exception ex)
				{
					// A localized exception shows its localized text. Any other exception shows
					// its full ToString text. Both cases end with Failure.
					var se = ex as SpeechExecLocalizedException;
					if (se != null)
					{
						Trace.LogError(se.Message);
						if (confServermanagerExceptionOccured)
						{
							FrmDetailedMessageBox msgBox = new FrmDetailedMessageBox(WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
								string.Format(CommonStrings.MESSAGE_ERROR_INVALID_ROOT_FOLDER_PATH,
								CommonRegistrySettings.CommonInstance.SEERoot), se.LocalizedMessage);
							msgBox.Icon = AppSpecificResources.AppIcon;
							msgBox.ShowDialog();
						}
						else
						{
							FormManager.MsgBoxError(se.LocalizedMessage);
						}
					}
					else
					{
						Trace.LogError(ex.Message);
						FormManager.MsgBoxError(ex.ToString());
					}

					return WorklistInitializationType.Failure;
				}

				// The paths come from the group settings loaded just above, so this call must
				// follow GroupSettingsManager.Initialize. The user name is the Windows account
				// name, and the last argument is empty.
				SpeechExecEnvironment.initialize(GroupSettingsManager.I.SystemDefaultSettingsFile,
											GroupSettingsManager.I.DictPropConfigFile,
											GroupSettingsManager.I.SupportedAudioFormatsFile,
											GroupSettingsManager.I.CentralUserConfigDirectoryPath,
											Environment.UserName, "");


				// load common supported audio formats
				loadAudioFormats();

				Trace.Log("LocalPreferencesManager.create");
				// Created after the audio formats are loaded and before the wizard form is built.
				LocalPreferencesManager.create();


				Trace.Log("createAdminMainForm");
				m_Instance.createAdminMainForm();

                Trace.Log("set WizardType");
				// A true UserAdmin flag on the parsed command line selects SINGLE_USER_ADMIN;
				// otherwise the wizard runs as SYSTEM_ADMIN.
				m_Instance.AdminMainForm.WizardType = CommandLineInfo.UserAdmin ? SettingsWorkingStyleEnum.SINGLE_USER_ADMIN : SettingsWorkingStyleEnum.SYSTEM_ADMIN;
                Trace.Log("set WizardType done");
				Trace.Log("initializeAdmin");
				return initializeAdmin();
			}
			else
			{
    			Trace.Log("start initializeWLInstance");
	            // Returns the worklist result unchanged, so InternalMain's switch decides what
	            // happens next.
	            WorklistInitializationType result = initializeWLInstance(bQuitAfterPreLoad, fakeSplash);
                Trace.Log("finished initializeWLInstance");
                return result;
			}
		}

		private static void loadAudioFormats()
		{
			// Does the same steps as loadAudioFormatsEMA but reads the file path from
			// SpeechExecEnvironment, so SpeechExecEnvironment.initialize must already have run. A
			// load failure is written as a plain log line, not as an error.
			Trace.LogEnter(CLASS_NAME, "loadAudioFormats");

			// load common formats first
			try
			{
			    Trace.Log("SupportedAudioFormats.initialize");
                SupportedAudioFormats.initialize(SpeechExecEnvironment.I.SupportedAudioFormatsFilePath);
			}
			catch (Exception)
			{
				Trace.Log(SpeechExecEnvironment.I.SupportedAudioFormatsFilePath + " audio definition file is not found, using defaults.");
			}

			// update their enumerations
            Trace.Log("refreshAudioFormats started");
			AudioFormatHelper.refreshAudioFormats();
            Trace.Log("refreshAudioFormats finished");

			// Zero subformats after the refresh stops startup with ExACMFormatEnumInvalParam; the
			// callers do not catch it.
			if (AudioFormatHelper.NumOfAllSubformats == 0)
				throw new ExACMFormatEnumInvalParam();

		}


		/// <summary>
		///     WorklistMainClass.FreeLicenses
		/// </summary>
		internal static void FreeLicenses()
		{
			// Only writes a trace entry, although deinitializeWLInstance still calls it at its
			// fixed place in the teardown order.
			Trace.LogEnter(CLASS_NAME, "FreeLicenses");
		}

		/// <summary>
		///		WorklistMainClass.deinitializeInstance
		/// </summary>
		internal static void deinitializeInstance()
		{
			// Tears down only the worklist state; in admin mode nothing is released here.
			// Exceptions escaping deinitializeWLInstance are logged and swallowed, so callers in
			// finally blocks keep going.
			Trace.LogEnter(CLASS_NAME, "deinitializeInstance");

			try
			{
				if (!m_bAdminMode)
				{
					deinitializeWLInstance();
				}
			}
			catch (Exception ex)
			{
				Trace.LogError(ex);
			}

		}

		internal static void deinitializeWLInstance()
		{
            // Undoes the worklist startup. Almost every step sits in its own try block that logs
            // the error and continues, so one failing controller does not stop the later ones. The
            // dictation cache is saved first, while the wrapper is still alive, and group settings
            // and the environment are released near the end. The help process is then ended, and a
            // pending software update is installed when SWUpdateHelper was initialized.
            Trace.LogEnter(CLASS_NAME, "deinitializeWLInstance");

			// deinit speech recognition, if user is author
			if (RoleInfo.IsAuthor && UserSettController.I != null && UserSettController.I.RecognizerTypeAtStartup == RecognizerType.SpeechMagic)
			{
				// Only authors whose startup recognizer was RecognizerType.SpeechMagic had the
				// synchronizator started, and the same condition stops it. The null check on
				// UserSettController.I covers a shutdown that happens before user settings were
				// loaded.
				UserSynchronizator.I.Deinitialize();
			}

			try
			{
				// Saved here, long before DictContWrapper.deinitialize further down releases the
				// wrapper.
				DictContWrapper.saveDictationCache();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}

			FreeLicenses();

			try
			{
				// The null-conditional call covers a startup that failed before FolderDSManager
				// was created.
				FolderDSManager.I?.unregisterDirControllerEvents();
				Trace.LogDebug("deinitializeWLInstance: FolderDSManager.I.unregisterDirControllerEvents();");
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}
			try
			{
				DPMController.deinitialize();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}

			try
			{
				// Mirrors the initialization after DPMController in initializeWLInstance and is
				// stopped in the same order.
				SpeechAirController.Deinitialize();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}

			try
			{
				PlayRecController.deinitialize();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}

			try
			{
				StorePropertyController.I.ClearSavedProperties();

			}
			catch (Exception ex)
			{
				Trace.LogError(ex);
			}
			try
			{
				Helpers.PlayStopToggleHelper.deleteTempFiles();
			}
			catch(Exception ex)
			{
				Trace.LogError(ex);
			}

			try
			{
				// The recognition controller is released after the play and record controller and
				// the temporary files above.
				SRController.deinitialize();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}

			try
			{
				DeliveryController.deinitialize();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}

			try
			{
				SpeechMike2ConfigHelper.deinitialize();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}

			try
			{
				TypistTrayManager.deinitialize();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}
			try
			{
				FolderTreeController.detach();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}
			try
			{
				FolderDSManager.deinitialize();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}
			try
			{
				MainGridController.deinitialize();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}

			try
			{
				UserDefaultPropertiesHelper.deinitialize();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}

			try
			{
				RenameByDictPropsHelper.deinitialize();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}

            try
            {
                CreateSubfolderByDictPropsHelper.deinitialize();
            }
            catch (Exception exc)
            {
                Trace.LogError(exc);
            }

			try
			{
				// User settings are released after the helpers above and before the toolbar
				// controller is reset and detached.
				UserSettController.deinitialize();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}
			try
			{
				MainToolbarController.reset();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}
			try
			{
				MainToolbarController.detach();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}

			try
			{
				// The wrapper whose cache was saved at the top of this method is released only
				// now.
				DictContWrapper.deinitialize();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}

			try
			{
				FormManager.deinitialize();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}
			try
			{
				LanguageSettingsHelper.Deinitialize();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}
			try
			{
				// Group settings and the environment go after FormManager and the language
				// settings, mirroring their early place in startup.
				GroupSettingsManager.Deinitialize();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}
			try
			{
				SpeechExecEnvironment.deinitialize();
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}
			try
			{
				// Errors while ending the help process are ignored without logging.
				Forms.Help.I.KillHelpProcessIfExists();
			}
			catch (Exception)
			{
			}

			if (SWUpdateHelper.I != null) // do it only if the helper has been initialized
			{
				// Runs as the last step, after every controller and setting has been released.
				SWUpdateHelper.I.installSpeechExecAppUpdate();
			}
		}


		/// <summary>
		///		WorklistMainClass.initializeAdmin
		/// </summary>
		internal static WorklistInitializationType initializeAdmin()
		{
            // Finishes the admin branch. It initializes the dictation property wrapper, then each
            // property-driven helper, and attaches them to the wizard. It returns Failure only
            // when initDictContWrapper failed, and that method has already told the user;
            // otherwise it returns Success. The cast assumes MainForm holds the wizard that
            // initializeInstance created just before calling this.
            Trace.LogEnter(CLASS_NAME, "initializeAdmin");

			if (!initDictContWrapper())
			{
				return WorklistInitializationType.Failure;
			}

            Trace.Log("UserDefaultPropertiesHelper.initialize");
            UserDefaultPropertiesHelper.initialize(false);

            Trace.Log("RenameByDictPropsHelper.initialize");
            RenameByDictPropsHelper.initialize();

            Trace.Log("CreateSubfolderByDictPropsHelper.initialize");
            CreateSubfolderByDictPropsHelper.initialize();

            Trace.Log("PlayRecUserLabelsHelper.initialize");
			PlayRecUserLabelsHelper.initialize();

			Trace.Log("ScanBarcodeToDictPropsHelper.initialize");
            ScanBarcodeToDictPropsHelper.initialize();

			Trace.Log("CreateFinishedSubfoldersByDictPropsConfigHelper.initialize");
			CreateFinishedSubfoldersByDictPropsConfigHelper.initialize();

			Trace.Log("AutoReusedDictPropsConfigHelper.initialize");
			AutoReusedDictPropsConfigHelper.initialize();

			((m_Instance.MainForm as FrmAdminWizard)).attachHelpers();

			return WorklistInitializationType.Success;
		}


		/// <summary>
		///		WorklistMainClass.initDictContWrapper
		/// </summary>
		public static bool initDictContWrapper()
		{

			// Unlike the EMA variant, this turns every failure into false after a message. A
			// corrupt configuration lists its missing tags, and any other exception goes through
			// ErrorHelper. Both callers treat false as a startup Failure.
			Trace.LogEnter(CLASS_NAME, "initDictContWrapper");

			try
			{
                Trace.Log("DictContWrapper.initialize");
                DictContWrapper.initialize();
            }
			catch (ExInvalidPropertyConfig ex)
			{
				FormManager.MsgBox(String.Format(WLStrings.MESSAGE_ERROR_CORRUPT_DICT_PROP_CONFIG_FILE, ex.CorruptDictPropConfigFileSpec, String.Join("\n", ex.MissingTags)), 
					WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (Exception ex)
			{
				ErrorHelper.ShowErrorMessage(ex);
				return false;
			}

			return true;
		}

		private static void showEnterpriseLicenseRemainingDays(int numOfRemainingDays)
		{
            // Shows the message when the start is visible, meaning neither the hidden flag nor the
            // hidden-startup setting is set. It also shows it when the new-user wizard or
            // automatic new dictation is enabled, even on a hidden start.
            Trace.LogEnter(CLASS_NAME, "showEnterpriseLicenseRemainingDays", "{0}", numOfRemainingDays);

			if ((!CommandLineInfo.Hidden && (!UserSettController.QuickAccess.WL_StartupHiddenMode)) ||
				(UserSettController.QuickAccess.WL_StartupNewUserWizard || UserSettController.QuickAccess.WL_StartupAutomaticallyCreateNewDictation))
			{
				FormManager.MsgBox(String.Format(WLStrings.MESSAGE_ENTERPRISE_LICENSE_X_REMAINING_DAYS, numOfRemainingDays), WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
									MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}


		private static bool requestUpgradeDongleLicense()
		{
            // Asks for the upgrade license only for PRO authors; every other combination returns
            // false without asking.
            Trace.LogEnter(CLASS_NAME, "requestUpgradeDongleLicense");

			if (AppType == WorklistAppType.PRO && RoleInfo.IsAuthor)
			{
				Trace.Log("Trying to retrieve an 'Upgrade-dongle license'");

				return PlayRecController.I.Dictation.Licensing.RequestLicenseEx(LicenseSubType.DictateUpgradeProDongle);
			}

			return false;
		}


		private static void ShowEnterpriseLicenseWarningMessage(string message)
		{
            // Shows the given text with the role-specific title in an information box.
            Trace.LogEnter(CLASS_NAME, "ShowEnterpriseLicenseWarningMessage", "{0}", message);

			FormManager.MsgBox(message, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
								MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private static void requestLicense()
		{
            // The value of EnterpriseLicensing is discarded, so only what the getter itself does
            // matters. An exception from the getter reaches initializeWLInstance, which returns
            // Failure without a further message.
            Trace.LogEnter(CLASS_NAME, "requestLicense");

			// First: request license.

			_ = PlayRecController.I.Dictation.EnterpriseLicensing;

			m_Instance.setSplashScreenProgress(WLStrings.SPLASH_REQUESTING_LICENSE, 40);
		}


		/// <summary>
		///		WorklistMainClass.initializeWLInstance
		/// </summary>
		internal static WorklistInitializationType initializeWLInstance(bool bQuitAfterPreLoad, System.Windows.Window fakeSplash)
		{
            // Runs the worklist startup in stages and advances the splash progress up to 100. The
            // order is: config server download, group settings, system default settings, the
            // property check, environment and languages, user settings, licensing, audio formats,
            // controllers, and the dictation wrapper. It then builds the main form and wires the
            // toolbar and folder trees. EarlyFailure comes only from the config server step. Other
            // handled errors, or a preload stop, return Failure, and DPM or SpeechAir errors are
            // rethrown to InternalMain.
            Trace.LogEnter(CLASS_NAME, "initializeWLInstance");

			bool bExceptionOccured = false; // During initialization of Conf. Server manager

			// init with the real AppType
			ValdeZa.SpeechExec.Common.SystemSettings.AppType.I.SetAppTypeAndRoleForCommon(AppType, RoleInfo.IsAuthor, bExceptionOccured, false);

			var configServerManager = new ConfigServerManager();
			try
			{
				// When no config server URL is registered, the download is skipped entirely and
				// startup continues directly with group settings.
				if (configServerManager.ConfigServerURLExistsInRegistry())
				{
					// In preload mode nothing is shown. Otherwise the real splash appears and the
					// fake one is closed and dropped.
					if (!bQuitAfterPreLoad)
					{
						m_Instance.showSplashScreen();
						m_Instance.setSplashScreenProgress(WLStrings.SPLASH_CONNECTING_TO_CONFIG_SERVER, 0);
						if (fakeSplash != null)
						{
							WindowExtensions.HideAndClose(fakeSplash);
							fakeSplash = null;
						}
					}

					configServerManager.DownloadSEERoot();
				}
			}
			catch (Exception ex)
			{
				// In preload mode the error is swallowed, and only the EarlyFailure result reports
				// it.
				if (!bQuitAfterPreLoad)
				{
					Trace.LogError(ex.Message);
					m_Instance.showSplashScreen();

					string seeConfigServerUrl = CommonRegistrySettings.CommonInstance.SEEConfigServerURL;
					if (ex is InvalidSEEConfigServerUrlException) // And no SEERoot path in registry!
					{
						FormManager.MsgBoxError(string.Format(CommonStrings.MESSAGE_ERROR_SEE_CONFIG_SERVER_URL_INVALID, seeConfigServerUrl));
					}
					else if (ex is InvalidSEEConfigServerVersionException) // And no SEERoot path in registry!
					{
						FormManager.MsgBoxError(CommonStrings.MESSAGE_ERROR_SEE_CONFIG_SERVER_VERSION_INVALID);
					}
					else if (ex is SEEConfigServerConnectionException) // And no SEERoot path in registry!
					{
						// The message text receives the title, the configured URL and the
						// exception's Reason as its three format arguments.
						FormManager.MsgBox(string.Format(CommonStrings.MESSAGE_ERROR_SEE_CONFIG_SERVER_CONNECTION_ERROR,
							WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, seeConfigServerUrl, ((SEEConfigServerConnectionException)ex).Reason),
							WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC + " " + WLStrings.TEXT_CONNECTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						FormManager.MsgBoxError(ex.Message);
					}

					m_Instance.hideSplashScreen();
				}

				return WorklistInitializationType.EarlyFailure;
			}

			// The finally block below removes the temporary SEERoot copy whenever the config
			// service is in use, whether this block returns, throws or completes.
			try
			{
				try
				{
					GroupSettingsManager.Initialize();
				}
				catch (Exception ex)
				{
					// Every failure here ends with Failure. The message depends on whether the
					// SEERoot directory is used and on the exception type, and nothing at all is
					// shown in preload mode.
					if (!bQuitAfterPreLoad)
					{
						var se = ex as SpeechExecLocalizedException;
						if (se != null)
						{
							Trace.LogError(se.Message);

							m_Instance.showSplashScreen();

							if (GroupSettingsManager.UseSEERootDirectory)
							{
								// These two exceptions show their own localized text. Any other
								// localized error gets the detailed box, which states either the
								// config-service sync problem or the configured SEERoot path.
								if (ex is SEERootRegistryValueNotFoundException || ex is UserNotAuthorizedToStartApplication)
								{
									FormManager.MsgBoxError(se.LocalizedMessage);
								}
								else
								{
									var errMsg = (GroupSettingsManager.UseConfigService)
										? CommonStrings.MESSAGE_ERROR_WHEN_SYNC_FROM_TEMP_SEEROOT_PATH
										: string.Format(CommonStrings.MESSAGE_ERROR_INVALID_ROOT_FOLDER_PATH,
								CommonRegistrySettings.CommonInstance.SEERoot);
									FrmDetailedMessageBox msgBox = new FrmDetailedMessageBox(WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, errMsg, se.LocalizedMessage);
									msgBox.Icon = AppSpecificResources.AppIcon;
									msgBox.ShowInTaskbar = true;
									m_Instance.hideSplashScreen();
									msgBox.ShowDialog();
								}
							}
							else
							{
								FormManager.MsgBoxError(se.LocalizedMessage);
							}

							m_Instance.hideSplashScreen();
						}
						else
						{
							Trace.LogError(ex.Message);
							m_Instance.showSplashScreen();
							FormManager.MsgBoxError(ex.ToString());
							m_Instance.hideSplashScreen();
						}
					}

					return WorklistInitializationType.Failure;
				}

				// userDomain is set from Environment.UserName below. It selects the system default
				// settings, feeds the environment, and names the user settings file; userName
				// stays empty.
				string userDomain = "";
				var userName = "";

				// Moved the next code from the internal initializeWLInstance function so that we do not show the setting wizard when user right click and select Management console

				userDomain = Environment.UserName;

				// Check if System Default settings file was actually fetched i.e. serverAddress path valid
				// Then check Again if System Default settings file does not exist
				// If not available -> Show the Settings Wizard to get the settings downloaded from serverAddress
				//If not able to show settings wizard-> Show Error Message
				if (!GroupSettingsManager.I.SystemDefaultSettingsFileAcquired)
				{
					try
					{
						// The role follows the common AppType's author flag: authors fetch the
						// Author file, and everyone else fetches the Transcriptionist one.
						GroupSettingsManager.I.GetSystemDefaultSettingsFile(userDomain, ValdeZa.SpeechExec.Common.SystemSettings.AppType.I.IsAuthor ?
							enWorklistUserRoleEnum.Author : enWorklistUserRoleEnum.Transcriptionist);
					}
					catch (Exception ex)
					{
						if (!bQuitAfterPreLoad)
						{
							var se = ex as SpeechExecLocalizedException;
							if (se != null)
							{
								Trace.LogError(se.Message);
								m_Instance.showSplashScreen();

								if (GroupSettingsManager.UseSEERootDirectory && !(ex is UserNotAuthorizedToStartApplication))
								{
									var errMsg = (GroupSettingsManager.UseConfigService) ? CommonStrings.MESSAGE_ERROR_WHEN_SYNC_FROM_TEMP_SEEROOT_PATH
										: string.Format(CommonStrings.MESSAGE_ERROR_INVALID_ROOT_FOLDER_PATH,
										CommonRegistrySettings.CommonInstance.SEERoot);
									FrmDetailedMessageBox msgBox = new FrmDetailedMessageBox(WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, errMsg, se.LocalizedMessage);
									msgBox.Icon = AppSpecificResources.AppIcon;
									msgBox.ShowDialog();
								}
								else
								{
									FormManager.MsgBoxError(se.LocalizedMessage);
								}

								m_Instance.hideSplashScreen();
							}
							else
							{
								Trace.LogError(ex.Message);
								m_Instance.showSplashScreen();
								FormManager.MsgBoxError(ex.ToString());
								m_Instance.hideSplashScreen();
							}
						}
						return WorklistInitializationType.Failure;
					}
				}

				// Runs before the environment is set up, so a configuration that lacks newly
				// required dictation properties stops startup before anything reads it.
				if (!CheckForMissingDictationProperties())
				{
					return WorklistInitializationType.Failure;
				}

                // Passes false here, while the EMA path passes true with its own file.
                SysSettingsController.Reinitialize(GroupSettingsManager.I.SystemDefaultSettingsFile, false);

				// All paths are read from GroupSettingsManager, so the system default settings
				// must have been acquired above first.
				SpeechExecEnvironment.initialize(
					GroupSettingsManager.I.SystemDefaultSettingsFile,
					GroupSettingsManager.I.DictPropConfigFile,
					GroupSettingsManager.I.SupportedAudioFormatsFile,
					GroupSettingsManager.I.CentralUserConfigDirectoryPath,
					userDomain, userName);

				// Must come before the preload exit and before the culture lookup below, which
				// calls GetLanguageInformation.
				LanguageSettingsHelper.Initialize();

				// SHOWING SPLASH SCREEN AND SANDING TAKE A LOT OF TIME.
				// STOP HERE IF PRELOADING OF AUDIO BE.

				if (bQuitAfterPreLoad)
				{
					// The preload stop reports Failure. InternalMain then deinitializes, which
					// releases the settings and environment loaded so far.
					return WorklistInitializationType.Failure;
				}

				try
				{
					// load user settings
				    Trace.Log("UserSettController.initialize");
                    // The settings file sits in the user root folder and is named after the user.
                    // For example, user u1 gives u1 followed by SETTINGS_FILE_EXTENSION.
                    UserSettController.initialize(DirectoryHelper.USER_ROOT_FOLDER, userDomain + StringConstants.SETTINGS_FILE_EXTENSION, RoleInfo.UserRole);
				}
				catch (OperationCanceledException)
				{
					// user clicked 'Cancel' - we're done: shut down
					return WorklistInitializationType.Failure;
				}

				// ProcessRenderMode applies to the whole process, so the setting affects every WPF
				// window created afterwards.
				if (UserSettController.QuickAccess.WL_UseSoftwareRendererForWPF)
				{
					// This is needed to avoid painting issues in RTB on certain PC
					System.Windows.Media.RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
				}

				// The static marker records the user setting for other code. A kill is attempted
				// only when a running process exists and DragonKillManager reports that it can be
				// ended.
				DragonInitializeMarker.KillDragonBeforeInit = UserSettController.QuickAccess.SR_DragonAllowToShutDown;
				if (DragonInitializeMarker.KillDragonBeforeInit)
				{
					var dragonKillMan = new DragonKillManager();
					if (dragonKillMan.DragonProcessRunning && dragonKillMan.CanKillDragonProcess)
					{
						dragonKillMan.KillRunningDragonProcesses();
					}
				}

                string currentLanguageName = "";

				try
				{
					// The culture switches only when a folder named after the language exists
					// under the installation path. The path is passed through addMissingBackslash
					// and the language name is appended directly. On any error the culture set
					// earlier from the registry stays in effect.
					currentLanguageName = LanguageSettingsHelper.GetLanguageInformation((SupportedLanguageEnum)UserSettController.QuickAccess.WL_LanguageSettings).Name;
					if (DirectoryHelper.directoryExists(DirectoryHelper.addMissingBackslash(CommonRegistrySettings.CommonInstance.InstallationPath) + currentLanguageName))
					{
                        CultureInfoManager.changeCulture(currentLanguageName);
						Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
                        Trace.Log("CurrentUICulture set to:" + Thread.CurrentThread.CurrentUICulture.Name);
					}
				}
				catch (Exception ex)
				{
					Trace.LogError("Could not change culture to " + currentLanguageName + "! Exception: " +
						((ex != null) ? ex.ToString() : null));
				}

				// Skipped on a hidden start from the command line or from the user setting. Later
				// progress calls then do nothing, unless the config server step already created a
				// splash.
				if ((!CommandLineInfo.Hidden) && (!UserSettController.QuickAccess.WL_StartupHiddenMode))
				{
					Trace.Log("Show splashscreen");
					m_Instance.showSplashScreen(bQuitAfterPreLoad);
				}

				// If the config server step already closed the fake splash, the parameter is null
				// here and this block is skipped.
				if (fakeSplash != null)
				{
					WindowExtensions.HideAndClose(fakeSplash);
					fakeSplash = null;
				}

				m_Instance.setSplashScreenProgress(WLStrings.SPLASH_LOAD_USER_SETTINGS, 10);
				UserSettController.I.updateAutoStartSettingsInRegistry();
				// May block for several seconds while still pumping messages; see
				// delayStartupIfNecessary.
				delayStartupIfNecessary(CommandLineInfo);

                // Licensing is set up before requestLicense reads EnterpriseLicensing.
                PlayRecController.initializeLicensing();

                try
				{
					// Any licensing exception ends startup with Failure, and no message is shown
					// from this method.
					requestLicense();
				}
				catch (Exception)
				{
					return WorklistInitializationType.Failure;
				}

				// load common supported audio formats

				m_Instance.setSplashScreenProgress(WLStrings.SPLASH_LOAD_AUDIO_FORMATS, 50);
				// Audio formats are loaded before PlayRecController.initialize. Right after,
				// delivery temp subfolders older than two days (TimeSpan 2,0,0,0 is 48 hours) are
				// deleted for the current role.
				loadAudioFormats();

				// delete delivery sub-directories older than threshold
				DirectoryHelper.deleteTempDeliverySubDirs(ValdeZa.SpeechExec.Common.SystemSettings.AppType.I.IsAuthor ?
					enWorklistUserRoleEnum.Author : enWorklistUserRoleEnum.Transcriptionist, new TimeSpan(2, 0, 0, 0));

				Trace.Log("PlayRecController.initialize");

				m_Instance.setSplashScreenProgress(WLStrings.SPLASH_INIT_AUDIO_COMPONENTS, 60);

				// Audio components start here. The common hotkeys and local preferences are set up
				// right after.
				PlayRecController.initialize();

				HotkeyController.I.InitializeCommonSpMikeRelatedHotkeys();

				Trace.Log("LocalPreferencesManager.create");
				LocalPreferencesManager.create();


				Trace.Log("DPMController.initialize");

				try
				{
					// The error is shown here and then rethrown. It leaves through the finally
					// below and reaches InternalMain's catch, which deinitializes.
					DPMController.initialize();
				}
				catch (Exception dpmEx)
				{
					ErrorHelper.ShowErrorMessage(dpmEx);
					throw;
				}

				Trace.Log("SpeechAirController.initialize");

				try
				{
					// Handled like the DPM step: the error is shown, then rethrown to
					// InternalMain.
					SpeechAirController.Initialize();
				}
				catch (Exception dpmEx)
				{
					ErrorHelper.ShowErrorMessage(dpmEx);
					throw;
				}

                SWUpdateHelper.initialize();
                // The toolbar view model is built before FunctionalityController is initialized.
                // Its bindings only call executeFunctionality when an item is used.
                InitializeMainToolbarVM();

                Trace.Log("FunctionalityController.initialize");
                FunctionalityController.initialize();

				// The wrapper is initialized after the controllers. Dictation caching starts only
				// when initialization succeeded.
				if (!initDictContWrapper())
				{
					return WorklistInitializationType.Failure;
				}

				DictContWrapper.initDictationCaching();
			}
			finally
			{
				// The temporary copy is removed even when startup failed or threw above.
				if (GroupSettingsManager.UseConfigService)
				{
					configServerManager.CleanupTempSEERoot();
				}
			}

		    Trace.Log("createNormalMainForm");
			m_Instance.setSplashScreenProgress(WLStrings.SPLASH_INIT_APP_WINDOW, 80);
			// The form must exist before anything attaches to its toolbar, folder trees or hidden
			// window.
			m_Instance.createNormalMainForm();

			// Store main form in FormManager
			FormManager.I.WLMain = m_Instance.NormalMainForm;

			Trace.Log("UserDefaultPropertiesHelper.initialize");
			// Passes true here, whereas both admin paths pass false.
			UserDefaultPropertiesHelper.initialize(true);

			Trace.Log("RenameByDictPropsHelper.initialize");
			RenameByDictPropsHelper.initialize();

			Trace.Log("CreateSubfolderByDictPropsHelper.initialize");
			CreateSubfolderByDictPropsHelper.initialize();

			Trace.Log("PlayRecUserLabelsHelper.initialize");
			PlayRecUserLabelsHelper.initialize();

			Trace.Log("CreateFinishedSubfoldersByDictPropsConfigHelper.initialize");
			CreateFinishedSubfoldersByDictPropsConfigHelper.initialize();

			Trace.Log("AutoReusedDictPropsConfigHelper.initialize");
			AutoReusedDictPropsConfigHelper.initialize();

			Trace.Log("ScanBarcodeToDictPropsHelper.initialize");
			ScanBarcodeToDictPropsHelper.initialize();

			Trace.Log("MainToolbarController.attach");
			// The toolbar is attached to the controller before MainToolbarInitHelper fills it.
			MainToolbarController.attach(m_Instance.NormalMainForm.ToolbarMan);

			Trace.Log("MainToolbarInitHelper.initMainToolbarMan");
			MainToolbarInitHelper.initMainToolbarMan(m_Instance.NormalMainForm.ToolbarMan);

			Trace.Log("FolderDSManager.initialize");
			m_Instance.setSplashScreenProgress(WLStrings.SPLASH_LOAD_FOLDER_INFO, 90);

			FolderDSManager.initialize();

			Trace.Log("FolderTreeController.attach");
			FolderTreeController.attach(m_Instance.NormalMainForm.FolderTree, m_Instance.NormalMainForm.DeviceFolderTree);
			Trace.Log("FolderTreeController.loadUserFolders");
			FolderTreeController.loadUserFolders();

			Trace.Log("FolderDSManager.setPollingConfiguration BEGIN");
			FolderDSManager.I.setPollingConfiguration();
			Trace.Log("FolderDSManager.setPollingConfiguration end");

			// Only transcriptionists get the tray manager.
			if (RoleInfo.UserRole == enWorklistUserRoleEnum.Transcriptionist)
			{
				Trace.Log("TypistTrayManager.initialize BEGIN");
				TypistTrayManager.initialize();
				Trace.Log("TypistTrayManager.initialize end");
			}

			Trace.Log("register functionalities");
			// Functionalities are registered by app type and then by role. The enabled-state
			// events fire once afterwards, so listeners receive the initial states.
			FunctionalityController.registerAppDependentFunctionalities(AppType);
			FunctionalityController.registerRoleDependentFunctionalities(AppType, RoleInfo.UserRole);
			FunctionalityController.fireEnabledStateChangedEvents();

			Trace.Log("DeliveryController.initialize");
			DeliveryController.initialize();
			Trace.Log("SpeechMike2ConfigHelper.initialize");
		    // A failure is logged twice, and startup continues without this helper.
		    try
		    {
		        SpeechMike2ConfigHelper.initialize();
		    }
		    catch (Exception exc)
		    {
		        Trace.LogError("Error initializing SpeechMike2ConfigHelper!");
		        Trace.LogError(exc);
		    }

		    Trace.Log("loadSavedFilter");
			// The saved filter, the preselected folder and the expanded state are loaded only
			// after the folders exist. Progress 100 with empty text leaves the splash text
			// unchanged.
			FolderDSManager.I.loadSavedFilter();
            Trace.Log("loadPreSelectedFolder");
            FolderTreeController.loadPreSelectedFolder();
			FolderTreeController.loadFoldersExpandedState();
			m_Instance.setSplashScreenProgress("", 100);

			FormManager.I.WLMain.Initialize();

			// Authors get recognition tool states matching the startup recognizer. With
			// RecognizerType.SpeechMagic, the synchronizator starts with the group's servers and
			// the sync period and random offset from user settings. deinitializeWLInstance stops
			// it under the same condition.
			if (RoleInfo.UserRole == enWorklistUserRoleEnum.Author)
			{
				MainToolbarController.UpdateSpeechRecognitionToolsState(UserSettController.I.RecognizerTypeAtStartup);

				if (UserSettController.I.RecognizerTypeAtStartup == RecognizerType.SpeechMagic)
				{
					UserSynchronizator.I.Initialize(GroupSettingsManager.I.GetSpeechMagicDataSynchronizationServers(), UserSettController.QuickAccess.SR_SpeechMagic_UserSyncBasePeriodHours, UserSettController.QuickAccess.SR_SpeechMagic_UserSyncMaxRandomOffsetMinutes);
				}
			}

			return WorklistInitializationType.Success;
		}

		private static int DragonWrapper_GetHiddenWindowHandle()
		{
			// Reads the handle from the worklist form, so it needs the normal main form created by
			// initializeWLInstance.
			return m_Instance.NormalMainForm.HiddenWindowHandle;
		}
        /// <summary>
        /// The main window's toolbar (095's MainToolbarVM): the role's toolbar functions, each running its worklist
        /// functionality, in the groups the user's toolbar setting keeps (the role's default toolbar where none is
        /// stored).
        /// </summary>
        private static void InitializeMainToolbarVM()
        {
            Trace.LogEnter(CLASS_NAME, "InitializeMainToolbarVM");
            enWorklistUserRoleEnum userRole = RoleInfo.UserRole;
            string defaultToolbarXml = userRole == enWorklistUserRoleEnum.Author ? Properties.AppSpecificResources.DefaultToolbarXmlAuthor
                                                                                 : Properties.AppSpecificResources.DefaultToolbarXmlTranscriptionist;
            // IsEnterprise selects the enterprise visibility setting; a null AppType.I falls back
            // to the Pro setting.
            SettingID toolbarSetting = ValdeZa.SpeechExec.Common.SystemSettings.AppType.I != null && ValdeZa.SpeechExec.Common.SystemSettings.AppType.I.IsEnterprise ? SettingIDs.WL_ToolbarItemsVisibilityEnterprise : SettingIDs.WL_ToolbarItemsVisibilityPro;
            string toolbarGroupsBase64 = UserSettController.I.getStringItem(toolbarSetting)?.Value;
            // An absent or empty stored value falls back to the role's default XML. Otherwise the
            // Base64 text is decoded through the XML serializer into the toolbar XML string.
            string toolbarGroupsXml = string.IsNullOrEmpty(toolbarGroupsBase64) ? defaultToolbarXml : Base64Helper.FromBase64WithXmlSerializer<string>(toolbarGroupsBase64);

            // The bindings name the functionality each toolbar item runs; in the running worklist it runs through
            // the FunctionalityController (the administrator's toolbar has no handlers).
            var bindings = new Dictionary<MainFunctionality, FunctionalityBinding>();
            // The admin bindings supply only functionality IDs. Each one is rebuilt here with an
            // action that runs that ID.
            foreach (KeyValuePair<MainFunctionality, FunctionalityBinding> binding in ToolbarFunctionalityBindings.GetFunctionalityBindingsForEmAdmin(userRole))
            {
                string functionalityID = binding.Value.FunctionalityID;
                // The lambda captures this local ID and looks it up in FunctionalityController
                // each time the item runs.
                bindings[binding.Key] = new FunctionalityBinding(functionalityID, () => FunctionalityController.executeFunctionality(functionalityID));
            }
            m_Instance._mainToolbarVM = new MainToolbarVM(bindings, toolbarGroupsXml, defaultToolbarXml, WLStrings.ResourceManager);
        }

		private static bool CheckForMissingDictationProperties()
		{
			// Compares the group's dictation property configuration against the current culture
			// name. If any property is missing, it hides the splash and shows a modal box naming
			// the source: the config server URL when the config service is used, otherwise the
			// SEERoot path. The box lists one tag per line, and the method returns false; with
			// nothing missing it returns true.
			var updater = new DictationPropertyConfigUpdater();
			var missingTags = updater.GetNewDictationProperties(GroupSettingsManager.I.DictPropConfigFile, CultureInfoManager.CurrentSpeechExecCultureInfo.Name);
			if (missingTags.Count > 0)
			{
				var srcConfigFile = GroupSettingsManager.UseConfigService ? CommonRegistrySettings.CommonInstance.SEEConfigServerURL : CommonRegistrySettings.CommonInstance.SEERoot;
				var mainMessage = string.Format(WLStrings.TEXT_MISSING_PROPERTIES_IN_SYSTEM_CONFIG, srcConfigFile);
				string details = "";
				foreach (var item in missingTags)
				{
					// For example, tags A and B give details "A\r\nB\r\n".
					details = details + item + "\r\n";
				}

				// The using block disposes the box once the modal dialog closes.
				using (
					FrmDetailedMessageBox msgBox = new FrmDetailedMessageBox(WLStrings.FORM_TITLE_INVALID_SYSTEM_CONFIGURATION,
						mainMessage, details))
				{
					msgBox.Icon = AppSpecificResources.AppIcon;
					msgBox.ShowInTaskbar = true;
					m_Instance.hideSplashScreen();
					msgBox.ShowDialog();
				}

				return false;
			}

			return true;
		}

		/// <summary>
		///		WorklistMainClass.Main
		/// </summary>
		[STAThread]
		internal static void Main(string[] cmdLineargs)
		{
            // Runs InternalMain and logs the exit even when it throws. ForceQuitIfNeeded runs only
            // after a normal return, because an exception skips past it.
            Trace.LogEnter(CLASS_NAME, "Main");

		    try
		    {
		        InternalMain(cmdLineargs);
		    }
		    finally
		    {
		        Trace.Log("Exiting Main");
		        Trace.LogReturn(CLASS_NAME, "Main");
		    }

		    ForceQuitIfNeeded();
		}

		private static void ForceQuitIfNeeded()
		{
		    // Calls Application.Exit only when the registry setting asks for it. A null
		    // CommonInstance skips the call, and any error is only logged.
		    Trace.LogEnterC("", "", "ForceQuitIfNeeded");

		    try
		    {
		        if (CommonRegistrySettings.CommonInstance != null &&
		            CommonRegistrySettings.CommonInstance.ForceQuitAtMainFuncEnd)
		        {
		            Application.Exit();
		        }
		    }
		    catch (Exception ex)
		    {
		        Trace.LogErrorC(ex, "ForceQuitIfNeeded");
		    }
		}
        
		private static void InternalMain(string[] cmdLineargs)
		{
		    // Covers the whole process lifetime: single-instance check, argument parsing, handler
		    // hookup, initialization, the message loop on the main form, then teardown, a forced
		    // collection, and a restart if the user logged off.
		    Trace.LogEnter(CLASS_NAME, "InternalMain");

			#region - Prepare, TSV Library then WPF Application -

			// http://stackoverflow.com/questions/1473810/how-to-use-textrenderer-measuretext-to-get-accurate-width
			Application.SetCompatibleTextRenderingDefault(false);

			Trace.Log(Path.GetFileNameWithoutExtension(Application.ExecutablePath) + " started.");

			bool bMakeHidden = false;
			try
			{
				// Hidden preload mode needs exactly one argument equal to /quickload, compared
				// case-insensitively. For example, /QuickLoad alone matches, while "/quickload /h"
				// does not.
				bMakeHidden = (cmdLineargs.Length == 1) && (string.Compare(cmdLineargs[0], "/quickload", true) == 0);
                cmdLineargs.Any(cmdLineArg => (string.Compare(cmdLineArg, "/h", true) == 0) ||
								  (string.Compare(cmdLineArg, " /forcedhidden ".Trim(), true) == 0));
            }
			catch
			{
			} // in case cmdLineargs == null, ignore it

			#endregion

			// Never assigned here, so initializeInstance always receives null as the fake splash.
			SplashScreenWindow wndSplash = null;

			// Check if other instance is currently started
			Trace.Log("SingleInstance check");
			// A failure creating the mutexes ends the process after a plain message box, before
			// any settings load.
			try
			{
				m_singleInstance = new SingleInstance();
			}
			catch (Exception ex)
			{
				Trace.LogError(ex);
				MessageBox.Show("SpeechExec couldn't start for the following reason:\n" + ex.Message);
				return;
			}


			// A second start returns at once. The constructor has already tried to bring the
			// running instance to the front.
			if (!m_singleInstance.IsFirst)
			{
				Trace.Log("An instance is already running.");
				return;
			}
			
			InfragisticsStyleLibLoader.tryLoadInfragisticsStyleLibraryFromExecutingAssembly();
            Trace.Log("tryLoadInfragisticsStyleLibraryFromExecutingAssembly");

            CommandLineInfo = new CommandLineParameters();
			// The arguments are joined with spaces and padded with one space at each end. For
			// example, /h and /x become " /h /x ".
			CommandLineInfo.ParseCommandLineString(" " + string.Join(" ", cmdLineargs) + " ");
            Trace.Log("CommandLineInfo.ParseCommandLineString");

            // The handlers are attached before initialization, so errors raised during startup are
            // reported through onCommonUnhandledException. AssemblyResolve is also in place before
            // startup code loads other assemblies.
            AppDomain.CurrentDomain.UnhandledException += onAppDomain_UnhandledException;
			AppDomain.CurrentDomain.AssemblyResolve += onAppDomain_AssemblyResolve;
			Application.ThreadException += onApplication_ThreadException;
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;

			try
			{
				// initialize everything
				
				var initializationResult = initializeInstance(bMakeHidden, wndSplash);
				// Success falls through to run the main form. PreLoadSuccess and EarlyFailure
				// return without deinitializing. Failure runs the same cleanup as an exception does.
				switch (initializationResult)
				{
					case (WorklistInitializationType.PreLoadSuccess):
						return;
					case (WorklistInitializationType.EarlyFailure):
						return;
					case (WorklistInitializationType.Failure):
						deinitializeInstance();
						return;
				}
			}
			catch (Exception ex)
			{
				// Hidden preload starts suppress the error message but still deinitialize.
				if (!bMakeHidden)
				{
					ErrorHelper.ShowErrorMessage(ex);
				}

				deinitializeInstance();
				return;
			}

			try
			{
				// The using block disposes the main form after the message loop ends, whether it
				// ends normally or by exception.
				using (m_Instance.MainForm)
				{
					// Only the worklist form can start minimized; the admin wizard is skipped by
					// this null check.
					if (m_Instance.NormalMainForm != null)
					{
						// main form only stuff starts here
						if (CommandLineInfo.Hidden || UserSettController.QuickAccess.WL_StartupHiddenMode)
						{
							// show Main UI only when 'New User Wizard' needs to be started
							if (!UserSettController.QuickAccess.WL_StartupNewUserWizard
								&& !UserSettController.QuickAccess.WL_StartupAutomaticallyCreateNewDictation)
							{
								m_Instance.NormalMainForm.WindowState = FormWindowState.Minimized;
							}
						}
					}

					RunMainForm();
					// main form only stuff ends here
				}
            }
			finally
			{
				// shut down objects

				deinitializeInstance();
				// deinitializeInstance just ran on every exit from the message loop, including an
				// exception from it.
				m_singleInstance = null;

				// The following is here to see if the memory will be freed properly before application exit.
				forceGC();
			}

			// Restart is requested only after teardown and the forced collection have finished.
			if (m_Instance.m_bLoggedOffApplication)
			{
				Application.Restart();
			}
		}

        private static void CreateWpfApplicationForResourceDictionaryHandling()
		{
		    Trace.LogEnter(CLASS_NAME, "CreateWpfApplicationForResourceDictionaryHandling");

            // Creates the WPF Application object alongside the WinForms loop. OnExplicitShutdown
            // keeps it alive after its windows close, until ShutdownWpfApplication calls Shutdown.
            var wpfApplication = new System.Windows.Application();
            wpfApplication.ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;

            // The generic and window style dictionaries are merged into the application resources,
            // so later WPF elements can resolve those styles.
            System.Windows.Application.Current.Resources.MergedDictionaries.Add(
                (System.Windows.ResourceDictionary)System.Windows.Application.LoadComponent(new Uri(
                    "\\SpeechExec.Common.Styles;component/Themes/Generic.xaml", UriKind.Relative)));

            System.Windows.Application.Current.Resources.MergedDictionaries.Add(
                (System.Windows.ResourceDictionary)System.Windows.Application.LoadComponent(new Uri(
                    "\\SpeechExec.Common.Styles;component/Themes/WindowStyles.xaml", UriKind.Relative)));

            SpExec.Common.Styles.AssemblyLoader.UseMe();
            
            System.Windows.Application.Current.DispatcherUnhandledException +=
                CurrentWpfApplication_DispatcherUnhandledException;
		}

        private static void ShutdownWpfApplication()
		{
		    Trace.LogEnter(CLASS_NAME, "ShutdownWpfApplication");

            // A failure while removing the handler is ignored, so Shutdown still runs.
            try {
                System.Windows.Application.Current.DispatcherUnhandledException -=
                    CurrentWpfApplication_DispatcherUnhandledException;
            } catch {}
			System.Windows.Application.Current.Shutdown();
		}

		private static void CurrentWpfApplication_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
		{
		    Trace.LogEnter(CLASS_NAME, "CurrentWpfApplication_DispatcherUnhandledException");

            Trace.LogError("WorklistMainClass.CurrentWpfApplication_DispatcherUnhandledException: unhandled exception detected");
	        onCommonUnhandledException(e.Exception);
			// Marking the exception handled stops the WPF dispatcher from ending the process after
			// it has been reported.
			e.Handled = true;
		}


		private static void RunMainForm()
		{
		    Trace.LogEnter(CLASS_NAME, "RunMainForm");

            // If called off the form's thread, it reinvokes itself on that thread through Invoke,
            // which blocks until the loop there ends. Otherwise it runs the message loop on the
            // main form until the form closes.
            var mainForm = m_Instance.MainForm;

            // Hack to avoid "invalid cross-thread exception" when showing the form
            if (mainForm.InvokeRequired) {
                mainForm.Invoke(new Action(RunMainForm));
                return;
            }

			Application.Run(m_Instance.MainForm);
		}

		private static void delayStartupIfNecessary(CommandLineParameters cmdLineInfo)
		{
		    Trace.LogEnter(CLASS_NAME, "delayStartupIfNecessary");

		    // The command-line delay takes priority whenever its flag is set. For example,
		    // WaitAtStartup with 5 seconds sleeps five one-second steps and pumps messages after
		    // each. Without the flag, an enabled 3-second setting waits 3 seconds. With the flag
		    // set to 0 seconds and the setting enabled, the count becomes 0 and no wait happens.
		    int numOfDelayedSecs = cmdLineInfo.WaitAtStartupSeconds;

            if ( (cmdLineInfo.WaitAtStartup && numOfDelayedSecs > 0) ||
                 (
                  UserSettController.QuickAccess.WL_StartupDelayAutoStartup &&
                  UserSettController.QuickAccess.WL_StartupDelaySeconds > 0
                 )
               )
            {
                numOfDelayedSecs = cmdLineInfo.WaitAtStartup ? cmdLineInfo.WaitAtStartupSeconds : UserSettController.QuickAccess.WL_StartupDelaySeconds;

                try
                {
                    Trace.Log(string.Format("Delaying startup ({0})", numOfDelayedSecs));
                }
                catch
                {
                }

                m_Instance.setSplashScreenProgress(string.Format(WLStrings.SPLASH_DELAYING_STARTUP, numOfDelayedSecs), 20);

                for (int i = 0; i < numOfDelayedSecs; i++)
                {
                    try
                    {
                        Thread.Sleep(1000);
                    }
                    catch
                    {
                    }

                    Application.DoEvents();
                }
            }
		}

		#endregion

		#region AuxiliaryFunctions

        #region Adaptation Manager Startup

        public static void InitAdaptationManager()
        {
           // Only writes a trace entry.
           Trace.LogEnter(CLASS_NAME, "InitAdaptationManager");
        }

        #endregion Adaptation Manager Startup

        public static void FixDragonRoamingDirectoryUserSettingValueIfNecessary()
        {
            // Only writes a trace entry; no setting is read or changed.
            Trace.LogEnter(CLASS_NAME, "FixDragonRoamingDirectoryUserSettingValueIfNecessary");
        }

		private static Assembly onAppDomain_AssemblyResolve(Object sender, ResolveEventArgs args)
		{
			// Shared folder for Interop dlls
			if (args.Name.IndexOf("Interop.Domino") != -1)
			{
				return LotusNotesInteropHelper.loadLotusNotesInterop();
			}
			else
			{
                return AssemblyHelper.LoadResourceFromSpeechExecCommonDirectory(args.Name);
			}
		}

		private static void onAppDomain_UnhandledException(Object sender, UnhandledExceptionEventArgs e)
		{
			Trace.LogError("WorklistMainClass._UnhandledException: unhandled exception detected");

			// ExceptionObject is typed as object, so the as cast passes null when a non-Exception
			// object was thrown.
			onCommonUnhandledException(e.ExceptionObject as Exception);
		}

		private static void onApplication_ThreadException(Object sender, ThreadExceptionEventArgs e)
		{
			Trace.LogError("WorklistMainClass._ThreadException: unhandled thread exception detected");

			// Raised for exceptions on the WinForms UI thread. With this handler attached, the
			// message loop keeps running after the report.
			onCommonUnhandledException(e.Exception);
		}

	    private static void TaskScheduler_UnobservedTaskException(Object sender, UnobservedTaskExceptionEventArgs e)
	    {
            // Inner exceptions for which calculateUnobservedTaskExceptionReturnValue returns true
            // count as handled and are only logged.
            Trace.LogEnter(CLASS_NAME, "TaskScheduler_UnobservedTaskException");

	        // Handle rethrows an AggregateException with the inner exceptions for which the
	        // predicate returns false; that rethrow is caught and logged so it cannot escape on
	        // the finalizer thread.
	        try
	        {
	            e?.Exception?.Handle(ex =>
	            {
	                Trace.LogError(ex);
                    return calculateUnobservedTaskExceptionReturnValue(sender, ex);
	            });
	        }
	        catch (AggregateException aggEx)
	        {
	            Trace.LogError(aggEx);
	        }
	    }

	    private static bool calculateUnobservedTaskExceptionReturnValue(Object sender, Exception ex)
	    {
            // Null entries and the web errors accepted by
            // calculateUnobservedWebExceptionReturnValue return true and count as handled. Every
            // other exception returns false and ends up in the AggregateException that the caller
            // catches and logs.
            Trace.LogEnterC("", CLASS_NAME, "calculateUnobservedTaskExceptionReturnValue");

	        if (ex == null)
	        {
	            return true;
	        }

            var webEx = ex as System.Net.WebException;
			if ( webEx != null )
	        {
				return calculateUnobservedWebExceptionReturnValue(webEx);
	        }

            return false;
	    }

		private static bool calculateUnobservedWebExceptionReturnValue(System.Net.WebException webEx)
		{
            // Only request-cancelled or timeout errors whose text contains the stack frame named
            // in the check count as handled. For example, a Timeout raised anywhere else returns
            // false.
            Trace.LogEnterC("", CLASS_NAME, "calculateUnobservedWebExceptionReturnValue");

			if (webEx == null)
			{
				return true;
			}

			System.Net.WebExceptionStatus status = webEx.Status;
			if ( (status == System.Net.WebExceptionStatus.RequestCanceled) ||
				 (status == System.Net.WebExceptionStatus.Timeout) )
			{
				if (webEx.ToString().Contains("NuanceSpeechAnywhereDotNetSdkCore.SendRequestAction.Do()"))
				{
					return true;
				}
			}

	        return false;
        }

		private static void onCommonUnhandledException(Exception ex)
		{
            // The shared sink for every unhandled-exception handler. It logs the exception, then
            // ends without a message box in three known cases: external exceptions whose text
            // mentions GDI+, a Win32Exception with the listed error code, and null reference
            // exceptions raised from VerifyChildElements. Anything else is shown through
            // ErrorHelper.
            Trace.LogEnter(CLASS_NAME, "onCommonUnhandledException");
            Trace.LogErrorC("WorklistMainClass.onCommonUnhandledException", null, "onCommonUnhandledException");
            Trace.LogErrorC(ex,"onCommonUnhandledException");

            // we ignore "Generic GDI+ error" if a bitmap object had been disposed
            var extExc = ex as ExternalException;
			if (extExc != null)
			{
				if (extExc.ToString().IndexOf("GDI+") > -1)
				{
					Trace.LogError(ex);
					return;
				}

			}

            // We handle here different kind of win32 exception
		    var winEx = ex as Win32Exception;
		    if (winEx != null) {
                Trace.LogErrorC("ex is Win32Exception", null, "onCommonUnhandledException");
                Trace.LogErrorC(winEx, "onCommonUnhandledException");

                if (winEx.ErrorCode == -2147467259 /*ERROR_CLASS_ALREADY_EXISTS*/)
                {
                    // Show no message at all.
                    // Because this will lead to loop when a new ALREADY EXISTS Exception appears
				    return;
                }

		    }

            // We ignore the NullReferenceExceptions from Infragistics because there is no more we can do
		    var nullRefEx = ex as NullReferenceException;
		    if (nullRefEx != null)
		    {
                // Infragistic enters a VerifyChildElements loop which cannot be trapped
                if (nullRefEx.ToString().IndexOf("Infragistics.Win.UIElement.VerifyChildElements") > -1)
                {
                    Trace.Log(ex.ToString());
                    return;
                }
            }

            ErrorHelper.ShowErrorMessage(ex);
		}

		internal static void forceGC()
		{
            // The second Collect reclaims objects whose finalizers ran during
            // WaitForPendingFinalizers.
            Trace.LogEnter(CLASS_NAME, "forceGC");
                    
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
		}
        #endregion

        #region Methods (private)

        internal void createNormalMainForm()
        {
            Trace.LogEnter(CLASS_NAME, "createNormalMainForm");
            // After this, NormalMainForm returns the new form and AdminMainForm returns null.
            m_MainForm = new FrmWorkListMain();
        }

		internal void createAdminMainForm()
		{
            Trace.LogEnter(CLASS_NAME, "createAdminMainForm");

			// The wizard's property visibility event is wired to the helper singleton before the
			// form is stored as the main form.
			FrmAdminWizard formWizard = new FrmAdminWizard();
			formWizard.EditDictationPropertiesVisibilityAndOrder +=
				new EditDictationPropertiesVisibilityAndOrderEventHandler(
					ChangeDictPropsVisibilityAndOrderHelper.I.OnEditDictationPropertiesVisibilityAndOrder);
			m_MainForm = formWizard;
		}

		/// <summary>
		///     WorklistMainClass.showSplashScreen.
		///     This function is intended to be used internally only (no warranty with external usage).
		/// </summary>
		internal void showSplashScreen()
		{
			// Passes false, as every error path in initializeWLInstance does.
			showSplashScreen(false);
		}


		/// <summary>
		///     WorklistMainClass.showSplashScreen.
		///     This function is intended to be used internally only (no warranty with external usage).
		/// </summary>
		internal void showSplashScreen(bool bQuitAfterPreLoad)
		{
            Trace.LogEnter(CLASS_NAME, "showSplashScreen");

			// Returns early once a manager exists, so the error paths and the normal start share a
			// single splash. The manager receives the directory of the executing assembly.
			if (m_splashScreenMan != null)
				return;

		    string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

			m_splashScreenMan = new SplashScreenManager(appPath);
		}

		/// <summary>
		///		WorklistMainClass.setSplashScreenProgress
		///		Pass null or empty string to skip 'text change'.
		///		Use 101..1000 percentage range for '101..100%' progress as internal use.
		/// </summary>
		internal void setSplashScreenProgress(string sText, int iPercentage)
		{
            Trace.LogEnter(CLASS_NAME, "setSplashScreenProgress", "{0}, {1}", sText, iPercentage);

            // Calls made before showSplashScreen has run, or on a hidden start, are ignored.
            if (m_splashScreenMan != null)
			{
				m_splashScreenMan.setProgressInfo(sText, iPercentage);
			}
		}

		private void setSplashScreenSiteLicInfo(string sText)
		{
            Trace.LogEnter(CLASS_NAME, "setSplashScreenSiteLicInfo", "{0}", sText);

            // The text is inserted into the SPLASH_LABEL_SITELIC_INFO format before being shown;
            // without a splash nothing happens.
            if (m_splashScreenMan != null)
			{
				m_splashScreenMan.setSiteLicInfo(string.Format(WLStrings.SPLASH_LABEL_SITELIC_INFO, sText));
			}
		}

		/// <summary>
		///		WorklistMainClass.hideSplashScreen
		/// </summary>
		internal void hideSplashScreen()
		{
            Trace.LogEnter(CLASS_NAME, "hideSplashScreen");
            // The manager stays assigned after hiding, so a later showSplashScreen creates no new
            // one, and progress updates still go to the existing manager.
            if (m_splashScreenMan != null)
			{
                m_splashScreenMan.hideSplashScreen();
            }
		}

		#endregion

		#region Nested Types

		/// <summary>
		/// Detects a second start through a named system mutex. The normal constructor creates the
		/// common mutex with initial ownership. If another process already holds it, IsFirst stays
		/// false and the running instance's window is found by caption and asked to show itself.
		/// The preload constructor checks a separate preload mutex and also reports not-first when
		/// the common one already exists. Dispose releases the mutexes this object holds.
		/// </summary>
		internal class SingleInstance : IDisposable
		{
			/// <summary>
			/// Windows whose caption starts with this text are taken as the running instance's main
			/// window.
			/// </summary>
			private const string SPEECHEXEC_COMMON_WINDOW_CAPTION_PREFIX = "Zentevik SpeechExec ";

			/// <summary>
			/// Sent to the found window; a reply of 1 means the window handled its own activation.
			/// </summary>
			internal const int WM_SHOWSPEXECMAINFORM = 1147;

			private Mutex m_mtxCommonSingleInstance;
			private Mutex m_mtxPreloaderSingleInstance; // for the preloading module
			/// <summary>
			/// Set when this process created the common mutex with ownership, and also in the
			/// preload path when the common mutex is opened. Dispose calls ReleaseMutex only while
			/// it is set.
			/// </summary>
			private bool m_bCommonOwnedByThisProcess;
			private bool m_bIsFirst;
			private string m_sAppDependentWindowCaptionPrefix;
			/// <summary>
			/// Falls back to 0 when the current process ID cannot be read. FindWindowCallback
			/// compares against it to skip this process's own windows.
			/// </summary>
			private int m_currentProcID;

			/// <summary>
			///		SingleInstance constructor
			/// </summary>
			internal SingleInstance()
				: this(false)
			{
			}

			internal SingleInstance(bool preload)
			{
			    Trace.LogEnter("SingleInstance", "SingleInstance", "{0}", preload);

                setAppDependentWindowCaptionPrefix();

				// for checking the preloaded instance
				if (preload)
				{
					// Created with initial ownership. The out flag is true only when this call
					// created the mutex, which means no other preload instance exists.
					m_mtxPreloaderSingleInstance = new Mutex(true, "SpeechExec_Preload_1234567890987654321", out m_bIsFirst);
					if (m_bIsFirst)
					{
						// check if the preloading module has not been started after SpeechExec main module
						try
						{
							m_mtxCommonSingleInstance = Mutex.OpenExisting("SpeechExec_1234567890987654321");
							// it's opening was succesfull, so common mutex exist -> it means, that the preload is not 1st instance
							m_bCommonOwnedByThisProcess = true;
							m_bIsFirst = false;
						}
						catch (WaitHandleCannotBeOpenedException)
						{
							// common mutex doesn't exist -> any other SpeechExec instance is not running
						}
						catch // another exception is quite suspicious, e.g. the SecurityException
						{
							m_bIsFirst = false;
						}
					}
					return; // return ASAP; don't check the 2nd (common) mutex
				}

				// Only the first process to create this name gets true. Later processes get false
				// and go on to activate the existing window.
				m_mtxCommonSingleInstance = new Mutex(true, "SpeechExec_1234567890987654321", out m_bCommonOwnedByThisProcess);
				if (m_bCommonOwnedByThisProcess)
				{
					m_bIsFirst = true;
					return;
				}

				// found app instance is running
				findAndActivateRunningInstance();
			}

			private void findAndActivateRunningInstance()
			{
			    // Enumerates top-level windows until FindWindowCallback stores the first matching
			    // window of another process, then asks that window to show itself. Any reply other
			    // than 1 falls back to restoring a minimized window, or to showing it and bringing
			    // it to the foreground. Every error is logged as a warning and not rethrown.
			    Trace.LogEnter("SingleInstance", "findAndActivateRunningInstance");

				try
				{
					// Get current process ID
					try
					{
						Process curProc = Process.GetCurrentProcess();
						m_currentProcID = curProc.Id;
					}
					catch (Exception ex)
					{
						Trace.LogError(ex);
						m_currentProcID = 0;
					}

					IntPtr hWndFind = IntPtr.Zero;
					// hWndFind stays IntPtr.Zero when no window matches.
					ValdeZa.SpeechExec.Common.API.APIHelper.EnumWindows(FindWindowCallback, ref hWndFind);
					if (global::SpeechExec.Core.WinAPI.WinApiFunctionality.SendMessage(hWndFind, WM_SHOWSPEXECMAINFORM, 1, 0) != 1)
					{
						// when the found window is not handling our orders show it by old syle
						Trace.LogDebug("WM_SHOWSPEXECMAINFORM retval from runnning instance is not 1, trying to use 'old' API calls to activate.");

						// Restore window if currently minimized
						if (ValdeZa.SpeechExec.Common.API.APIHelper.IsIconic(hWndFind))
						{
							ValdeZa.SpeechExec.Common.API.APIHelper.OpenIcon(hWndFind);
						}
						else
						{
							// Set main window on foreground, no matter if minimized or not
							ValdeZa.SpeechExec.Common.API.APIHelper.ShowWindow(hWndFind, ValdeZa.SpeechExec.Common.API.APIHelper.SW_SHOW);
							ValdeZa.SpeechExec.Common.API.APIHelper.SetForegroundWindow(hWndFind);
						}
					}
					else
					{
						// when the found windows understood our order it probably showed itself, so we have to do nothing more
						Trace.LogDebug("WM_SHOWSPEXECMAINFORM retval from runnning instance is 1! This means running instance should handle its self-activation");
					}
				}
				catch (Exception ex)
				{
					Trace.LogWarning(ex.ToString());
				}
			}

			public void Dispose()
			{
                // Each mutex release is attempted separately. Errors are caught, logged for the
                // common mutex and ignored for the preload mutex, so they do not escape Dispose.
                Trace.LogEnter("SingleInstance", "Dispose");

				if (m_bCommonOwnedByThisProcess)
				{
					try
					{
						// close(!) the single instance mutex
						m_mtxCommonSingleInstance.ReleaseMutex();
					}
					catch (Exception ex)
					{
						Trace.LogError("m_mtxCommonSingleInstance release ERROR: ", ex);
						// neglect if shutting down so many things ..
					}
					m_bCommonOwnedByThisProcess = false;
				}

				if (m_mtxPreloaderSingleInstance != null)
				{
					try
					{
						// close(!) for preload instance mutex
						m_mtxPreloaderSingleInstance.ReleaseMutex();
					}
					catch
					{ }
				}
			}

			private bool FindWindowCallback(IntPtr hWnd, ref IntPtr lParam)
			{
                // Returning false stops EnumWindows. That happens only for the first window whose
                // caption starts with the common prefix and belongs to another process, and its
                // handle is written into lParam. Captions are read into a 100-character buffer,
                // which is long enough for the prefix test.
                Trace.LogEnter("SingleInstance", "FindWindowCallback");

				StringBuilder sb = new StringBuilder(100);
				ValdeZa.SpeechExec.Common.API.APIHelper.GetWindowText(hWnd, sb, sb.Capacity);

				if (sb.ToString().StartsWith(SPEECHEXEC_COMMON_WINDOW_CAPTION_PREFIX))
				{
					// if it is the same process as this one, that's us.. ignore        
					uint windowProcessID = 1;
					ValdeZa.SpeechExec.Common.API.APIHelper.GetWindowThreadProcessId(hWnd, out windowProcessID);
					if (windowProcessID == m_currentProcID)
					{
						return true; // continue enumeration
					}

					lParam = hWnd; // return found window
					return false;
				}

				// otherwise if not the 'right' window -> continue enumeration
				return true;
			}

			internal bool IsFirst
			{
				get
				{
					// False for a second start. In preload mode it is also false when the common
					// mutex already exists or opening it fails unexpectedly.
					return m_bIsFirst;
				}
			}

			private void setAppDependentWindowCaptionPrefix()
			{
                Trace.LogEnter("SingleInstance", "setAppDependentWindowCaptionPrefix");

				// Adds one fixed suffix for authors and another for every other role to the common
				// prefix.
				m_sAppDependentWindowCaptionPrefix = SPEECHEXEC_COMMON_WINDOW_CAPTION_PREFIX;
				if (RoleInfo.IsAuthor)
				{
					m_sAppDependentWindowCaptionPrefix += "Pro Dic";
				}
				else
				{
					m_sAppDependentWindowCaptionPrefix += "Pro Tra";
				}
			}

		}

		#endregion
	}
}
