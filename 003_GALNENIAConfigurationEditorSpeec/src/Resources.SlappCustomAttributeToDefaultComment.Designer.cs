namespace GALNENIA.ConfigurationEditor.SpeechAir.Properties {
    internal partial class Resources {

        internal static string Settings_SLAPP_CustomAttribute216 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute216", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute217 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute217", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute218 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute218", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute219 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute219", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute22 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute22", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute220 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute220", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute221 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute221", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute222 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute222", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute223 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute223", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute224 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute224", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute225 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute225", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute23 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute23", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute24 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute24", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute25 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute25", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute26 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute26", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute27 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute27", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute28 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute28", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute29 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute29", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute31 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute31", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute310 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute310", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute311 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute311", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute312 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute312", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute313 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute313", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute314 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute314", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute315 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute315", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute316 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute316", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute317 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute317", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute318 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute318", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute319 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute319", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute32 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute32", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute320 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute320", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute321 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute321", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute322 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute322", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute323 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute323", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute324 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute324", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute325 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute325", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute33 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute33", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute34 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute34", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute35 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute35", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute36 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute36", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute37 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute37", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute38 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute38", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute39 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute39", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute41 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute41", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute410 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute410", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute411 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute411", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute412 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute412", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute413 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute413", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute414 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute414", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute415 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute415", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute416 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute416", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute417 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute417", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute418 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute418", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute419 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute419", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute42 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute42", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute420 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute420", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute421 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute421", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute422 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute422", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute423 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute423", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute424 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute424", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute425 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute425", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute43 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute43", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute44 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute44", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute45 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute45", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute46 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute46", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute47 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute47", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute48 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute48", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute49 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute49", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute51 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute51", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute510 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute510", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute511 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute511", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute512 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute512", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute513 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute513", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute514 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute514", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute515 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute515", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute516 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute516", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute517 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute517", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute518 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute518", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute519 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute519", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute52 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute52", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute520 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute520", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute521 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute521", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute522 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute522", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute523 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute523", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute524 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute524", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute525 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute525", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute53 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute53", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute54 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute54", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute55 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute55", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute56 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute56", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute57 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute57", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute58 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute58", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_CustomAttribute59 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_CustomAttribute59", resourceCulture);
            }
        }
        internal static string Settings_SLAPP_DataListRefreshInterval {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DataListRefreshInterval", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DataListRefreshInterval__1_day {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DataListRefreshInterval__1_day", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DataListRefreshInterval__1_hour {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DataListRefreshInterval__1_hour", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DataListRefreshInterval__1_week {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DataListRefreshInterval__1_week", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DataListRefreshInterval__12_hours {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DataListRefreshInterval__12_hours", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DataListRefreshInterval__15_minutes {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DataListRefreshInterval__15_minutes", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DataListRefreshInterval__3_days {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DataListRefreshInterval__3_days", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DataListRefreshInterval__3_hours {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DataListRefreshInterval__3_hours", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DataListRefreshInterval__30_minutes {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DataListRefreshInterval__30_minutes", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DataListRefreshInterval__5_minutes {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DataListRefreshInterval__5_minutes", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DataListRefreshInterval__6_hours {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DataListRefreshInterval__6_hours", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DataListURL {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DataListURL", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_0 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_0", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_1 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_1", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_10 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_10", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_11 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_11", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_12 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_12", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_13 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_13", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_14 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_14", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_15 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_15", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_16 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_16", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_17 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_17", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_18 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_18", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_19 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_19", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_2 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_2", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_20 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_20", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_21 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_21", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_22 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_22", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_23 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_23", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_24 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_24", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_25 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_25", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_3 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_3", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_4 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_4", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_5 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_5", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_6 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_6", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_7 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_7", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_8 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_8", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultBarcodeIndex_9 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultBarcodeIndex_9", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_0 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_0", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_1 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_1", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_10 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_10", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_11 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_11", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_12 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_12", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_13 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_13", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_14 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_14", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_15 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_15", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_16 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_16", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_17 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_17", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_18 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_18", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_19 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_19", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_2 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_2", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_20 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_20", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_21 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_21", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_22 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_22", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_23 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_23", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_24 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_24", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_25 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_25", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_3 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_3", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_4 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_4", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_5 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_5", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_6 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_6", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_7 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_7", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_8 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_8", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCategoryIndex_9 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCategoryIndex_9", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCommentIndex {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCommentIndex_0 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_0", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCommentIndex_1 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_1", resourceCulture);
            }
        }

        internal static string Settings_SLAPP_DefaultCommentIndex_10 {
            get {
                return ResourceManager.GetString("Settings_SLAPP_DefaultCommentIndex_10", resourceCulture);
            }
        }

    }
}
