/*
 * Translates the program's own enums into the like-named enums of the internal capture namespace,
 * with one static method per enum, so a caller can pass a setting or a result across to that side.
 * Each method declares a local, picks the target member in a switch that names it case by case,
 * and returns it. No method reads or writes a field, so the methods can be called in any order
 * without creating an instance. Because targets are named rather than cast, the two enums need not
 * share numeric values or member order. An input that matches no case takes that method's default
 * branch, and the defaults differ from method to method.
 */
using System;

namespace FendaVik
{
    /// <summary>
    /// Provides methods to map a non-native type to a corrensponding native type and vice versa.
    /// </summary>
    public class ManagedToUnmanagedMapper : IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ManagedToUnmanagedMapper"/> class.
        /// </summary>
        public ManagedToUnmanagedMapper()
        {
        }

        /// <summary>
        /// Reached from Dispose(bool) only when disposing is true, which is the path the public
        /// Dispose method takes.
        /// </summary>
        private void Close()
        {
        }

        /// <summary>
        /// Reached from Dispose(bool) only when disposing is false, the branch the standard dispose
        /// pattern keeps for finalization.
        /// </summary>
        private void Cleanup()
        {
        }

        /// <summary>
        /// Gets the native AudioFormat class from the managed AudioFormat class instance.
        /// </summary>
        /// <param name="managedAudioFormat">The managed audio format.</param>
        /// <returns>The native AudioFormat.</returns>
        public static Nuance.Capture.Internal.AudioFormat GetAudioFormat(AudioFormat managedAudioFormat)
        {

            // The local has no initializer; the compiler accepts the return only because every
            // branch of the switch, including default, assigns it.
            Nuance.Capture.Internal.AudioFormat nativeAudioFormat;

            // Every input gets a result and no input throws. A value that names no member, such as
            // (AudioFormat)99 cast from an integer, goes to the default branch.
            switch (managedAudioFormat)
            {
                // The managed and internal member names match in this method, but the pairing is
                // written out by hand, so renaming a member on either side shows up as a compile
                // error on its case.
                case AudioFormat.AudioFormatPCM11kHz16bitMono:
                    nativeAudioFormat = Nuance.Capture.Internal.AudioFormat.AudioFormatPCM11kHz16bitMono;
                    break;
                case AudioFormat.AudioFormatPCM16kHz16bitMono:
                    nativeAudioFormat = Nuance.Capture.Internal.AudioFormat.AudioFormatPCM16kHz16bitMono;
                    break;
                case AudioFormat.AudioFormatPCM22KHz16bitMono:
                    nativeAudioFormat = Nuance.Capture.Internal.AudioFormat.AudioFormatPCM22KHz16bitMono;
                    break;
                default:
                    // The fallback is the same member as the 22 kHz case above, so an unrecognized
                    // format is treated as 22 kHz, 16-bit mono instead of being rejected.
                    nativeAudioFormat = Nuance.Capture.Internal.AudioFormat.AudioFormatPCM22KHz16bitMono;
                    break;
            }

            return nativeAudioFormat;
        }

        /// <summary>
        /// Gets the native State class from the managed State class instance.
        /// </summary>
        /// <param name="managedState">The managed state.</param>
        /// <returns>The native State.</returns>
        public static Nuance.Capture.Internal.State GetState(State managedState)
        {
            // The nine listed states each map to the internal member of the same name with a State
            // prefix added.
            Nuance.Capture.Internal.State nativeState;

            // Example: State.Pause gives StatePause, while a value outside the nine listed states,
            // such as (State)42, goes to the default below.
            switch (managedState)
            {
                case State.Closed:
                    nativeState = Nuance.Capture.Internal.State.StateClosed;
                    break;
                case State.Stopped:
                    nativeState = Nuance.Capture.Internal.State.StateStopped;
                    break;
                case State.Playing:
                    nativeState = Nuance.Capture.Internal.State.StatePlaying;
                    break;
                case State.Recording:
                    nativeState = Nuance.Capture.Internal.State.StateRecording;
                    break;
                case State.Rewinding:
                    nativeState = Nuance.Capture.Internal.State.StateRewinding;
                    break;
                case State.Winding:
                    nativeState = Nuance.Capture.Internal.State.StateWinding;
                    break;
                case State.VAStopped:
                    nativeState = Nuance.Capture.Internal.State.StateVAStopped;
                    break;
                case State.Pause:
                    nativeState = Nuance.Capture.Internal.State.StatePause;
                    break;
                case State.Sleeping:
                    nativeState = Nuance.Capture.Internal.State.StateSleeping;
                    break;
                default:
                    // An unrecognized state is reported as stopped, not closed, so it gives a
                    // different result from State.Closed, which maps to StateClosed above.
                    nativeState = Nuance.Capture.Internal.State.StateStopped;
                    break;
            }

            return nativeState;
        }

