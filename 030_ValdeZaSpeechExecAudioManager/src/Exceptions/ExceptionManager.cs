/*
 * Turns COM errors from the audio library into AudioCOMException, carrying both an English message
 * and one in the thread's UI language, and rethrows any other exception unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.AudioManager.Exceptions
{
    internal sealed class ExceptionManager
    {

        /// <summary>
        /// Never returns normally; it always throws.
        /// </summary>
        internal static void TransformAudioComException(
            System.Runtime.InteropServices.COMException ex,
            ValdeZa.SpeechExec.AudioManager.Enums.AudioOperation operation)
        {
            throw new AudioCOMException(
                COMExceptionManager.ConvertComExceptionToErrorString(ex, operation, "en"),
                COMExceptionManager.ConvertComExceptionToErrorString(ex, operation),
                ex.ErrorCode,
                ex);
        }

        /// <summary>
        /// COM errors are always reported as playback errors, and the final throw is reached only
        /// for other exceptions, because the transform call throws.
        /// </summary>
        internal static void HandleException(System.Exception ex)
        {
            if (ex is System.Runtime.InteropServices.COMException)
            {
                TransformAudioComException((System.Runtime.InteropServices.COMException)ex, ValdeZa.SpeechExec.AudioManager.Enums.AudioOperation.Playback);
            }
            throw ex;
        }
    }
}
