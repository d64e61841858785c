namespace ValdeZa.SpeechExec.UICommon.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class UICommonStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal UICommonStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings", typeof(UICommonStrings).Assembly);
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
        
        public static string AUDIO_PROP_AVG_BYTES_PER_SEC {
            get {
                return ResourceManager.GetString("AUDIO_PROP_AVG_BYTES_PER_SEC", resourceCulture);
            }
        }
        
        public static string AUDIO_PROP_BITS_PER_SAMPLE {
            get {
                return ResourceManager.GetString("AUDIO_PROP_BITS_PER_SAMPLE", resourceCulture);
            }
        }
        
        public static string AUDIO_PROP_CHANNELS {
            get {
                return ResourceManager.GetString("AUDIO_PROP_CHANNELS", resourceCulture);
            }
        }
        
        public static string AUDIO_PROP_FORMATNAME {
            get {
                return ResourceManager.GetString("AUDIO_PROP_FORMATNAME", resourceCulture);
            }
        }
        
        public static string AUDIO_PROP_FORMATTAG {
            get {
                return ResourceManager.GetString("AUDIO_PROP_FORMATTAG", resourceCulture);
            }
        }
        
        public static string AUDIO_PROP_SAMPLES_PER_SEC {
            get {
                return ResourceManager.GetString("AUDIO_PROP_SAMPLES_PER_SEC", resourceCulture);
            }
        }
        
        public static string AutotextLevel_Group {
            get {
                return ResourceManager.GetString("AutotextLevel_Group", resourceCulture);
            }
        }
        
        public static string AutotextLevel_User {
            get {
                return ResourceManager.GetString("AutotextLevel_User", resourceCulture);
            }
        }
        
        public static string Autotext_Context {
            get {
                return ResourceManager.GetString("Autotext_Context", resourceCulture);
            }
        }
        
        public static string Autotext_DisplayName {
            get {
                return ResourceManager.GetString("Autotext_DisplayName", resourceCulture);
            }
        }
        
        public static string Autotext_Level {
            get {
                return ResourceManager.GetString("Autotext_Level", resourceCulture);
            }
        }
        
        public static string CAPTION_CANNOT_START_SPEECHAIR_MANAGEMENT_SOFTWARE {
            get {
                return ResourceManager.GetString("CAPTION_CANNOT_START_SPEECHAIR_MANAGEMENT_SOFTWARE", resourceCulture);
            }
        }
        
        public static string CLOSE {
            get {
                return ResourceManager.GetString("CLOSE", resourceCulture);
            }
        }
        
        public static string CTX_ITEM_SETTINGS_FORCE_ADMIN_DEFAULT {
            get {
                return ResourceManager.GetString("CTX_ITEM_SETTINGS_FORCE_ADMIN_DEFAULT", resourceCulture);
            }
        }
        
        public static string CTX_MENU_FILTER_COPY {
            get {
                return ResourceManager.GetString("CTX_MENU_FILTER_COPY", resourceCulture);
            }
        }
        
        public static string CTX_MENU_FILTER_CREATE {
            get {
                return ResourceManager.GetString("CTX_MENU_FILTER_CREATE", resourceCulture);
            }
        }
        
        public static string CTX_MENU_FILTER_DELETE {
            get {
                return ResourceManager.GetString("CTX_MENU_FILTER_DELETE", resourceCulture);
            }
        }
        
        public static string CTX_MENU_FILTER_EDIT {
            get {
                return ResourceManager.GetString("CTX_MENU_FILTER_EDIT", resourceCulture);
            }
        }
        
        public static string CTX_MENU_FILTER_SET_AS_DEFAULT {
            get {
                return ResourceManager.GetString("CTX_MENU_FILTER_SET_AS_DEFAULT", resourceCulture);
            }
        }
        
        public static string CannotExecuteOperation {
            get {
                return ResourceManager.GetString("CannotExecuteOperation", resourceCulture);
            }
        }
        
        public static string ConnectAndSynchronizeSpeechMagicDescription {
            get {
                return ResourceManager.GetString("ConnectAndSynchronizeSpeechMagicDescription", resourceCulture);
            }
        }
        
        public static string ConnectAndSynchronizeSpeechMagicTitle {
            get {
                return ResourceManager.GetString("ConnectAndSynchronizeSpeechMagicTitle", resourceCulture);
            }
        }
        
        public static string DBCOL_NAME_FLDR_DISPLAY_NAME {
            get {
                return ResourceManager.GetString("DBCOL_NAME_FLDR_DISPLAY_NAME", resourceCulture);
            }
        }
        
        public static string DBCOL_NAME_FLDR_ID {
            get {
                return ResourceManager.GetString("DBCOL_NAME_FLDR_ID", resourceCulture);
            }
        }
        
        public static string DBCOL_NAME_FLDR_PATH {
            get {
                return ResourceManager.GetString("DBCOL_NAME_FLDR_PATH", resourceCulture);
            }
        }
        
        public static string DBCOL_NAME_FLDR_RESOLVED_PATH {
            get {
                return ResourceManager.GetString("DBCOL_NAME_FLDR_RESOLVED_PATH", resourceCulture);
            }
        }
        
        public static string DBCOL_NAME_FLDR_ROLE {
            get {
                return ResourceManager.GetString("DBCOL_NAME_FLDR_ROLE", resourceCulture);
            }
        }
        
        public static string DBCOL_SYSVAR_NAME {
            get {
                return ResourceManager.GetString("DBCOL_SYSVAR_NAME", resourceCulture);
            }
        }
        
        public static string DBCOL_SYSVAR_VALUE {
            get {
                return ResourceManager.GetString("DBCOL_SYSVAR_VALUE", resourceCulture);
            }
        }
        
        public static string DECLINE {
            get {
                return ResourceManager.GetString("DECLINE", resourceCulture);
            }
        }
        
        public static string DELIVERY_ADDRESS_BOOK_CAPTION {
            get {
                return ResourceManager.GetString("DELIVERY_ADDRESS_BOOK_CAPTION", resourceCulture);
            }
        }
        
        public static string DELIVERY_AUTO_RECEIVE_CHECKBOX_CAPTION_FOR_TRANSCRIBE {
            get {
                return ResourceManager.GetString("DELIVERY_AUTO_RECEIVE_CHECKBOX_CAPTION_FOR_TRANSCRIBE", resourceCulture);
            }
        }
        
        public static string DELIVERY_AUTO_RECEIVE_EXPLANATION_FOR_TRANSCRIBE {
            get {
                return ResourceManager.GetString("DELIVERY_AUTO_RECEIVE_EXPLANATION_FOR_TRANSCRIBE", resourceCulture);
            }
        }
        
        public static string DELIVERY_AUTO_RECEIVE_GROUPBOX_TITLE_FOR_TRANSCRIBE {
            get {
                return ResourceManager.GetString("DELIVERY_AUTO_RECEIVE_GROUPBOX_TITLE_FOR_TRANSCRIBE", resourceCulture);
            }
        }
        
        public static string DELIVERY_AUTO_RECEIVE_INTERVAL_CAPTION_FOR_TRANSCRIBE {
            get {
                return ResourceManager.GetString("DELIVERY_AUTO_RECEIVE_INTERVAL_CAPTION_FOR_TRANSCRIBE", resourceCulture);
            }
        }
        
        public static string DELIVERY_COULD_NOT_CONNECT_TO_X64_MAILER {
            get {
                return ResourceManager.GetString("DELIVERY_COULD_NOT_CONNECT_TO_X64_MAILER", resourceCulture);
            }
        }
        
        public static string DELIVERY_COULD_NOT_START_X64_MAILER {
            get {
                return ResourceManager.GetString("DELIVERY_COULD_NOT_START_X64_MAILER", resourceCulture);
            }
        }
        
        public static string DELIVERY_EXCEPTION_FTP_COULDNT_CONNECT {
            get {
                return ResourceManager.GetString("DELIVERY_EXCEPTION_FTP_COULDNT_CONNECT", resourceCulture);
            }
        }
        
        public static string DELIVERY_EXCEPTION_FTP_COULDNT_CREATE_FILES {
            get {
                return ResourceManager.GetString("DELIVERY_EXCEPTION_FTP_COULDNT_CREATE_FILES", resourceCulture);
            }
        }
        
        public static string DELIVERY_EXCEPTION_FTP_COULDNT_CREATE_FOLDER {
            get {
                return ResourceManager.GetString("DELIVERY_EXCEPTION_FTP_COULDNT_CREATE_FOLDER", resourceCulture);
            }
        }
        
        public static string DELIVERY_EXCEPTION_FTP_COULDNT_DELETE_FILE {
            get {
                return ResourceManager.GetString("DELIVERY_EXCEPTION_FTP_COULDNT_DELETE_FILE", resourceCulture);
            }
        }
        
        public static string DELIVERY_EXCEPTION_FTP_COULDNT_DELETE_FILE_WITH_REASON {
            get {
                return ResourceManager.GetString("DELIVERY_EXCEPTION_FTP_COULDNT_DELETE_FILE_WITH_REASON", resourceCulture);
            }
        }
        
        public static string DELIVERY_EXCEPTION_FTP_COULDNT_DELETE_FOLDER {
            get {
                return ResourceManager.GetString("DELIVERY_EXCEPTION_FTP_COULDNT_DELETE_FOLDER", resourceCulture);
            }
        }
        
        public static string DELIVERY_EXCEPTION_INVALID_USERNAME_OR_PASSWORD {
            get {
                return ResourceManager.GetString("DELIVERY_EXCEPTION_INVALID_USERNAME_OR_PASSWORD", resourceCulture);
            }
        }
        
        public static string DELIVERY_EXCEPTION_REDEMPTION_DLL_CANNOT_BE_FOUND {
            get {
                return ResourceManager.GetString("DELIVERY_EXCEPTION_REDEMPTION_DLL_CANNOT_BE_FOUND", resourceCulture);
            }
        }
        
        public static string DELIVERY_EXCEPTION_REDEMPTION_DLL_NOT_REGISTERED {
            get {
                return ResourceManager.GetString("DELIVERY_EXCEPTION_REDEMPTION_DLL_NOT_REGISTERED", resourceCulture);
            }
        }
        
        public static string DELIVERY_EXCEPTION_SENDER_ADDRESS_NOT_VALID {
            get {
                return ResourceManager.GetString("DELIVERY_EXCEPTION_SENDER_ADDRESS_NOT_VALID", resourceCulture);
            }
        }
        
        public static string DELIVERY_FTP_SETTINGS_TEST {
            get {
                return ResourceManager.GetString("DELIVERY_FTP_SETTINGS_TEST", resourceCulture);
            }
        }
        
        public static string DELIVERY_FTP_SETTINGS_TEST_RESULTS {
            get {
                return ResourceManager.GetString("DELIVERY_FTP_SETTINGS_TEST_RESULTS", resourceCulture);
            }
        }
        
        public static string DELIVERY_FTP_SETTINGS_TEST_SUCCESSFUL {
            get {
                return ResourceManager.GetString("DELIVERY_FTP_SETTINGS_TEST_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string DELIVERY_ITEM_HAS_BEEN_CREATED {
            get {
                return ResourceManager.GetString("DELIVERY_ITEM_HAS_BEEN_CREATED", resourceCulture);
            }
        }
        
        public static string DELIVERY_ITEM_HAS_BEEN_DELIVERED {
            get {
                return ResourceManager.GetString("DELIVERY_ITEM_HAS_BEEN_DELIVERED", resourceCulture);
            }
        }
        
        public static string DELIVERY_OPTIONS_EMAIL_CHECKBOX_CAPTION_FOR_TRANSCRIBE {
            get {
                return ResourceManager.GetString("DELIVERY_OPTIONS_EMAIL_CHECKBOX_CAPTION_FOR_TRANSCRIBE", resourceCulture);
            }
        }
        
        public static string DELIVERY_OPTIONS_EXPLANATION_FOR_PRO_AND_ENT_TRAN {
            get {
                return ResourceManager.GetString("DELIVERY_OPTIONS_EXPLANATION_FOR_PRO_AND_ENT_TRAN", resourceCulture);
            }
        }
        
        public static string DELIVERY_OPTIONS_EXPLANATION_FOR_TRANSCRIBE {
            get {
                return ResourceManager.GetString("DELIVERY_OPTIONS_EXPLANATION_FOR_TRANSCRIBE", resourceCulture);
            }
        }
        
        public static string DELIVERY_OPTIONS_GROUPBOX_TITLE_FOR_TRANSCRIBE {
            get {
                return ResourceManager.GetString("DELIVERY_OPTIONS_GROUPBOX_TITLE_FOR_TRANSCRIBE", resourceCulture);
            }
        }
        
        public static string DELIVERY_POP_SETTINGS_TEST {
            get {
                return ResourceManager.GetString("DELIVERY_POP_SETTINGS_TEST", resourceCulture);
            }
        }
        
        public static string DELIVERY_POP_SETTINGS_TEST_RESULTS {
            get {
                return ResourceManager.GetString("DELIVERY_POP_SETTINGS_TEST_RESULTS", resourceCulture);
            }
        }
        
        public static string DELIVERY_POP_SETTINGS_TEST_SUCCESSFUL {
            get {
                return ResourceManager.GetString("DELIVERY_POP_SETTINGS_TEST_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string DELIVERY_QUICKSEND {
            get {
                return ResourceManager.GetString("DELIVERY_QUICKSEND", resourceCulture);
            }
        }
        
        public static string DELIVERY_SMTP_SETTINGS_TEST {
            get {
                return ResourceManager.GetString("DELIVERY_SMTP_SETTINGS_TEST", resourceCulture);
            }
        }
        
        public static string DELIVERY_SMTP_SETTINGS_TEST_RESULTS {
            get {
                return ResourceManager.GetString("DELIVERY_SMTP_SETTINGS_TEST_RESULTS", resourceCulture);
            }
        }
        
        public static string DELIVERY_SMTP_SETTINGS_TEST_SUCCESSFUL {
            get {
                return ResourceManager.GetString("DELIVERY_SMTP_SETTINGS_TEST_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string DELIVERY_TEXT_DISPLAY_OUTLOOK_ADDRESS_BOOK {
            get {
                return ResourceManager.GetString("DELIVERY_TEXT_DISPLAY_OUTLOOK_ADDRESS_BOOK", resourceCulture);
            }
        }
        
        public static string DICT_FINISH_AND_SENT_TO_OFFLINE_DESCRIPTION_AUTHOR {
            get {
                return ResourceManager.GetString("DICT_FINISH_AND_SENT_TO_OFFLINE_DESCRIPTION_AUTHOR", resourceCulture);
            }
        }
        
        public static string DICT_FINISH_AND_SENT_TO_TS_DESCRIPTION_AUTHOR {
            get {
                return ResourceManager.GetString("DICT_FINISH_AND_SENT_TO_TS_DESCRIPTION_AUTHOR", resourceCulture);
            }
        }
        
        public static string DICT_FINISH_DESCRIPTION_AUTHOR {
            get {
                return ResourceManager.GetString("DICT_FINISH_DESCRIPTION_AUTHOR", resourceCulture);
            }
        }
        
        public static string DICT_FINISH_DESCRIPTION_TRAN {
            get {
                return ResourceManager.GetString("DICT_FINISH_DESCRIPTION_TRAN", resourceCulture);
            }
        }
        
        public static string DICT_FINISH_DO_NOT_FINISH_TITLE {
            get {
                return ResourceManager.GetString("DICT_FINISH_DO_NOT_FINISH_TITLE", resourceCulture);
            }
        }
        
        public static string DICT_FINISH_OPTIONS_MSGBOX_TITLE {
            get {
                return ResourceManager.GetString("DICT_FINISH_OPTIONS_MSGBOX_TITLE", resourceCulture);
            }
        }
        
        public static string DICT_FINISH_OPTION_ITEM_Finish {
            get {
                return ResourceManager.GetString("DICT_FINISH_OPTION_ITEM_Finish", resourceCulture);
            }
        }
        
        public static string DICT_FINISH_OPTION_ITEM_FinishAndSendToOffline {
            get {
                return ResourceManager.GetString("DICT_FINISH_OPTION_ITEM_FinishAndSendToOffline", resourceCulture);
            }
        }
        
        public static string DICT_FINISH_OPTION_ITEM_FinishAndSendToSpeechKit {
            get {
                return ResourceManager.GetString("DICT_FINISH_OPTION_ITEM_FinishAndSendToSpeechKit", resourceCulture);
            }
        }
        
        public static string DICT_FINISH_OPTION_ITEM_FinishAndSendToTranscriptionServices {
            get {
                return ResourceManager.GetString("DICT_FINISH_OPTION_ITEM_FinishAndSendToTranscriptionServices", resourceCulture);
            }
        }
        
        public static string DICT_FINISH_OPTION_ITEM_FinishAndSendToVoiceRecognition {
            get {
                return ResourceManager.GetString("DICT_FINISH_OPTION_ITEM_FinishAndSendToVoiceRecognition", resourceCulture);
            }
        }
        
        public static string DICT_STATE_DICTATION_SUSPENDED {
            get {
                return ResourceManager.GetString("DICT_STATE_DICTATION_SUSPENDED", resourceCulture);
            }
        }
        
        public static string DICT_STATE_TRANSCRIPTION_PENDING {
            get {
                return ResourceManager.GetString("DICT_STATE_TRANSCRIPTION_PENDING", resourceCulture);
            }
        }
        
        public static string DICT_STATE_TRANSCRIPTION_SUSPENDED {
            get {
                return ResourceManager.GetString("DICT_STATE_TRANSCRIPTION_SUSPENDED", resourceCulture);
            }
        }
        
        public static string DOCUMENT_PROP_LAST_WRITE_TIME {
            get {
                return ResourceManager.GetString("DOCUMENT_PROP_LAST_WRITE_TIME", resourceCulture);
            }
        }
        
        public static string DOCUMENT_PROP_SIZE {
            get {
                return ResourceManager.GetString("DOCUMENT_PROP_SIZE", resourceCulture);
            }
        }
        
        public static string DPM_DEVTYPE_ITEM_DPM3_9375_SemiPro {
            get {
                return ResourceManager.GetString("DPM_DEVTYPE_ITEM_DPM3_9375_SemiPro", resourceCulture);
            }
        }
        
        public static string ERROR_AUTHOR_NAME_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_AUTHOR_NAME_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_AUTHOR_PROFILE_EXISTS_WITH_SAME_NAME {
            get {
                return ResourceManager.GetString("ERROR_AUTHOR_PROFILE_EXISTS_WITH_SAME_NAME", resourceCulture);
            }
        }
        
        public static string ERROR_CANNOT_START_SPEECHAIR_MANAGEMENT_SOFTWARE {
            get {
                return ResourceManager.GetString("ERROR_CANNOT_START_SPEECHAIR_MANAGEMENT_SOFTWARE", resourceCulture);
            }
        }
        
        public static string ERROR_CANT_OPEN_FILE_READ_ONLY {
            get {
                return ResourceManager.GetString("ERROR_CANT_OPEN_FILE_READ_ONLY", resourceCulture);
            }
        }
        
        public static string ERROR_CANT_OPEN_FILTER {
            get {
                return ResourceManager.GetString("ERROR_CANT_OPEN_FILTER", resourceCulture);
            }
        }
        
        public static string ERROR_CANT_SAVE_FILTER {
            get {
                return ResourceManager.GetString("ERROR_CANT_SAVE_FILTER", resourceCulture);
            }
        }
        
        public static string ERROR_CONTAINS_OPERATOR_CAN_ONLY_BE_USED_FOR_STRINGS_AND_MULTIENUMS {
            get {
                return ResourceManager.GetString("ERROR_CONTAINS_OPERATOR_CAN_ONLY_BE_USED_FOR_STRINGS_AND_MULTIENUMS", resourceCulture);
            }
        }
        
        public static string ERROR_DIR_OR_FILE_PATH_IS_INVALID {
            get {
                return ResourceManager.GetString("ERROR_DIR_OR_FILE_PATH_IS_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_DIR_OR_FILE_PROPERTY_IS_INVALID {
            get {
                return ResourceManager.GetString("ERROR_DIR_OR_FILE_PROPERTY_IS_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_DRAGON_NAME_IS_TOO_LONG {
            get {
                return ResourceManager.GetString("ERROR_DRAGON_NAME_IS_TOO_LONG", resourceCulture);
            }
        }
        
        public static string ERROR_EMAIL_PROFILE_EXISTS_WITH_SAME_NAME {
            get {
                return ResourceManager.GetString("ERROR_EMAIL_PROFILE_EXISTS_WITH_SAME_NAME", resourceCulture);
            }
        }
        
        public static string ERROR_EMAIL_SUBJECT_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_EMAIL_SUBJECT_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_ENCR_PASSWORD_IS_SHORT {
            get {
                return ResourceManager.GetString("ERROR_ENCR_PASSWORD_IS_SHORT", resourceCulture);
            }
        }
        
        public static string ERROR_FEATURE_CANNOT_BE_USED_SR_LICENSE_IS_UNAVAILABLE {
            get {
                return ResourceManager.GetString("ERROR_FEATURE_CANNOT_BE_USED_SR_LICENSE_IS_UNAVAILABLE", resourceCulture);
            }
        }
        
        public static string ERROR_FILTER_NAME_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_FILTER_NAME_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_FILTER_NAME_NOT_UNIQUE {
            get {
                return ResourceManager.GetString("ERROR_FILTER_NAME_NOT_UNIQUE", resourceCulture);
            }
        }
        
        public static string ERROR_FTP_PROFILE_EXISTS_WITH_SAME_NAME {
            get {
                return ResourceManager.GetString("ERROR_FTP_PROFILE_EXISTS_WITH_SAME_NAME", resourceCulture);
            }
        }
        
        public static string ERROR_FTP_SERVER_NAME_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_FTP_SERVER_NAME_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_GENERIC_EMPTY_CONTROL {
            get {
                return ResourceManager.GetString("ERROR_GENERIC_EMPTY_CONTROL", resourceCulture);
            }
        }
        
        public static string ERROR_INCORRECT_FILTER_FILE {
            get {
                return ResourceManager.GetString("ERROR_INCORRECT_FILTER_FILE", resourceCulture);
            }
        }
        
        public static string ERROR_INTERNAL_TRAINING_NOT_SUPPORTED_FOR_YOUR_LANGUAGE {
            get {
                return ResourceManager.GetString("ERROR_INTERNAL_TRAINING_NOT_SUPPORTED_FOR_YOUR_LANGUAGE", resourceCulture);
            }
        }
        
        public static string ERROR_INVALID_PORT_NUMBER {
            get {
                return ResourceManager.GetString("ERROR_INVALID_PORT_NUMBER", resourceCulture);
            }
        }
        
        public static string ERROR_INVALID_SENDER_ADDRESS {
            get {
                return ResourceManager.GetString("ERROR_INVALID_SENDER_ADDRESS", resourceCulture);
            }
        }
        
        public static string ERROR_LIKE_OPERATOR_CAN_ONLY_BE_USED_FOR_STRINGS {
            get {
                return ResourceManager.GetString("ERROR_LIKE_OPERATOR_CAN_ONLY_BE_USED_FOR_STRINGS", resourceCulture);
            }
        }
        
        public static string ERROR_MAX_CHECKABLE_ITEM_COUNT_REACHED {
            get {
                return ResourceManager.GetString("ERROR_MAX_CHECKABLE_ITEM_COUNT_REACHED", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_COULD_NOT_CHANGE_DRAGONS_UI_TRACKING {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_COULD_NOT_CHANGE_DRAGONS_UI_TRACKING", resourceCulture);
            }
        }
        
        public static string ERROR_NEW_ENCR_PASSWORDS_ARE_DIFFERENT {
            get {
                return ResourceManager.GetString("ERROR_NEW_ENCR_PASSWORDS_ARE_DIFFERENT", resourceCulture);
            }
        }
        
        public static string ERROR_NEW_PIN_OR_PUK_CODES_ARE_DIFFERENT {
            get {
                return ResourceManager.GetString("ERROR_NEW_PIN_OR_PUK_CODES_ARE_DIFFERENT", resourceCulture);
            }
        }
        
        public static string ERROR_NOT_CONTAINS_OPERATOR_CAN_ONLY_BE_USED_FOR_STRINGS {
            get {
                return ResourceManager.GetString("ERROR_NOT_CONTAINS_OPERATOR_CAN_ONLY_BE_USED_FOR_STRINGS", resourceCulture);
            }
        }
        
        public static string ERROR_NOT_LIKE_OPERATOR_CAN_ONLY_BE_USED_FOR_STRINGS {
            get {
                return ResourceManager.GetString("ERROR_NOT_LIKE_OPERATOR_CAN_ONLY_BE_USED_FOR_STRINGS", resourceCulture);
            }
        }
        
        public static string ERROR_NOT_STARTS_WITH_OPERATOR_CAN_ONLY_BE_USED_FOR_STRINGS {
            get {
                return ResourceManager.GetString("ERROR_NOT_STARTS_WITH_OPERATOR_CAN_ONLY_BE_USED_FOR_STRINGS", resourceCulture);
            }
        }
        
        public static string ERROR_NO_ENCRYPTION_MODE_SELECTED {
            get {
                return ResourceManager.GetString("ERROR_NO_ENCRYPTION_MODE_SELECTED", resourceCulture);
            }
        }
        
        public static string ERROR_ONE_REQUIRED_ATTRIBUTE_IS_MISSING {
            get {
                return ResourceManager.GetString("ERROR_ONE_REQUIRED_ATTRIBUTE_IS_MISSING", resourceCulture);
            }
        }
        
        public static string ERROR_PATH_IS_INVALID {
            get {
                return ResourceManager.GetString("ERROR_PATH_IS_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_PIN_CODE_CANNOT_BE_CHANGED_WRONG_PUK {
            get {
                return ResourceManager.GetString("ERROR_PIN_CODE_CANNOT_BE_CHANGED_WRONG_PUK", resourceCulture);
            }
        }
        
        public static string ERROR_PIN_CODE_CANNOT_BE_CHANGED_WRONG_PUK_NO_MORE_ATTEMPT {
            get {
                return ResourceManager.GetString("ERROR_PIN_CODE_CANNOT_BE_CHANGED_WRONG_PUK_NO_MORE_ATTEMPT", resourceCulture);
            }
        }
        
        public static string ERROR_PIN_OR_PUK_CODE_IS_INVALID {
            get {
                return ResourceManager.GetString("ERROR_PIN_OR_PUK_CODE_IS_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_PIN_OR_PUK_CODE_IS_SHORT {
            get {
                return ResourceManager.GetString("ERROR_PIN_OR_PUK_CODE_IS_SHORT", resourceCulture);
            }
        }
        
        public static string ERROR_POP_SERVER_NAME_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_POP_SERVER_NAME_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_PROXY_SERVER_NAME_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_PROXY_SERVER_NAME_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_ROAMING_DIR_IS_NOT_VALID {
            get {
                return ResourceManager.GetString("ERROR_ROAMING_DIR_IS_NOT_VALID", resourceCulture);
            }
        }
        
        public static string ERROR_SMTP_SENDER_ADDRESS_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_SMTP_SENDER_ADDRESS_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_SMTP_SERVER_NAME_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_SMTP_SERVER_NAME_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_SPECIFIED_VALUE_CANT_BE_CONVERTED_TO_DATATYPE {
            get {
                return ResourceManager.GetString("ERROR_SPECIFIED_VALUE_CANT_BE_CONVERTED_TO_DATATYPE", resourceCulture);
            }
        }
        
        public static string ERROR_SPECIFIED_VALUE_IS_NOT_LIKE_OPERAND {
            get {
                return ResourceManager.GetString("ERROR_SPECIFIED_VALUE_IS_NOT_LIKE_OPERAND", resourceCulture);
            }
        }
        
        public static string ERROR_SPEECHKIT_LANGUAGE_AND_TOPIC_ITEM_ALREADY_ADDED {
            get {
                return ResourceManager.GetString("ERROR_SPEECHKIT_LANGUAGE_AND_TOPIC_ITEM_ALREADY_ADDED", resourceCulture);
            }
        }
        
        public static string ERROR_SPEECHKIT_PROFILE_NAME_IS_NOT_VALID {
            get {
                return ResourceManager.GetString("ERROR_SPEECHKIT_PROFILE_NAME_IS_NOT_VALID", resourceCulture);
            }
        }
        
        public static string ERROR_SPEECHKIT_SHORT_KEYWORD_ALREADY_ADDED {
            get {
                return ResourceManager.GetString("ERROR_SPEECHKIT_SHORT_KEYWORD_ALREADY_ADDED", resourceCulture);
            }
        }
        
        public static string ERROR_SR_CREATE_SOURCE_FOR_DPM {
            get {
                return ResourceManager.GetString("ERROR_SR_CREATE_SOURCE_FOR_DPM", resourceCulture);
            }
        }
        
        public static string ERROR_SR_CUSTOM_DRAGON_PROFILE_FOLDER_PATH_IS_INVALID {
            get {
                return ResourceManager.GetString("ERROR_SR_CUSTOM_DRAGON_PROFILE_FOLDER_PATH_IS_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_SR_IS_DISABLED {
            get {
                return ResourceManager.GetString("ERROR_SR_IS_DISABLED", resourceCulture);
            }
        }
        
        public static string ERROR_SR_ROAMING_IS_DISABLED {
            get {
                return ResourceManager.GetString("ERROR_SR_ROAMING_IS_DISABLED", resourceCulture);
            }
        }
        
        public static string ERROR_STARTS_WITH_OPERATOR_CAN_ONLY_BE_USED_FOR_STRINGS {
            get {
                return ResourceManager.GetString("ERROR_STARTS_WITH_OPERATOR_CAN_ONLY_BE_USED_FOR_STRINGS", resourceCulture);
            }
        }
        
        public static string ERROR_THE_SPECIFIED_PROFILE_NAME_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("ERROR_THE_SPECIFIED_PROFILE_NAME_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static string ERROR_THIS_OPERATOR_CANNOT_BE_USED_FOR_THIS_DATATYPE {
            get {
                return ResourceManager.GetString("ERROR_THIS_OPERATOR_CANNOT_BE_USED_FOR_THIS_DATATYPE", resourceCulture);
            }
        }
        
        public static string ERROR_TRAINING_OFFLINE_SOURCE_DPM_NOT_CONNECTED {
            get {
                return ResourceManager.GetString("ERROR_TRAINING_OFFLINE_SOURCE_DPM_NOT_CONNECTED", resourceCulture);
            }
        }
        
        public static string ERROR_USER_NAME_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_USER_NAME_EMPTY", resourceCulture);
            }
        }
        
        public static string ErrorCouldNotCreateAutotextSession {
            get {
                return ResourceManager.GetString("ErrorCouldNotCreateAutotextSession", resourceCulture);
            }
        }
        
        public static string ErrorCouldNotGetSpeechMagicUsersInformations {
            get {
                return ResourceManager.GetString("ErrorCouldNotGetSpeechMagicUsersInformations", resourceCulture);
            }
        }
        
        public static string ErrorOccuredDuringSpeechMagicFunctionality {
            get {
                return ResourceManager.GetString("ErrorOccuredDuringSpeechMagicFunctionality", resourceCulture);
            }
        }
        
        public static string FILE_FILTER_FILTER {
            get {
                return ResourceManager.GetString("FILE_FILTER_FILTER", resourceCulture);
            }
        }
        
        public static string FILE_PROP_ATTRIBUTES {
            get {
                return ResourceManager.GetString("FILE_PROP_ATTRIBUTES", resourceCulture);
            }
        }
        
        public static string FILE_PROP_CREATION_TIME {
            get {
                return ResourceManager.GetString("FILE_PROP_CREATION_TIME", resourceCulture);
            }
        }
        
        public static string FILE_PROP_LAST_ACCESS_TIME {
            get {
                return ResourceManager.GetString("FILE_PROP_LAST_ACCESS_TIME", resourceCulture);
            }
        }
        
        public static string FILE_PROP_LAST_WRITE_TIME {
            get {
                return ResourceManager.GetString("FILE_PROP_LAST_WRITE_TIME", resourceCulture);
            }
        }
        
        public static string FILE_PROP_LENGTH {
            get {
                return ResourceManager.GetString("FILE_PROP_LENGTH", resourceCulture);
            }
        }
        
        public static string FILE_PROP_LENGTH_FORMATTED {
            get {
                return ResourceManager.GetString("FILE_PROP_LENGTH_FORMATTED", resourceCulture);
            }
        }
        
        public static string FILTER_OPERATOR_CONTAINS {
            get {
                return ResourceManager.GetString("FILTER_OPERATOR_CONTAINS", resourceCulture);
            }
        }
        
        public static string FILTER_OPERATOR_DATETIME_EQUALS {
            get {
                return ResourceManager.GetString("FILTER_OPERATOR_DATETIME_EQUALS", resourceCulture);
            }
        }
        
        public static string FILTER_OPERATOR_DATETIME_GREATER {
            get {
                return ResourceManager.GetString("FILTER_OPERATOR_DATETIME_GREATER", resourceCulture);
            }
        }
        
        public static string FILTER_OPERATOR_DATETIME_GREATER_OR_EQUALS {
            get {
                return ResourceManager.GetString("FILTER_OPERATOR_DATETIME_GREATER_OR_EQUALS", resourceCulture);
            }
        }
        
        public static string FILTER_OPERATOR_DATETIME_LESS {
            get {
                return ResourceManager.GetString("FILTER_OPERATOR_DATETIME_LESS", resourceCulture);
            }
        }
        
        public static string FILTER_OPERATOR_DATETIME_LESS_OR_EQUALS {
            get {
                return ResourceManager.GetString("FILTER_OPERATOR_DATETIME_LESS_OR_EQUALS", resourceCulture);
            }
        }
        
        public static string FILTER_OPERATOR_DATETIME_NOT_EQUALS {
            get {
                return ResourceManager.GetString("FILTER_OPERATOR_DATETIME_NOT_EQUALS", resourceCulture);
            }
        }
        
        public static string FILTER_OPERATOR_LIKE {
            get {
                return ResourceManager.GetString("FILTER_OPERATOR_LIKE", resourceCulture);
            }
        }
        
        public static string FILTER_OPERATOR_NOT_CONTAINS {
            get {
                return ResourceManager.GetString("FILTER_OPERATOR_NOT_CONTAINS", resourceCulture);
            }
        }
        
        public static string FILTER_OPERATOR_NOT_LIKE {
            get {
                return ResourceManager.GetString("FILTER_OPERATOR_NOT_LIKE", resourceCulture);
            }
        }
        
        public static string FILTER_OPERATOR_NOT_STARTS_WITH {
            get {
                return ResourceManager.GetString("FILTER_OPERATOR_NOT_STARTS_WITH", resourceCulture);
            }
        }
        
        public static string FILTER_OPERATOR_STARTS_WITH {
            get {
                return ResourceManager.GetString("FILTER_OPERATOR_STARTS_WITH", resourceCulture);
            }
        }
        
        public static string FILTER_QUICK_FILTER {
            get {
                return ResourceManager.GetString("FILTER_QUICK_FILTER", resourceCulture);
            }
        }
        
        public static string FILTER_SYSTEM_WIDE {
            get {
                return ResourceManager.GetString("FILTER_SYSTEM_WIDE", resourceCulture);
            }
        }
        
        public static string FILTER_UNKNOWN_FIELD_TEXT {
            get {
                return ResourceManager.GetString("FILTER_UNKNOWN_FIELD_TEXT", resourceCulture);
            }
        }
        
        public static string FILTER_USER {
            get {
                return ResourceManager.GetString("FILTER_USER", resourceCulture);
            }
        }
        
        public static string FORM_TITLE_CRITERIA_EDITOR {
            get {
                return ResourceManager.GetString("FORM_TITLE_CRITERIA_EDITOR", resourceCulture);
            }
        }
        
        public static string FORM_TITLE_RESET_DEVICE {
            get {
                return ResourceManager.GetString("FORM_TITLE_RESET_DEVICE", resourceCulture);
            }
        }
        
        public static string FUNCTIONALITY_LOCKED_BY_ADMIN {
            get {
                return ResourceManager.GetString("FUNCTIONALITY_LOCKED_BY_ADMIN", resourceCulture);
            }
        }
        
        public static string FilterLockTypeToolTip {
            get {
                return ResourceManager.GetString("FilterLockTypeToolTip", resourceCulture);
            }
        }
        
        public static string FilterLockType_LockAllFilterOperations_Explanation {
            get {
                return ResourceManager.GetString("FilterLockType_LockAllFilterOperations_Explanation", resourceCulture);
            }
        }
        
        public static string FilterLockType_LockFilterListAndDefaultFilter_Explanation {
            get {
                return ResourceManager.GetString("FilterLockType_LockFilterListAndDefaultFilter_Explanation", resourceCulture);
            }
        }
        
        public static string FilterLockType_LockFilterList_Explanation {
            get {
                return ResourceManager.GetString("FilterLockType_LockFilterList_Explanation", resourceCulture);
            }
        }
        
        public static string FilterLockType_Unlocked_Explanation {
            get {
                return ResourceManager.GetString("FilterLockType_Unlocked_Explanation", resourceCulture);
            }
        }
        
        public static string INFO_DPM_TRAINING_TEXT_READING_INSTRUCTIONS {
            get {
                return ResourceManager.GetString("INFO_DPM_TRAINING_TEXT_READING_INSTRUCTIONS", resourceCulture);
            }
        }
        
        public static string INFO_MAKE_SURE_YOU_HAVE_WRITE_ACCESS_TO_LOG_FOLDER {
            get {
                return ResourceManager.GetString("INFO_MAKE_SURE_YOU_HAVE_WRITE_ACCESS_TO_LOG_FOLDER", resourceCulture);
            }
        }
        
        public static string INFO_MAX_NUMBER_OF_SPEECHKIT_SR_JOBS {
            get {
                return ResourceManager.GetString("INFO_MAX_NUMBER_OF_SPEECHKIT_SR_JOBS", resourceCulture);
            }
        }
        
        public static string INFO_SE_CENTRAL_DICT_ROOT_SYS_VAR_SET_PLACE {
            get {
                return ResourceManager.GetString("INFO_SE_CENTRAL_DICT_ROOT_SYS_VAR_SET_PLACE", resourceCulture);
            }
        }
        
        public static string INFO_SR_ADAPTATION_OF_ALL_ROAMING_PROFILE {
            get {
                return ResourceManager.GetString("INFO_SR_ADAPTATION_OF_ALL_ROAMING_PROFILE", resourceCulture);
            }
        }
        
        public static string INVALID_FOLDER_SETTINGS {
            get {
                return ResourceManager.GetString("INVALID_FOLDER_SETTINGS", resourceCulture);
            }
        }
        
        public static string INVALID_FOLDER_SETTINGS_SHOULD_BE_REPAIRED {
            get {
                return ResourceManager.GetString("INVALID_FOLDER_SETTINGS_SHOULD_BE_REPAIRED", resourceCulture);
            }
        }
        
        public static string LABEL_AUTHOR_PROFILES_EXPL_AUTHOR {
            get {
                return ResourceManager.GetString("LABEL_AUTHOR_PROFILES_EXPL_AUTHOR", resourceCulture);
            }
        }
        
        public static string LABEL_NOTIFICATION_SETT_GROUPBOX_AUTHOR {
            get {
                return ResourceManager.GetString("LABEL_NOTIFICATION_SETT_GROUPBOX_AUTHOR", resourceCulture);
            }
        }
        
        public static string LABEL_NOTIFICATION_SETT_GROUPBOX_TRANSCRIPTIONIST {
            get {
                return ResourceManager.GetString("LABEL_NOTIFICATION_SETT_GROUPBOX_TRANSCRIPTIONIST", resourceCulture);
            }
        }
        
        public static string LABEL_SYSTEM_VARIABLES_NO_EDIT {
            get {
                return ResourceManager.GetString("LABEL_SYSTEM_VARIABLES_NO_EDIT", resourceCulture);
            }
        }
        
        public static string LABEL_USE_LOGGED_IN_USERNAME {
            get {
                return ResourceManager.GetString("LABEL_USE_LOGGED_IN_USERNAME", resourceCulture);
            }
        }
        
        public static string LICENSE_AGREEMENT_EXPLANATION {
            get {
                return ResourceManager.GetString("LICENSE_AGREEMENT_EXPLANATION", resourceCulture);
            }
        }
        
        public static string LIST_ITEM_KEEP_STATE_UNCHANGED {
            get {
                return ResourceManager.GetString("LIST_ITEM_KEEP_STATE_UNCHANGED", resourceCulture);
            }
        }
        
        public static string MESSAGE_BEFORE_CREATING_DRAGON_PROFILE {
            get {
                return ResourceManager.GetString("MESSAGE_BEFORE_CREATING_DRAGON_PROFILE", resourceCulture);
            }
        }
        
        public static string MESSAGE_CACHE_MAINTENANCE_NOT_POSSIBLE_WHILE_FOLDERS_ARE_LOADING {
            get {
                return ResourceManager.GetString("MESSAGE_CACHE_MAINTENANCE_NOT_POSSIBLE_WHILE_FOLDERS_ARE_LOADING", resourceCulture);
            }
        }
        
        public static string MESSAGE_CLEAR_PIN_CODE {
            get {
                return ResourceManager.GetString("MESSAGE_CLEAR_PIN_CODE", resourceCulture);
            }
        }
        
        public static string MESSAGE_CONFIRM_LOCK_ALL_SETTINGS_FOR_GROUP {
            get {
                return ResourceManager.GetString("MESSAGE_CONFIRM_LOCK_ALL_SETTINGS_FOR_GROUP", resourceCulture);
            }
        }
        
        public static string MESSAGE_CONFIRM_LOCK_ALL_SETTINGS_FOR_USER {
            get {
                return ResourceManager.GetString("MESSAGE_CONFIRM_LOCK_ALL_SETTINGS_FOR_USER", resourceCulture);
            }
        }
        
        public static string MESSAGE_ENCR_CHANGES_WILL_BE_LOST {
            get {
                return ResourceManager.GetString("MESSAGE_ENCR_CHANGES_WILL_BE_LOST", resourceCulture);
            }
        }
        
        public static string MESSAGE_RESET_DEVICE_CONFIRMATION {
            get {
                return ResourceManager.GetString("MESSAGE_RESET_DEVICE_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string MESSAGE_RESET_DEVICE_SUCCESSFUL {
            get {
                return ResourceManager.GetString("MESSAGE_RESET_DEVICE_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string MESSAGE_RESET_DEVICE_WARNING {
            get {
                return ResourceManager.GetString("MESSAGE_RESET_DEVICE_WARNING", resourceCulture);
            }
        }
        
        public static string MESSAGE_SELECT_AT_LEAST_A_DAY_FOR_ADAPTATION_SCHEDULE {
            get {
                return ResourceManager.GetString("MESSAGE_SELECT_AT_LEAST_A_DAY_FOR_ADAPTATION_SCHEDULE", resourceCulture);
            }
        }
        
        public static string MESSAGE_SR_PROFILE_HAS_BEEN_RESTORED {
            get {
                return ResourceManager.GetString("MESSAGE_SR_PROFILE_HAS_BEEN_RESTORED", resourceCulture);
            }
        }
        
        public static string MESSAGE_SYNCHRONIZE_DPM_SPEECHEXEC_SETTING {
            get {
                return ResourceManager.GetString("MESSAGE_SYNCHRONIZE_DPM_SPEECHEXEC_SETTING", resourceCulture);
            }
        }
        
        public static string MESSAGE_UPDATEING_DRAGON_PROFILES {
            get {
                return ResourceManager.GetString("MESSAGE_UPDATEING_DRAGON_PROFILES", resourceCulture);
            }
        }
        
        public static string NEW_FOLDER_DISPLAY_NAME {
            get {
                return ResourceManager.GetString("NEW_FOLDER_DISPLAY_NAME", resourceCulture);
            }
        }
        
        public static string NEXT {
            get {
                return ResourceManager.GetString("NEXT", resourceCulture);
            }
        }
        
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        public static string OPEN_DICTATION_WHEN_SCANNING_BARCODE_TRAN {
            get {
                return ResourceManager.GetString("OPEN_DICTATION_WHEN_SCANNING_BARCODE_TRAN", resourceCulture);
            }
        }
        
        public static string OsVersionIsNotSupported {
            get {
                return ResourceManager.GetString("OsVersionIsNotSupported", resourceCulture);
            }
        }
        
        public static string PREVIOUS {
            get {
                return ResourceManager.GetString("PREVIOUS", resourceCulture);
            }
        }
        
        public static string PR_APPEARANCE_EXPLANATION_LABEL_FOR_TRANSCRIBE {
            get {
                return ResourceManager.GetString("PR_APPEARANCE_EXPLANATION_LABEL_FOR_TRANSCRIBE", resourceCulture);
            }
        }
        
        public static string PR_APPEARANCE_GROUPBOX_TITLE_FOR_TRANSCRIBE {
            get {
                return ResourceManager.GetString("PR_APPEARANCE_GROUPBOX_TITLE_FOR_TRANSCRIBE", resourceCulture);
            }
        }
        
        public static string PR_APPEARANCE_SHOW_DICT_PROP_CHECKBOX_CAPTION_FOR_DICTATE {
            get {
                return ResourceManager.GetString("PR_APPEARANCE_SHOW_DICT_PROP_CHECKBOX_CAPTION_FOR_DICTATE", resourceCulture);
            }
        }
        
        public static string PR_FEATURES_EXPLANATION_LABEL_FOR_TRANSCRIBE {
            get {
                return ResourceManager.GetString("PR_FEATURES_EXPLANATION_LABEL_FOR_TRANSCRIBE", resourceCulture);
            }
        }
        
        public static string PR_OPTIONS_GROUPBOX_TITLE_FOR_TRANSCRIBE {
            get {
                return ResourceManager.GetString("PR_OPTIONS_GROUPBOX_TITLE_FOR_TRANSCRIBE", resourceCulture);
            }
        }
        
        public static string ROLE_NAME_AUTHOR {
            get {
                return ResourceManager.GetString("ROLE_NAME_AUTHOR", resourceCulture);
            }
        }
        
        public static string ROLE_NAME_TRANS {
            get {
                return ResourceManager.GetString("ROLE_NAME_TRANS", resourceCulture);
            }
        }
        
        public static string RULE_AUTHORPROFILE_DESTINATION_DIRECTORY {
            get {
                return ResourceManager.GetString("RULE_AUTHORPROFILE_DESTINATION_DIRECTORY", resourceCulture);
            }
        }
        
        public static string RULE_AUTHORPROFILE_PASSWORD {
            get {
                return ResourceManager.GetString("RULE_AUTHORPROFILE_PASSWORD", resourceCulture);
            }
        }
        
        public static string SETT_LABEL_DICT_ENCR_PASSWD_EXPLANATION_AUTH {
            get {
                return ResourceManager.GetString("SETT_LABEL_DICT_ENCR_PASSWD_EXPLANATION_AUTH", resourceCulture);
            }
        }
        
        public static string SETT_LABEL_DICT_ENCR_PASSWD_EXPLANATION_TRAN {
            get {
                return ResourceManager.GetString("SETT_LABEL_DICT_ENCR_PASSWD_EXPLANATION_TRAN", resourceCulture);
            }
        }
        
        public static string SETT_LABEL_RULES_SUBFOLDER_CREATION_EXPLANATION_TRAN {
            get {
                return ResourceManager.GetString("SETT_LABEL_RULES_SUBFOLDER_CREATION_EXPLANATION_TRAN", resourceCulture);
            }
        }
        
        public static string SETT_LABEL_WL_NOTIF_EXPLANATION_AUTH {
            get {
                return ResourceManager.GetString("SETT_LABEL_WL_NOTIF_EXPLANATION_AUTH", resourceCulture);
            }
        }
        
        public static string SETT_LABEL_WL_NOTIF_EXPLANATION_TRAN {
            get {
                return ResourceManager.GetString("SETT_LABEL_WL_NOTIF_EXPLANATION_TRAN", resourceCulture);
            }
        }
        
        public static string SETT_LABEL_WL_OWN_DICTATION_EXPLANATION_TRAN {
            get {
                return ResourceManager.GetString("SETT_LABEL_WL_OWN_DICTATION_EXPLANATION_TRAN", resourceCulture);
            }
        }
        
        public static string SETT_LOCKED_ICON_TOOLTIP {
            get {
                return ResourceManager.GetString("SETT_LOCKED_ICON_TOOLTIP", resourceCulture);
            }
        }
        
        public static string SETT_LOCK_FOR_SINGLE_USER_ONLY_CTXMENU_ITEM {
            get {
                return ResourceManager.GetString("SETT_LOCK_FOR_SINGLE_USER_ONLY_CTXMENU_ITEM", resourceCulture);
            }
        }
        
        public static string SETT_NON_LOCKED_ICON_TOOLTIP {
            get {
                return ResourceManager.GetString("SETT_NON_LOCKED_ICON_TOOLTIP", resourceCulture);
            }
        }
        
        public static string SETT_UPD_SPEECHEXEC {
            get {
                return ResourceManager.GetString("SETT_UPD_SPEECHEXEC", resourceCulture);
            }
        }
        
        public static string SPEECHKIT_CHECKING_SERVER_STATUS_MESSAGE {
            get {
                return ResourceManager.GetString("SPEECHKIT_CHECKING_SERVER_STATUS_MESSAGE", resourceCulture);
            }
        }
        
        public static string SPEECHKIT_CHECKING_SERVER_STATUS_TITLE {
            get {
                return ResourceManager.GetString("SPEECHKIT_CHECKING_SERVER_STATUS_TITLE", resourceCulture);
            }
        }
        
        public static string SPEECHKIT_SERVER_CONNECTION_TIMEOUT_MESSAGE {
            get {
                return ResourceManager.GetString("SPEECHKIT_SERVER_CONNECTION_TIMEOUT_MESSAGE", resourceCulture);
            }
        }
        
        public static string SPEECHKIT_SERVER_FAILED_TO_CONNECT_MESSAGE {
            get {
                return ResourceManager.GetString("SPEECHKIT_SERVER_FAILED_TO_CONNECT_MESSAGE", resourceCulture);
            }
        }
        
        public static string SPEECHKIT_SERVER_RUNNING_MESSAGE {
            get {
                return ResourceManager.GetString("SPEECHKIT_SERVER_RUNNING_MESSAGE", resourceCulture);
            }
        }
        
        public static string SPEECHKIT_SERVER_STATUS_MESSAGE {
            get {
                return ResourceManager.GetString("SPEECHKIT_SERVER_STATUS_MESSAGE", resourceCulture);
            }
        }
        
        public static string SPEECHKIT_SERVER_URL_SYNTAX_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("SPEECHKIT_SERVER_URL_SYNTAX_ERROR_MESSAGE", resourceCulture);
            }
        }
        
        public static string SR_DMPE_EU_TEXT_QUERYING_DRAGON_ROAMING_SETTING {
            get {
                return ResourceManager.GetString("SR_DMPE_EU_TEXT_QUERYING_DRAGON_ROAMING_SETTING", resourceCulture);
            }
        }
        
        public static string SR_DRAGON_PROFILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("SR_DRAGON_PROFILE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string SR_EXPORT_PROFILE_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("SR_EXPORT_PROFILE_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static string SR_TEXT_DRAGON_ROAMING {
            get {
                return ResourceManager.GetString("SR_TEXT_DRAGON_ROAMING", resourceCulture);
            }
        }
        
        public static string SR_TRAIN_DRAGON_PROFILE_DIALOG_QUESTION {
            get {
                return ResourceManager.GetString("SR_TRAIN_DRAGON_PROFILE_DIALOG_QUESTION", resourceCulture);
            }
        }
        
        public static string SR_TRAIN_DRAGON_PROFILE_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("SR_TRAIN_DRAGON_PROFILE_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string SpeechLiveExpiration_OpenSpeechLiveButtonText {
            get {
                return ResourceManager.GetString("SpeechLiveExpiration_OpenSpeechLiveButtonText", resourceCulture);
            }
        }
        
        public static string SpeechLiveExpiration_PeriodicDescriptionText1 {
            get {
                return ResourceManager.GetString("SpeechLiveExpiration_PeriodicDescriptionText1", resourceCulture);
            }
        }
        
        public static string SpeechLiveExpiration_PeriodicDescriptionText2 {
            get {
                return ResourceManager.GetString("SpeechLiveExpiration_PeriodicDescriptionText2", resourceCulture);
            }
        }
        
        public static string SpeechLiveExpiration_PeriodicHeaderText {
            get {
                return ResourceManager.GetString("SpeechLiveExpiration_PeriodicHeaderText", resourceCulture);
            }
        }
        
        public static string SpeechLiveExpiration_RemovalDescriptionText {
            get {
                return ResourceManager.GetString("SpeechLiveExpiration_RemovalDescriptionText", resourceCulture);
            }
        }
        
        public static string SpeechLiveExpiration_RemovalHeaderText {
            get {
                return ResourceManager.GetString("SpeechLiveExpiration_RemovalHeaderText", resourceCulture);
            }
        }
        
        public static string SynchronizeContextDescriptionNoContexts {
            get {
                return ResourceManager.GetString("SynchronizeContextDescriptionNoContexts", resourceCulture);
            }
        }
        
        public static string SynchronizeContextDescriptionNoSelectedContext {
            get {
                return ResourceManager.GetString("SynchronizeContextDescriptionNoSelectedContext", resourceCulture);
            }
        }
        
        public static string SynchronizeContextOptionAll {
            get {
                return ResourceManager.GetString("SynchronizeContextOptionAll", resourceCulture);
            }
        }
        
        public static string SynchronizeContextOptionAllDescription {
            get {
                return ResourceManager.GetString("SynchronizeContextOptionAllDescription", resourceCulture);
            }
        }
        
        public static string SynchronizeContextOptionDoNothing {
            get {
                return ResourceManager.GetString("SynchronizeContextOptionDoNothing", resourceCulture);
            }
        }
        
        public static string SynchronizeContextOptionDoNothingDescription {
            get {
                return ResourceManager.GetString("SynchronizeContextOptionDoNothingDescription", resourceCulture);
            }
        }
        
        public static string SynchronizeContextOptionOnlySelected {
            get {
                return ResourceManager.GetString("SynchronizeContextOptionOnlySelected", resourceCulture);
            }
        }
        
        public static string SynchronizeContextOptionOnlySelectedDescription {
            get {
                return ResourceManager.GetString("SynchronizeContextOptionOnlySelectedDescription", resourceCulture);
            }
        }
        
        public static string SynchronizeContextTitleNoContexts {
            get {
                return ResourceManager.GetString("SynchronizeContextTitleNoContexts", resourceCulture);
            }
        }
        
        public static string SynchronizeContextTitleNoSelectedContext {
            get {
                return ResourceManager.GetString("SynchronizeContextTitleNoSelectedContext", resourceCulture);
            }
        }
        
        public static string TEXT_ABORT {
            get {
                return ResourceManager.GetString("TEXT_ABORT", resourceCulture);
            }
        }
        
        public static string TEXT_ADAPTATION_WARNING {
            get {
                return ResourceManager.GetString("TEXT_ADAPTATION_WARNING", resourceCulture);
            }
        }
        
        public static string TEXT_BUTTON_CLOSE {
            get {
                return ResourceManager.GetString("TEXT_BUTTON_CLOSE", resourceCulture);
            }
        }
        
        public static string TEXT_CACHE_MAINTAIN_FOLDER {
            get {
                return ResourceManager.GetString("TEXT_CACHE_MAINTAIN_FOLDER", resourceCulture);
            }
        }
        
        public static string TEXT_CACHE_MAINTENANCE_FINISHED {
            get {
                return ResourceManager.GetString("TEXT_CACHE_MAINTENANCE_FINISHED", resourceCulture);
            }
        }
        
        public static string TEXT_CACHE_MAINTENANCE_FINISHED_TITLE {
            get {
                return ResourceManager.GetString("TEXT_CACHE_MAINTENANCE_FINISHED_TITLE", resourceCulture);
            }
        }
        
        public static string TEXT_CACHE_MAINTENANCE_TITLE {
            get {
                return ResourceManager.GetString("TEXT_CACHE_MAINTENANCE_TITLE", resourceCulture);
            }
        }
        
        public static string TEXT_CANCEL {
            get {
                return ResourceManager.GetString("TEXT_CANCEL", resourceCulture);
            }
        }
        
        public static string TEXT_CANCELING {
            get {
                return ResourceManager.GetString("TEXT_CANCELING", resourceCulture);
            }
        }
        
        public static string TEXT_CANCELING_UNFILLED_MANDATORY_PROPERTIES {
            get {
                return ResourceManager.GetString("TEXT_CANCELING_UNFILLED_MANDATORY_PROPERTIES", resourceCulture);
            }
        }
        
        public static string TEXT_CHANGE_ARCHIVING_SETTINGS {
            get {
                return ResourceManager.GetString("TEXT_CHANGE_ARCHIVING_SETTINGS", resourceCulture);
            }
        }
        
        public static string TEXT_CHANGE_ENCRYPTION_SETTINGS {
            get {
                return ResourceManager.GetString("TEXT_CHANGE_ENCRYPTION_SETTINGS", resourceCulture);
            }
        }
        
        public static string TEXT_CLOSE {
            get {
                return ResourceManager.GetString("TEXT_CLOSE", resourceCulture);
            }
        }
        
        public static string TEXT_COPY_OF {
            get {
                return ResourceManager.GetString("TEXT_COPY_OF", resourceCulture);
            }
        }
        
        public static string TEXT_DEFAULT {
            get {
                return ResourceManager.GetString("TEXT_DEFAULT", resourceCulture);
            }
        }
        
        public static string TEXT_DEFAULT_TEMPLATE_PATH {
            get {
                return ResourceManager.GetString("TEXT_DEFAULT_TEMPLATE_PATH", resourceCulture);
            }
        }
        
        public static string TEXT_DO_NOT_SHOW_AGAIN {
            get {
                return ResourceManager.GetString("TEXT_DO_NOT_SHOW_AGAIN", resourceCulture);
            }
        }
        
        public static string TEXT_ENABLE {
            get {
                return ResourceManager.GetString("TEXT_ENABLE", resourceCulture);
            }
        }
        
        public static string TEXT_ERROR_SPEECHKIT_LANGUAGE_NAME_CANNOT_HAVE_SPACES {
            get {
                return ResourceManager.GetString("TEXT_ERROR_SPEECHKIT_LANGUAGE_NAME_CANNOT_HAVE_SPACES", resourceCulture);
            }
        }
        
        public static string TEXT_EXAMPLE {
            get {
                return ResourceManager.GetString("TEXT_EXAMPLE", resourceCulture);
            }
        }
        
        public static string TEXT_FOLDER {
            get {
                return ResourceManager.GetString("TEXT_FOLDER", resourceCulture);
            }
        }
        
        public static string TEXT_HIDE_DETAILS {
            get {
                return ResourceManager.GetString("TEXT_HIDE_DETAILS", resourceCulture);
            }
        }
        
        public static string TEXT_IGNORE {
            get {
                return ResourceManager.GetString("TEXT_IGNORE", resourceCulture);
            }
        }
        
        public static string TEXT_INITIALIZING {
            get {
                return ResourceManager.GetString("TEXT_INITIALIZING", resourceCulture);
            }
        }
        
        public static string TEXT_INITIALIZING_DRAGON {
            get {
                return ResourceManager.GetString("TEXT_INITIALIZING_DRAGON", resourceCulture);
            }
        }
        
        public static string TEXT_LAST_EXECUTION {
            get {
                return ResourceManager.GetString("TEXT_LAST_EXECUTION", resourceCulture);
            }
        }
        
        public static string TEXT_LAST_USED_FOLDER {
            get {
                return ResourceManager.GetString("TEXT_LAST_USED_FOLDER", resourceCulture);
            }
        }
        
        public static string TEXT_MINUTES {
            get {
                return ResourceManager.GetString("TEXT_MINUTES", resourceCulture);
            }
        }
        
        public static string TEXT_NO {
            get {
                return ResourceManager.GetString("TEXT_NO", resourceCulture);
            }
        }
        
        public static string TEXT_NOT_YET_EXECUTED {
            get {
                return ResourceManager.GetString("TEXT_NOT_YET_EXECUTED", resourceCulture);
            }
        }
        
        public static string TEXT_OK {
            get {
                return ResourceManager.GetString("TEXT_OK", resourceCulture);
            }
        }
        
        public static string TEXT_PATH_OF_CONFIDENTIAL_FOLDER {
            get {
                return ResourceManager.GetString("TEXT_PATH_OF_CONFIDENTIAL_FOLDER", resourceCulture);
            }
        }
        
        public static string TEXT_PATH_OF_FINISHED_FOLDER {
            get {
                return ResourceManager.GetString("TEXT_PATH_OF_FINISHED_FOLDER", resourceCulture);
            }
        }
        
        public static string TEXT_PATH_OF_MY_TRANSCRIPTIONIST_FOLDER {
            get {
                return ResourceManager.GetString("TEXT_PATH_OF_MY_TRANSCRIPTIONIST_FOLDER", resourceCulture);
            }
        }
        
        public static string TEXT_PLAY_DICTATION {
            get {
                return ResourceManager.GetString("TEXT_PLAY_DICTATION", resourceCulture);
            }
        }
        
        public static string TEXT_PLAY_SPECIAL_INSTRUCTION {
            get {
                return ResourceManager.GetString("TEXT_PLAY_SPECIAL_INSTRUCTION", resourceCulture);
            }
        }
        
        public static string TEXT_RETRY {
            get {
                return ResourceManager.GetString("TEXT_RETRY", resourceCulture);
            }
        }
        
        public static string TEXT_SECONDS {
            get {
                return ResourceManager.GetString("TEXT_SECONDS", resourceCulture);
            }
        }
        
        public static string TEXT_SHOW_DETAILS {
            get {
                return ResourceManager.GetString("TEXT_SHOW_DETAILS", resourceCulture);
            }
        }
        
        public static string TEXT_SKIPPING_ALL_UNFILLED_MANDATORY_PROPERTIES {
            get {
                return ResourceManager.GetString("TEXT_SKIPPING_ALL_UNFILLED_MANDATORY_PROPERTIES", resourceCulture);
            }
        }
        
        public static string TEXT_SPEECHKIT_START_CORRECTION {
            get {
                return ResourceManager.GetString("TEXT_SPEECHKIT_START_CORRECTION", resourceCulture);
            }
        }
        
        public static string TEXT_SR_CRITERIA_PROPERTY_NAME_AUTHOR {
            get {
                return ResourceManager.GetString("TEXT_SR_CRITERIA_PROPERTY_NAME_AUTHOR", resourceCulture);
            }
        }
        
        public static string TEXT_SR_CRITERIA_PROPERTY_NAME_CATEGORY {
            get {
                return ResourceManager.GetString("TEXT_SR_CRITERIA_PROPERTY_NAME_CATEGORY", resourceCulture);
            }
        }
        
        public static string TEXT_SR_CRITERIA_PROPERTY_NAME_COMMENT {
            get {
                return ResourceManager.GetString("TEXT_SR_CRITERIA_PROPERTY_NAME_COMMENT", resourceCulture);
            }
        }
        
        public static string TEXT_SR_CRITERIA_PROPERTY_NAME_TYPIST {
            get {
                return ResourceManager.GetString("TEXT_SR_CRITERIA_PROPERTY_NAME_TYPIST", resourceCulture);
            }
        }
        
        public static string TEXT_SR_CRITERIA_PROPERTY_NAME_WORKTYPE {
            get {
                return ResourceManager.GetString("TEXT_SR_CRITERIA_PROPERTY_NAME_WORKTYPE", resourceCulture);
            }
        }
        
        public static string TEXT_SR_DRAGON_AA {
            get {
                return ResourceManager.GetString("TEXT_SR_DRAGON_AA", resourceCulture);
            }
        }
        
        public static string TEXT_SR_DRAGON_AA_KEEP_SETT {
            get {
                return ResourceManager.GetString("TEXT_SR_DRAGON_AA_KEEP_SETT", resourceCulture);
            }
        }
        
        public static string TEXT_SR_DRAGON_AA_KEEP_SETT_DESC {
            get {
                return ResourceManager.GetString("TEXT_SR_DRAGON_AA_KEEP_SETT_DESC", resourceCulture);
            }
        }
        
        public static string TEXT_SR_DRAGON_AA_TURN_OFF {
            get {
                return ResourceManager.GetString("TEXT_SR_DRAGON_AA_TURN_OFF", resourceCulture);
            }
        }
        
        public static string TEXT_SR_DRAGON_AA_TURN_OFF_DESC {
            get {
                return ResourceManager.GetString("TEXT_SR_DRAGON_AA_TURN_OFF_DESC", resourceCulture);
            }
        }
        
        public static string TEXT_STARTUP_FOLDER_NOT_VISIBLE {
            get {
                return ResourceManager.GetString("TEXT_STARTUP_FOLDER_NOT_VISIBLE", resourceCulture);
            }
        }
        
        public static string TEXT_STARTUP_FOLDER_VISIBLE {
            get {
                return ResourceManager.GetString("TEXT_STARTUP_FOLDER_VISIBLE", resourceCulture);
            }
        }
        
        public static string TEXT_TRAIN_PROFILE_LATER {
            get {
                return ResourceManager.GetString("TEXT_TRAIN_PROFILE_LATER", resourceCulture);
            }
        }
        
        public static string TEXT_TRAIN_PROFILE_LATER_DESCRIPTION {
            get {
                return ResourceManager.GetString("TEXT_TRAIN_PROFILE_LATER_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string TEXT_TRAIN_PROFILE_NOW {
            get {
                return ResourceManager.GetString("TEXT_TRAIN_PROFILE_NOW", resourceCulture);
            }
        }
        
        public static string TEXT_TRAIN_PROFILE_NOW_DESCRIPTION {
            get {
                return ResourceManager.GetString("TEXT_TRAIN_PROFILE_NOW_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string TEXT_TURN_OFF {
            get {
                return ResourceManager.GetString("TEXT_TURN_OFF", resourceCulture);
            }
        }
        
        public static string TEXT_TURN_ON {
            get {
                return ResourceManager.GetString("TEXT_TURN_ON", resourceCulture);
            }
        }
        
        public static string TEXT_UPDATE_REGISTRATION_INFORMATION {
            get {
                return ResourceManager.GetString("TEXT_UPDATE_REGISTRATION_INFORMATION", resourceCulture);
            }
        }
        
        public static string TEXT_WAINTING_LIST_EXPLANATION_TRANSCRIBE {
            get {
                return ResourceManager.GetString("TEXT_WAINTING_LIST_EXPLANATION_TRANSCRIBE", resourceCulture);
            }
        }
        
        public static string TEXT_WARNING_SPEECHKIT_LANGUAGE_AND_TOPIC_CANNOT_BE_EMPTY {
            get {
                return ResourceManager.GetString("TEXT_WARNING_SPEECHKIT_LANGUAGE_AND_TOPIC_CANNOT_BE_EMPTY", resourceCulture);
            }
        }
        
        public static string TEXT_WATERMARK_SPEECHKIT_LANGUAGE_NAME {
            get {
                return ResourceManager.GetString("TEXT_WATERMARK_SPEECHKIT_LANGUAGE_NAME", resourceCulture);
            }
        }
        
        public static string TEXT_WATERMARK_SPEECHKIT_TOPIC_NAME {
            get {
                return ResourceManager.GetString("TEXT_WATERMARK_SPEECHKIT_TOPIC_NAME", resourceCulture);
            }
        }
        
        public static string TEXT_YES {
            get {
                return ResourceManager.GetString("TEXT_YES", resourceCulture);
            }
        }
        
        public static string TITLE_CHANGE_DECR_PASSWORD {
            get {
                return ResourceManager.GetString("TITLE_CHANGE_DECR_PASSWORD", resourceCulture);
            }
        }
        
        public static string TITLE_CHANGE_ENCR_PASSWORD {
            get {
                return ResourceManager.GetString("TITLE_CHANGE_ENCR_PASSWORD", resourceCulture);
            }
        }
        
        public static string TITLE_CREATING_DRAGON_PROFILE {
            get {
                return ResourceManager.GetString("TITLE_CREATING_DRAGON_PROFILE", resourceCulture);
            }
        }
        
        public static string TITLE_DICTATION_PLURAL {
            get {
                return ResourceManager.GetString("TITLE_DICTATION_PLURAL", resourceCulture);
            }
        }
        
        public static string TITLE_DSS_MODE_SYNCHRONIZATION {
            get {
                return ResourceManager.GetString("TITLE_DSS_MODE_SYNCHRONIZATION", resourceCulture);
            }
        }
        
        public static string TITLE_INTERNAL_TRAINING_TRAINING_YOUR_PROFILE {
            get {
                return ResourceManager.GetString("TITLE_INTERNAL_TRAINING_TRAINING_YOUR_PROFILE", resourceCulture);
            }
        }
        
        public static string TITLE_INTERNAL_TRAINING_WIZARD_SETUP_DPM {
            get {
                return ResourceManager.GetString("TITLE_INTERNAL_TRAINING_WIZARD_SETUP_DPM", resourceCulture);
            }
        }
        
        public static string TITLE_INTERNAL_TRAINING_WIZARD_VIEW_DOCUMENT {
            get {
                return ResourceManager.GetString("TITLE_INTERNAL_TRAINING_WIZARD_VIEW_DOCUMENT", resourceCulture);
            }
        }
        
        public static string TITLE_INTERNAL_TRANING_CHOOSE_YOUR_RECORDED_SPEECH {
            get {
                return ResourceManager.GetString("TITLE_INTERNAL_TRANING_CHOOSE_YOUR_RECORDED_SPEECH", resourceCulture);
            }
        }
        
        public static string TITLE_INTERNAL_TRANING_FINISH {
            get {
                return ResourceManager.GetString("TITLE_INTERNAL_TRANING_FINISH", resourceCulture);
            }
        }
        
        public static string TITLE_MODIFY_AUTHOR_PROFILE {
            get {
                return ResourceManager.GetString("TITLE_MODIFY_AUTHOR_PROFILE", resourceCulture);
            }
        }
        
        public static string TITLE_NEW_AUTHOR_PROFILE {
            get {
                return ResourceManager.GetString("TITLE_NEW_AUTHOR_PROFILE", resourceCulture);
            }
        }
        
        public static string TITLE_OPEN_FILTER {
            get {
                return ResourceManager.GetString("TITLE_OPEN_FILTER", resourceCulture);
            }
        }
        
        public static string TITLE_SAVE_FILTER {
            get {
                return ResourceManager.GetString("TITLE_SAVE_FILTER", resourceCulture);
            }
        }
        
        public static string TITLE_SELECT_VISIBLE_DICTATION_PROPERTIES_WITH_EYE {
            get {
                return ResourceManager.GetString("TITLE_SELECT_VISIBLE_DICTATION_PROPERTIES_WITH_EYE", resourceCulture);
            }
        }
        
        public static string TITLE_SPEECHKIT_DICTATION_PROPERTIES {
            get {
                return ResourceManager.GetString("TITLE_SPEECHKIT_DICTATION_PROPERTIES", resourceCulture);
            }
        }
        
        public static string TITLE_SPEECHKIT_START_CORRECTION {
            get {
                return ResourceManager.GetString("TITLE_SPEECHKIT_START_CORRECTION", resourceCulture);
            }
        }
        
        public static string TITLE_SR_DRAGON_AA {
            get {
                return ResourceManager.GetString("TITLE_SR_DRAGON_AA", resourceCulture);
            }
        }
        
        public static string TOOLTIP_LAST_USED_FOLDER {
            get {
                return ResourceManager.GetString("TOOLTIP_LAST_USED_FOLDER", resourceCulture);
            }
        }
        
        public static string TOOLTIP_SPEECHKIT_IS_DEFAULT_FOR_SRSERVER_COLUMN {
            get {
                return ResourceManager.GetString("TOOLTIP_SPEECHKIT_IS_DEFAULT_FOR_SRSERVER_COLUMN", resourceCulture);
            }
        }
        
        public static string TOOLTIP_SPEECHKIT_SHORT_KEYWORD_COLUMN {
            get {
                return ResourceManager.GetString("TOOLTIP_SPEECHKIT_SHORT_KEYWORD_COLUMN", resourceCulture);
            }
        }
        
        public static string TOOLTIP_SR_SPEECHLIVE_DICTATION_STATE_INFO {
            get {
                return ResourceManager.GetString("TOOLTIP_SR_SPEECHLIVE_DICTATION_STATE_INFO", resourceCulture);
            }
        }
        
        public static string TOOLTIP_SR_SPEECHLIVE_DOCUMENT_FORMAT_INFO {
            get {
                return ResourceManager.GetString("TOOLTIP_SR_SPEECHLIVE_DOCUMENT_FORMAT_INFO", resourceCulture);
            }
        }
        
        public static string TOOLTIP_SR_THE_SELECTED_PROFILE_IS_NOT_TRAINED {
            get {
                return ResourceManager.GetString("TOOLTIP_SR_THE_SELECTED_PROFILE_IS_NOT_TRAINED", resourceCulture);
            }
        }
        
        public static string TRAN_FINISH_DO_NOT_FINISH_TITLE {
            get {
                return ResourceManager.GetString("TRAN_FINISH_DO_NOT_FINISH_TITLE", resourceCulture);
            }
        }
        
        public static string TRAN_FINISH_OPTIONS_MSGBOX_TITLE {
            get {
                return ResourceManager.GetString("TRAN_FINISH_OPTIONS_MSGBOX_TITLE", resourceCulture);
            }
        }
        
        public static string TRAN_FINISH_OPTION_ITEM_Finish {
            get {
                return ResourceManager.GetString("TRAN_FINISH_OPTION_ITEM_Finish", resourceCulture);
            }
        }
        
        public static string TeaserHeaderText {
            get {
                return ResourceManager.GetString("TeaserHeaderText", resourceCulture);
            }
        }
        
        public static string TeaserSR_ButtonText {
            get {
                return ResourceManager.GetString("TeaserSR_ButtonText", resourceCulture);
            }
        }
        
        public static string TeaserSR_LinkText {
            get {
                return ResourceManager.GetString("TeaserSR_LinkText", resourceCulture);
            }
        }
        
        public static string TeaserSR_SubHeaderText {
            get {
                return ResourceManager.GetString("TeaserSR_SubHeaderText", resourceCulture);
            }
        }
        
        public static string TeaserSR_TeaserItemText11 {
            get {
                return ResourceManager.GetString("TeaserSR_TeaserItemText11", resourceCulture);
            }
        }
        
        public static string TeaserSR_TeaserItemText12 {
            get {
                return ResourceManager.GetString("TeaserSR_TeaserItemText12", resourceCulture);
            }
        }
        
        public static string TeaserSR_TeaserItemText21 {
            get {
                return ResourceManager.GetString("TeaserSR_TeaserItemText21", resourceCulture);
            }
        }
        
        public static string TeaserSR_TeaserItemText22 {
            get {
                return ResourceManager.GetString("TeaserSR_TeaserItemText22", resourceCulture);
            }
        }
        
        public static string TeaserSR_TeaserItemText31 {
            get {
                return ResourceManager.GetString("TeaserSR_TeaserItemText31", resourceCulture);
            }
        }
        
        public static string TeaserSR_TeaserItemText32 {
            get {
                return ResourceManager.GetString("TeaserSR_TeaserItemText32", resourceCulture);
            }
        }
        
        public static string TeaserSR_TeaserItemText41 {
            get {
                return ResourceManager.GetString("TeaserSR_TeaserItemText41", resourceCulture);
            }
        }
        
        public static string TeaserSR_TeaserItemText42 {
            get {
                return ResourceManager.GetString("TeaserSR_TeaserItemText42", resourceCulture);
            }
        }
        
        public static string TeaserSR_TeaserItemText51 {
            get {
                return ResourceManager.GetString("TeaserSR_TeaserItemText51", resourceCulture);
            }
        }
        
        public static string TeaserSR_TeaserItemText52 {
            get {
                return ResourceManager.GetString("TeaserSR_TeaserItemText52", resourceCulture);
            }
        }
        
        public static string TextAutotextDeleteConfirmation {
            get {
                return ResourceManager.GetString("TextAutotextDeleteConfirmation", resourceCulture);
            }
        }
        
        public static string TextAutotextDeleteConfirmationUser {
            get {
                return ResourceManager.GetString("TextAutotextDeleteConfirmationUser", resourceCulture);
            }
        }
        
        public static string TextCreateAccountWizardCreateAccount {
            get {
                return ResourceManager.GetString("TextCreateAccountWizardCreateAccount", resourceCulture);
            }
        }
        
        public static string TextCreateAccountWizardEmail {
            get {
                return ResourceManager.GetString("TextCreateAccountWizardEmail", resourceCulture);
            }
        }
        
        public static string TextCreateAccountWizardEmailAlreadyExists {
            get {
                return ResourceManager.GetString("TextCreateAccountWizardEmailAlreadyExists", resourceCulture);
            }
        }
        
        public static string TextCreateAccountWizardOKText {
            get {
                return ResourceManager.GetString("TextCreateAccountWizardOKText", resourceCulture);
            }
        }
        
        public static string TextCreateAccountWizardPassword {
            get {
                return ResourceManager.GetString("TextCreateAccountWizardPassword", resourceCulture);
            }
        }
        
        public static string TextCreateAccountWizardPasswordHint {
            get {
                return ResourceManager.GetString("TextCreateAccountWizardPasswordHint", resourceCulture);
            }
        }
        
        public static string TextCreateAccountWizardResultFailureMessage {
            get {
                return ResourceManager.GetString("TextCreateAccountWizardResultFailureMessage", resourceCulture);
            }
        }
        
        public static string TextCreateAccountWizardResultFailureTitle {
            get {
                return ResourceManager.GetString("TextCreateAccountWizardResultFailureTitle", resourceCulture);
            }
        }
        
        public static string TextCreateAccountWizardResultSuccessMessage {
            get {
                return ResourceManager.GetString("TextCreateAccountWizardResultSuccessMessage", resourceCulture);
            }
        }
        
        public static string TextCreateAccountWizardResultSuccessTitle {
            get {
                return ResourceManager.GetString("TextCreateAccountWizardResultSuccessTitle", resourceCulture);
            }
        }
        
        public static string TextCreateAccountWizardRetryText {
            get {
                return ResourceManager.GetString("TextCreateAccountWizardRetryText", resourceCulture);
            }
        }
        
        public static string TextCreateAccountWizardRetypePassword {
            get {
                return ResourceManager.GetString("TextCreateAccountWizardRetypePassword", resourceCulture);
            }
        }
        
        public static string TextCreateAccountWizardRetypePasswordHint {
            get {
                return ResourceManager.GetString("TextCreateAccountWizardRetypePasswordHint", resourceCulture);
            }
        }
        
        public static string TextCreateAccountWizardSkipAccountCreation {
            get {
                return ResourceManager.GetString("TextCreateAccountWizardSkipAccountCreation", resourceCulture);
            }
        }
        
        public static string TextFeatureOnlyWorkingWithDragonRecognition {
            get {
                return ResourceManager.GetString("TextFeatureOnlyWorkingWithDragonRecognition", resourceCulture);
            }
        }
        
        public static string TextInitialTrainingNeeded {
            get {
                return ResourceManager.GetString("TextInitialTrainingNeeded", resourceCulture);
            }
        }
        
        public static string TextInitialTrainingNotNeeded {
            get {
                return ResourceManager.GetString("TextInitialTrainingNotNeeded", resourceCulture);
            }
        }
        
        public static string TextInitialTrainingStateIndeterminate {
            get {
                return ResourceManager.GetString("TextInitialTrainingStateIndeterminate", resourceCulture);
            }
        }
        
        public static string TextInitialTrainingStateIndeterminateWithError {
            get {
                return ResourceManager.GetString("TextInitialTrainingStateIndeterminateWithError", resourceCulture);
            }
        }
        
        public static string TextInitializingSpeechMagicAutotextSession {
            get {
                return ResourceManager.GetString("TextInitializingSpeechMagicAutotextSession", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardAutomaticRenewalsExplanation {
            get {
                return ResourceManager.GetString("TextLicensingWizardAutomaticRenewalsExplanation", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardBack {
            get {
                return ResourceManager.GetString("TextLicensingWizardBack", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardBackToLicenseSelection {
            get {
                return ResourceManager.GetString("TextLicensingWizardBackToLicenseSelection", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardDealerServiceSelectDealerPseudoItem {
            get {
                return ResourceManager.GetString("TextLicensingWizardDealerServiceSelectDealerPseudoItem", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardDealerServiceUnknownDealer {
            get {
                return ResourceManager.GetString("TextLicensingWizardDealerServiceUnknownDealer", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardEULAAndPrivacyTermsPageStartLicenseRegistration {
            get {
                return ResourceManager.GetString("TextLicensingWizardEULAAndPrivacyTermsPageStartLicenseRegistration", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardLicenseExpirationWarningMoreInformation {
            get {
                return ResourceManager.GetString("TextLicensingWizardLicenseExpirationWarningMoreInformation", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardLoginPageSpeechLiveQuestion {
            get {
                return ResourceManager.GetString("TextLicensingWizardLoginPageSpeechLiveQuestion", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardLoginPageSpeechProfileQuestion {
            get {
                return ResourceManager.GetString("TextLicensingWizardLoginPageSpeechProfileQuestion", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardOfflineErrorOccured {
            get {
                return ResourceManager.GetString("TextLicensingWizardOfflineErrorOccured", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardOfflineLicenseInvalid {
            get {
                return ResourceManager.GetString("TextLicensingWizardOfflineLicenseInvalid", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardOfflineModeConfirmation {
            get {
                return ResourceManager.GetString("TextLicensingWizardOfflineModeConfirmation", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardProgressPageActivationDetails {
            get {
                return ResourceManager.GetString("TextLicensingWizardProgressPageActivationDetails", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardProgressPageActivationHint {
            get {
                return ResourceManager.GetString("TextLicensingWizardProgressPageActivationHint", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardProgressPageActivationProgress {
            get {
                return ResourceManager.GetString("TextLicensingWizardProgressPageActivationProgress", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardProgressPageBackToLogin {
            get {
                return ResourceManager.GetString("TextLicensingWizardProgressPageBackToLogin", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardProgressPageOperationInProgress {
            get {
                return ResourceManager.GetString("TextLicensingWizardProgressPageOperationInProgress", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardRegisterLicensePageJobTitle {
            get {
                return ResourceManager.GetString("TextLicensingWizardRegisterLicensePageJobTitle", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardRegisterLicensePageSelectYourDealer {
            get {
                return ResourceManager.GetString("TextLicensingWizardRegisterLicensePageSelectYourDealer", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardRegistrationSelectCountryPseudoItem {
            get {
                return ResourceManager.GetString("TextLicensingWizardRegistrationSelectCountryPseudoItem", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardRegistrationSelectIndustryPseudoItem {
            get {
                return ResourceManager.GetString("TextLicensingWizardRegistrationSelectIndustryPseudoItem", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardRegistrationSelectJobTitlePseudoItem {
            get {
                return ResourceManager.GetString("TextLicensingWizardRegistrationSelectJobTitlePseudoItem", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardRegistrationSelectStateProvincePseudoItem {
            get {
                return ResourceManager.GetString("TextLicensingWizardRegistrationSelectStateProvincePseudoItem", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardResultPageActivationErrorResult {
            get {
                return ResourceManager.GetString("TextLicensingWizardResultPageActivationErrorResult", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardResultPageActivationSuccessResult {
            get {
                return ResourceManager.GetString("TextLicensingWizardResultPageActivationSuccessResult", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardResultPageClickForgotPasswordOrOKToContinue {
            get {
                return ResourceManager.GetString("TextLicensingWizardResultPageClickForgotPasswordOrOKToContinue", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardResultPageClickOKToContinue {
            get {
                return ResourceManager.GetString("TextLicensingWizardResultPageClickOKToContinue", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardResultPageError_InternalServerError {
            get {
                return ResourceManager.GetString("TextLicensingWizardResultPageError_InternalServerError", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardResultPageError_ProductKeyExpired {
            get {
                return ResourceManager.GetString("TextLicensingWizardResultPageError_ProductKeyExpired", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardResultPageError_TrialExpired {
            get {
                return ResourceManager.GetString("TextLicensingWizardResultPageError_TrialExpired", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardResultPageError_UnknownError {
            get {
                return ResourceManager.GetString("TextLicensingWizardResultPageError_UnknownError", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardResultPageLoginToSpeechLiveErrorResult {
            get {
                return ResourceManager.GetString("TextLicensingWizardResultPageLoginToSpeechLiveErrorResult", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardResultPageLoginToSpeechProfileErrorResult {
            get {
                return ResourceManager.GetString("TextLicensingWizardResultPageLoginToSpeechProfileErrorResult", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardResultPageResetPasswordDetails {
            get {
                return ResourceManager.GetString("TextLicensingWizardResultPageResetPasswordDetails", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardResultPageResetPasswordErrorResult {
            get {
                return ResourceManager.GetString("TextLicensingWizardResultPageResetPasswordErrorResult", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardResultPageResetPasswordSuccessResult {
            get {
                return ResourceManager.GetString("TextLicensingWizardResultPageResetPasswordSuccessResult", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardResultPageTransferLicenseErrorResult {
            get {
                return ResourceManager.GetString("TextLicensingWizardResultPageTransferLicenseErrorResult", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardResultPageTransferLicenseSuccessResult {
            get {
                return ResourceManager.GetString("TextLicensingWizardResultPageTransferLicenseSuccessResult", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardResultPageUpdateRegistrationErrorResult {
            get {
                return ResourceManager.GetString("TextLicensingWizardResultPageUpdateRegistrationErrorResult", resourceCulture);
            }
        }
        
        public static string TextLicensingWizardSelectLicenseTypePageContinueTrial {
            get {
                return ResourceManager.GetString("TextLicensingWizardSelectLicenseTypePageContinueTrial", resourceCulture);
            }
        }
        
        public static string TextOptionAlwaysAsk {
            get {
                return ResourceManager.GetString("TextOptionAlwaysAsk", resourceCulture);
            }
        }
        
        public static string TextOptionLetUserChoose {
            get {
                return ResourceManager.GetString("TextOptionLetUserChoose", resourceCulture);
            }
        }
        
        public static string TextPerformInitialTrainingForNotNeededProfile {
            get {
                return ResourceManager.GetString("TextPerformInitialTrainingForNotNeededProfile", resourceCulture);
            }
        }
        
        public static string TextPrepareToStartInitialTraining {
            get {
                return ResourceManager.GetString("TextPrepareToStartInitialTraining", resourceCulture);
            }
        }
        
        public static string TextSpeechKitBackgroundSRSupportedTemplates {
            get {
                return ResourceManager.GetString("TextSpeechKitBackgroundSRSupportedTemplates", resourceCulture);
            }
        }
        
        public static string TextSpeechMagicUserAlwaysAskSelected {
            get {
                return ResourceManager.GetString("TextSpeechMagicUserAlwaysAskSelected", resourceCulture);
            }
        }
        
        public static string TextUnknownLicensingError {
            get {
                return ResourceManager.GetString("TextUnknownLicensingError", resourceCulture);
            }
        }
        
        public static string TextUpdatingSpeechMagicUserInformations {
            get {
                return ResourceManager.GetString("TextUpdatingSpeechMagicUserInformations", resourceCulture);
            }
        }
        
        public static string TextUpdatingSpeechMagicUserInformationsForLockedUser {
            get {
                return ResourceManager.GetString("TextUpdatingSpeechMagicUserInformationsForLockedUser", resourceCulture);
            }
        }
        
        public static string TextUpdatingSpeechMagicUserInitialTrainingState {
            get {
                return ResourceManager.GetString("TextUpdatingSpeechMagicUserInitialTrainingState", resourceCulture);
            }
        }
        
        public static string TitleChangeAutotextHighlightColor {
            get {
                return ResourceManager.GetString("TitleChangeAutotextHighlightColor", resourceCulture);
            }
        }
        
        public static string TitleChangeRecordingBackgroundColor {
            get {
                return ResourceManager.GetString("TitleChangeRecordingBackgroundColor", resourceCulture);
            }
        }
        
        public static string TitleInvalidFolderPaths {
            get {
                return ResourceManager.GetString("TitleInvalidFolderPaths", resourceCulture);
            }
        }
        
        public static string TitleLicensingWizardLicenseExpirationWarning {
            get {
                return ResourceManager.GetString("TitleLicensingWizardLicenseExpirationWarning", resourceCulture);
            }
        }
        
        public static string TitleLicensingWizardLoginPageSpeechLive {
            get {
                return ResourceManager.GetString("TitleLicensingWizardLoginPageSpeechLive", resourceCulture);
            }
        }
        
        public static string TitleLicensingWizardLoginPageSpeechProfile {
            get {
                return ResourceManager.GetString("TitleLicensingWizardLoginPageSpeechProfile", resourceCulture);
            }
        }
        
        public static string TitleLicensingWizardProgressPageActivation {
            get {
                return ResourceManager.GetString("TitleLicensingWizardProgressPageActivation", resourceCulture);
            }
        }
        
        public static string TitleLicensingWizardProgressPageUpdateRegistration {
            get {
                return ResourceManager.GetString("TitleLicensingWizardProgressPageUpdateRegistration", resourceCulture);
            }
        }
        
        public static string TitleLicensingWizardRegisterLicensePage {
            get {
                return ResourceManager.GetString("TitleLicensingWizardRegisterLicensePage", resourceCulture);
            }
        }
        
        public static string TitleLicensingWizardResetPasswordPage {
            get {
                return ResourceManager.GetString("TitleLicensingWizardResetPasswordPage", resourceCulture);
            }
        }
        
        public static string TitleLicensingWizardResetPasswordProgressPage {
            get {
                return ResourceManager.GetString("TitleLicensingWizardResetPasswordProgressPage", resourceCulture);
            }
        }
        
        public static string TitleLicensingWizardTransferLicensePage {
            get {
                return ResourceManager.GetString("TitleLicensingWizardTransferLicensePage", resourceCulture);
            }
        }
        
        public static string UPDATE {
            get {
                return ResourceManager.GetString("UPDATE", resourceCulture);
            }
        }
        
        public static string WARNING_BEFORE_DELETING_MASTER_PASSWORD {
            get {
                return ResourceManager.GetString("WARNING_BEFORE_DELETING_MASTER_PASSWORD", resourceCulture);
            }
        }
        
        public static string WARNING_DESTINATION_FOLDER_ALREADY_EXISTS_IN_FOLDER_LIST {
            get {
                return ResourceManager.GetString("WARNING_DESTINATION_FOLDER_ALREADY_EXISTS_IN_FOLDER_LIST", resourceCulture);
            }
        }
        
        public static string WARNING_DRAGON_ROAMING_USER_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("WARNING_DRAGON_ROAMING_USER_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string WARNING_DRAGON_SPEAKER_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("WARNING_DRAGON_SPEAKER_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string WARNING_DRAGON_TOPIC_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("WARNING_DRAGON_TOPIC_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string WARNING_DRAGON_USER_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("WARNING_DRAGON_USER_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string WARNING_DSS_PRO_OPTION {
            get {
                return ResourceManager.GetString("WARNING_DSS_PRO_OPTION", resourceCulture);
            }
        }
        
        public static string WARNING_EXTENSION_ENCRYPTION_EXPLANATION {
            get {
                return ResourceManager.GetString("WARNING_EXTENSION_ENCRYPTION_EXPLANATION", resourceCulture);
            }
        }
        
        public static string WARNING_EXTENSION_ENCRYPTION_SETTINGS_AUTHOR {
            get {
                return ResourceManager.GetString("WARNING_EXTENSION_ENCRYPTION_SETTINGS_AUTHOR", resourceCulture);
            }
        }
        
        public static string WARNING_EXTENSION_ENCRYPTION_SETTINGS_TRANSCRIPTIONIST {
            get {
                return ResourceManager.GetString("WARNING_EXTENSION_ENCRYPTION_SETTINGS_TRANSCRIPTIONIST", resourceCulture);
            }
        }
        
        public static string WARNING_FILE_OVERWRITE {
            get {
                return ResourceManager.GetString("WARNING_FILE_OVERWRITE", resourceCulture);
            }
        }
        
        public static string WARNING_FINISH_DICT_AND_SEND_TO_OFFLINE_SELECTED_WITH_SR_RECORDER {
            get {
                return ResourceManager.GetString("WARNING_FINISH_DICT_AND_SEND_TO_OFFLINE_SELECTED_WITH_SR_RECORDER", resourceCulture);
            }
        }
        
        public static string WARNING_FINISH_DICT_AND_SEND_TO_TS_SELECTED {
            get {
                return ResourceManager.GetString("WARNING_FINISH_DICT_AND_SEND_TO_TS_SELECTED", resourceCulture);
            }
        }
        
        public static string WARNING_NO_FOLDER_MARKED_TO_PURGE {
            get {
                return ResourceManager.GetString("WARNING_NO_FOLDER_MARKED_TO_PURGE", resourceCulture);
            }
        }
        
        public static string WARNING_OFFLINE_ROAMING_SOURCE_CREATION {
            get {
                return ResourceManager.GetString("WARNING_OFFLINE_ROAMING_SOURCE_CREATION", resourceCulture);
            }
        }
        
        public static string WARNING_REMOVE_SPEECHKIT_LANGUAGE_AND_TOPIC {
            get {
                return ResourceManager.GetString("WARNING_REMOVE_SPEECHKIT_LANGUAGE_AND_TOPIC", resourceCulture);
            }
        }
        
        public static string WARNING_ROAMING_DIR_OFFLINE {
            get {
                return ResourceManager.GetString("WARNING_ROAMING_DIR_OFFLINE", resourceCulture);
            }
        }
        
        public static string WARNING_SMAPI_PROFILE_TO_BE_MADE_DEFAULT {
            get {
                return ResourceManager.GetString("WARNING_SMAPI_PROFILE_TO_BE_MADE_DEFAULT", resourceCulture);
            }
        }
        
        public static string WARNING_SR_AFTER_DPM_DOWNLOAD_ENABLED {
            get {
                return ResourceManager.GetString("WARNING_SR_AFTER_DPM_DOWNLOAD_ENABLED", resourceCulture);
            }
        }
        
        public static string WARNING_SR_AFTER_DPM_DOWNLOAD_ENABLED_TRANS {
            get {
                return ResourceManager.GetString("WARNING_SR_AFTER_DPM_DOWNLOAD_ENABLED_TRANS", resourceCulture);
            }
        }
        
        public static string WARNING_SR_CUSTOM_DRAGON_PROFILE_FOLDER_PATH_IS_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("WARNING_SR_CUSTOM_DRAGON_PROFILE_FOLDER_PATH_IS_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string WARNING_SR_DMPE_EU_MANUAL_ROAMING_SET_NEEDED {
            get {
                return ResourceManager.GetString("WARNING_SR_DMPE_EU_MANUAL_ROAMING_SET_NEEDED", resourceCulture);
            }
        }
        
        public static string WARNING_SR_DMPE_EU_UNKNOWN_ERROR {
            get {
                return ResourceManager.GetString("WARNING_SR_DMPE_EU_UNKNOWN_ERROR", resourceCulture);
            }
        }
        
        public static string WARNING_SR_DRAGON_WILL_BE_RESET {
            get {
                return ResourceManager.GetString("WARNING_SR_DRAGON_WILL_BE_RESET", resourceCulture);
            }
        }
        
        public static string WARNING_SR_DRAGON_WILL_BE_TURN_OFF {
            get {
                return ResourceManager.GetString("WARNING_SR_DRAGON_WILL_BE_TURN_OFF", resourceCulture);
            }
        }
        
        public static string WARNING_SR_ENABLED_AFTER_DPM_DOWNLOAD {
            get {
                return ResourceManager.GetString("WARNING_SR_ENABLED_AFTER_DPM_DOWNLOAD", resourceCulture);
            }
        }
        
        public static string WARNING_SR_ENABLED_AFTER_DPM_DOWNLOAD_TRANS {
            get {
                return ResourceManager.GetString("WARNING_SR_ENABLED_AFTER_DPM_DOWNLOAD_TRANS", resourceCulture);
            }
        }
        
        public static string WARNING_SR_IS_DISABLED_UNTIL_REBOOT {
            get {
                return ResourceManager.GetString("WARNING_SR_IS_DISABLED_UNTIL_REBOOT", resourceCulture);
            }
        }
        
        public static string WARNING_WL_PROXY_SETTINGS_INVLAID_PORT {
            get {
                return ResourceManager.GetString("WARNING_WL_PROXY_SETTINGS_INVLAID_PORT", resourceCulture);
            }
        }
        
        public static string WARNING_WL_PROXY_SETTINGS_INVLAID_SERVER_ADDRESS {
            get {
                return ResourceManager.GetString("WARNING_WL_PROXY_SETTINGS_INVLAID_SERVER_ADDRESS", resourceCulture);
            }
        }
        
        public static string WARNING_WL_PROXY_SETTINGS_INVLAID_USERNAME {
            get {
                return ResourceManager.GetString("WARNING_WL_PROXY_SETTINGS_INVLAID_USERNAME", resourceCulture);
            }
        }
        
        public static string WL_SHORTCUT_COMMAND_FOR_SPMIKE_FUNC_BUTTON {
            get {
                return ResourceManager.GetString("WL_SHORTCUT_COMMAND_FOR_SPMIKE_FUNC_BUTTON", resourceCulture);
            }
        }
        
        public static string WL_VISIBILITY_SHOW_WORKLIST_WHILE_PLAYER_ACTIVE_CAPTION_FOR_TRANSCRIBE {
            get {
                return ResourceManager.GetString("WL_VISIBILITY_SHOW_WORKLIST_WHILE_PLAYER_ACTIVE_CAPTION_FOR_TRANSCRIBE", resourceCulture);
            }
        }
    }
}
