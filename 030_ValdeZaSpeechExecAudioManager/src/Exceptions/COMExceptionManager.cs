/*
 * Turns a COM error code from the audio library into a localized message, picking the text from
 * the ErrorStrings resources with a switch over the code. ErrorStrings.Culture is static and
 * shared, so each call sets it to the requested culture under a lock, reads one string and puts
 * the previous culture back in a finally block. One overload uses the current thread's UI
 * language; the other takes a culture name, which ExceptionManager passes as "en" to build the
 * English message next to the localized one. Codes the switch does not list give the Internal text
 * followed by the code in hexadecimal.
 */
using System;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Threading;

namespace ValdeZa.SpeechExec.AudioManager.Exceptions
{
	
    /// <summary>
    /// Holds only static members and keeps no per-instance state.
    /// </summary>
    internal sealed class COMExceptionManager
    {

        /// <summary>
        /// Guards the swap of the static ErrorStrings.Culture, so that one thread cannot read
        /// strings while another thread has set a different culture.
        /// </summary>
        internal static object ResourceLock = new System.Object();
            

        /// <summary>
        /// Takes the language from the calling thread's current UI culture, so the result depends
        /// on which thread raises the error.
        /// </summary>
        internal static string ConvertComExceptionToErrorString(System.Runtime.InteropServices.COMException ex, 
            ValdeZa.SpeechExec.AudioManager.Enums.AudioOperation operation)
        {
            return ConvertComExceptionToErrorString(ex, operation, System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);
        }

        /// <summary>
        /// Returns the message for ex.ErrorCode in the culture named by languageId; only the
        /// AERR_USED_DEVICE text depends on operation.
        /// </summary>
        internal static string ConvertComExceptionToErrorString(System.Runtime.InteropServices.COMException ex, 
            ValdeZa.SpeechExec.AudioManager.Enums.AudioOperation operation, string languageId)
        {
            // An unknown culture name makes this constructor throw before the lock is taken, so in
            // that case the shared culture is never touched.
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(languageId);
            // Saved so the finally block can put back whatever culture was set before this call.
            System.Globalization.CultureInfo orgCulture = ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.Culture;
            // Callers run one at a time from here, and the lock is held until the culture has been
            // restored.
            lock (ResourceLock)
            {
                try
                {
                    // Every resource property read below uses this culture; for example, with
                    // languageId "de" a German resource set is used if one exists, otherwise the
                    // resource manager falls back to the neutral strings.
                    ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.Culture = culture;
                    // ErrorCode is the HRESULT carried by the COMException; each case compares it
                    // against a library error value cast to int.
                    switch (ex.ErrorCode)
                    {
                        // Codes 1 and 0 are matched as plain integers and get their own FALSE and
                        // OK texts.
                        case 1: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.FALSE;
                        case 0: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.OK;
                    
                        // Each case label must be a distinct constant, so two library error
                        // members with the same value could not both be listed here.
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_CANT_CREATE_NEW_SOUND_FILE: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.CouldNotCreateNewSoundFile;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_CANT_OPEN_SOUND_FILE: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.CouldNotOpenSoundFile;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_CANT_SAVE_SOUND_FILE: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.CouldNotSaveSoundFile;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_CANT_START_PLAYBACK: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.CouldNotStartPlayback;
                        // DiskspaceWarning comes back as a message string like any error; this
                        // method does not tell warnings apart from failures.
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_DISKSPACE_WARNING: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.DiskspaceWarning;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_DRIVER_NOT_INSTALLED: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.DriverNotInstalled;

                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_DRIVE_WRITE_PROTECTED: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.DriveWriteProtected;
                        // AERR_FAIL and ZENTEVIK_ERR_IO share the FailureStop text, so callers
                        // cannot tell them apart by the message.
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_FAIL: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.FailureStop;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.ZENTEVIK_ERR_IO: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.FailureStop;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_FILE_EXISTS: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.FileExists;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_FILE_IN_USE: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.FileInUse;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_FILE_NOT_FOUND: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.FileNotFound;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_FILE_READ_ONLY: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.FileReadOnly;
                        // Both state errors, ZENTEVIK_ERR_AUDIOSTATE and E_INCORRECT_STATE, map to
                        // IncorrectState.
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.ZENTEVIK_ERR_AUDIOSTATE: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.IncorrectState;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.E_INCORRECT_STATE: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.IncorrectState;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.E_INTERNAL: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.Internal;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.E_INVALIDARG: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.INVALIDARG;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.ZENTEVIK_ERR_INVALID_AUDIO_FILE: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.InvalidFile;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_MCI: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.MCIUnspecific;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_NO_SOUNDCARD: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.NoSoundCard;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_NOTHING_TO_UNDO: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.NothingToUndo;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_OUT_OF_DISKSPACE: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.OutOfDiskspace;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.E_OUTOFMEMORY: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.OutOfMemory;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.E_OUT_OF_RANGE: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.OutOfRange;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_PATH_NOT_FOUND: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.PathNotFound;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_REALTIME_VIOLATION: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.RealtimeViolation;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_UNSUPPORTED_FILE_FORMAT: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.UnsupportedFileFormat;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.ZENTEVIK_ERR_INVALID_FORMAT: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.UnsupportedWaveFormat;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_WAVEIN_DEVICES_IN_USE: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.WaveInputDevicesInUse;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_WAVEIN_DEVICES_UNSUITABLE: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.WaveInputDevicesUnsuitable;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_WAVEOUT_DEVICES_IN_USE: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.WaveOutputDevicesInUse;
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_WAVEOUT_DEVICES_UNSUITABLE: 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.WaveOutputDevicesUnsuitable;
                        // These two codes are matched as literal HRESULTs, and unchecked is
                        // required because the hex values exceed int.MaxValue.
                        case unchecked((int)0x80040A01): 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.NotInitialized;
                        case unchecked((int)0x80040A10): 
                            return ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.SpokenInstructionsNotSupported;
                        // The only case that looks at operation: Playback picks the playback
                        // wording, while Record or any other value picks the recording wording.
                        case (int)ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError.AERR_USED_DEVICE: 
                            return operation == ValdeZa.SpeechExec.AudioManager.Enums.AudioOperation.Playback ? ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.CurrentDeviceUsedDuringPlayback : ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.CurrentDeviceUsedDuringRecording;
                            
                        default: 
                            // Unlisted codes fall back to Internal plus the code in hex; X formats
                            // a negative int as its 32-bit two's complement, so an ErrorCode of -1
                            // gives the Internal text followed by " (FFFFFFFF)".
                            return System.String.Format("{0} ({1:X})", ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.Internal, ex.ErrorCode);
                    }
                }
                finally
                {
                    // Runs after the return value has been read, so the string is in the requested
                    // culture, and the shared culture goes back to its earlier value even if a
                    // lookup throws.
                    ValdeZa.SpeechExec.AudioManager.Resources.ErrorStrings.Culture = orgCulture;
                }
            }
       }
    }
}
