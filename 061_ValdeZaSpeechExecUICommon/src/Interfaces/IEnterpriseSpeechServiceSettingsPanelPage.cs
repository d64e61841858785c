/*
 * Declares a settings page contract with one event, GetSettings, which passes three boolean values
 * to its subscribers.
 */
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using System;

namespace ValdeZa.SpeechExec.UICommon.Interfaces
{
    public interface IEnterpriseSpeechServiceSettingsPanelPage
    {
        /// <summary>
        /// The get settings.
        /// </summary>
        event Action<bool, bool, bool> GetSettings;
    }
}
