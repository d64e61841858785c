using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.UserSettings;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// The online (Dragon) recognition window: its view model, the worklist's SpeechMike hotkeys while it is shown,
    /// and how it was left.
    /// </summary>
    public class FrmRecognition : FrmBase
    {
        private HotkeyItem[] _hotkeys = new HotkeyItem[0];

        public OnlineViewModel OnlineViewModel { get; } = new OnlineViewModel();

        public FormFinishReason FinishReason { get; set; }

        public void ApplyHotkeys(HotkeyItem[] hotkeys)
        {
            _hotkeys = hotkeys ?? new HotkeyItem[0];
        }

        public void storeSizeToUserLocalPreferences()
        {
            LocalPreferencesManager.I?.storeFormSettings(this);
        }
    }

    /// <summary>
    /// The correction window of a recognized dictation and its view model.
    /// </summary>
    public class FrmCorrection : FrmBase
    {
        public CorrectionViewModel CorrectionViewModel { get; } = new CorrectionViewModel();
    }

    /// <summary>
    /// View model of the correction window.
    /// </summary>
    public class CorrectionViewModel
    {
    }
}
