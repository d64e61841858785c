using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using System;
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;

namespace ValdeZa.SpeechExec.UICommon.Interfaces
{
    /// <summary>
    /// Provides all required members of the ISpeechMagicSettingsPanelPage interface.
    /// </summary>
    internal interface ISpeechMagicSettingsPanelPage
    {
         /// <summary>
        /// The request SpeechMagic functionality.
        /// </summary>
        event Action<SpeechMagicArgs> RequestSpeechMagicFunctionality;
    }
}
