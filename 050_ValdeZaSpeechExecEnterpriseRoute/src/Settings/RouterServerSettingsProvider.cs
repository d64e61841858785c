/*
 * Supplies the router's settings location: a fixed application name, plus a folder and file name
 * that depend on whether the instance was built for the template or for the live settings.
 */
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Settings;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.Internal;

namespace ValdeZa.SpeechExec.Enterprise.Router.Settings
{
    public class RouterServerSettingsProvider : CustomSettingsProvider
    {
		/// <summary>
		/// Set once at construction; both path methods read it to choose between template and live
		/// settings.
		/// </summary>
		bool _isTemplate;

		public RouterServerSettingsProvider(bool isTemplate)
		{
			_isTemplate = isTemplate;
		}

        /// <summary>
        /// application name is static
        /// </summary>
        public override string ApplicationName
        {
            get
            {
                return "WorkflowManager";
            }
            // Assignments are ignored, so the name never changes.
            set // needed because of abstract of base class
            {
            }
        }

        /// <summary>
        /// provider name is static
        /// </summary>
        public override string Name
        {
            get
            {
                return "RouterServerSettingsProvider";
            }
        }

		public override string GetAppSettingsPath()
		{
			return _isTemplate ? AppSettings.TemplateDirectory : AppSettings.SettingsDirectory;
		}

		public override string GetAppSettingsFilename()
		{
			// The live name is built from ApplicationName, so it resolves to
			// WorkflowManager.settings.
			return _isTemplate ? @"WorkflowManagerConfigTemplate.xml" : ApplicationName + @".settings";
		}
    }
}
