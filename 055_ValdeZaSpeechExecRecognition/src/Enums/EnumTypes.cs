namespace ValdeZa.SpeechExec.Recognition.Enums
{
    /// <summary>
    /// Specifies to which profiles new vocabulary words are added.
    /// </summary>
    public enum VocabularyExtensionAddType
    {
        /// <summary>Words are not added.</summary>
        DoNotAdd = 0,

        /// <summary>Words are added to the relevant profiles.</summary>
        AddToRelevantProfiles = 1,

        /// <summary>Words are added to all profiles.</summary>
        AddToAllProfiles = 2
    }

    /// <summary>
    /// Pre-determined voice commands recognized by the recognition engine.
    /// </summary>
    public enum VoiceCommand
    {
        /// <summary>Bold that</summary>
        BoldThat = 1,

        /// <summary>Unbold that</summary>
        UnboldThat = 2,

        /// <summary>Italicize that</summary>
        ItalicizeThat = 3,

        /// <summary>Unitalicize that</summary>
        UnitalicizeThat = 4,

        /// <summary>Underline that</summary>
        UnderlineThat = 5,

        /// <summary>Ununderline that</summary>
        UnunderlineThat = 6,

        /// <summary>Spell that</summary>
        SpellThat = 7,

        /// <summary>Train that</summary>
        TrainThat = 8
    }
}
