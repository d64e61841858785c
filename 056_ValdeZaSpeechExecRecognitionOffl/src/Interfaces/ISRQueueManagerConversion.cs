using System;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Recognition.Offline.Interfaces
{
    /// <summary>
    /// The conversion side of the speech recognition queue: it asks for a dictation to be converted to the engine's
    /// audio format, and is told when that conversion has failed or finished.
    /// </summary>
    public interface ISRQueueManagerConversion
    {
        /// <summary>Raised with the dictation, the format to convert it to, and a callback for errors.</summary>
        event TemplatedVoidThreeParamsDelegate<string, WAVEFORMATEX, TemplatedVoidDelegate<Exception>> OfflineConversionStart;

        void ConversionFailed(Exception exception);

        void ConversionFinished();
    }
}
