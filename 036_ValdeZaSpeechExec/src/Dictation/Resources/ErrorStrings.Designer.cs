namespace ValdeZa.SpeechExec.Dictation.Resources {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ErrorStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ErrorStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ValdeZa.SpeechExec.Dictation.Resources.ErrorStrings", typeof(ErrorStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Administration rights are required to install the driver or to install the license for multi-user usage.</summary>
        public static string AdministrationRightsRequired {
            get {
                return ResourceManager.GetString("AdministrationRightsRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audio controls are not initialized.
        ///Contact your local Service Representative..</summary>
        public static string AudioControlNotInitialized {
            get {
                return ResourceManager.GetString("AudioControlNotInitialized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The MP3 file can&apos;t be played because it is a variable bit rate MP3 file..</summary>
        public static string CannotPlayVBRMP3File {
            get {
                return ResourceManager.GetString("CannotPlayVBRMP3File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Couldn&apos;t create a new soundfile..</summary>
        public static string CouldNotCreateNewSoundFile {
            get {
                return ResourceManager.GetString("CouldNotCreateNewSoundFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Couldn&apos;t open the sound file..</summary>
        public static string CouldNotOpenSoundFile {
            get {
                return ResourceManager.GetString("CouldNotOpenSoundFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Couldn&apos;t save the sound file..</summary>
        public static string CouldNotSaveSoundFile {
            get {
                return ResourceManager.GetString("CouldNotSaveSoundFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We could not start playback, for an unexpected reason..</summary>
        public static string CouldNotStartPlayback {
            get {
                return ResourceManager.GetString("CouldNotStartPlayback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t start playback because the currently selected sound device is already being used..</summary>
        public static string CurrentDeviceUsedDuringPlayback {
            get {
                return ResourceManager.GetString("CurrentDeviceUsedDuringPlayback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t start recording because the currently selected sound device is already being used..</summary>
        public static string CurrentDeviceUsedDuringRecording {
            get {
                return ResourceManager.GetString("CurrentDeviceUsedDuringRecording", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The instruction already exists. Please make a different selection..</summary>
        public static string CustomButtonAlreadyExists {
            get {
                return ResourceManager.GetString("CustomButtonAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device already open..</summary>
        public static string DeviceOpen {
            get {
                return ResourceManager.GetString("DeviceOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diskspace may run out within {0}. Do you want to change the settings ?.</summary>
        public static string DiskspaceWarning {
            get {
                return ResourceManager.GetString("DiskspaceWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The dongle is connected but the license file is missing..</summary>
        public static string DongleBaseError {
            get {
                return ResourceManager.GetString("DongleBaseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No dongle found.  Please connect the dongle..</summary>
        public static string DongleNotFound {
            get {
                return ResourceManager.GetString("DongleNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The dongle could not be not opened.
        ///Click OK only after attaching the dongle..</summary>
        public static string DongleNotOpened {
            get {
                return ResourceManager.GetString("DongleNotOpened", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The dongle was not found or communication with it was not possible..</summary>
        public static string DongleOperationFailed {
            get {
                return ResourceManager.GetString("DongleOperationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Licence file could not be found..</summary>
        public static string DownloadedLicenseNotFound {
            get {
                return ResourceManager.GetString("DownloadedLicenseNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Licence file could not be read.
        ///The license might be malformed regarding its structure or has an invalid digital signature
        ///or hashcode..</summary>
        public static string DownloadedLicenseNotRead {
            get {
                return ResourceManager.GetString("DownloadedLicenseNotRead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device drivers are not installed..</summary>
        public static string DriverNotInstalled {
            get {
                return ResourceManager.GetString("DriverNotInstalled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disk is write protected..</summary>
        public static string DriveWriteProtected {
            get {
                return ResourceManager.GetString("DriveWriteProtected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We stopped here because there is a problem with your medical audio device..</summary>
        public static string FailureStop {
            get {
                return ResourceManager.GetString("FailureStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sound driver not installed (or not correctly initialized)..</summary>
        public static string FALSE {
            get {
                return ResourceManager.GetString("FALSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File already exists..</summary>
        public static string FileExists {
            get {
                return ResourceManager.GetString("FileExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File is in use by another application..</summary>
        public static string FileInUse {
            get {
                return ResourceManager.GetString("FileInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File not found..</summary>
        public static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File is Read-Only. You must turn off the Read-Only lock and retry the operation again..</summary>
        public static string FileReadOnly {
            get {
                return ResourceManager.GetString("FileReadOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation invalid at current Player state..</summary>
        public static string IncorrectState {
            get {
                return ResourceManager.GetString("IncorrectState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal error..</summary>
        public static string Internal {
            get {
                return ResourceManager.GetString("Internal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid input, check arguments..</summary>
        public static string INVALIDARG {
            get {
                return ResourceManager.GetString("INVALIDARG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid File.
        ///Please select another file..</summary>
        public static string InvalidFile {
            get {
                return ResourceManager.GetString("InvalidFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom journal not found..</summary>
        public static string KeyNotFound {
            get {
                return ResourceManager.GetString("KeyNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Machine is already downloaded..</summary>
        public static string LicenseAlreadyDownloaded {
            get {
                return ResourceManager.GetString("LicenseAlreadyDownloaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The license has expired..</summary>
        public static string LicenseExpired {
            get {
                return ResourceManager.GetString("LicenseExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No valid License was found for this module..</summary>
        public static string LicenseNotFound {
            get {
                return ResourceManager.GetString("LicenseNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to play the file.
        ///Please try another sound file..</summary>
        public static string MCIUnspecific {
            get {
                return ResourceManager.GetString("MCIUnspecific", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The MP3 format is not supported for playback..</summary>
        public static string MP3FormatNotSupportedPlayback {
            get {
                return ResourceManager.GetString("MP3FormatNotSupportedPlayback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No sound card installed.  Please contact technical user support to install one of the recommended sound cards..</summary>
        public static string NoSoundCard {
            get {
                return ResourceManager.GetString("NoSoundCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is no sound file.
        ///Open a sound file or record a new one..</summary>
        public static string NoSoundfile {
            get {
                return ResourceManager.GetString("NoSoundfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is nothing to undo..</summary>
        public static string NothingToUndo {
            get {
                return ResourceManager.GetString("NothingToUndo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please open a sound file..</summary>
        public static string NotInitialized {
            get {
                return ResourceManager.GetString("NotInitialized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.</summary>
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is not enough space on the disk..</summary>
        public static string OutOfDiskspace {
            get {
                return ResourceManager.GetString("OutOfDiskspace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient memory..</summary>
        public static string OutOfMemory {
            get {
                return ResourceManager.GetString("OutOfMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attempted to seek or step outside the sound file..</summary>
        public static string OutOfRange {
            get {
                return ResourceManager.GetString("OutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password incorrect..</summary>
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The path (and sound file) couldn&apos;t be found..</summary>
        public static string PathNotFound {
            get {
                return ResourceManager.GetString("PathNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A Realtime Violation occurred..</summary>
        public static string RealtimeViolation {
            get {
                return ResourceManager.GetString("RealtimeViolation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The license is already used by a remote user..</summary>
        public static string RemoteSessionUsed {
            get {
                return ResourceManager.GetString("RemoteSessionUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The current file type for playback does not support spoken instructions..</summary>
        public static string SpokenInstructionsNotSupported {
            get {
                return ResourceManager.GetString("SpokenInstructionsNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This sound file type is not supported..</summary>
        public static string UnsupportedFileFormat {
            get {
                return ResourceManager.GetString("UnsupportedFileFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The current wave format is not supported for playback..</summary>
        public static string UnsupportedWaveFormat {
            get {
                return ResourceManager.GetString("UnsupportedWaveFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All of your input devices are in use by other applications..</summary>
        public static string WaveInputDevicesInUse {
            get {
                return ResourceManager.GetString("WaveInputDevicesInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None of your installed audio input devices will support this application. Please contact technical user support to make sure that you have a supported device installed..</summary>
        public static string WaveInputDevicesUnsuitable {
            get {
                return ResourceManager.GetString("WaveInputDevicesUnsuitable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All of your installed audio output devices are in use by other applications..</summary>
        public static string WaveOutputDevicesInUse {
            get {
                return ResourceManager.GetString("WaveOutputDevicesInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None of your installed audio output devices will support this application. Please contact technical user support to make sure that you have a supported device installed..</summary>
        public static string WaveOutputDevicesUnsuitable {
            get {
                return ResourceManager.GetString("WaveOutputDevicesUnsuitable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Web License Not Found..</summary>
        public static string WebLicenseNotFound {
            get {
                return ResourceManager.GetString("WebLicenseNotFound", resourceCulture);
            }
        }
    }
}
