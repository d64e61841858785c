namespace GALNENIA.ConfigurationEditor.SpeechAir.Properties {
    internal partial class Resources {

        internal static string Settings_OS_TimeZone_GMT_plus600_Astana {
            get {
                return ResourceManager.GetString("Settings_OS_TimeZone_GMT_plus600_Astana", resourceCulture);
            }
        }
        
        internal static string Settings_OS_TimeZone_GMT_plus600_Yekaterinburg {
            get {
                return ResourceManager.GetString("Settings_OS_TimeZone_GMT_plus600_Yekaterinburg", resourceCulture);
            }
        }
        
        internal static string Settings_OS_TimeZone_GMT_plus630_Yangon {
            get {
                return ResourceManager.GetString("Settings_OS_TimeZone_GMT_plus630_Yangon", resourceCulture);
            }
        }
        
        internal static string Settings_OS_TimeZone_GMT_plus700_Bangkok {
            get {
                return ResourceManager.GetString("Settings_OS_TimeZone_GMT_plus700_Bangkok", resourceCulture);
            }
        }
        
        internal static string Settings_OS_TimeZone_GMT_plus800_Beijing {
            get {
                return ResourceManager.GetString("Settings_OS_TimeZone_GMT_plus800_Beijing", resourceCulture);
            }
        }
        
        internal static string Settings_OS_TimeZone_GMT_plus800_Hong_Kong {
            get {
                return ResourceManager.GetString("Settings_OS_TimeZone_GMT_plus800_Hong_Kong", resourceCulture);
            }
        }
        
        internal static string Settings_OS_TimeZone_GMT_plus800_Krasnoyarsk {
            get {
                return ResourceManager.GetString("Settings_OS_TimeZone_GMT_plus800_Krasnoyarsk", resourceCulture);
            }
        }
        
        internal static string Settings_OS_TimeZone_GMT_plus800_Kuala_Lumpur {
            get {
                return ResourceManager.GetString("Settings_OS_TimeZone_GMT_plus800_Kuala_Lumpur", resourceCulture);
            }
        }
        
        internal static string Settings_OS_TimeZone_GMT_plus800_Perth {
            get {
                return ResourceManager.GetString("Settings_OS_TimeZone_GMT_plus800_Perth", resourceCulture);
            }
        }
        
        internal static string Settings_OS_TimeZone_GMT_plus800_Taipei {
            get {
                return ResourceManager.GetString("Settings_OS_TimeZone_GMT_plus800_Taipei", resourceCulture);
            }
        }
        
        internal static string Settings_OS_TimeZone_GMT_plus900_Irkutsk {
            get {
                return ResourceManager.GetString("Settings_OS_TimeZone_GMT_plus900_Irkutsk", resourceCulture);
            }
        }
        
        internal static string Settings_OS_TimeZone_GMT_plus900_Seoul {
            get {
                return ResourceManager.GetString("Settings_OS_TimeZone_GMT_plus900_Seoul", resourceCulture);
            }
        }
        
        internal static string Settings_OS_TimeZone_GMT_plus900_Tokyo_Osaka {
            get {
                return ResourceManager.GetString("Settings_OS_TimeZone_GMT_plus900_Tokyo_Osaka", resourceCulture);
            }
        }
        
        internal static string Settings_OS_TimeZone_GMT_plus930_Darwin {
            get {
                return ResourceManager.GetString("Settings_OS_TimeZone_GMT_plus930_Darwin", resourceCulture);
            }
        }
        
        internal static string Settings_OS_UninstallAppEnabled {
            get {
                return ResourceManager.GetString("Settings_OS_UninstallAppEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_OS_UninstallAppEnabled_False {
            get {
                return ResourceManager.GetString("Settings_OS_UninstallAppEnabled_False", resourceCulture);
            }
        }
        
        internal static string Settings_OS_UninstallAppEnabled_True {
            get {
                return ResourceManager.GetString("Settings_OS_UninstallAppEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_OS_UninstallApps {
            get {
                return ResourceManager.GetString("Settings_OS_UninstallApps", resourceCulture);
            }
        }
        
        internal static string Settings_OS_UnknownSourcesEnabled {
            get {
                return ResourceManager.GetString("Settings_OS_UnknownSourcesEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_OS_UnknownSourcesEnabled_False {
            get {
                return ResourceManager.GetString("Settings_OS_UnknownSourcesEnabled_False", resourceCulture);
            }
        }
        
        internal static string Settings_OS_UnknownSourcesEnabled_True {
            get {
                return ResourceManager.GetString("Settings_OS_UnknownSourcesEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_OS_Use24HourFormatEnabled {
            get {
                return ResourceManager.GetString("Settings_OS_Use24HourFormatEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_OS_Use24HourFormatEnabled_False {
            get {
                return ResourceManager.GetString("Settings_OS_Use24HourFormatEnabled_False", resourceCulture);
            }
        }
        
        internal static string Settings_OS_Use24HourFormatEnabled_True {
            get {
                return ResourceManager.GetString("Settings_OS_Use24HourFormatEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_OS_UserNetworksEnabled {
            get {
                return ResourceManager.GetString("Settings_OS_UserNetworksEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_OS_UserNetworksEnabled_False {
            get {
                return ResourceManager.GetString("Settings_OS_UserNetworksEnabled_False", resourceCulture);
            }
        }
        
        internal static string Settings_OS_UserNetworksEnabled_True {
            get {
                return ResourceManager.GetString("Settings_OS_UserNetworksEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_OS_VisiblePasswordsEnabled {
            get {
                return ResourceManager.GetString("Settings_OS_VisiblePasswordsEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_OS_VisiblePasswordsEnabled_False {
            get {
                return ResourceManager.GetString("Settings_OS_VisiblePasswordsEnabled_False", resourceCulture);
            }
        }
        
        internal static string Settings_OS_VisiblePasswordsEnabled_True {
            get {
                return ResourceManager.GetString("Settings_OS_VisiblePasswordsEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_OS_VPNEnabled {
            get {
                return ResourceManager.GetString("Settings_OS_VPNEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_OS_VPNEnabled_False {
            get {
                return ResourceManager.GetString("Settings_OS_VPNEnabled_False", resourceCulture);
            }
        }
        
        internal static string Settings_OS_VPNEnabled_True {
            get {
                return ResourceManager.GetString("Settings_OS_VPNEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_OS_Wallpaper {
            get {
                return ResourceManager.GetString("Settings_OS_Wallpaper", resourceCulture);
            }
        }
        
        internal static string Settings_OS_WirelessAndNetworks_Section {
            get {
                return ResourceManager.GetString("Settings_OS_WirelessAndNetworks_Section", resourceCulture);
            }
        }
        
        internal static string Settings_OS_WLANEnabled {
            get {
                return ResourceManager.GetString("Settings_OS_WLANEnabled", resourceCulture);
            }
        }
        
        internal static string Settings_OS_WLANEnabled_False {
            get {
                return ResourceManager.GetString("Settings_OS_WLANEnabled_False", resourceCulture);
            }
        }
        
        internal static string Settings_OS_WLANEnabled_True {
            get {
                return ResourceManager.GetString("Settings_OS_WLANEnabled_True", resourceCulture);
            }
        }
        
        internal static string Settings_OS_WLANNetwork_ProxyMode_Manual {
            get {
                return ResourceManager.GetString("Settings_OS_WLANNetwork_ProxyMode_Manual", resourceCulture);
            }
        }
        
        internal static string Settings_OS_WLANNetwork_ProxyMode_None {
            get {
                return ResourceManager.GetString("Settings_OS_WLANNetwork_ProxyMode_None", resourceCulture);
            }
        }
        
        internal static string Settings_OS_WLANNetwork_SecurityMode_None {
            get {
                return ResourceManager.GetString("Settings_OS_WLANNetwork_SecurityMode_None", resourceCulture);
            }
        }
        
        internal static string Settings_OS_WLANNetwork_SecurityMode_WEP {
            get {
                return ResourceManager.GetString("Settings_OS_WLANNetwork_SecurityMode_WEP", resourceCulture);
            }
        }
        
        internal static string Settings_OS_WLANNetwork_SecurityMode_WPA {
            get {
                return ResourceManager.GetString("Settings_OS_WLANNetwork_SecurityMode_WPA", resourceCulture);
            }
        }
        
        internal static string Settings_OS_WLANs {
            get {
                return ResourceManager.GetString("Settings_OS_WLANs", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_ApplicationCode {
            get {
                return ResourceManager.GetString("Settings_PDR_ApplicationCode", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_AudioFormat {
            get {
                return ResourceManager.GetString("Settings_PDR_AudioFormat", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_AudioFormat_DS2 {
            get {
                return ResourceManager.GetString("Settings_PDR_AudioFormat_DS2", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_AudioFormat_WAV {
            get {
                return ResourceManager.GetString("Settings_PDR_AudioFormat_WAV", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_AudioQuality {
            get {
                return ResourceManager.GetString("Settings_PDR_AudioQuality", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_AudioQuality_Compressed {
            get {
                return ResourceManager.GetString("Settings_PDR_AudioQuality_Compressed", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_AudioQuality_High {
            get {
                return ResourceManager.GetString("Settings_PDR_AudioQuality_High", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_AudioQuality1 {
            get {
                return ResourceManager.GetString("Settings_PDR_AudioQuality1", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_AudioSettings_Section {
            get {
                return ResourceManager.GetString("Settings_PDR_AudioSettings_Section", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Author1 {
            get {
                return ResourceManager.GetString("Settings_PDR_Author1", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Author10 {
            get {
                return ResourceManager.GetString("Settings_PDR_Author10", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Author11 {
            get {
                return ResourceManager.GetString("Settings_PDR_Author11", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Author12 {
            get {
                return ResourceManager.GetString("Settings_PDR_Author12", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Author13 {
            get {
                return ResourceManager.GetString("Settings_PDR_Author13", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Author14 {
            get {
                return ResourceManager.GetString("Settings_PDR_Author14", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Author15 {
            get {
                return ResourceManager.GetString("Settings_PDR_Author15", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Author16 {
            get {
                return ResourceManager.GetString("Settings_PDR_Author16", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Author17 {
            get {
                return ResourceManager.GetString("Settings_PDR_Author17", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Author18 {
            get {
                return ResourceManager.GetString("Settings_PDR_Author18", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Author19 {
            get {
                return ResourceManager.GetString("Settings_PDR_Author19", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Author2 {
            get {
                return ResourceManager.GetString("Settings_PDR_Author2", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Author20 {
            get {
                return ResourceManager.GetString("Settings_PDR_Author20", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Author3 {
            get {
                return ResourceManager.GetString("Settings_PDR_Author3", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Author4 {
            get {
                return ResourceManager.GetString("Settings_PDR_Author4", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Author5 {
            get {
                return ResourceManager.GetString("Settings_PDR_Author5", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Author6 {
            get {
                return ResourceManager.GetString("Settings_PDR_Author6", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Author7 {
            get {
                return ResourceManager.GetString("Settings_PDR_Author7", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Author8 {
            get {
                return ResourceManager.GetString("Settings_PDR_Author8", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Author9 {
            get {
                return ResourceManager.GetString("Settings_PDR_Author9", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Category1 {
            get {
                return ResourceManager.GetString("Settings_PDR_Category1", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Category10 {
            get {
                return ResourceManager.GetString("Settings_PDR_Category10", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Category11 {
            get {
                return ResourceManager.GetString("Settings_PDR_Category11", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Category12 {
            get {
                return ResourceManager.GetString("Settings_PDR_Category12", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Category13 {
            get {
                return ResourceManager.GetString("Settings_PDR_Category13", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Category14 {
            get {
                return ResourceManager.GetString("Settings_PDR_Category14", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Category15 {
            get {
                return ResourceManager.GetString("Settings_PDR_Category15", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Category16 {
            get {
                return ResourceManager.GetString("Settings_PDR_Category16", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Category17 {
            get {
                return ResourceManager.GetString("Settings_PDR_Category17", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Category18 {
            get {
                return ResourceManager.GetString("Settings_PDR_Category18", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Category19 {
            get {
                return ResourceManager.GetString("Settings_PDR_Category19", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Category2 {
            get {
                return ResourceManager.GetString("Settings_PDR_Category2", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Category20 {
            get {
                return ResourceManager.GetString("Settings_PDR_Category20", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Category3 {
            get {
                return ResourceManager.GetString("Settings_PDR_Category3", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Category4 {
            get {
                return ResourceManager.GetString("Settings_PDR_Category4", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Category5 {
            get {
                return ResourceManager.GetString("Settings_PDR_Category5", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Category6 {
            get {
                return ResourceManager.GetString("Settings_PDR_Category6", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Category7 {
            get {
                return ResourceManager.GetString("Settings_PDR_Category7", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Category8 {
            get {
                return ResourceManager.GetString("Settings_PDR_Category8", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_Category9 {
            get {
                return ResourceManager.GetString("Settings_PDR_Category9", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListAuthorColumn {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListAuthorColumn", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListAuthorColumn_0 {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListAuthorColumn_0", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListAuthorColumn_1 {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListAuthorColumn_1", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListAuthorColumn_10 {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListAuthorColumn_10", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListAuthorColumn_2 {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListAuthorColumn_2", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListAuthorColumn_3 {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListAuthorColumn_3", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListAuthorColumn_4 {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListAuthorColumn_4", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListAuthorColumn_5 {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListAuthorColumn_5", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListAuthorColumn_6 {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListAuthorColumn_6", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListAuthorColumn_7 {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListAuthorColumn_7", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListAuthorColumn_8 {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListAuthorColumn_8", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListAuthorColumn_9 {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListAuthorColumn_9", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListRefreshInterval {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListRefreshInterval", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListRefreshInterval__1_day {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListRefreshInterval__1_day", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListRefreshInterval__1_hour {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListRefreshInterval__1_hour", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListRefreshInterval__1_week {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListRefreshInterval__1_week", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListRefreshInterval__12_hours {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListRefreshInterval__12_hours", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListRefreshInterval__15_minutes {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListRefreshInterval__15_minutes", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListRefreshInterval__3_days {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListRefreshInterval__3_days", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListRefreshInterval__3_hours {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListRefreshInterval__3_hours", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListRefreshInterval__30_minutes {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListRefreshInterval__30_minutes", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListRefreshInterval__5_minutes {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListRefreshInterval__5_minutes", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListRefreshInterval__6_hours {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListRefreshInterval__6_hours", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListURL {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListURL", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListVisibleColumn1 {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListVisibleColumn1", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DataListVisibleColumn2 {
            get {
                return ResourceManager.GetString("Settings_PDR_DataListVisibleColumn2", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultAuthorIndex {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultAuthorIndex_0 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_0", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultAuthorIndex_1 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_1", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultAuthorIndex_10 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_10", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultAuthorIndex_11 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_11", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultAuthorIndex_12 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_12", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultAuthorIndex_13 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_13", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultAuthorIndex_14 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_14", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultAuthorIndex_15 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_15", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultAuthorIndex_16 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_16", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultAuthorIndex_17 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_17", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultAuthorIndex_18 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_18", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultAuthorIndex_19 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_19", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultAuthorIndex_2 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_2", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultAuthorIndex_20 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_20", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultAuthorIndex_3 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_3", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultAuthorIndex_4 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_4", resourceCulture);
            }
        }

        internal static string Settings_PDR_DefaultAuthorIndex_5 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_5", resourceCulture);
            }
        }

        internal static string Settings_PDR_DefaultAuthorIndex_6 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_6", resourceCulture);
            }
        }

        internal static string Settings_PDR_DefaultAuthorIndex_7 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_7", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultAuthorIndex_8 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_8", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultAuthorIndex_9 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultAuthorIndex_9", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultCategoryIndex {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultCategoryIndex_0 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_0", resourceCulture);
            }
        }

        internal static string Settings_PDR_DefaultCategoryIndex_1 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_1", resourceCulture);
            }
        }

        internal static string Settings_PDR_DefaultCategoryIndex_10 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_10", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultCategoryIndex_11 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_11", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultCategoryIndex_12 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_12", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultCategoryIndex_13 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_13", resourceCulture);
            }
        }

        internal static string Settings_PDR_DefaultCategoryIndex_14 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_14", resourceCulture);
            }
        }

        internal static string Settings_PDR_DefaultCategoryIndex_15 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_15", resourceCulture);
            }
        }

        internal static string Settings_PDR_DefaultCategoryIndex_16 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_16", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultCategoryIndex_17 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_17", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultCategoryIndex_18 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_18", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultCategoryIndex_19 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_19", resourceCulture);
            }
        }

        internal static string Settings_PDR_DefaultCategoryIndex_2 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_2", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultCategoryIndex_20 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_20", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultCategoryIndex_3 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_3", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultCategoryIndex_4 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_4", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultCategoryIndex_5 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_5", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultCategoryIndex_6 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_6", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultCategoryIndex_7 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_7", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultCategoryIndex_8 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_8", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultCategoryIndex_9 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultCategoryIndex_9", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex_0 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_0", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex_1 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_1", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex_10 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_10", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex_11 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_11", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex_12 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_12", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex_13 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_13", resourceCulture);
            }
        }
        
        internal static string Settings_PDR_DefaultDeliveryIndex_14 {
            get {
                return ResourceManager.GetString("Settings_PDR_DefaultDeliveryIndex_14", resourceCulture);
            }
        }
    }
}
