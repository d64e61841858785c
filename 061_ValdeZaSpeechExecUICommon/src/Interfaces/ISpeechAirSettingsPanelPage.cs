using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using System;

namespace ValdeZa.SpeechExec.UICommon.Interfaces
{
    /// <summary>
    /// SpeechAir settings tab
    /// </summary>
    internal interface ISpeechAirSettingsPanelPage
    {
        /// <summary>
        /// The request SpeechAir functionality.
        /// </summary>
        event Action<SpeechAirRelatedConfigurationEventArgs> ShowWizard;

        /// <summary>
        /// The get language settings.
        /// </summary>
        event Func<int> GetLanguageSettings;
    }
}
