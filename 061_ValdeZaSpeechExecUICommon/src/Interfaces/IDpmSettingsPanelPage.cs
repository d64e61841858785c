using System;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;

namespace ValdeZa.SpeechExec.UICommon.Interfaces
{
    /// <summary>
    /// Provides all required members of the IDpmSettingsPage interface.
    /// </summary>
    internal interface IDpmSettingsPanelPage
    {
        /// <summary>
        /// The request DPM functionality.
        /// </summary>
        event Action<DPMRelatedConfigurationEventArgs> RequestDpmFunctionality;
    }

}
