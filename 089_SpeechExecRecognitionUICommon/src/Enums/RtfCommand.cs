namespace SpeechExec.Recognition.UI.Common.Enums
{
    /// <summary>The text commands of a recognition editor's rich text toolbar; the editor says which it allows.</summary>
    public enum RtfCommand
    {
        RtfBold,
        RtfItalic,
        RtfUnderline,
        CharacterBold,
        CharacterItalic,
        CharacterUnderline,
        SpellCheck,
        SpellingErrorPrevious,
        SpellingErrorNext,
        SpellingErrorRemoveAll,
        Find,
    }
}
