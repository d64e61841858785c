namespace GALNENIA.ConfigurationEditor.SpeechAir.Properties {

    internal partial class Resources {
        
        internal static string Settings_PDR_PushToTalkEnabled_True {
            get {
                return ResourceManager.GetString("Settings_PDR_PushToTalkEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordNotificationBeepEnabled {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordNotificationBeepEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordNotificationBeepEnabled_False {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordNotificationBeepEnabled_False", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordNotificationBeepEnabled_True {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordNotificationBeepEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_Author {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_Author", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_Barcode {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_Barcode", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_Category {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_Category", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_Comment {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_Comment", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_Custom1 {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_Custom1", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_Custom2 {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_Custom2", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_Custom3 {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_Custom3", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_Custom4 {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_Custom4", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_Custom5 {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_Custom5", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_Delivery {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_Delivery", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_ListColumn1 {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_ListColumn1", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_ListColumn10 {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_ListColumn10", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_ListColumn2 {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_ListColumn2", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_ListColumn3 {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_ListColumn3", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_ListColumn4 {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_ListColumn4", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_ListColumn5 {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_ListColumn5", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_ListColumn6 {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_ListColumn6", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_ListColumn7 {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_ListColumn7", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_ListColumn8 {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_ListColumn8", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_ListColumn9 {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_ListColumn9", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_None {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_None", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText_Worktype {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText_Worktype", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText1 {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText1", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText2 {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText2", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText3 {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText3", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_RecordScreenText4 {
            get {
                return ResourceManager.GetString("Settings_PDR_RecordScreenText4", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Security_Section {
            get {
                return ResourceManager.GetString("Settings_PDR_Security_Section", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Security_Section1 {
            get {
                return ResourceManager.GetString("Settings_PDR_Security_Section1", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_SendAfterEOLEnabled {
            get {
                return ResourceManager.GetString("Settings_PDR_SendAfterEOLEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_SendAfterEOLEnabled_False {
            get {
                return ResourceManager.GetString("Settings_PDR_SendAfterEOLEnabled_False", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_SendAfterEOLEnabled_True {
            get {
                return ResourceManager.GetString("Settings_PDR_SendAfterEOLEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_SliderConfiguration {
            get {
                return ResourceManager.GetString("Settings_PDR_SliderConfiguration", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_SliderConfiguration_German {
            get {
                return ResourceManager.GetString("Settings_PDR_SliderConfiguration_German", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_SliderConfiguration_International {
            get {
                return ResourceManager.GetString("Settings_PDR_SliderConfiguration_International", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_SliderConfiguration_Zentevik {
            get {
                return ResourceManager.GetString("Settings_PDR_SliderConfiguration_Zentevik", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_SmartButton {
            get {
                return ResourceManager.GetString("Settings_PDR_SmartButton", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_SmartButton_EOL {
            get {
                return ResourceManager.GetString("Settings_PDR_SmartButton_EOL", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_SmartButton_FFWD {
            get {
                return ResourceManager.GetString("Settings_PDR_SmartButton_FFWD", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_SmartButton_New {
            get {
                return ResourceManager.GetString("Settings_PDR_SmartButton_New", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_SmartButton_None {
            get {
                return ResourceManager.GetString("Settings_PDR_SmartButton_None", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_SpeechLiveEnabled {
            get {
                return ResourceManager.GetString("Settings_PDR_SpeechLiveEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_SpeechLiveEnabled_False {
            get {
                return ResourceManager.GetString("Settings_PDR_SpeechLiveEnabled_False", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_SpeechLiveEnabled_True {
            get {
                return ResourceManager.GetString("Settings_PDR_SpeechLiveEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_UseEncryption {
            get {
                return ResourceManager.GetString("Settings_PDR_UseEncryption", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_UseEncryption_False {
            get {
                return ResourceManager.GetString("Settings_PDR_UseEncryption_False", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_UseEncryption_True {
            get {
                return ResourceManager.GetString("Settings_PDR_UseEncryption_True", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_VoiceActivationEnabled {
            get {
                return ResourceManager.GetString("Settings_PDR_VoiceActivationEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_VoiceActivationEnabled_False {
            get {
                return ResourceManager.GetString("Settings_PDR_VoiceActivationEnabled_False", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_VoiceActivationEnabled_True {
            get {
                return ResourceManager.GetString("Settings_PDR_VoiceActivationEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Workflow_Section {
            get {
                return ResourceManager.GetString("Settings_PDR_Workflow_Section", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Worktype1 {
            get {
                return ResourceManager.GetString("Settings_PDR_Worktype1", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Worktype10 {
            get {
                return ResourceManager.GetString("Settings_PDR_Worktype10", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Worktype11 {
            get {
                return ResourceManager.GetString("Settings_PDR_Worktype11", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Worktype12 {
            get {
                return ResourceManager.GetString("Settings_PDR_Worktype12", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Worktype13 {
            get {
                return ResourceManager.GetString("Settings_PDR_Worktype13", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Worktype14 {
            get {
                return ResourceManager.GetString("Settings_PDR_Worktype14", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Worktype15 {
            get {
                return ResourceManager.GetString("Settings_PDR_Worktype15", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Worktype16 {
            get {
                return ResourceManager.GetString("Settings_PDR_Worktype16", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Worktype17 {
            get {
                return ResourceManager.GetString("Settings_PDR_Worktype17", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Worktype18 {
            get {
                return ResourceManager.GetString("Settings_PDR_Worktype18", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Worktype19 {
            get {
                return ResourceManager.GetString("Settings_PDR_Worktype19", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Worktype2 {
            get {
                return ResourceManager.GetString("Settings_PDR_Worktype2", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Worktype20 {
            get {
                return ResourceManager.GetString("Settings_PDR_Worktype20", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Worktype3 {
            get {
                return ResourceManager.GetString("Settings_PDR_Worktype3", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Worktype4 {
            get {
                return ResourceManager.GetString("Settings_PDR_Worktype4", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Worktype5 {
            get {
                return ResourceManager.GetString("Settings_PDR_Worktype5", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Worktype6 {
            get {
                return ResourceManager.GetString("Settings_PDR_Worktype6", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Worktype7 {
            get {
                return ResourceManager.GetString("Settings_PDR_Worktype7", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Worktype8 {
            get {
                return ResourceManager.GetString("Settings_PDR_Worktype8", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Worktype9 {
            get {
                return ResourceManager.GetString("Settings_PDR_Worktype9", resourceCulture);
            }
        }
        
        internal static string Settings_PRDMServerAddress_Minimum_Firmware_Version_ToolTip {
            get {
                return ResourceManager.GetString("Settings_PRDMServerAddress_Minimum_Firmware_Version_ToolTip", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode1 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode1", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode10 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode10", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode11 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode11", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode12 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode12", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode13 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode13", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode14 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode14", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode15 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode15", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode16 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode16", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode17 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode17", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode18 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode18", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode19 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode19", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode2 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode2", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode20 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode20", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode21 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode21", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode22 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode22", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode23 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode23", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode24 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode24", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode25 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode25", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode3 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode3", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode4 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode4", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode5 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode5", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode6 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode6", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode7 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode7", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode8 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode8", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Barcode9 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Barcode9", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category1 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category1", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category10 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category10", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category11 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category11", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category12 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category12", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category13 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category13", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category14 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category14", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category15 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category15", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category16 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category16", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category17 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category17", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category18 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category18", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category19 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category19", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category2 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category2", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category20 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category20", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category21 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category21", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category22 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category22", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category23 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category23", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category24 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category24", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category25 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category25", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category3 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category3", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category4 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category4", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category5 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category5", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category6 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category6", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category7 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category7", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category8 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category8", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Category9 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Category9", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment1 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment1", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment10 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment10", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment11 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment11", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment12 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment12", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment13 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment13", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment14 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment14", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment15 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment15", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment16 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment16", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment17 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment17", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment18 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment18", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment19 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment19", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment2 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment2", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment20 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment20", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment21 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment21", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment22 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment22", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment23 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment23", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment24 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment24", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment25 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment25", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment3 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment3", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment4 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment4", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment5 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment5", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment6 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment6", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment7 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment7", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment8 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment8", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Comment9 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Comment9", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute11 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute11", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute110 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute110", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute111 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute111", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute112 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute112", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute113 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute113", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute114 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute114", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute115 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute115", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute116 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute116", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute117 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute117", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute118 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute118", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute119 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute119", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute12 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute12", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute120 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute120", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute121 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute121", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute122 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute122", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute123 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute123", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute124 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute124", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute125 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute125", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute13 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute13", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute14 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute14", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute15 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute15", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute16 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute16", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute17 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute17", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute18 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute18", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute19 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute19", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute21 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute21", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute210 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute210", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute211 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute211", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute212 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute212", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute213 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute213", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute214 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute214", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_CustomAttribute215 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute215", resourceCulture);
            }
        }
    }
}
