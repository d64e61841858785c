/*
 * Builds the workflow manager's main window for the enterprise router admin tool.
 * CreateTaskManagerClient runs a fixed start-up sequence: it migrates user settings, initialises
 * the common registry settings, switches the UI culture to the configured language and registers
 * the application type. It then optionally shows a splash screen with progress and loads a WPF
 * assembly. Finally it constructs and lays out FrmTaskManMain and returns it with its icon set.
 */
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties;
using ValdeZa.SpeechExec.UICommon.UIHelper;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin
{
    public static class RouterAdmin
    {
        
        /// <summary>
        /// Reads the name from RouterStrings on each access.
        /// </summary>
        public static string ApplicationName
        {
            get
            {
                return RouterStrings.ApplicationName;
            }
        }

        public static FrmTaskManMain CreateTaskManagerClient(bool showSplashScreen)
        {
			Trace.LogEnter(nameof(RouterAdmin), nameof(CreateTaskManagerClient), "{0}", showSplashScreen);
            Properties.Settings.Default.MigrateOldUserSettingsIfNeeded();

            // The culture switch below reads CommonRegistrySettings.CommonInstance, so this
            // initialisation has to come first.
            CommonRegistrySettings.initialize(bTrial: false,
                appType: WorklistAppType.AMAWF,
                userRole: Shared.enWorklistUserRoleEnum.Undefined,
                isEnterprise: true,
                managerType: ManagerAppType.WORKFLOW_MANAGER);

            #region Set SpeexExec Language
            CultureInfoManager.changeCulture(CommonRegistrySettings.CommonInstance.UILanguage);
            // Only the current thread's UI culture is set. It happens before the splash texts and
            // the form are created, so their resource lookups use the chosen language.
            System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
            #endregion Set SpeexExec Language

            AppType.I.SetAppTypeAndRoleForCommon(WorklistAppType.AMAWF, false, true, true, ManagerAppType.WORKFLOW_MANAGER);
            
            SplashScreenManager splscr = new SplashScreenManager("");

            #region show splash window
            if (showSplashScreen)
            {
                splscr.showSplashScreen("SpeechExec Workflow Manager", Resources.IconWorkflowManager, "Workflow Manager", $"Workflow Manager {StringConstants.ENTERPRISE_COMMERCIAL_VERSION}", $"© {StringConstants.COPYRIGHT_YEAR} Example Vendor Ltd");
                splscr.setProgressInfo(RouterStrings.SplashInfoPleaseWait, 20);
            }
            #endregion show splash window

            preloadWPFAssemblies();

			FrmTaskManMain frmKDispMain = new FrmTaskManMain();

			// Both branches call InitializeLayout. The splash branch only adds progress steps at
			// 40 and 100 around it.
			if (showSplashScreen == false)
			{
				//initialize workflow manager directly
				frmKDispMain.InitializeLayout();
			}
			else
			{
				splscr.setProgressInfo(RouterStrings.SplashInfoPleaseWait, 40);

				//initialize workflow manager directly
				frmKDispMain.InitializeLayout();

				splscr.setProgressInfo("", 100);
			}
            // Called on both paths, even when no splash screen was shown.
            splscr.hideSplashScreen();
			frmKDispMain.Icon = Resources.IconWorkflowManager; 
			return frmKDispMain;
        }

        /// <summary>
        /// Creating one converter instance makes the runtime load the assembly that defines it now,
        /// during start-up, rather than on first use.
        /// </summary>
        private static void preloadWPFAssemblies()
        {
            Trace.LogEnter(nameof(RouterAdmin), nameof(preloadWPFAssemblies));

            var converter = new SpExec.Core.UI.Wpf.Converters.NegateBooleanConverter();
        }
    }
}
