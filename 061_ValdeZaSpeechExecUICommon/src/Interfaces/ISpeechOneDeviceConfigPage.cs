using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using System;

namespace ValdeZa.SpeechExec.UICommon.Interfaces
{
    /// <summary>
    /// Provides all required members of the SpeechOneDeviceConfigurationPage.
    /// </summary>
    internal interface ISpeechOneDeviceConfigPage
    {
        /// <summary>
        /// Both events carry SpeechOneRelatedConfigurationEventArgs, so one handler can serve
        /// either; this one requests the configuration wizard.
        /// </summary>
        event Action<SpeechOneRelatedConfigurationEventArgs> ShowWizard;
        /// <summary>
        /// The reset device.
        /// </summary>
        event Action<SpeechOneRelatedConfigurationEventArgs> ResetDevice;
    }
}
