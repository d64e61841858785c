/*
 * Translates values of the internal interop enums into the matching public enums, with one static
 * method per enum type. Each method is a switch from internal member to public member. A value
 * with no case, such as an integer cast to the internal enum, falls to a default that returns a
 * fixed public member. In every method that has named cases, that default equals the result of one
 * of those cases, so the caller cannot tell unknown input from that member. Instances hold no
 * state, and the mappers need none.
 */
using System;

namespace FendaVik
{
    public class UnmanagedToManagedMapper : System.IDisposable
    {
        /// <summary>
        /// Takes no arguments and sets nothing; all mappers are static and can be called without an
        /// instance.
        /// </summary>
        public UnmanagedToManagedMapper()
        {
        }

        /// <summary>
        /// Dispose(bool) is virtual, so a derived class can override it to release its own
        /// resources; in this class both branches reach helpers with empty bodies.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeUnmanaged();
            }
            else
            {
                DisposeManaged();
            }
        }
        private void DisposeUnmanaged()
        {
        }
        private void DisposeManaged()
        {
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Maps the three named audio formats one to one, and the public member names match the
        /// internal ones exactly. For example, AudioFormatPCM22KHz16bitMono in gives
        /// AudioFormatPCM22KHz16bitMono out.
        /// </summary>
        public static FendaVik.AudioFormat GetAudioFormat(Normenex.Capture.Internal.AudioFormat unmanagedAudioFormat)
        {
            switch(unmanagedAudioFormat)
            {
                case Normenex.Capture.Internal.AudioFormat.AudioFormatSpeex16kHz16bitMono:
                    return FendaVik.AudioFormat.AudioFormatSpeex16kHz16bitMono;
            
                case Normenex.Capture.Internal.AudioFormat.AudioFormatPCM16kHz16bitMono:
                    return FendaVik.AudioFormat.AudioFormatPCM16kHz16bitMono;
            
                case Normenex.Capture.Internal.AudioFormat.AudioFormatPCM22KHz16bitMono:
                    return FendaVik.AudioFormat.AudioFormatPCM22KHz16bitMono;
            
                // An unlisted format returns the same member as the first case, so that result
                // means either that format or an unknown one.
                default :
                    return FendaVik.AudioFormat.AudioFormatSpeex16kHz16bitMono;
            }
        }
        /// <summary>
        /// Maps nine internal states to public states of identical name; for example, an internal
        /// Pause returns the public Pause.
        /// </summary>
        public static FendaVik.State GetState(Normenex.Capture.Internal.State unmanagedState)
        {
            switch(unmanagedState)
            {
                case Normenex.Capture.Internal.State.Closed:
                    return FendaVik.State.Closed;
            
                case Normenex.Capture.Internal.State.Stopped:
                    return FendaVik.State.Stopped;
            
                case Normenex.Capture.Internal.State.Playing:
                    return FendaVik.State.Playing;
            
                case Normenex.Capture.Internal.State.Recording:
                    return FendaVik.State.Recording;
            
                case Normenex.Capture.Internal.State.Rewinding:
                    return FendaVik.State.Rewinding;
            
                case Normenex.Capture.Internal.State.Winding:
                    return FendaVik.State.Winding;
            
                case Normenex.Capture.Internal.State.VAStopped:
                    return FendaVik.State.VAStopped;
            
                case Normenex.Capture.Internal.State.Pause:
                    return FendaVik.State.Pause;
            
                case Normenex.Capture.Internal.State.Sleeping:
                    return FendaVik.State.Sleeping;
            
                // Unknown states report Stopped, not Closed, so a caller sees an unrecognised
                // state exactly as it sees a real stop.
                default :
                    return FendaVik.State.Stopped;
            }
        }
        /// <summary>
        /// The internal names carry an Environment prefix that the public names drop, so
        /// EnvironmentLocal in gives Environment.Local out. Each of the five named members maps to
        /// its counterpart.
        /// </summary>
        public static FendaVik.Environment GetEnvironment(Normenex.Capture.Internal.Environment unmanagedEnvironment)
        {
            switch(unmanagedEnvironment)
            {
                case Normenex.Capture.Internal.Environment.EnvironmentInvalid:
                    return FendaVik.Environment.Invalid;
            
                case Normenex.Capture.Internal.Environment.EnvironmentLocal:
                    return FendaVik.Environment.Local;
            
                case Normenex.Capture.Internal.Environment.EnvironmentCitrix:
                    return FendaVik.Environment.Citrix;
            
                case Normenex.Capture.Internal.Environment.EnvironmentRDS:
                    return FendaVik.Environment.RDS;
            
                case Normenex.Capture.Internal.Environment.EnvironmentVMware:
                    return FendaVik.Environment.VMware;
            
                // Unlisted values become Local rather than Invalid, even though Invalid exists and
                // is mapped above; a caller that checks for Invalid will not catch unknown input.
                default :
                    return FendaVik.Environment.Local;
            }
        }
        /// <summary>
        /// Four named quality values map by identical name; for example, TooSoft in gives TooSoft
        /// out.
        /// </summary>
        public static FendaVik.Quality GetQuality(Normenex.Capture.Internal.Quality unmanagedQuality)
        {
            switch(unmanagedQuality)
            {
                case Normenex.Capture.Internal.Quality.OK:
                    return FendaVik.Quality.OK;
            
                case Normenex.Capture.Internal.Quality.TooNoisy:
                    return FendaVik.Quality.TooNoisy;
            
                case Normenex.Capture.Internal.Quality.TooSoft:
                    return FendaVik.Quality.TooSoft;
            
                case Normenex.Capture.Internal.Quality.TooLoud:
                    return FendaVik.Quality.TooLoud;
            
                // Unlisted values report OK, the same as the first case, so an unknown quality
                // cannot be told apart from a good one.
                default :
                    return FendaVik.Quality.OK;
            }
        }
        /// <summary>
        /// Internal levels carry a Log prefix that the public names drop, and the invalid level
        /// turns into None. So LogWarning in gives LogLevel.Warning out, and LogLevelInvalid in
        /// gives LogLevel.None.
        /// </summary>
        public static FendaVik.LogLevel GetLogLevel(Normenex.Capture.Internal.LogLevel unmanagedLogLevel)
        {
            switch(unmanagedLogLevel)
            {
                case Normenex.Capture.Internal.LogLevel.LogLevelInvalid:
                    return FendaVik.LogLevel.None;
            
                case Normenex.Capture.Internal.LogLevel.LogError:
                    return FendaVik.LogLevel.Error;
            
                case Normenex.Capture.Internal.LogLevel.LogWarning:
                    return FendaVik.LogLevel.Warning;
            
                case Normenex.Capture.Internal.LogLevel.LogInfo:
                    return FendaVik.LogLevel.Info;
            
                case Normenex.Capture.Internal.LogLevel.LogTrace:
                    return FendaVik.LogLevel.Trace;
            
                // Unlisted levels also give None, so None stands both for the invalid level and
                // for any value without a case.
                default :
                    return FendaVik.LogLevel.None;
            }
        }
        /// <summary>
        /// Internal codes carry a Ret or RetErr prefix that the public names drop. Two are spelled
        /// out in full: RetNoErr becomes NoError and RetErrUnspecified becomes UnspecifiedError.
        /// Every other case keeps the rest of its name, so RetErrFileNotFound gives FileNotFound
        /// and RetErrOperationNotAllowedInPlayingState gives OperationNotAllowedInPlayingState.
        /// </summary>
        public static FendaVik.RetError GetRetError(Normenex.Capture.Internal.RetError unmanagedRetError)
        {
            switch(unmanagedRetError)
            {
                // This is the only case that yields NoError; every other input, named or not,
                // yields an error member.
                case Normenex.Capture.Internal.RetError.RetNoErr:
                    return FendaVik.RetError.NoError;
            
                case Normenex.Capture.Internal.RetError.RetErrUnspecified:
                    return FendaVik.RetError.UnspecifiedError;
            
                case Normenex.Capture.Internal.RetError.RetErrInvalidArgument:
                    return FendaVik.RetError.InvalidArgument;
            
                case Normenex.Capture.Internal.RetError.RetErrOutOfMemory:
                    return FendaVik.RetError.OutOfMemory;
            
                case Normenex.Capture.Internal.RetError.RetErrOutOfDiskspace:
                    return FendaVik.RetError.OutOfDiskspace;
            
                case Normenex.Capture.Internal.RetError.RetErrDeviceNotOpen:
                    return FendaVik.RetError.DeviceNotOpen;
            
                case Normenex.Capture.Internal.RetError.RetErrDeviceNotClosed:
                    return FendaVik.RetError.DeviceNotClosed;
            
                case Normenex.Capture.Internal.RetError.RetErrRealTimeViolation:
                    return FendaVik.RetError.RealTimeViolation;
            
                case Normenex.Capture.Internal.RetError.RetErrInternalAudioError:
                    return FendaVik.RetError.InternalAudioError;
            
                case Normenex.Capture.Internal.RetError.RetErrInternalMixerError:
                    return FendaVik.RetError.InternalMixerError;
            
                case Normenex.Capture.Internal.RetError.RetErrFileNotFound:
                    return FendaVik.RetError.FileNotFound;
            
                case Normenex.Capture.Internal.RetError.RetErrConversionError:
                    return FendaVik.RetError.ConversionError;
            
                case Normenex.Capture.Internal.RetError.RetErrNotSupported:
                    return FendaVik.RetError.NotSupported;
            
                case Normenex.Capture.Internal.RetError.RetErrProcedureNotFound:
                    return FendaVik.RetError.ProcedureNotFound;
            
                case Normenex.Capture.Internal.RetError.RetErrFailureActionStopped:
                    return FendaVik.RetError.FailureActionStopped;
            
                case Normenex.Capture.Internal.RetError.RetErrRecordingDeviceInUse:
                    return FendaVik.RetError.RecordingDeviceInUse;
            
                case Normenex.Capture.Internal.RetError.RetErrPlaybackDeviceInUse:
                    return FendaVik.RetError.PlaybackDeviceInUse;
            
                case Normenex.Capture.Internal.RetError.RetErrNotSupportedByAudioDevice:
                    return FendaVik.RetError.NotSupportedByAudioDevice;
            
                case Normenex.Capture.Internal.RetError.RetErrAudioDeviceNotAvailable:
                    return FendaVik.RetError.AudioDeviceNotAvailable;
            
                case Normenex.Capture.Internal.RetError.RetErrIncorrectEnvironment:
                    return FendaVik.RetError.IncorrectEnvironment;
            
                case Normenex.Capture.Internal.RetError.RetErrNotImplemented:
                    return FendaVik.RetError.NotImplemented;
            
                case Normenex.Capture.Internal.RetError.RetErrNotInstalled:
                    return FendaVik.RetError.NotInstalled;
            
                case Normenex.Capture.Internal.RetError.RetErrOperationNotAllowedInRecordingState:
                    return FendaVik.RetError.OperationNotAllowedInRecordingState;
            
                case Normenex.Capture.Internal.RetError.RetErrOperationNotAllowedInPlayingState:
                    return FendaVik.RetError.OperationNotAllowedInPlayingState;
            
                case Normenex.Capture.Internal.RetError.RetErrDeviceNotConnected:
                    return FendaVik.RetError.DeviceNotConnected;
            
                case Normenex.Capture.Internal.RetError.RetErrNotInitialized:
                    return FendaVik.RetError.NotInitialized;
            
                case Normenex.Capture.Internal.RetError.RetErrInvalidClientId:
                    return FendaVik.RetError.InvalidClientId;
            
                case Normenex.Capture.Internal.RetError.RetErrNotPermitted:
                    return FendaVik.RetError.NotPermitted;
            
                case Normenex.Capture.Internal.RetError.RetErrLockedScreen:
                    return FendaVik.RetError.LockedScreen;
            
                // An unrecognised code maps to UnspecifiedError and never to NoError, so an
                // unknown failure is not reported as success; it looks the same as the explicit
                // unspecified code.
                default :
                    return FendaVik.RetError.UnspecifiedError;
            }
        }
        public static FendaVik.DeviceParam GetDeviceParam(Normenex.Capture.Internal.DeviceParam unmanagedDeviceParam)
        {
            switch(unmanagedDeviceParam)
            {
                default :
                    return FendaVik.DeviceParam.VadAlwaysOff;
            }
        }
        /// <summary>
        /// Internal OS members carry an OS prefix, and each named one maps to its public
        /// counterpart. For example, OSLinux gives OSName.Linux and OSUnknown gives OSName.Unknown.
        /// </summary>
        public static FendaVik.OSName GetOSName(Normenex.Capture.Internal.OSName unmanagedOSName)
        {
            switch(unmanagedOSName)
            {
                case Normenex.Capture.Internal.OSName.OSUnknown:
                    return FendaVik.OSName.Unknown;
           
                case Normenex.Capture.Internal.OSName.OSWinXP:
                    return FendaVik.OSName.WindowsXP;

                case Normenex.Capture.Internal.OSName.OSWinXPEmbedded:
                    return FendaVik.OSName.WindowsXPEmbedded;
 
                case Normenex.Capture.Internal.OSName.OSWinVista:
                    return FendaVik.OSName.WindowsVista;

                case Normenex.Capture.Internal.OSName.OSWin7:
                    return FendaVik.OSName.Windows7;

                case Normenex.Capture.Internal.OSName.OSWin7Embedded:
                    return FendaVik.OSName.Windows7Embedded;

                case Normenex.Capture.Internal.OSName.OSWin8:
                    return FendaVik.OSName.Windows8;

                case Normenex.Capture.Internal.OSName.OSWin8_1:
                    return FendaVik.OSName.Windows8_1;

                case Normenex.Capture.Internal.OSName.OSWin10:
                    return FendaVik.OSName.Windows10;

                case Normenex.Capture.Internal.OSName.OSWin2000:
                    return FendaVik.OSName.Windows2000;

                case Normenex.Capture.Internal.OSName.OSWinServer2003:
                    return FendaVik.OSName.WindowsServer2003;

                case Normenex.Capture.Internal.OSName.OSWinServer2008:
                    return FendaVik.OSName.WindowsServer2008;

                case Normenex.Capture.Internal.OSName.OSWinServer2008R2:
                    return FendaVik.OSName.WindowsServer2008R2;

                case Normenex.Capture.Internal.OSName.OSWinServer2012:
                    return FendaVik.OSName.WindowsServer2012;

                case Normenex.Capture.Internal.OSName.OSWinServer2012R2:
                    return FendaVik.OSName.WindowsServer2012R2;


                case Normenex.Capture.Internal.OSName.OSWinServer2016:
                    return FendaVik.OSName.WindowsServer2016;

                case Normenex.Capture.Internal.OSName.OSLinux:
                    return FendaVik.OSName.Linux;

                // Any OS value without a case returns Unknown, the same as the explicit OSUnknown
                // case.
                default:
                    return FendaVik.OSName.Unknown;
            }
        }

        /// <summary>
        /// Three cases. The unknown platform maps to UnknownOSPlatform, and the two architecture
        /// members drop their OSPlatform prefix, so OSPlatformx64 gives OSPlatform.x64.
        /// </summary>
        public static FendaVik.OSPlatform GetOSPlatform(Normenex.Capture.Internal.OSPlatform unmanagedOSPlatform)
        {
            switch (unmanagedOSPlatform)
            {
                case Normenex.Capture.Internal.OSPlatform.UnknownOSPlatform:
                    return FendaVik.OSPlatform.UnknownOSPlatform;

               case Normenex.Capture.Internal.OSPlatform.OSPlatformx86:
                    return FendaVik.OSPlatform.x86;

                case Normenex.Capture.Internal.OSPlatform.OSPlatformx64:
                    return FendaVik.OSPlatform.x64;

               // Unlisted platforms also give UnknownOSPlatform, so the result cannot separate
               // them from the explicit unknown case.
               default:
                    return FendaVik.OSPlatform.UnknownOSPlatform;
            }
        }

        /// <summary>
        /// The internal members use an OSType prefix, while the public VDIType uses Server, Desktop
        /// and UnknownVDI. So OSTypeDesktop gives VDIType.Desktop and OSTypeUnknown gives
        /// UnknownVDI.
        /// </summary>
        public static FendaVik.VDIType GetVDIType(Normenex.Capture.Internal.VDIType unmanagedVDIType)
        {
            switch (unmanagedVDIType)
            {
                case Normenex.Capture.Internal.VDIType.OSTypeServer:
                    return FendaVik.VDIType.Server;

                case Normenex.Capture.Internal.VDIType.OSTypeDesktop:
                    return FendaVik.VDIType.Desktop;

                case Normenex.Capture.Internal.VDIType.OSTypeUnknown:
                    return FendaVik.VDIType.UnknownVDI;

                // Values without a case also give UnknownVDI, so the explicit unknown case and the
                // default agree.
                default:
                    return FendaVik.VDIType.UnknownVDI;
            }
        }

        /// <summary>
        /// Eight named extended-info members map to public members of identical name, so each named
        /// input comes back as the same key in the public enum.
        /// </summary>
        public static FendaVik.ExtendedInfo GetExtendedInfo(Normenex.Capture.Internal.ExtendedInfo unmanagedExtendedInfo)
        {
            switch(unmanagedExtendedInfo)
            {
                case Normenex.Capture.Internal.ExtendedInfo.CitrixVirtualDeliveryAgentVersion:
                    return FendaVik.ExtendedInfo.CitrixVirtualDeliveryAgentVersion;
            
                case Normenex.Capture.Internal.ExtendedInfo.CitrixReceiverVersion:
                    return FendaVik.ExtendedInfo.CitrixReceiverVersion;
            
                case Normenex.Capture.Internal.ExtendedInfo.CitrixXenDesktopVersion:
                    return FendaVik.ExtendedInfo.CitrixXenDesktopVersion;
            
                case Normenex.Capture.Internal.ExtendedInfo.ClientRDPVersion:
                    return FendaVik.ExtendedInfo.ClientRDPVersion;

                case Normenex.Capture.Internal.ExtendedInfo.VMwareVersion:
                    return FendaVik.ExtendedInfo.VMwareVersion;

                case Normenex.Capture.Internal.ExtendedInfo.VMwareAgentVersion:
                    return FendaVik.ExtendedInfo.VMwareAgentVersion;

                case Normenex.Capture.Internal.ExtendedInfo.VMwareHorizonClientVersion:
                    return FendaVik.ExtendedInfo.VMwareHorizonClientVersion;

                case Normenex.Capture.Internal.ExtendedInfo.IntelUSBDriver:
                    return FendaVik.ExtendedInfo.IntelUSBDriver;
            
                // An unlisted member returns the same value as the second case, not a neutral
                // value, so the result cannot tell that key apart from an unknown input.
                default :
                    return FendaVik.ExtendedInfo.CitrixReceiverVersion;
            }
        }
        /// <summary>
        /// Six named redirect values map by identical name. The public enum has both RedirectNotSet
        /// and RedirectOutOfRange, and only an internal RedirectOutOfRange produces the latter.
        /// </summary>
        public static FendaVik.Redirect GetRedirect(Normenex.Capture.Internal.Redirect unmanagedRedirect)
        {
            switch(unmanagedRedirect)
            {
                case Normenex.Capture.Internal.Redirect.RedirectNotSet:
                    return FendaVik.Redirect.RedirectNotSet;
            
                case Normenex.Capture.Internal.Redirect.RedirectCitrix:
                    return FendaVik.Redirect.RedirectCitrix;
            
                case Normenex.Capture.Internal.Redirect.RedirectRDS:
                    return FendaVik.Redirect.RedirectRDS;
            
                case Normenex.Capture.Internal.Redirect.RedirectVMware:
                    return FendaVik.Redirect.RedirectVMware;
            
                case Normenex.Capture.Internal.Redirect.RedirectLocal:
                    return FendaVik.Redirect.RedirectLocal;
            
                case Normenex.Capture.Internal.Redirect.RedirectOutOfRange:
                    return FendaVik.Redirect.RedirectOutOfRange;
            
                // Values without a case become RedirectNotSet, not RedirectOutOfRange, so an
                // integer outside the enum reads as unset.
                default :
                    return FendaVik.Redirect.RedirectNotSet;
            }
        }
        /// <summary>
        /// Maps four named members by identical name. Only the internal InvalidConfigOutOfRange
        /// produces the public InvalidConfigOutOfRange; everything unlisted falls to the not-set
        /// member.
        /// </summary>
        public static FendaVik.InvalidConfiguration GetInvalidConfiguration(Normenex.Capture.Internal.InvalidConfiguration unmanagedInvalidConfiguration)
        {
            switch(unmanagedInvalidConfiguration)
        {
                case Normenex.Capture.Internal.InvalidConfiguration.InvalidConfigNotSet:
                    return FendaVik.InvalidConfiguration.InvalidConfigNotSet;
            
                case Normenex.Capture.Internal.InvalidConfiguration.ReturnError:
                    return FendaVik.InvalidConfiguration.ReturnError;
            
                case Normenex.Capture.Internal.InvalidConfiguration.FallbackToLocal:
                    return FendaVik.InvalidConfiguration.FallbackToLocal;
            
                case Normenex.Capture.Internal.InvalidConfiguration.InvalidConfigOutOfRange:
                    return FendaVik.InvalidConfiguration.InvalidConfigOutOfRange;
            
                // Same result as the first case, so unknown input and an explicit not-set value
                // look alike.
                default :
                    return FendaVik.InvalidConfiguration.InvalidConfigNotSet;
            }
        }
        /// <summary>
        /// Follows the same pattern as the redirect and configuration mappers: four members map by
        /// identical name, and unknown input is reported as ForceCompressionNotSet. For example,
        /// Enabled gives Enabled, while an integer cast to the enum that matches no case gives
        /// ForceCompressionNotSet rather than ForceCompressionOutOfRange.
        /// </summary>
        public static FendaVik.ForceCompression GetForceCompression(Normenex.Capture.Internal.ForceCompression unmanagedForceCompression)
        {
            switch(unmanagedForceCompression)
            {
                case Normenex.Capture.Internal.ForceCompression.ForceCompressionNotSet:
                    return FendaVik.ForceCompression.ForceCompressionNotSet;
            
                case Normenex.Capture.Internal.ForceCompression.Disabled:
                    return FendaVik.ForceCompression.Disabled;
            
                case Normenex.Capture.Internal.ForceCompression.Enabled:
                    return FendaVik.ForceCompression.Enabled;
            
                case Normenex.Capture.Internal.ForceCompression.ForceCompressionOutOfRange:
                    return FendaVik.ForceCompression.ForceCompressionOutOfRange;

                default:
                    return FendaVik.ForceCompression.ForceCompressionNotSet;
            }
        }

        /// <summary>
        /// Two named states map by identical name. Any other value reports Connected, so an
        /// unrecognised state is read as a connected device rather than a disconnected one.
        /// </summary>
        public static FendaVik.DeviceState GetDeviceState(Normenex.Capture.Internal.DeviceState unmanagedDeviceState)
        {
            switch (unmanagedDeviceState)
            {
                case Normenex.Capture.Internal.DeviceState.Connected:
                    return FendaVik.DeviceState.Connected;

                case Normenex.Capture.Internal.DeviceState.Disconnected:
                    return FendaVik.DeviceState.Disconnected;

                default:
                    return FendaVik.DeviceState.Connected;
            }
        }

        /// <summary>
        /// Four named audio-device states map by identical name; for example, Record gives Record
        /// and Stop gives Stop.
        /// </summary>
        public static FendaVik.AudioDeviceState GetAudioDeviceState(Normenex.Capture.Internal.AudioDeviceState unmanagedDeviceState)
        {
            switch (unmanagedDeviceState)
            {
                case Normenex.Capture.Internal.AudioDeviceState.UnknownDeviceState:
                    return FendaVik.AudioDeviceState.UnknownDeviceState;

                case Normenex.Capture.Internal.AudioDeviceState.Record:
                    return FendaVik.AudioDeviceState.Record;

                case Normenex.Capture.Internal.AudioDeviceState.Play:
                    return FendaVik.AudioDeviceState.Play;

                case Normenex.Capture.Internal.AudioDeviceState.Stop:
                    return FendaVik.AudioDeviceState.Stop;

                // Any other value gives UnknownDeviceState, matching the explicit unknown case
                // above.
                default:
                    return FendaVik.AudioDeviceState.UnknownDeviceState;
            }
        }
    }
}
