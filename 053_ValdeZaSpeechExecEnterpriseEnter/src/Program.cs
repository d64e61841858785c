namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager
{
    using System;
    using System.Windows.Forms;
    using EMConfigTool;
    using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
    using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms;
    using ValdeZa.SpeechExec.Common.Enums;
    using ValdeZa.SpeechExec.Common.Resources;
    using ValdeZa.SpeechExec.Common.SystemSettings;
    using ValdeZa.SpeechExec.Shared;
    using ValdeZa.SpeechExec.UICommon.UserSettings;

    /// <summary>
    /// The Enterprise Manager: its start, its main window and the configuration tool it edits group and user settings
    /// with.
    /// </summary>
    internal class Program
    {
        private EpmConfigToolManager _enterpriseManagerConfigToolManager;

        internal static Program I { get; private set; }

        internal FrmEMMain MainForm { get; private set; }

        /// <summary>
        /// The configuration tool of group and user settings, made at its first use.
        /// </summary>
        internal EpmConfigToolManager EnterpriseManagerConfigToolManager
        {
            get { return this._enterpriseManagerConfigToolManager ?? (this._enterpriseManagerConfigToolManager = new EpmConfigToolManager()); }
        }

        [STAThread]
        private static void Main()
        {
            Trace.LogEnter("Program", "Main");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += (s, e) => ErrorHelper.ShowUnhandledException(I == null ? null : I.MainForm, e.Exception);
            CommonRegistrySettings.initialize(false, WorklistAppType.Undefined, enWorklistUserRoleEnum.Undefined, true, ManagerAppType.ENTERPRISE_MANAGER);
            CultureInfoManager.changeCulture(CommonRegistrySettings.CommonInstance.UILanguage);
            System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
            AppType.I.SetAppTypeAndRoleForCommon(WorklistAppType.Undefined, false, true, true, ManagerAppType.ENTERPRISE_MANAGER);
            ConfigurationManager.Create();
            LocalPreferencesManager.create();
            Start(new FrmEMMain());
            Application.Run(I.MainForm);
            EMFunctionalityHelper.I.Deinitialize();
        }

        /// <summary>
        /// Makes the program's instance with its main window.
        /// </summary>
        internal static void Start(FrmEMMain mainForm)
        {
            I = new Program { MainForm = mainForm };
        }
    }
}