        /// <summary>
        /// Gets the native Environment class from the managed Environment class instance.
        /// </summary>
        /// <param name="managedEnvironment">The managed environment.</param>
        /// <returns>The native Environment.</returns>
        public static Nuance.Capture.Internal.Environment GetEnvironment(Environment managedEnvironment)
        {
            Nuance.Capture.Internal.Environment nativeEnvironment;

            // Environment here means the Environment enum declared in the FendaVik namespace, not
            // System.Environment. Types in the enclosing namespace take precedence over names
            // brought in by using System. If that enum were moved to another namespace, this name
            // would silently bind to System.Environment and stop compiling, because that type has
            // no NotSet member.
            switch (managedEnvironment)
            {
                // NotSet has a case of its own, so a caller that leaves the environment unset
                // passes EnvNotSet through; only values outside the five listed members use the
                // fallback.
                case Environment.NotSet:
                    nativeEnvironment = Nuance.Capture.Internal.Environment.EnvNotSet;
                    break;
                case Environment.Local:
                    nativeEnvironment = Nuance.Capture.Internal.Environment.EnvLocal;
                    break;
                case Environment.Citrix:
                    nativeEnvironment = Nuance.Capture.Internal.Environment.EnvCitrix;
                    break;
                case Environment.RDS:
                    nativeEnvironment = Nuance.Capture.Internal.Environment.EnvRDS;
                    break;
                case Environment.VMware:
                    nativeEnvironment = Nuance.Capture.Internal.Environment.EnvVMware;
                    break;
                default:
                    // Unrecognized values become EnvLocal, not EnvNotSet, so an out-of-range input
                    // and Environment.NotSet give different results.
                    nativeEnvironment = Nuance.Capture.Internal.Environment.EnvLocal;
                    break;
            }

            return nativeEnvironment;
        }

        /// <summary>
        /// Gets the native Quality class from the managed Quality class instance.
        /// </summary>
        /// <param name="managedQuality">The managed quality.</param>
        /// <returns>The native Quality.</returns>
        public static Nuance.Capture.Internal.Quality GetQuality(Quality managedQuality)
        {
            Nuance.Capture.Internal.Quality nativeQuality;

            // Example: Quality.TooSoft gives QualityTooSoft. Each of the four listed members gets
            // the internal member of the same name with a Quality prefix.
            switch (managedQuality)
            {
                case Quality.OK:
                    nativeQuality = Nuance.Capture.Internal.Quality.QualityOK;
                    break;
                case Quality.TooNoisy:
                    nativeQuality = Nuance.Capture.Internal.Quality.QualityTooNoisy;
                    break;
                case Quality.TooSoft:
                    nativeQuality = Nuance.Capture.Internal.Quality.QualityTooSoft;
                    break;
                case Quality.TooLoud:
                    nativeQuality = Nuance.Capture.Internal.Quality.QualityTooLoud;
                    break;
                default:
                    // An unrecognized quality is reported as QualityOK, the same result as
                    // Quality.OK, so the returned value can't tell a caller which of the two came
                    // in.
                    nativeQuality = Nuance.Capture.Internal.Quality.QualityOK;
                    break;
            }

            return nativeQuality;
        }

