namespace GALNENIA.ConfigurationEditor.SpeechAir.Properties {
    internal partial class Resources {
        
        internal static string Settings_PDR_DefaultDeliveryIndex_15 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_15", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex_16 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_16", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex_17 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_17", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex_18 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_18", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex_19 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_19", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex_2 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_2", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex_20 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_20", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex_3 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_3", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex_4 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_4", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex_5 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_5", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex_6 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_6", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex_7 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_7", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex_8 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_8", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex_9 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_9", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_0 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_0", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_1 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_1", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_10 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_10", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_11 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_11", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_12 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_12", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_13 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_13", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_14 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_14", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_15 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_15", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_16 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_16", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_17 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_17", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_18 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_18", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_19 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_19", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_2 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_2", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_20 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_20", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_3 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_3", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_4 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_4", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_5 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_5", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_6 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_6", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_7 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_7", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_8 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_8", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultWorktypeIndex_9 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultWorktypeIndex_9", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DeleteDictations {
            get {
                return ResourceManager.GetString("Settings_PDR_DeleteDictations", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DeleteDictations__1_day {
            get {
                return ResourceManager.GetString("Settings_PDR_DeleteDictations__1_day", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DeleteDictations__10_days {
            get {
                return ResourceManager.GetString("Settings_PDR_DeleteDictations__10_days", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DeleteDictations__15_days {
            get {
                return ResourceManager.GetString("Settings_PDR_DeleteDictations__15_days", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DeleteDictations__3_days {
            get {
                return ResourceManager.GetString("Settings_PDR_DeleteDictations__3_days", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DeleteDictations__30_days {
            get {
                return ResourceManager.GetString("Settings_PDR_DeleteDictations__30_days", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DeleteDictations_Delete_after_sending {
            get {
                return ResourceManager.GetString("Settings_PDR_DeleteDictations_Delete_after_sending", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DeleteDictations_Never {
            get {
                return ResourceManager.GetString("Settings_PDR_DeleteDictations_Never", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DeleteDictationsIOS {
            get {
                return ResourceManager.GetString("Settings_PDR_DeleteDictationsIOS", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DeleteDictationsIOS__1_day {
            get {
                return ResourceManager.GetString("Settings_PDR_DeleteDictationsIOS__1_day", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DeleteDictationsIOS__10_days {
            get {
                return ResourceManager.GetString("Settings_PDR_DeleteDictationsIOS__10_days", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DeleteDictationsIOS__15_days {
            get {
                return ResourceManager.GetString("Settings_PDR_DeleteDictationsIOS__15_days", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DeleteDictationsIOS__3_days {
            get {
                return ResourceManager.GetString("Settings_PDR_DeleteDictationsIOS__3_days", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DeleteDictationsIOS__30_days {
            get {
                return ResourceManager.GetString("Settings_PDR_DeleteDictationsIOS__30_days", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DeleteDictationsIOS_Delete_after_sending {
            get {
                return ResourceManager.GetString("Settings_PDR_DeleteDictationsIOS_Delete_after_sending", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DeleteDictationsIOS_Never {
            get {
                return ResourceManager.GetString("Settings_PDR_DeleteDictationsIOS_Never", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Delivery1 {
            get {
                return ResourceManager.GetString("Settings_PDR_Delivery1", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Delivery10 {
            get {
                return ResourceManager.GetString("Settings_PDR_Delivery10", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Delivery11 {
            get {
                return ResourceManager.GetString("Settings_PDR_Delivery11", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Delivery12 {
            get {
                return ResourceManager.GetString("Settings_PDR_Delivery12", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Delivery13 {
            get {
                return ResourceManager.GetString("Settings_PDR_Delivery13", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Delivery14 {
            get {
                return ResourceManager.GetString("Settings_PDR_Delivery14", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Delivery15 {
            get {
                return ResourceManager.GetString("Settings_PDR_Delivery15", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Delivery16 {
            get {
                return ResourceManager.GetString("Settings_PDR_Delivery16", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Delivery17 {
            get {
                return ResourceManager.GetString("Settings_PDR_Delivery17", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Delivery18 {
            get {
                return ResourceManager.GetString("Settings_PDR_Delivery18", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Delivery19 {
            get {
                return ResourceManager.GetString("Settings_PDR_Delivery19", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Delivery2 {
            get {
                return ResourceManager.GetString("Settings_PDR_Delivery2", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Delivery20 {
            get {
                return ResourceManager.GetString("Settings_PDR_Delivery20", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Delivery3 {
            get {
                return ResourceManager.GetString("Settings_PDR_Delivery3", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Delivery4 {
            get {
                return ResourceManager.GetString("Settings_PDR_Delivery4", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Delivery5 {
            get {
                return ResourceManager.GetString("Settings_PDR_Delivery5", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Delivery6 {
            get {
                return ResourceManager.GetString("Settings_PDR_Delivery6", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Delivery7 {
            get {
                return ResourceManager.GetString("Settings_PDR_Delivery7", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Delivery8 {
            get {
                return ResourceManager.GetString("Settings_PDR_Delivery8", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Delivery9 {
            get {
                return ResourceManager.GetString("Settings_PDR_Delivery9", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DictationHubEnabled {
            get {
                return ResourceManager.GetString("Settings_PDR_DictationHubEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DictationHubEnabled_False {
            get {
                return ResourceManager.GetString("Settings_PDR_DictationHubEnabled_False", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DictationHubEnabled_True {
            get {
                return ResourceManager.GetString("Settings_PDR_DictationHubEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_EditMode {
            get {
                return ResourceManager.GetString("Settings_PDR_EditMode", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_EditMode_AlwaysAsk {
            get {
                return ResourceManager.GetString("Settings_PDR_EditMode_AlwaysAsk", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_EditMode_Append {
            get {
                return ResourceManager.GetString("Settings_PDR_EditMode_Append", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_EditMode_Insert {
            get {
                return ResourceManager.GetString("Settings_PDR_EditMode_Insert", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_EditMode_Overwrite {
            get {
                return ResourceManager.GetString("Settings_PDR_EditMode_Overwrite", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_EditModeAndroid {
            get {
                return ResourceManager.GetString("Settings_PDR_EditModeAndroid", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_EditModeAndroid_AlwaysAsk {
            get {
                return ResourceManager.GetString("Settings_PDR_EditModeAndroid_AlwaysAsk", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_EditModeAndroid_Append {
            get {
                return ResourceManager.GetString("Settings_PDR_EditModeAndroid_Append", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_EditModeAndroid_Insert {
            get {
                return ResourceManager.GetString("Settings_PDR_EditModeAndroid_Insert", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_EditModeAndroid_Overwrite {
            get {
                return ResourceManager.GetString("Settings_PDR_EditModeAndroid_Overwrite", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_EmailSendingEnabled {
            get {
                return ResourceManager.GetString("Settings_PDR_EmailSendingEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_EmailSendingEnabled_False {
            get {
                return ResourceManager.GetString("Settings_PDR_EmailSendingEnabled_False", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_EmailSendingEnabled_True {
            get {
                return ResourceManager.GetString("Settings_PDR_EmailSendingEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_EMSURL {
            get {
                return ResourceManager.GetString("Settings_PDR_EMSURL", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_EMSURL_HintText {
            get {
                return ResourceManager.GetString("Settings_PDR_EMSURL_HintText", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_EncryptionKey {
            get {
                return ResourceManager.GetString("Settings_PDR_EncryptionKey", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_ForwardingDictationHub_Section {
            get {
                return ResourceManager.GetString("Settings_PDR_ForwardingDictationHub_Section", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_ForwardingEmail_Section {
            get {
                return ResourceManager.GetString("Settings_PDR_ForwardingEmail_Section", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_ForwardingMobileServer_Section {
            get {
                return ResourceManager.GetString("Settings_PDR_ForwardingMobileServer_Section", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_ForwardingSpeechExecEnterprise_Section {
            get {
                return ResourceManager.GetString("Settings_PDR_ForwardingSpeechExecEnterprise_Section", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_ForwardingSpeechLive_Section {
            get {
                return ResourceManager.GetString("Settings_PDR_ForwardingSpeechLive_Section", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_General_Section {
            get {
                return ResourceManager.GetString("Settings_PDR_General_Section", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Header {
            get {
                return ResourceManager.GetString("Settings_PDR_Header", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_JumpBackTime {
            get {
                return ResourceManager.GetString("Settings_PDR_JumpBackTime", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_JumpBackTime_0 {
            get {
                return ResourceManager.GetString("Settings_PDR_JumpBackTime_0", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_JumpBackTime_1 {
            get {
                return ResourceManager.GetString("Settings_PDR_JumpBackTime_1", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_JumpBackTime_2 {
            get {
                return ResourceManager.GetString("Settings_PDR_JumpBackTime_2", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_JumpBackTime_3 {
            get {
                return ResourceManager.GetString("Settings_PDR_JumpBackTime_3", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_JumpBackTime_4 {
            get {
                return ResourceManager.GetString("Settings_PDR_JumpBackTime_4", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MandatoryAuthorEnabled {
            get {
                return ResourceManager.GetString("Settings_PDR_MandatoryAuthorEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MandatoryAuthorEnabled_False {
            get {
                return ResourceManager.GetString("Settings_PDR_MandatoryAuthorEnabled_False", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MandatoryAuthorEnabled_True {
            get {
                return ResourceManager.GetString("Settings_PDR_MandatoryAuthorEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MandatoryBarcodeEnabled {
            get {
                return ResourceManager.GetString("Settings_PDR_MandatoryBarcodeEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MandatoryBarcodeEnabled_False {
            get {
                return ResourceManager.GetString("Settings_PDR_MandatoryBarcodeEnabled_False", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MandatoryBarcodeEnabled_True {
            get {
                return ResourceManager.GetString("Settings_PDR_MandatoryBarcodeEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MandatoryCategoryEnabled {
            get {
                return ResourceManager.GetString("Settings_PDR_MandatoryCategoryEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MandatoryCategoryEnabled_False {
            get {
                return ResourceManager.GetString("Settings_PDR_MandatoryCategoryEnabled_False", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MandatoryCategoryEnabled_True {
            get {
                return ResourceManager.GetString("Settings_PDR_MandatoryCategoryEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MandatoryDataListEnabled {
            get {
                return ResourceManager.GetString("Settings_PDR_MandatoryDataListEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MandatoryDataListEnabled_False {
            get {
                return ResourceManager.GetString("Settings_PDR_MandatoryDataListEnabled_False", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MandatoryDataListEnabled_True {
            get {
                return ResourceManager.GetString("Settings_PDR_MandatoryDataListEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MandatoryDeliveryEnabled {
            get {
                return ResourceManager.GetString("Settings_PDR_MandatoryDeliveryEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MandatoryDeliveryEnabled_False {
            get {
                return ResourceManager.GetString("Settings_PDR_MandatoryDeliveryEnabled_False", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MandatoryDeliveryEnabled_True {
            get {
                return ResourceManager.GetString("Settings_PDR_MandatoryDeliveryEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MandatoryWorktypeEnabled {
            get {
                return ResourceManager.GetString("Settings_PDR_MandatoryWorktypeEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MandatoryWorktypeEnabled_False {
            get {
                return ResourceManager.GetString("Settings_PDR_MandatoryWorktypeEnabled_False", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MandatoryWorktypeEnabled_True {
            get {
                return ResourceManager.GetString("Settings_PDR_MandatoryWorktypeEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MicrophoneDirectivity_Directional {
            get {
                return ResourceManager.GetString("Settings_PDR_MicrophoneDirectivity_Directional", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MicrophoneDirectivity_Meeting {
            get {
                return ResourceManager.GetString("Settings_PDR_MicrophoneDirectivity_Meeting", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MicrophoneDirectivityInHand {
            get {
                return ResourceManager.GetString("Settings_PDR_MicrophoneDirectivityInHand", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MicrophoneDirectivityOnDesk {
            get {
                return ResourceManager.GetString("Settings_PDR_MicrophoneDirectivityOnDesk", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MicrophoneSensitivity {
            get {
                return ResourceManager.GetString("Settings_PDR_MicrophoneSensitivity", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MicrophoneSensitivity_High {
            get {
                return ResourceManager.GetString("Settings_PDR_MicrophoneSensitivity_High", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MicrophoneSensitivity_Low {
            get {
                return ResourceManager.GetString("Settings_PDR_MicrophoneSensitivity_Low", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MicrophoneSensitivity_Medium {
            get {
                return ResourceManager.GetString("Settings_PDR_MicrophoneSensitivity_Medium", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MobileServer1Password {
            get {
                return ResourceManager.GetString("Settings_PDR_MobileServer1Password", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MobileServer1URL {
            get {
                return ResourceManager.GetString("Settings_PDR_MobileServer1URL", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MobileServer1Username {
            get {
                return ResourceManager.GetString("Settings_PDR_MobileServer1Username", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MobileServer2Password {
            get {
                return ResourceManager.GetString("Settings_PDR_MobileServer2Password", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MobileServer2URL {
            get {
                return ResourceManager.GetString("Settings_PDR_MobileServer2URL", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MobileServer2Username {
            get {
                return ResourceManager.GetString("Settings_PDR_MobileServer2Username", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MobileServer3Password {
            get {
                return ResourceManager.GetString("Settings_PDR_MobileServer3Password", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MobileServer3URL {
            get {
                return ResourceManager.GetString("Settings_PDR_MobileServer3URL", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MobileServer3Username {
            get {
                return ResourceManager.GetString("Settings_PDR_MobileServer3Username", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MobileServer4Password {
            get {
                return ResourceManager.GetString("Settings_PDR_MobileServer4Password", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MobileServer4URL {
            get {
                return ResourceManager.GetString("Settings_PDR_MobileServer4URL", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MobileServer4Username {
            get {
                return ResourceManager.GetString("Settings_PDR_MobileServer4Username", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MobileServer5Password {
            get {
                return ResourceManager.GetString("Settings_PDR_MobileServer5Password", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MobileServer5URL {
            get {
                return ResourceManager.GetString("Settings_PDR_MobileServer5URL", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_MobileServer5Username {
            get {
                return ResourceManager.GetString("Settings_PDR_MobileServer5Username", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_NetworkShare_Password {
            get {
                return ResourceManager.GetString("Settings_PDR_NetworkShare_Password", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_NetworkShare_Path {
            get {
                return ResourceManager.GetString("Settings_PDR_NetworkShare_Path", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_NetworkShare_Section {
            get {
                return ResourceManager.GetString("Settings_PDR_NetworkShare_Section", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_NetworkShare_SubfolderType {
            get {
                return ResourceManager.GetString("Settings_PDR_NetworkShare_SubfolderType", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_NetworkShare_SubfolderType_Author {
            get {
                return ResourceManager.GetString("Settings_PDR_NetworkShare_SubfolderType_Author", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_NetworkShare_SubfolderType_Serialnumber {
            get {
                return ResourceManager.GetString("Settings_PDR_NetworkShare_SubfolderType_Serialnumber", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_NetworkShare_Username {
            get {
                return ResourceManager.GetString("Settings_PDR_NetworkShare_Username", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_PDR_PRDMServerAddress {
            get {
                return ResourceManager.GetString("Settings_PDR_PDR_PRDMServerAddress", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_PDR_PRDMServerPollInterval {
            get {
                return ResourceManager.GetString("Settings_PDR_PDR_PRDMServerPollInterval", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_PDR_PRDMServerPollInterval__1_day {
            get {
                return ResourceManager.GetString("Settings_PDR_PDR_PRDMServerPollInterval__1_day", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_PDR_PRDMServerPollInterval__1_hour {
            get {
                return ResourceManager.GetString("Settings_PDR_PDR_PRDMServerPollInterval__1_hour", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_PDR_PRDMServerPollInterval__1_week {
            get {
                return ResourceManager.GetString("Settings_PDR_PDR_PRDMServerPollInterval__1_week", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_PDR_PRDMServerPollInterval__12_hours {
            get {
                return ResourceManager.GetString("Settings_PDR_PDR_PRDMServerPollInterval__12_hours", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_PDR_PRDMServerPollInterval__15_minutes {
            get {
                return ResourceManager.GetString("Settings_PDR_PDR_PRDMServerPollInterval__15_minutes", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_PDR_PRDMServerPollInterval__3_days {
            get {
                return ResourceManager.GetString("Settings_PDR_PDR_PRDMServerPollInterval__3_days", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_PDR_PRDMServerPollInterval__3_hours {
            get {
                return ResourceManager.GetString("Settings_PDR_PDR_PRDMServerPollInterval__3_hours", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_PDR_PRDMServerPollInterval__30_minutes {
            get {
                return ResourceManager.GetString("Settings_PDR_PDR_PRDMServerPollInterval__30_minutes", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_PDR_PRDMServerPollInterval__5_minutes {
            get {
                return ResourceManager.GetString("Settings_PDR_PDR_PRDMServerPollInterval__5_minutes", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_PDR_PRDMServerPollInterval__6_hours {
            get {
                return ResourceManager.GetString("Settings_PDR_PDR_PRDMServerPollInterval__6_hours", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_PushToTalkEnabled {
            get {
                return ResourceManager.GetString("Settings_PDR_PushToTalkEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_PushToTalkEnabled_False {
            get {
                return ResourceManager.GetString("Settings_PDR_PushToTalkEnabled_False", resourceCulture);
            }
        }
    }
}
