namespace SpeechExec.Recognition.UI.Common.Enums
{
    /// <summary>The kind of recognition editor a view model drives.</summary>
    public enum EditorType
    {
        DictationEditor,
        CorrectEditor,
        DictationAutotext,
        SpeechKitRecorder,
        Undefined,
    }
}