        /// <summary>
        /// Gets the native LogLevel class from the managed LogLevel class instance.
        /// </summary>
        /// <param name="managedLogLevel">The managed log level.</param>
        /// <returns>The native LogLevel.</returns>
        public static Nuance.Capture.Internal.LogLevel GetLogLevel(LogLevel managedLogLevel)
        {
            Nuance.Capture.Internal.LogLevel nativeLogLevel;

            // Example: LogLevel.Warning gives LogLevelWarning. The five listed levels each map to
            // the internal member of the same name with a LogLevel prefix.
            switch (managedLogLevel)
            {
                case LogLevel.Error:
                    nativeLogLevel = Nuance.Capture.Internal.LogLevel.LogLevelError;
                    break;
                case LogLevel.Warning:
                    nativeLogLevel = Nuance.Capture.Internal.LogLevel.LogLevelWarning;
                    break;
                case LogLevel.Info:
                    nativeLogLevel = Nuance.Capture.Internal.LogLevel.LogLevelInfo;
                    break;
                case LogLevel.Trace:
                    nativeLogLevel = Nuance.Capture.Internal.LogLevel.LogLevelTrace;
                    break;
                // None has an explicit case even though the default gives the same member, so any
                // input outside the five listed levels turns logging off instead of picking a more
                // detailed level.
                case LogLevel.None:
                    nativeLogLevel = Nuance.Capture.Internal.LogLevel.LogLevelNone;
                    break;
                default:
                    nativeLogLevel = Nuance.Capture.Internal.LogLevel.LogLevelNone;
                    break;
            }

            return nativeLogLevel;
        }

        /// <summary>
        /// Gets the native RetError class from the managed RetError class instance.
        /// </summary>
        /// <param name="managedError">The managed error.</param>
        /// <returns>The native RetError.</returns>
        public static Nuance.Capture.Internal.RetError GetRetError(RetError managedError)
        {
            // Unlike the enums above, most managed members here pair with an internal member of
            // another name, so each pairing has to be read case by case; for example, OutOfMemory
            // becomes CapterrMemory and InvalidClientId becomes CapterrInvalidId.
            Nuance.Capture.Internal.RetError nativeError;

            switch (managedError)
            {
                case RetError.NoError:
                    nativeError = Nuance.Capture.Internal.RetError.NoError;
                    break;
                // UnspecifiedError and the default branch both give CapterrUnknown, so an unlisted
                // code and an explicit unspecified error can't be told apart after the mapping.
                case RetError.UnspecifiedError:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrUnknown;
                    break;
                // Example: RetError.InvalidArgument gives CapterrParameter, not a member carrying
                // the managed name.
                case RetError.InvalidArgument:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrParameter;
                    break;
                case RetError.OutOfMemory:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrMemory;
                    break;
                case RetError.OutOfDiskspace:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrDiskspace;
                    break;
                case RetError.DeviceNotOpen:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrDeviceNotOpened;
                    break;
                case RetError.DeviceNotClosed:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrDeviceNotClosed;
                    break;
                case RetError.RealTimeViolation:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrRtViolation;
                    break;
                case RetError.InternalAudioError:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrSpeakiInternal;
                    break;
                case RetError.InternalMixerError:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrMixer;
                    break;
                case RetError.FileNotFound:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrFileNotFound;
                    break;
                case RetError.ConversionError:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrConversion;
                    break;
                // NotSupported and NotSupportedByAudioDevice stay separate: this one gives
                // CapterrNotSupported and the other gives CapterrAudioesNotSupported, so a change
                // to one pairing does not affect the other.
                case RetError.NotSupported:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrNotSupported;
                    break;
                case RetError.ProcedureNotFound:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrProcNotFound;
                    break;
                case RetError.FailureActionStopped:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrFailureAction;
                    break;
                case RetError.RecordingDeviceInUse:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrRcInUse;
                    break;
                case RetError.PlaybackDeviceInUse:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrPbInUse;
                    break;
                case RetError.NotSupportedByAudioDevice:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrAudioesNotSupported;
                    break;
                case RetError.AudioDeviceNotAvailable:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrAudioesNotAvailable;
                    break;
                case RetError.IncorrectEnvironment:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrIncorrectEnvironment;
                    break;
                case RetError.NotImplemented:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrNotImplemented;
                    break;
                case RetError.NotInstalled:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrNotInstalled;
                    break;
                // The recording-state and playing-state restrictions map to two distinct internal
                // members, so the state that blocked the operation is kept through the mapping.
                case RetError.OperationNotAllowedInRecordingState:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrNotAllowedInRecordingState;
                    break;
                case RetError.OperationNotAllowedInPlayingState:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrNotAllowedInPlayingState;
                    break;
                case RetError.DeviceNotConnected:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrNotConnected;
                    break;
                case RetError.NotInitialized:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrNotInitialized;
                    break;
                case RetError.InvalidClientId:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrInvalidId;
                    break;
                case RetError.NotPermitted:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrNotPermitted;
                    break;
                case RetError.LockedScreen:
                    nativeError = Nuance.Capture.Internal.RetError.CapterrLockedScreen;
                    break;
                default:
                    // A code added to the managed enum without a case here is reported as
                    // CapterrUnknown until a case is written for it.
                    nativeError = Nuance.Capture.Internal.RetError.CapterrUnknown;
                    break;
            }

            return nativeError;
        }

