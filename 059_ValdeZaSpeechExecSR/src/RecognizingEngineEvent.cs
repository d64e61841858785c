using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.SR
{
/// <summary>
/// Recognition status for internal conversion. Currently only available to DragonNaturallySpeaking.
/// </summary>
public enum RcgStatus
{
    NoError,
    /// <summary>
    /// Also used when the correction dialog is unavailable.
    /// </summary>
    OtherError,  // internal error has occurred
    ComError, // recognizer core has got an error.
    NoSpeaker,
    NoFileInput,
    Cancelled
}

/// <summary>
/// Passed by ref so a handler can write results back into the argument.
/// </summary>
public delegate void Conversion_EventHandler(ref ConversionEventArg a_oEventArg);
public delegate void RecognitionDone_EventHandler(RecognitionDoneEventArg a_oEventArg);

//Needed for some Recognizing Engine.
public struct SConversionStruct
{
    public string m_sSourceFileName;
    public string m_sConvertedFileName;
    public int m_iInputChannel;
}
}
