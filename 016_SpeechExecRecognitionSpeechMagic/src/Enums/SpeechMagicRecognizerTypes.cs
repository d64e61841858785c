namespace SpeechExec.Recognition.SpeechMagic.Enums
{
    /// <summary>
    /// The recognizer a session listens with: free dictation or vocal commands only.
    /// </summary>
    internal enum SpeechMagicRecognizerTypes
    {
        Dictation = 0,
        Command = 1,
    }
}