        /// <summary>
        /// Gets the native DeviceParam class from the managed DeviceParam class instance.
        /// </summary>
        /// <param name="managedDeviceParam">The managed device param.</param>
        /// <returns>The native DeviceParam.</returns>
        public static Nuance.Capture.Internal.DeviceParam GetDeviceParam(DeviceParam managedDeviceParam)
        {
            Nuance.Capture.Internal.DeviceParam nativeDeviceParam;

            nativeDeviceParam = Nuance.Capture.Internal.DeviceParam.None;

            return nativeDeviceParam;
        }

        /// <summary>
        /// Gets the native OSName class from the managed OSName class instance.
        /// </summary>
        /// <param name="managedOSName">The managed OS name.</param>
        /// <returns>The native OSName.</returns>
        public static Nuance.Capture.Internal.OSName GetOSName(OSName managedOSName)
        {
            Nuance.Capture.Internal.OSName nativeOSName;

            // Seventeen members are listed, and each maps to the internal member of the same name
            // with an OS prefix; for example, OSName.Windows8_1 gives OSWindows8_1.
            switch (managedOSName)
            {
                case OSName.Unknown:
                    nativeOSName = Nuance.Capture.Internal.OSName.OSUnknown;
                    break;
                case OSName.WindowsXP:
                    nativeOSName = Nuance.Capture.Internal.OSName.OSWindowsXP;
                    break;
                case OSName.WindowsXPEmbedded:
                    nativeOSName = Nuance.Capture.Internal.OSName.OSWindowsXPEmbedded;
                    break;
                case OSName.WindowsVista:
                    nativeOSName = Nuance.Capture.Internal.OSName.OSWindowsVista;
                    break;
                case OSName.Windows7:
                    nativeOSName = Nuance.Capture.Internal.OSName.OSWindows7;
                    break;
                case OSName.Windows7Embedded:
                    nativeOSName = Nuance.Capture.Internal.OSName.OSWindows7Embedded;
                    break;
                case OSName.Windows8:
                    nativeOSName = Nuance.Capture.Internal.OSName.OSWindows8;
                    break;
                case OSName.Windows8_1:
                    nativeOSName = Nuance.Capture.Internal.OSName.OSWindows8_1;
                    break;
                case OSName.Windows10:
                    nativeOSName = Nuance.Capture.Internal.OSName.OSWindows10;
                    break;
                case OSName.Windows2000:
                    nativeOSName = Nuance.Capture.Internal.OSName.OSWindows2000;
                    break;
                case OSName.WindowsServer2003:
                    nativeOSName = Nuance.Capture.Internal.OSName.OSWindowsServer2003;
                    break;
                case OSName.WindowsServer2008:
                    nativeOSName = Nuance.Capture.Internal.OSName.OSWindowsServer2008;
                    break;
                case OSName.WindowsServer2008R2:
                    nativeOSName = Nuance.Capture.Internal.OSName.OSWindowsServer2008R2;
                    break;
                case OSName.WindowsServer2012:
                    nativeOSName = Nuance.Capture.Internal.OSName.OSWindowsServer2012;
                    break;
                case OSName.WindowsServer2012R2:
                    nativeOSName = Nuance.Capture.Internal.OSName.OSWindowsServer2012R2;
                    break;
                case OSName.WindowsServer2016:
                    nativeOSName = Nuance.Capture.Internal.OSName.OSWindowsServer2016;
                    break;
                case OSName.Linux:
                    nativeOSName = Nuance.Capture.Internal.OSName.OSLinux;
                    break;
                default:
                    // Any other value, including a release added to the managed enum without a
                    // case, gives OSUnknown, the same result as OSName.Unknown.
                    nativeOSName = Nuance.Capture.Internal.OSName.OSUnknown;
                    break;
            }

            return nativeOSName;
        }

