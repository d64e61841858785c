namespace ValdeZa.SpeechExec.SR
{
/// <summary>
/// Recognize starts the work; results arrive through RecognitionDone, and Conversion fires
/// beforehand so the host can convert audio.
/// </summary>
public interface IRecognizerEngine
{
    /// <summary>
    /// Occurs when a file is to be converted in the recognition process.
    /// </summary>
    event Conversion_EventHandler Conversion;

    /// <summary>
    /// Occurs when the Recognition finished.
    /// </summary>
    event RecognitionDone_EventHandler RecognitionDone;

    void Recognize(string a_sUserName, string[] a_sSoundFileList);
    /// <summary>
    /// The target format is an out parameter; implementations must always assign it.
    /// </summary>
    void GetAcceptedFormat(ValdeZa.SpeechExec.Shared.WAVEFORMATEX a_oSourceFormat, out ValdeZa.SpeechExec.Shared.WAVEFORMATEX a_oTargetFormat, ref SConversionStruct a_oConversionData);
}
}
