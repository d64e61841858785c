using DNSTools;
using ValdeZa.SpeechExec.Recognition.Enums;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Adaptation;
using SpeechExec.Recognition.Common.Enums;

namespace ValdeZa.SpeechExec.Recognition.Helpers
{    
    /// <summary>
    /// This is the event used to announce the lexicon adapt from the eFML driver. To be used
    /// by the Dragon Training State Machine.
    /// </summary>
    /// <param name="args">The event arguments associated with the adaptation that has been set
    /// in progress.</param>
    public delegate void LexiconAdaptEventHandler(LexiconAdaptEventArgs args);

    /// <summary>
    /// This is the event used to announce the per-cent complete an adapt is at from the eFML driver. 
    /// To be used by the Dragon Training State Machine.
    /// </summary>
    /// <param name="args">The event arguments associated with the adaptation that has been set
    /// in progress.</param>
    public delegate void LexiconAdaptProgressEventHandler(LexiconAdaptProgressEventArgs args);

    /// <summary>
    /// This is the event used to announce that the acoustic adaptation is
    /// in progress. To be used by the Dragon Training State Machine.
    /// </summary>
    /// <param name="args">The event arguments associated with the adaptation that has been set
    /// in progress.</param>
    public delegate void AcousticAdaptEventHandler(AcousticAdaptEventArgs args);

    /// <summary>
    /// This is the event used to announce the per-cent complete an adapt is at from the eFML driver. 
    /// To be used by the Dragon Training State Machine.
    /// </summary>
    /// <param name="args">The event arguments associated with the adaptation that has been set
    /// in progress.</param>
    public delegate void AcousticAdaptProgressEventHandler(AcousticAdaptProgressEventArgs args);

    /// <summary>
    /// This is the event used to announce a pre-determined id of a voice command
    /// when recognized by the recognition engine.
    /// </summary>
    /// <param name="commandID">Voice command identifier that was recognized.</param>
    public delegate void VoiceCommandRecognizedHandler(VoiceCommand commandID);

    /// <summary>
    /// Signature for a delegate chain with a mic state change notification(Dragon Notification)
    /// </summary>
    /// <param name="state">An enumerated value specifying the new microphone state.</param>
    public delegate void MicStateChangedHandler(DgnMicStateConstants state);

    /// <summary>
    /// Signature for a delegate chain with a recognition state change notification(SpeechExecController notification)
    /// </summary>
    public delegate void RecognitionStateChanged();

    /// <summary>
    /// Signature for a delegate used to request the changes of the edited text.
    /// </summary>
    /// <param name="getChangesInfo">Information about the requested changes.</param>
    public delegate void GetChangesHandler(GetChangesInformation getChangesInfo);

    /// <summary>
    /// Signature for a delegate used to apply changes to the edited text.
    /// </summary>
    /// <param name="Start">Start position of the change.</param>
    /// <param name="NumChars">Number of characters to replace.</param>
    /// <param name="Text">The new text.</param>
    /// <param name="SelStart">Start position of the selection.</param>
    /// <param name="SelNumChars">Number of selected characters.</param>
    public delegate void MakeChangesHandler(ref int Start, ref int NumChars, ref string Text, ref int SelStart, ref int SelNumChars);

    /// <summary>
    /// Signature for a delegate used to apply changes during offline recognition.
    /// </summary>
    /// <param name="args">The event arguments describing the changes.</param>
    public delegate void MakeChangesOfflineHandler(OfflineRecognitionMakeChangesEventArgs args);

    /// <summary>
    /// Signature for a delegate used to request playback of a text range.
    /// </summary>
    /// <param name="Start">Start position of the text range.</param>
    /// <param name="NumChars">Number of characters in the text range.</param>
    public delegate void PlayBackHandler(int Start, int NumChars);

    /// <summary>
    /// Signature for a delegate announcing that playback has started.
    /// </summary>
    /// <param name="winding">Whether playback was started by winding.</param>
    public delegate void PlayBackStartedHandler(bool winding);

    /// <summary>
    /// Signature for a delegate announcing that playback has stopped.
    /// </summary>
    public delegate void PlayBackStoppedHandler();

    /// <summary>
    /// Operations that can be performed on a profile.
    /// </summary>
    public enum ProfileOperation
    {
        /// <summary>Back up the profile.</summary>
        BACKUP = 0,

        /// <summary>Restore the profile.</summary>
        RESTORE = 1,

        /// <summary>Clean up the profile.</summary>
        CLEANUP = 2
    }
}