        /// <summary>
        /// Gets the native OSPlatform class from the managed OSPlatform class instance.
        /// </summary>
        /// <param name="managedOSPlatform">The managed OS platform.</param>
        /// <returns>The native OSPlatform.</returns>
        public static Nuance.Capture.Internal.OSPlatform GetOSPlatform(OSPlatform managedOSPlatform)
        {
            Nuance.Capture.Internal.OSPlatform nativeOSPlatform;

            // Only x86 and x64 are recognized as real platforms. Every other input, including
            // OSPlatform.Unknown, gives PlatformUnknown.
            switch (managedOSPlatform)
            {
                case OSPlatform.Unknown:
                    nativeOSPlatform = Nuance.Capture.Internal.OSPlatform.PlatformUnknown;
                    break;
                case OSPlatform.x86:
                    nativeOSPlatform = Nuance.Capture.Internal.OSPlatform.Platformx86;
                    break;
                case OSPlatform.x64:
                    nativeOSPlatform = Nuance.Capture.Internal.OSPlatform.Platformx64;
                    break;
                default:
                    nativeOSPlatform = Nuance.Capture.Internal.OSPlatform.PlatformUnknown;
                    break;
            }

            return nativeOSPlatform;
        }

        /// <summary>
        /// Gets the native VDIType class from the managed VDIType class instance.
        /// </summary>
        /// <param name="managedVDIType">Type of the managed VDI.</param>
        /// <returns>The native VDIType.</returns>
        public static Nuance.Capture.Internal.VDIType GetVDIType(VDIType managedVDIType)
        {
            Nuance.Capture.Internal.VDIType nativeVDIType;

            // NotVDI and Desktop map one to one; UnknownVDI and any unlisted value both give
            // VditypeUnknownvdi, so the internal side receives one value for both.
            switch (managedVDIType)
            {
                case VDIType.NotVDI:
                    nativeVDIType = Nuance.Capture.Internal.VDIType.VditypeNotvdi;
                    break;
                case VDIType.Desktop:
                    nativeVDIType = Nuance.Capture.Internal.VDIType.VditypeDesktop;
                    break;
                case VDIType.UnknownVDI:
                    nativeVDIType = Nuance.Capture.Internal.VDIType.VditypeUnknownvdi;
                    break;
                default:
                    nativeVDIType = Nuance.Capture.Internal.VDIType.VditypeUnknownvdi;
                    break;
            }

            return nativeVDIType;
        }

        /// <summary>
        /// Gets the native ExtendedInfo class from the managed ExtendedInfo class instance.
        /// </summary>
        /// <param name="managedExtendedInfo">The managed extended info.</param>
        /// <returns>The native ExtendedInfo.</returns>
        public static Nuance.Capture.Internal.ExtendedInfo GetExtendedInfo(ExtendedInfo managedExtendedInfo)
        {
            Nuance.Capture.Internal.ExtendedInfo nativeExtendedInfo;

            // Each of the eight listed keys selects one internal extended-info item. This switch
            // chooses which item is meant; it does not read any information itself.
            switch (managedExtendedInfo)
            {
                case ExtendedInfo.CitrixVirtualDeliveryAgentVersion:
                    nativeExtendedInfo = Nuance.Capture.Internal.ExtendedInfo.ExtinfoCitrixVirtualDeliveryAgentVersion;
                    break;
                case ExtendedInfo.CitrixReceiverVersion:
                    nativeExtendedInfo = Nuance.Capture.Internal.ExtendedInfo.ExtinfoCitrixReceiverVersion;
                    break;
                case ExtendedInfo.CitrixXenDesktopVersion:
                    nativeExtendedInfo = Nuance.Capture.Internal.ExtendedInfo.ExtinfoCitrixXendesktopVersion;
                    break;
                case ExtendedInfo.ClientRDPVersion:
                    // The names differ on the two sides here: ClientRDPVersion pairs with
                    // ExtinfoRdsClientVersion.
                    nativeExtendedInfo = Nuance.Capture.Internal.ExtendedInfo.ExtinfoRdsClientVersion;
                    break;
                case ExtendedInfo.VMwareVersion:
                    nativeExtendedInfo = Nuance.Capture.Internal.ExtendedInfo.ExtinfoVmwareVersion;
                    break;
                case ExtendedInfo.VMwareAgentVersion:
                    nativeExtendedInfo = Nuance.Capture.Internal.ExtendedInfo.ExtinfoVmwareAgentVersion;
                    break;
                // VMwareHorizonClientVersion pairs with ExtinfoHorizonClientVersion, whose name
                // drops the first word of the managed name.
                case ExtendedInfo.VMwareHorizonClientVersion:
                    nativeExtendedInfo = Nuance.Capture.Internal.ExtendedInfo.ExtinfoHorizonClientVersion;
                    break;
                case ExtendedInfo.IntelUSBDriver:
                    nativeExtendedInfo = Nuance.Capture.Internal.ExtendedInfo.ExtinfoIntelUsbDriver;
                    break;
                default:
                    // An unlisted key gives the same internal item as the second case above, so
                    // the result never marks a key as unknown.
                    nativeExtendedInfo = Nuance.Capture.Internal.ExtendedInfo.ExtinfoCitrixReceiverVersion;
                    break;
            }

            return nativeExtendedInfo;
        }

