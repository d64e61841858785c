/*
 * Turns audio errors into message strings. ComExceptionErrorString matches a COMException's
 * ErrorCode against a fixed table, translates each known code into an enError value and hands that
 * to ErrorString. ErrorString then looks up the text in the ErrorStrings or CommonErrorStrings
 * resources. ErrorString can also be called directly and accepts many enError values that the COM
 * table never produces. Both methods are static and keep no state.
 */
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Dictation.Resources;

namespace ValdeZa.SpeechExec.Dictation.Helper
{
    internal sealed class ConversionHelper
    {
        /// <summary>
        /// Matching is by exact integer, with no range or mask logic, so a code that falls between
        /// listed cases gets no message of its own.
        /// </summary>
        public static string ComExceptionErrorString(COMException ex)
        {
            // Returned when no case matches; unlike the other results it is a literal English
            // string rather than a resource lookup.
            var sError = "Unknown Error";

            // ErrorCode is the HRESULT carried by the exception, compared as a signed int, which
            // is why failure codes appear here as negative numbers.
            switch (ex.ErrorCode)
            {
                // Zero and one are not failure codes, yet a COMException carrying them still
                // yields the OK or FALSE message text.
                case 0:
                    sError = ErrorString(enError.OK);
                    break;
                case 1:
                    sError = ErrorString(enError.FALSE);
                    break;
                // In this run the codes rise by one from case to case; a value inside the run
                // without its own case, such as -2147218933 or -2147218931, falls through to
                // Unknown Error.
                case -2147218943:
                    sError = ErrorString(enError.NotInitialized);
                    break;
                case -2147218942:
                // Two different codes share the IncorrectState message.
                case -2147218930:
                    sError = ErrorString(enError.IncorrectState);
                    break;
                case -2147218941:
                    sError = ErrorString(enError.CouldNotStartPlayback);
                    break;
                case -2147218940:
                    sError = ErrorString(enError.CouldNotCreateNewSoundFile);
                    break;
                case -2147218939:
                    sError = ErrorString(enError.CouldNotOpenSoundFile);
                    break;
                case -2147218938:
                    sError = ErrorString(enError.CouldNotSaveSoundFile);
                    break;
                case -2147218937:
                    sError = ErrorString(enError.NoSoundCard);
                    break;
                case -2147218936:
                    sError = ErrorString(enError.OutOfDiskspace);
                    break;
                case -2147218935:
                    sError = ErrorString(enError.RealtimeViolation);
                    break;
                case -2147218934:
                    sError = ErrorString(enError.DiskspaceWarning);
                    break;
                case -2147218932:
                    sError = ErrorString(enError.FailureStop);
                    break;
                case -2147218928:
                    sError = ErrorString(enError.SpokenInstructionsNotSupported);
                    break;
                // A second run of strictly consecutive codes, from -2147217944 up to -2147217927,
                // with one case for each value.
                case -2147217944:
                    sError = ErrorString(enError.OutOfMemory);
                    break;
                case -2147217943:
                    sError = ErrorString(enError.FileNotFound);
                    break;
                case -2147217942:
                    sError = ErrorString(enError.OutOfRange);
                    break;
                case -2147217941:
                    sError = ErrorString(enError.InvalidFile);
                    break;
                case -2147217940:
                    sError = ErrorString(enError.WaveOutputDevicesInUse);
                    break;
                case -2147217939:
                    sError = ErrorString(enError.WaveInputDevicesInUse);
                    break;
                case -2147217938:
                    sError = ErrorString(enError.WaveInputDevicesUnsuitable);
                    break;
                case -2147217937:
                    sError = ErrorString(enError.WaveOutputDevicesUnsuitable);
                    break;
                case -2147217936:
                    sError = ErrorString(enError.NothingToUndo);
                    break;
                case -2147217935:
                    sError = ErrorString(enError.FileExists);
                    break;
                case -2147217934:
                    sError = ErrorString(enError.PathNotFound);
                    break;
                case -2147217933:
                    sError = ErrorString(enError.FileReadOnly);
                    break;
                case -2147217932:
                    sError = ErrorString(enError.FileInUse);
                    break;
                case -2147217931:
                    sError = ErrorString(enError.UnsupportedFileFormat);
                    break;
                case -2147217930:
                    sError = ErrorString(enError.UnsupportedWaveFormat);
                    break;
                case -2147217929:
                    sError = ErrorString(enError.DriveWriteProtected);
                    break;
                case -2147217928:
                    sError = ErrorString(enError.MCIUnspecific);
                    break;
                case -2147217927:
                    sError = ErrorString(enError.DriverNotInstalled);
                    break;
                // Both go through ErrorString, but only Internal has a case there; Unexpected
                // falls to its default and comes back as the INTERNAL text tagged with the enum's
                // hex value.
                case -2147216946:
                    sError = ErrorString(enError.Internal);
                    break;
                case -2147216945:
                    sError = ErrorString(enError.Unexpected);
                    break;
                // NOTIMPL, POINTER and FAIL likewise have no case in ErrorString and get the
                // formatted fallback text; of these last four, only INVALIDARG has its own
                // message.
                case -2147467263:
                    sError = ErrorString(enError.NOTIMPL);
                    break;
                case -2147467261:
                    sError = ErrorString(enError.POINTER);
                    break;
                case -2147467259:
                    sError = ErrorString(enError.FAIL);
                    break;
                case -2147024809:
                    sError = ErrorString(enError.INVALIDARG);
                    break;
            }

            return sError;
        }

