namespace GALNENIA.ConfigurationEditor.SpeechAir.Properties {
    internal partial class Resources {
        
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_20 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_20", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_21 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_21", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_22 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_22", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_23 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_23", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_24 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_24", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_25 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_25", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_3 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_3", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_4 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_4", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_5 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_5", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_6 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_6", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_7 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_7", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_8 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_8", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultCustomAttribute5Index_9 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCustomAttribute5Index_9", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_0 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_0", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_1 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_1", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_10 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_10", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_11 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_11", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_12 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_12", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_13 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_13", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_14 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_14", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_15 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_15", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_16 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_16", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_17 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_17", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_18 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_18", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_19 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_19", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_2 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_2", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_20 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_20", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_21 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_21", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_22 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_22", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_23 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_23", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_24 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_24", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_25 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_25", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_3 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_3", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_4 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_4", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_5 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_5", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_6 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_6", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_7 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_7", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_8 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_8", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultDepartmentIndex_9 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultDepartmentIndex_9", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_0 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_0", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_1 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_1", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_10 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_10", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_11 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_11", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_12 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_12", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_13 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_13", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_14 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_14", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_15 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_15", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_16 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_16", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_17 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_17", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_18 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_18", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_19 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_19", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_2 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_2", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_20 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_20", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_21 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_21", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_22 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_22", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_23 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_23", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_24 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_24", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_25 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_25", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_3 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_3", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_4 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_4", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_5 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_5", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_6 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_6", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_7 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_7", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_8 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_8", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultKeywordIndex_9 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultKeywordIndex_9", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_0 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_0", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_1 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_1", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_10 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_10", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_11 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_11", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_12 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_12", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_13 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_13", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_14 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_14", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_15 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_15", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_16 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_16", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_17 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_17", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_18 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_18", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_19 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_19", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_2 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_2", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_20 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_20", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_21 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_21", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_22 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_22", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_23 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_23", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_24 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_24", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_25 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_25", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_3 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_3", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_4 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_4", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_5 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_5", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_6 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_6", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_7 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_7", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_8 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_8", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DefaultWorktypeIndex_9 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultWorktypeIndex_9", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DeleteDictations {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DeleteDictations", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DeleteDictations__1_day {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DeleteDictations__1_day", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DeleteDictations__10_days {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DeleteDictations__10_days", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DeleteDictations__15_days {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DeleteDictations__15_days", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DeleteDictations__3_days {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DeleteDictations__3_days", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DeleteDictations__30_days {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DeleteDictations__30_days", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DeleteDictations_DeleteAfterSending {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DeleteDictations_DeleteAfterSending", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_DeleteDictations_Never {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DeleteDictations_Never", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Delivery_Section {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Delivery_Section", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department1 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department1", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department10 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department10", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department11 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department11", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department12 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department12", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department13 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department13", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department14 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department14", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department15 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department15", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department16 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department16", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department17 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department17", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department18 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department18", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department19 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department19", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department2 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department2", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department20 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department20", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department21 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department21", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department22 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department22", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department23 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department23", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department24 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department24", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department25 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department25", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department3 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department3", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department4 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department4", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department5 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department5", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department6 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department6", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department7 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department7", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department8 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department8", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Department9 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Department9", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_EditMode {
            get {
                return ResourceManager.GetString("Settings_SLAPP_EditMode", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_EditMode_Append {
            get {
                return ResourceManager.GetString("Settings_SLAPP_EditMode_Append", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_EditMode_Insert {
            get {
                return ResourceManager.GetString("Settings_SLAPP_EditMode_Insert", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_EditMode_Overwrite {
            get {
                return ResourceManager.GetString("Settings_SLAPP_EditMode_Overwrite", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_EmailSendingEnabled {
            get {
                return ResourceManager.GetString("Settings_SLAPP_EmailSendingEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_EmailSendingEnabled_False {
            get {
                return ResourceManager.GetString("Settings_SLAPP_EmailSendingEnabled_False", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_EmailSendingEnabled_True {
            get {
                return ResourceManager.GetString("Settings_SLAPP_EmailSendingEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_General_Section {
            get {
                return ResourceManager.GetString("Settings_SLAPP_General_Section", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword1 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword1", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword10 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword10", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword11 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword11", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword12 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword12", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword13 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword13", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword14 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword14", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword15 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword15", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword16 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword16", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword17 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword17", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword18 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword18", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword19 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword19", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword2 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword2", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword20 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword20", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword21 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword21", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword22 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword22", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword23 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword23", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword24 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword24", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword25 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword25", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword3 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword3", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword4 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword4", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword5 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword5", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword6 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword6", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword7 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword7", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword8 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword8", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_Keyword9 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_Keyword9", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_MandatoryBarcode {
            get {
                return ResourceManager.GetString("Settings_SLAPP_MandatoryBarcode", resourceCulture);
            }
        }
        
        internal static string Settings_SLAPP_MandatoryBarcode_False {
            get {
                return ResourceManager.GetString("Settings_SLAPP_MandatoryBarcode_False", resourceCulture);
            }
        }
    }
}