        /// <summary>
        /// Gets the native Redirect class from the managed Redirect class instance.
        /// </summary>
        /// <param name="managedRedirect">The managed redirect.</param>
        /// <returns>The native Redirect.</returns>
        public static Nuance.Capture.Internal.Redirect GetRedirect(Redirect managedRedirect)
        {
            Nuance.Capture.Internal.Redirect nativeRedirect;

            // Six members are listed, including a not-set member and an out-of-range member; both
            // pass through as internal members of their own instead of being treated as errors.
            switch (managedRedirect)
            {
                case Redirect.RedirectNotSet:
                    nativeRedirect = Nuance.Capture.Internal.Redirect.RedirectNotSet;
                    break;
                case Redirect.RedirectCitrix:
                    nativeRedirect = Nuance.Capture.Internal.Redirect.RedirectCitrix;
                    break;
                case Redirect.RedirectRDS:
                    nativeRedirect = Nuance.Capture.Internal.Redirect.RedirectRds;
                    break;
                case Redirect.RedirectVMware:
                    nativeRedirect = Nuance.Capture.Internal.Redirect.RedirectVmware;
                    break;
                case Redirect.RedirectLocal:
                    nativeRedirect = Nuance.Capture.Internal.Redirect.RedirectLocal;
                    break;
                case Redirect.RedirectOutOfRange:
                    nativeRedirect = Nuance.Capture.Internal.Redirect.RedirectOutOfRange;
                    break;
                default:
                    // Only values outside the six listed members reach this branch. They become
                    // RedirectNotSet, which is the same result as Redirect.RedirectNotSet.
                    nativeRedirect = Nuance.Capture.Internal.Redirect.RedirectNotSet;
                    break;
            }

            return nativeRedirect;
        }

        /// <summary>
        /// Gets the native InvalidConfiguration class from the managed InvalidConfiguration class instance.
        /// </summary>
        /// <param name="managedInvalidConfiguration">The managed invalid configuration.</param>
        /// <returns>The native InvalidConfiguration.</returns>
        public static Nuance.Capture.Internal.InvalidConfiguration GetInvalidConfiguration(InvalidConfiguration managedInvalidConfiguration)
        {
            Nuance.Capture.Internal.InvalidConfiguration nativeInvalidConfiguration;

            // Three members have cases. The internal InvalidConfigNotSet is reached only through
            // default, so every other managed value becomes InvalidConfigNotSet, whatever it is
            // named.
            switch (managedInvalidConfiguration)
            {
                case InvalidConfiguration.ReturnError:
                    nativeInvalidConfiguration = Nuance.Capture.Internal.InvalidConfiguration.ReturnError;
                    break;
                case InvalidConfiguration.FallbackToLocal:
                    nativeInvalidConfiguration = Nuance.Capture.Internal.InvalidConfiguration.FallbackToLocal;
                    break;
                // The out-of-range member passes through as its own internal member, so it stays
                // distinct from the not-set result of the default branch.
                case InvalidConfiguration.InvalidConfigOutOfRange:
                    nativeInvalidConfiguration = Nuance.Capture.Internal.InvalidConfiguration.InvalidConfigOutOfRange;
                    break;
                default:
                    nativeInvalidConfiguration = Nuance.Capture.Internal.InvalidConfiguration.InvalidConfigNotSet;
                    break;
            }

            return nativeInvalidConfiguration;
        }