        /// <summary>
        /// Maps an enError to display text with a single switch; several conditions share one
        /// message, and any value without a case gets generic text tagged with its number, so
        /// distinct values stay distinguishable.
        /// </summary>
        public static string ErrorString(enError err)
        {
            // The empty initial string is never returned, because the default branch assigns a
            // value on every unmatched path.
            var lpRetCode = "";
            switch (err)
            {
                case enError.OK: lpRetCode = ErrorStrings.OK; break;
                case enError.FALSE: lpRetCode = ErrorStrings.FALSE; break;
                case enError.UnsupportedWaveFormat: lpRetCode = ErrorStrings.UnsupportedWaveFormat; break;
                case enError.UnsupportedFileFormat: lpRetCode = ErrorStrings.UnsupportedFileFormat; break;
                // ComExceptionErrorString never produces CannotPlayVBRMP3File, so this message is
                // reached only through a direct call to ErrorString.
                case enError.CannotPlayVBRMP3File: lpRetCode = ErrorStrings.CannotPlayVBRMP3File; break;
                case enError.RealtimeViolation: lpRetCode = ErrorStrings.RealtimeViolation; break;
                case enError.CouldNotCreateNewSoundFile: lpRetCode = ErrorStrings.CouldNotCreateNewSoundFile; break;
                case enError.CouldNotOpenSoundFile: lpRetCode = ErrorStrings.CouldNotOpenSoundFile; break;
                case enError.CouldNotSaveSoundFile: lpRetCode = ErrorStrings.CouldNotSaveSoundFile; break;
                case enError.CouldNotStartPlayback: lpRetCode = ErrorStrings.CouldNotStartPlayback; break;
                case enError.DiskspaceWarning: lpRetCode = ErrorStrings.DiskspaceWarning; break;
                case enError.DriverNotInstalled: lpRetCode = ErrorStrings.DriverNotInstalled; break;
                case enError.DriveWriteProtected: lpRetCode = ErrorStrings.DriveWriteProtected; break;
                case enError.FailureStop: lpRetCode = ErrorStrings.FailureStop; break;
                case enError.FileExists: lpRetCode = ErrorStrings.FileExists; break;
                case enError.FileInUse: lpRetCode = ErrorStrings.FileInUse; break;
                case enError.FileNotFound: lpRetCode = ErrorStrings.FileNotFound; break;
                case enError.FileReadOnly: lpRetCode = ErrorStrings.FileReadOnly; break;
                case enError.IncorrectState: lpRetCode = ErrorStrings.IncorrectState; break;
                // internal
                case enError.IncorrectUsage: lpRetCode = ErrorStrings.Internal; break;
                // IncorrectUsage, NoMoreData and Internal all resolve to the same
                // ErrorStrings.Internal text, so the message alone cannot tell them apart.
                case enError.NoMoreData: lpRetCode = ErrorStrings.Internal; break;
                // internal
                case enError.Internal: lpRetCode = ErrorStrings.Internal; break;
                case enError.INVALIDARG: lpRetCode = ErrorStrings.INVALIDARG; break;
                case enError.InvalidFile: lpRetCode = ErrorStrings.InvalidFile; break;
                case enError.MCIUnspecific: lpRetCode = ErrorStrings.MCIUnspecific; break;
                case enError.NoSoundCard: lpRetCode = ErrorStrings.NoSoundCard; break;
                case enError.NothingToUndo: lpRetCode = ErrorStrings.NothingToUndo; break;
                case enError.NotInitialized: lpRetCode = ErrorStrings.NotInitialized; break;
                case enError.OutOfDiskspace: lpRetCode = ErrorStrings.OutOfDiskspace; break;
                case enError.OutOfMemory: lpRetCode = ErrorStrings.OutOfMemory; break;
                case enError.OutOfRange: lpRetCode = ErrorStrings.OutOfRange; break;
                case enError.PathNotFound: lpRetCode = ErrorStrings.PathNotFound; break;
                case enError.SpokenInstructionsNotSupported: lpRetCode = ErrorStrings.SpokenInstructionsNotSupported; break;
                case enError.WaveInputDevicesInUse: lpRetCode = ErrorStrings.WaveInputDevicesInUse; break;
                case enError.WaveInputDevicesUnsuitable: lpRetCode = ErrorStrings.WaveInputDevicesUnsuitable; break;
                case enError.WaveOutputDevicesInUse: lpRetCode = ErrorStrings.WaveOutputDevicesInUse; break;
                case enError.WaveOutputDevicesUnsuitable: lpRetCode = ErrorStrings.WaveOutputDevicesUnsuitable; break;
                case enError.AudioControlNotInitialized: lpRetCode = ErrorStrings.AudioControlNotInitialized; break;
                case enError.CustomButtonAlreadyExists: lpRetCode = ErrorStrings.CustomButtonAlreadyExists; break;
                // From here several cases draw on CommonErrorStrings instead of ErrorStrings; the
                // two resource classes are interleaved, so check which one a new entry should use.
                case enError.InvalidFileName: lpRetCode = CommonErrorStrings.SPX_E_INVALIDFILENAME; break;
                case enError.EnumValueNotFound: lpRetCode = CommonErrorStrings.SPX_E_ENUMVALUENOTFOUND; break;
                case enError.InvalidAudioFormat: lpRetCode = CommonErrorStrings.SPX_E_INVALIDAUDIOFORMAT; break;
                case enError.IO: lpRetCode = CommonErrorStrings.SPX_E_IO; break;
                case enError.NetworkAccessFailed: lpRetCode = CommonErrorStrings.SPX_E_NETWORK_ACCESS_FAILED; break;
                case enError.KeyNotFound: lpRetCode = ErrorStrings.KeyNotFound; break;
                // The resource member is spelled NoSoundfile with a lowercase f, unlike the enum
                // member NoSoundFile.
                case enError.NoSoundFile: lpRetCode = ErrorStrings.NoSoundfile; break;
                case enError.ArgumentOutOfRange: lpRetCode = CommonErrorStrings.COR_E_ARGUMENTOUTOFRANGE; break;
                case enError.DllNotFound: lpRetCode = CommonErrorStrings.COR_E_DLLNOTFOUND; break;
                case enError.IndexOutOfRange: lpRetCode = CommonErrorStrings.COR_E_INDEXOUTOFRANGE; break;
                case enError.InvalidComObject: lpRetCode = CommonErrorStrings.COR_E_INVALIDCOMOBJECT; break;
                case enError.InvalidFilterCriteria: lpRetCode = CommonErrorStrings.COR_E_INVALIDFILTERCRITERIA; break;
                case enError.InvalidOperation: lpRetCode = CommonErrorStrings.COR_E_INVALIDOPERATION; break;
                case enError.MissingManifestResource: lpRetCode = CommonErrorStrings.COR_E_MISSINGMANIFESTRESOURCE; break;
                case enError.NotSupported: lpRetCode = CommonErrorStrings.COR_E_NOTSUPPORTED; break;
                case enError.PlatformNotSupported: lpRetCode = CommonErrorStrings.COR_E_PLATFORMNOTSUPPORTED; break;
                case enError.Security: lpRetCode = CommonErrorStrings.COR_E_SECURITY; break;
                case enError.Serialization: lpRetCode = CommonErrorStrings.COR_E_SERIALIZATION; break;
                case enError.UnauthorizedAccess: lpRetCode = CommonErrorStrings.COR_E_UNAUTHORIZEDACCESS; break;
                case enError.UnsupportedFormat: lpRetCode = CommonErrorStrings.COR_E_UNSUPPORTEDFORMAT; break;
                // The fallback formats the enum's integer in uppercase hex with no prefix, e.g.
                // 255 gives the INTERNAL text followed by " (FF)", and -1 gives " (FFFFFFFF)".
                default: lpRetCode = $"{CommonErrorStrings.INTERNAL} ({(int)err:X})"; break;
            }
            return lpRetCode; }
    }
}
