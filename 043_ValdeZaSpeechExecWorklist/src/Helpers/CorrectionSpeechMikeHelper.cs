using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Dictation;
using ValdeZa.SpeechExec.Worklist.Forms;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// Hands the SpeechMike to the correction window while it is shown: the correction view model, the user's
    /// hotkeys and the recorder whose device events it takes.
    /// </summary>
    internal class CorrectionSpeechMikeHelper
    {
        private static readonly CorrectionSpeechMikeHelper _instance = new CorrectionSpeechMikeHelper();

        internal static CorrectionSpeechMikeHelper I
        {
            get { return _instance; }
        }

        private CorrectionViewModel _viewModel;
        private HotkeyItem[] _hotkeys;
        private SpeechExecDictation _dictation;

        internal void Initialize(CorrectionViewModel viewModel, HotkeyItem[] hotkeys, SpeechExecDictation dictation)
        {
            Trace.LogEnter("CorrectionSpeechMikeHelper", "Initialize");
            _viewModel = viewModel;
            _hotkeys = hotkeys;
            _dictation = dictation;
        }

        internal void Deinitialize()
        {
            Trace.LogEnter("CorrectionSpeechMikeHelper", "Deinitialize");
            _viewModel = null;
            _hotkeys = null;
            _dictation = null;
        }
    }
}