        /// <summary>
        /// Gets the native ForceCompression class from the managed ForceCompression class instance.
        /// </summary>
        /// <param name="managedForceCompression">The managed force compression.</param>
        /// <returns>The native ForceCompression.</returns>
        public static Nuance.Capture.Internal.ForceCompression GetForceCompression(ForceCompression managedForceCompression)
        {
            Nuance.Capture.Internal.ForceCompression nativeForceCompression;

            // Same shape as GetInvalidConfiguration: Disabled, Enabled and the out-of-range member
            // have cases, and anything else becomes ForceCompressionNotSet.
            switch (managedForceCompression)
            {
                case ForceCompression.Disabled:
                    nativeForceCompression = Nuance.Capture.Internal.ForceCompression.ForceCompressionDisabled;
                    break;
                case ForceCompression.Enabled:
                    nativeForceCompression = Nuance.Capture.Internal.ForceCompression.ForceCompressionEnabled;
                    break;
                case ForceCompression.ForceCompressionOutOfRange:
                    nativeForceCompression = Nuance.Capture.Internal.ForceCompression.ForceCompressionOutOfRange;
                    break;
                default:
                    nativeForceCompression = Nuance.Capture.Internal.ForceCompression.ForceCompressionNotSet;
                    break;
            }

            return nativeForceCompression;
        }

        /// <summary>
        /// Gets the native DeviceState class from the managed DeviceState class instance.
        /// </summary>
        /// <param name="managedDeviceState">The managed device state.</param>
        /// <returns>The native DeviceState.</returns>
        public static Nuance.Capture.Internal.DeviceState GetDeviceState(DeviceState managedDeviceState)
        {
            Nuance.Capture.Internal.DeviceState nativeDeviceState;

            // Only two device states exist on each side. An unlisted value is reported as
            // connected, so the result is always one of the two.
            switch (managedDeviceState)
            {
                case DeviceState.Connected:
                    nativeDeviceState = Nuance.Capture.Internal.DeviceState.DeviceStateConnected;
                    break;
                case DeviceState.Disconnected:
                    nativeDeviceState = Nuance.Capture.Internal.DeviceState.DeviceStateDisconnected;
                    break;
                default:
                    nativeDeviceState = Nuance.Capture.Internal.DeviceState.DeviceStateConnected;
                    break;
            }

            return nativeDeviceState;
        }

        /// <summary>
        /// Gets the native AudioDeviceState class from the managed AudioDeviceState class instance.
        /// </summary>
        /// <param name="managedDeviceState">The managed device state.</param>
        /// <returns>The native AudioDeviceState.</returns>
        public static Nuance.Capture.Internal.AudioDeviceState GetAudioDeviceState(AudioDeviceState managedDeviceState)
        {
            Nuance.Capture.Internal.AudioDeviceState nativeDeviceState;

            // The internal members carry the same names as the managed ones. The default joins
            // UnknownDeviceState, so an unlisted value and AudioDeviceState.UnknownDeviceState
            // give the same result.
            switch (managedDeviceState)
            {
                case AudioDeviceState.UnknownDeviceState:
                    nativeDeviceState = Nuance.Capture.Internal.AudioDeviceState.UnknownDeviceState;
                    break;
                case AudioDeviceState.Record:
                    nativeDeviceState = Nuance.Capture.Internal.AudioDeviceState.Record;
                    break;
                case AudioDeviceState.Play:
                    nativeDeviceState = Nuance.Capture.Internal.AudioDeviceState.Play;
                    break;
                case AudioDeviceState.Stop:
                    nativeDeviceState = Nuance.Capture.Internal.AudioDeviceState.Stop;
                    break;
                default:
                    nativeDeviceState = Nuance.Capture.Internal.AudioDeviceState.UnknownDeviceState;
                    break;
            }

            return nativeDeviceState;
        }

        /// <summary>
        /// Follows the standard dispose pattern: true means the call came from Dispose(), false
        /// means finalization. The branches exclude each other, so Close and Cleanup never both run
        /// in one call. Being protected and virtual, this method can be overridden by a subclass,
        /// which then has to call this base version for these steps to run.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            else
            {
                Cleanup();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // SuppressFinalize runs after Dispose(true), so if a finalizer exists on this object
            // or a subclass, the runtime skips it and does not later reach the disposing-false
            // branch for an object already disposed.
            GC.SuppressFinalize(this);
        }
    }
}
