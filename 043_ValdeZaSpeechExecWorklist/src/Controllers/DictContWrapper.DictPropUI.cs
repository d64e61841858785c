using ValdeZa.SpeechExec.DictPropUI;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    internal static partial class DictContWrapper
    {
        private static DictationPropertyUI s_dictPropUI;

        /// <summary>The dictation properties dialog (040), on the same configuration, for the user's role.</summary>
        internal static DictationPropertyUI DictPropUI => s_dictPropUI;

        static partial void initDictPropUI(string configFile)
        {
            s_dictPropUI = new DictationPropertyUI();
            s_dictPropUI.Initialize(configFile, WorklistMainClass.AppType);
            s_dictPropUI.Role = RoleInfo.UserRole;
        }
    }
}
