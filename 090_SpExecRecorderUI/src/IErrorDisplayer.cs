using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace SpExec.Recorder.UI
{
    /// <summary>
    /// How the recorder reports the errors of its commands: the application that shows the recorder
    /// turns engine errors into its own exceptions, shows them or hands them to its error event.
    /// </summary>
    public interface IErrorDisplayer
    {
        void ShowErrorMessage(string errorMessage);

        string ConvertExecBaseExceptionMessage(ExecBaseException ex);

        /// <summary>Reports the error to the application instead of showing it.</summary>
        void SendUIErrorEvent(ExecBaseException execBaseEx);

        ExecBaseException ConvertComExceptionToExecBaseException(COMException ex);

        /// <summary>The error for an audio device that is in use when playback starts, or null for any other error.</summary>
        ExecBaseException HandleDeviceOpenErrorDuringPlayback(COMException ex);

        /// <summary>The error for an audio device that is in use when recording starts, or null for any other error.</summary>
        ExecBaseException HandleDeviceOpenErrorDuringRecording(COMException ex);
    }
}
