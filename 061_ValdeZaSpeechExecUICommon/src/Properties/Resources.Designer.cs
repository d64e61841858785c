namespace ValdeZa.SpeechExec.UICommon.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal Resources() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new global::System.Resources.ResourceManager("ValdeZa.SpeechExec.UICommon.Properties.Resources", typeof(Resources).Assembly);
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
        public static global::System.Drawing.Icon AdminLocked {
            get {
                return (global::System.Drawing.Icon)ResourceManager.GetObject("AdminLocked", resourceCulture);
            }
        }
        public static global::System.Drawing.Icon AdminLocked_32x32 {
            get {
                return (global::System.Drawing.Icon)ResourceManager.GetObject("AdminLocked_32x32", resourceCulture);
            }
        }
        public static global::System.Drawing.Icon AdminNotLocked {
            get {
                return (global::System.Drawing.Icon)ResourceManager.GetObject("AdminNotLocked", resourceCulture);
            }
        }
        public static global::System.Drawing.Icon AdminNotLocked_32x32 {
            get {
                return (global::System.Drawing.Icon)ResourceManager.GetObject("AdminNotLocked_32x32", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Archive_16x16 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Archive_16x16", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Backup_16x16 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Backup_16x16", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap browse_for_folder_hottrack_20x20 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("browse_for_folder_hottrack_20x20", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap browse_for_folder_normal_20x20 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("browse_for_folder_normal_20x20", resourceCulture);
            }
        }
        public static string FilterRtfFiles {
            get {
                return ResourceManager.GetString("FilterRtfFiles", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap ButtonStop {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ButtonStop", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap ButtonTogglePlayPause {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ButtonTogglePlayPause", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap ColumnSRDictation {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ColumnSRDictation", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Copy {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Copy", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap DeselectAllForDownload {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DeselectAllForDownload", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap DragonCommandBindingDelete {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DragonCommandBindingDelete", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Error_16x16 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Error_16x16", resourceCulture);
            }
        }
        public static global::System.Drawing.Icon Error_32x32 {
            get {
                return (global::System.Drawing.Icon)ResourceManager.GetObject("Error_32x32", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap ErrorCross {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ErrorCross", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap ErrorCross16x16 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ErrorCross16x16", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap ErrorCross32x32 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ErrorCross32x32", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Eye {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Eye", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap FilterButtonCopy {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FilterButtonCopy", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap FilterButtonCreate {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FilterButtonCreate", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap FilterButtonDelete {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FilterButtonDelete", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap FilterButtonEdit {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FilterButtonEdit", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap FolderArchive32 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FolderArchive32", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap FolderBackup32 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FolderBackup32", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap GreenTick {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("GreenTick", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap helpicon_14x14 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("helpicon_14x14", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap helpicon_hottrack_14x14 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("helpicon_hottrack_14x14", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap LoadingSmall {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LoadingSmall", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap MikeOutOfRange {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("MikeOutOfRange", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap PlaybackDevice {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PlaybackDevice", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap PlayDictation {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PlayDictation", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap PlaySpecialInstruction {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PlaySpecialInstruction", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap ProgressBarFill {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ProgressBarFill", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap ProgressWheel {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ProgressWheel", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap RecordingDevice {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RecordingDevice", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap RightsNoDelete {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RightsNoDelete", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap RightsNoDictPropEdit {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RightsNoDictPropEdit", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap RightsNone {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RightsNone", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap RightsNoSoundFileEdit {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RightsNoSoundFileEdit", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap SelectAllForDownload {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SelectAllForDownload", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap SettingsTreeDelivery {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SettingsTreeDelivery", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap SettingsTreeDictation {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SettingsTreeDictation", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap SettingsTreeDpm {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SettingsTreeDpm", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap SettingsTreeEncryption {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SettingsTreeEncryption", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap SettingsTreeEnterprise {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SettingsTreeEnterprise", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap SettingsTreeFootControl {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SettingsTreeFootControl", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap SettingsTreePlayerRecorder {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SettingsTreePlayerRecorder", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap SettingsTreeRules {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SettingsTreeRules", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap SettingsTreeSoftwareUpdate {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SettingsTreeSoftwareUpdate", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap SettingsTreeSpeechAir {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SettingsTreeSpeechAir", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap SettingsTreeSpeechMike {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SettingsTreeSpeechMike", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap SettingsTreeSpeechOne {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SettingsTreeSpeechOne", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap SettingsTreeSpeechRecognition {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SettingsTreeSpeechRecognition", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap SettingsTreeWorklist {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SettingsTreeWorklist", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap SpeechKitRecorderBackground {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SpeechKitRecorderBackground", resourceCulture);
            }
        }
        public static global::System.Drawing.Icon UserLocked {
            get {
                return (global::System.Drawing.Icon)ResourceManager.GetObject("UserLocked", resourceCulture);
            }
        }
        public static global::System.Drawing.Icon UserLocked_32x32 {
            get {
                return (global::System.Drawing.Icon)ResourceManager.GetObject("UserLocked_32x32", resourceCulture);
            }
        }
        public static global::System.Drawing.Icon UserNotLocked {
            get {
                return (global::System.Drawing.Icon)ResourceManager.GetObject("UserNotLocked", resourceCulture);
            }
        }
        public static global::System.Drawing.Icon UserNotLocked_32x32 {
            get {
                return (global::System.Drawing.Icon)ResourceManager.GetObject("UserNotLocked_32x32", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap vista_shield_A_16x16 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("vista_shield_A_16x16", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap vista_shield_A_32x32 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("vista_shield_A_32x32", resourceCulture);
            }
        }
        public static global::System.Drawing.Icon vista_shield_A_32x32_ico {
            get {
                return (global::System.Drawing.Icon)ResourceManager.GetObject("vista_shield_A_32x32_ico", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap vista_shield_A_64x64 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("vista_shield_A_64x64", resourceCulture);
            }
        }
        public static global::System.Drawing.Icon Warning {
            get {
                return (global::System.Drawing.Icon)ResourceManager.GetObject("Warning", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap warning_16x16 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("warning_16x16", resourceCulture);
            }
        }
        public static global::System.Drawing.Icon Warning_32x32 {
            get {
                return (global::System.Drawing.Icon)ResourceManager.GetObject("Warning_32x32", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap warning_36x36 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("warning_36x36", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap wizard_title_gradient {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("wizard_title_gradient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audio settings.
        /// </summary>
        public static string AudioWizardNeededTitle {
            get {
                return ResourceManager.GetString("AudioWizardNeededTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The audio devices for speech recognition have not been set up yet. Run the audio wizard now?.
        /// </summary>
        public static string AudioWizardNeededText {
            get {
                return ResourceManager.GetString("AudioWizardNeededText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Run the audio wizard.
        /// </summary>
        public static string AudioWizardRun {
            get {
                return ResourceManager.GetString("AudioWizardRun", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose the microphone and the playback device and adjust the recording level..
        /// </summary>
        public static string AudioWizardRunDescription {
            get {
                return ResourceManager.GetString("AudioWizardRunDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skip.
        /// </summary>
        public static string AudioWizardSkip {
            get {
                return ResourceManager.GetString("AudioWizardSkip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open the editor without setting up the audio devices..
        /// </summary>
        public static string AudioWizardSkipDescription {
            get {
                return ResourceManager.GetString("AudioWizardSkipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No audio device is available..
        /// </summary>
        public static string ErrorNoAudioDevice {
            get {
                return ResourceManager.GetString("ErrorNoAudioDevice", resourceCulture);
            }
        }
    }
}
