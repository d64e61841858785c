namespace GALNENIA.RemoteDeviceManagement.Common {
    public partial class Res {
        
        public static string ConfigurationEditor_Keyword3Content16 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword3Content16", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword3Content17 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword3Content17", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword3Content18 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword3Content18", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword3Content19 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword3Content19", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword3Content2 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword3Content2", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword3Content20 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword3Content20", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword3Content3 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword3Content3", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword3Content4 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword3Content4", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword3Content5 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword3Content5", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword3Content6 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword3Content6", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword3Content7 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword3Content7", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword3Content8 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword3Content8", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword3Content9 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword3Content9", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword3Usage {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword3Usage", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Content1 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Content1", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Content10 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Content10", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Content11 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Content11", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Content12 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Content12", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Content13 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Content13", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Content14 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Content14", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Content15 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Content15", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Content16 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Content16", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Content17 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Content17", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Content18 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Content18", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Content19 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Content19", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Content2 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Content2", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Content20 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Content20", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Content3 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Content3", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Content4 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Content4", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Content5 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Content5", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Content6 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Content6", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Content7 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Content7", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Content8 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Content8", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Content9 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Content9", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Keyword4Usage {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Keyword4Usage", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_KeywordErrorToolTip {
            get {
                return ResourceManager.GetString("ConfigurationEditor.KeywordErrorToolTip", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_KeywordInputOptions {
            get {
                return ResourceManager.GetString("ConfigurationEditor.KeywordInputOptions", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_KeywordInputOptions_Editor {
            get {
                return ResourceManager.GetString("ConfigurationEditor.KeywordInputOptions.Editor", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_LockTime {
            get {
                return ResourceManager.GetString("ConfigurationEditor.LockTime", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_LockTime_0 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.LockTime.0", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_LockTime_15 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.LockTime.15", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_LockTime_30 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.LockTime.30", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_LockTime_5 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.LockTime.5", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_LockTime_60 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.LockTime.60", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_LockTime_90 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.LockTime.90", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_LowerArea {
            get {
                return ResourceManager.GetString("ConfigurationEditor.LowerArea", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_LowerArea_0 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.LowerArea.0", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_LowerArea_1 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.LowerArea.1", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_MassStorageWriteProtection {
            get {
                return ResourceManager.GetString("ConfigurationEditor.MassStorageWriteProtection", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_MicrophoneSensitivity {
            get {
                return ResourceManager.GetString("ConfigurationEditor.MicrophoneSensitivity", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_MicrophoneSensitivity_0 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.MicrophoneSensitivity.0", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_MicrophoneSensitivity_1 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.MicrophoneSensitivity.1", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_MicrophoneSensitivity_2 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.MicrophoneSensitivity.2", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_NoiseReduction {
            get {
                return ResourceManager.GetString("ConfigurationEditor.NoiseReduction", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_ObligatoryKeywordSelection {
            get {
                return ResourceManager.GetString("ConfigurationEditor.ObligatoryKeywordSelection", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_OneFile {
            get {
                return ResourceManager.GetString("ConfigurationEditor.OneFile", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_PCMEnabled {
            get {
                return ResourceManager.GetString("ConfigurationEditor.PCMEnabled", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_PCMEnabled_false {
            get {
                return ResourceManager.GetString("ConfigurationEditor.PCMEnabled.false", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_PCMEnabled_true {
            get {
                return ResourceManager.GetString("ConfigurationEditor.PCMEnabled.true", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_PINAndEncryptionPasswordMandatoryError {
            get {
                return ResourceManager.GetString("ConfigurationEditor.PINAndEncryptionPasswordMandatoryError", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_PINErrorToolTip {
            get {
                return ResourceManager.GetString("ConfigurationEditor.PINErrorToolTip", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_ProMode {
            get {
                return ResourceManager.GetString("ConfigurationEditor.ProMode", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_ProMode_false {
            get {
                return ResourceManager.GetString("ConfigurationEditor.ProMode.false", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_ProMode_true {
            get {
                return ResourceManager.GetString("ConfigurationEditor.ProMode.true", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_ProtectDevice {
            get {
                return ResourceManager.GetString("ConfigurationEditor.ProtectDevice", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_RecordingMode {
            get {
                return ResourceManager.GetString("ConfigurationEditor.RecordingMode", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_RecordingMode_0 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.RecordingMode.0", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_RecordingMode_13 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.RecordingMode.13", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_RecordingMode_14 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.RecordingMode.14", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_RecordingMode_15 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.RecordingMode.15", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_RecordingMode_2 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.RecordingMode.2", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_RecordingMode_6 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.RecordingMode.6", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_RecordNotify {
            get {
                return ResourceManager.GetString("ConfigurationEditor.RecordNotify", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_RequiredInputType {
            get {
                return ResourceManager.GetString("ConfigurationEditor.RequiredInputType", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_RequiredInputType_0 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.RequiredInputType.0", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_RequiredInputType_3 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.RequiredInputType.3", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_Advanced {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.Advanced", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_ButtonConfiguration {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.ButtonConfiguration", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_Configuration {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.Configuration", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_DictationProfile {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.DictationProfile", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_Display {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.Display", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_DownloadSettings {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.DownloadSettings", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_DPM4_Advanced {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.DPM4.Advanced", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_DPM4_ButtonConfiguration {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.DPM4.ButtonConfiguration", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_DPM4_Display {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.DPM4.Display", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_DPM4_DownloadSettings {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.DPM4.DownloadSettings", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_DPM4_Firmware {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.DPM4.Firmware", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_DPM4_General {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.DPM4.General", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_DPM4_Keyword1 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.DPM4.Keyword1", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_DPM4_Keyword2 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.DPM4.Keyword2", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_DPM4_Keyword3 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.DPM4.Keyword3", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_DPM4_Keyword4 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.DPM4.Keyword4", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_DPM4_KeywordOptions {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.DPM4.KeywordOptions", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_DPM4_Protection {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.DPM4.Protection", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_DPM4_Protection1 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.DPM4.Protection1", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_DPM4_SmartButton1Configuration {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.DPM4.SmartButton1Configuration", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_DPM4_SmartButton2Configuration {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.DPM4.SmartButton2Configuration", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_DPM4_SmartButton3Configuration {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.DPM4.SmartButton3Configuration", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_DSSMode {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.DSSMode", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_Firmware {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.Firmware", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_FootControlButtons {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.FootControlButtons", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_General {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.General", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_Keyword1 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.Keyword1", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_Keyword2 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.Keyword2", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_Keyword3 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.Keyword3", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_Keyword4 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.Keyword4", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_KeywordOptions {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.KeywordOptions", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_MeetingProfile {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.MeetingProfile", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_PersonalProfile {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.PersonalProfile", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_Protection {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.Protection", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_SMFirmware {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.SMFirmware", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_SpeechMikeAirSettings {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.SpeechMikeAirSettings", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_SpeechMikeButtons {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.SpeechMikeButtons", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_SpeechMikeMapBarcode {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.SpeechMikeMapBarcode", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_SpeechMikeSettings {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.SpeechMikeSettings", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Section_SRProfile {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Section.SRProfile", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_Serial {
            get {
                return ResourceManager.GetString("ConfigurationEditor.Serial", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SliderJumpBackTime {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SliderJumpBackTime", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SliderJumpBackTime_0 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SliderJumpBackTime.0", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SliderJumpBackTime_1 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SliderJumpBackTime.1", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SliderJumpBackTime_2 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SliderJumpBackTime.2", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SliderJumpBackTime_3 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SliderJumpBackTime.3", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SliderJumpBackTime_4 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SliderJumpBackTime.4", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch1_3010 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch1.3010", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch1_3020 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch1.3020", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch1_3210 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch1.3210", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch1_3220 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch1.3220", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch1_3310 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch1.3310", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch1_3510 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch1.3510", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch1_3520 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch1.3520", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch1_3610 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch1.3610", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch1_5260 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch1.5260", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch1_5262 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch1.5262", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch1_5270 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch1.5270", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch1_5272 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch1.5272", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch1_5280 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch1.5280", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch1_5282 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch1.5282", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch2_3010 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch2.3010", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch2_3020 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch2.3020", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch2_3210 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch2.3210", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch2_3220 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch2.3220", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch2_3310 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch2.3310", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch2_3510 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch2.3510", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch2_3520 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch2.3520", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch2_3610 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch2.3610", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch2_5260 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch2.5260", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch2_5262 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch2.5262", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch2_5270 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch2.5270", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch2_5272 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch2.5272", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch2_5280 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch2.5280", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch2_5282 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch2.5282", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch3_3010 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch3.3010", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch3_3020 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch3.3020", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch3_3210 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch3.3210", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch3_3220 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch3.3220", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch3_3310 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch3.3310", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch3_3510 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch3.3510", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch3_3520 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch3.3520", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch3_3610 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch3.3610", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch3_5260 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch3.5260", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch3_5262 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch3.5262", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch3_5270 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch3.5270", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch3_5272 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch3.5272", resourceCulture);
            }
        }
        
        public static string ConfigurationEditor_SM_4PositionSwitch3_5280 {
            get {
                return ResourceManager.GetString("ConfigurationEditor.SM.4PositionSwitch3.5280", resourceCulture);
            }
        }
    }
}
