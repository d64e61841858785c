/*
 * Lists the buttons a recorder toolbar can offer, as an enum whose implicit values count up from
 * None at zero.
 */
namespace SpeechExec.Recognition.Settings.UI.Enums
{
    /// <summary>
    /// Available buttons of recorder toolbars
    /// </summary>
    public enum RecorderToolbarItems
    {
        /// <summary>
        /// None takes zero, which is also the default of any unset field of this type.
        /// </summary>
        None,
        /// <summary>
        /// Each member without an explicit value is one above the previous, so inserting a member
        /// here shifts every later number up to SaveDocumentAs, which is 47.
        /// </summary>
        SendToCorrection,
        Finish,
        Suspend,
        Cancel,
        Record,
        Play_Pause,
        Stop,
        Home,
        FWD,
        RWD,
        End,
        Volume,
        Speed,
        Tone,
        DictationProperties,
        Help,
        CorrectionDialog,
        NewWord,
        TrainWord,
        SpellDialog,
        MarkPreviousWord,
        MarkNextWord,
        VolumeIncrease,
        VolumeDecrease,
        SpeedIncrease,
        SpeedDecrease,
        ToneIncrease,
        ToneDecrease,
        QuickSend,
        MarkPreviousWordContinously,
        FWDStop,
        RWDStop,
        Play,
        DirectPlay,
        DirectRecord,
        DirectStop,
        Save,
        AudioSetup,
        PrintOnlineRecorder,
        VolumeMeter,
        VocabularyEditorDialog,
        Priority,
        AddNewDragonCommand,
        DragonCommandBrowser,
        AutoFormatOptions,
        DragonOptions,
        SaveDocumentAs,
        /// <summary>
        /// Set to 100, which leaves 48 to 99 unassigned; DebugInsertBookmark follows as 101.
        /// </summary>
        DebugCopyIdxFile = 100,
        DebugInsertBookmark
    }
}
