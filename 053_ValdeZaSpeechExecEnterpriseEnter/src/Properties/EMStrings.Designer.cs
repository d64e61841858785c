namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class EMStrings
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal EMStrings()
        {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    resourceMan =
                    new global::System.Resources.ResourceManager("ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.EMString" +
                                "s", typeof(EMStrings).Assembly);
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string ADChangeState_Added
        {
            get
            {
                return ResourceManager.GetString("ADChangeState_Added", resourceCulture);
            }
        }
        
        public static string ADChangeState_Changed
        {
            get
            {
                return ResourceManager.GetString("ADChangeState_Changed", resourceCulture);
            }
        }
        
        public static string ADChangeState_Deleted
        {
            get
            {
                return ResourceManager.GetString("ADChangeState_Deleted", resourceCulture);
            }
        }
        
        public static string ADChangeState_Intact
        {
            get
            {
                return ResourceManager.GetString("ADChangeState_Intact", resourceCulture);
            }
        }
        
        public static string ADChangeState_UsersChanged
        {
            get
            {
                return ResourceManager.GetString("ADChangeState_UsersChanged", resourceCulture);
            }
        }
        
        public static string ADMIN_PRIVILEGES_NECESSARY_FOR_OPERATION
        {
            get
            {
                return ResourceManager.GetString("ADMIN_PRIVILEGES_NECESSARY_FOR_OPERATION", resourceCulture);
            }
        }
        
        public static string AUTHOR_ASSIGNED_TO_TRANSCRIPTIONISTS
        {
            get
            {
                return ResourceManager.GetString("AUTHOR_ASSIGNED_TO_TRANSCRIPTIONISTS", resourceCulture);
            }
        }
        
        public static string AUTHOR_NOT_ASSIGNED_TO_TRANSCRIPTIONISTS
        {
            get
            {
                return ResourceManager.GetString("AUTHOR_NOT_ASSIGNED_TO_TRANSCRIPTIONISTS", resourceCulture);
            }
        }
        
        public static string COMMA_SEPARATED_TEXT_FILES_FILTER
        {
            get
            {
                return ResourceManager.GetString("COMMA_SEPARATED_TEXT_FILES_FILTER", resourceCulture);
            }
        }
        
        public static string CONFIRM_GROUP_DELETION
        {
            get
            {
                return ResourceManager.GetString("CONFIRM_GROUP_DELETION", resourceCulture);
            }
        }
        
        public static string CONTEXT_MENU_COPY_GROUP
        {
            get
            {
                return ResourceManager.GetString("CONTEXT_MENU_COPY_GROUP", resourceCulture);
            }
        }
        
        public static string CONTEXT_MENU_COPY_LOGIN_NAMES
        {
            get
            {
                return ResourceManager.GetString("CONTEXT_MENU_COPY_LOGIN_NAMES", resourceCulture);
            }
        }
        
        public static string CONTEXT_MENU_COPY_USER
        {
            get
            {
                return ResourceManager.GetString("CONTEXT_MENU_COPY_USER", resourceCulture);
            }
        }
        
        public static string CONTEXT_MENU_COPY_USER_DISPLAY_NAMES
        {
            get
            {
                return ResourceManager.GetString("CONTEXT_MENU_COPY_USER_DISPLAY_NAMES", resourceCulture);
            }
        }
        
        public static string CONTEXT_MENU_CREATE_NEW_USERS
        {
            get
            {
                return ResourceManager.GetString("CONTEXT_MENU_CREATE_NEW_USERS", resourceCulture);
            }
        }
        
        public static string CONTEXT_MENU_CREATE_USERS_FROM_AD
        {
            get
            {
                return ResourceManager.GetString("CONTEXT_MENU_CREATE_USERS_FROM_AD", resourceCulture);
            }
        }
        
        public static string CONTEXT_MENU_DELETE_GROUP
        {
            get
            {
                return ResourceManager.GetString("CONTEXT_MENU_DELETE_GROUP", resourceCulture);
            }
        }
        
        public static string CONTEXT_MENU_DELETE_USERS
        {
            get
            {
                return ResourceManager.GetString("CONTEXT_MENU_DELETE_USERS", resourceCulture);
            }
        }
        
        public static string CONTEXT_MENU_DESELECT_ALL
        {
            get
            {
                return ResourceManager.GetString("CONTEXT_MENU_DESELECT_ALL", resourceCulture);
            }
        }
        
        public static string CONTEXT_MENU_EDIT_CUSTOM_DICT_PROPS
        {
            get
            {
                return ResourceManager.GetString("CONTEXT_MENU_EDIT_CUSTOM_DICT_PROPS", resourceCulture);
            }
        }
        
        public static string CONTEXT_MENU_EDIT_GROUP_DEFAULTS
        {
            get
            {
                return ResourceManager.GetString("CONTEXT_MENU_EDIT_GROUP_DEFAULTS", resourceCulture);
            }
        }
        
        public static string CONTEXT_MENU_EDIT_USER
        {
            get
            {
                return ResourceManager.GetString("CONTEXT_MENU_EDIT_USER", resourceCulture);
            }
        }
        
        public static string CONTEXT_MENU_EDIT_USER_RELATIONS
        {
            get
            {
                return ResourceManager.GetString("CONTEXT_MENU_EDIT_USER_RELATIONS", resourceCulture);
            }
        }

        public static string CONTEXT_MENU_LINK_TRAN_PERSON
        {
            get
            {
                return ResourceManager.GetString("CONTEXT_MENU_LINK_TRAN_PERSON", resourceCulture);
            }
        }
        
        public static string CONTEXT_MENU_MOVE_USERS
        {
            get
            {
                return ResourceManager.GetString("CONTEXT_MENU_MOVE_USERS", resourceCulture);
            }
        }
        
        public static string CONTEXT_MENU_NEW_GROUP
        {
            get
            {
                return ResourceManager.GetString("CONTEXT_MENU_NEW_GROUP", resourceCulture);
            }
        }
        
        public static string CONTEXT_MENU_REMOVE_USERS
        {
            get
            {
                return ResourceManager.GetString("CONTEXT_MENU_REMOVE_USERS", resourceCulture);
            }
        }
        
        public static string CONTEXT_MENU_RENAME_GROUP
        {
            get
            {
                return ResourceManager.GetString("CONTEXT_MENU_RENAME_GROUP", resourceCulture);
            }
        }
        
        public static string CONTEXT_MENU_SELECT_ALL
        {
            get
            {
                return ResourceManager.GetString("CONTEXT_MENU_SELECT_ALL", resourceCulture);
            }
        }
        
        public static string CONTEXT_MENU_UNLINK_TRAN_PERSON
        {
            get
            {
                return ResourceManager.GetString("CONTEXT_MENU_UNLINK_TRAN_PERSON", resourceCulture);
            }
        }
        
        public static string COPY_GROUP
        {
            get
            {
                return ResourceManager.GetString("COPY_GROUP", resourceCulture);
            }
        }
        
        public static string COPY_USER
        {
            get
            {
                return ResourceManager.GetString("COPY_USER", resourceCulture);
            }
        }
        
        public static string CREATING_GROUPS_AND_USERS_IN_AD
        {
            get
            {
                return ResourceManager.GetString("CREATING_GROUPS_AND_USERS_IN_AD", resourceCulture);
            }
        }
        
        public static string CREATING_GROUPS_AND_USERS_IN_AD_SUCCEEDED
        {
            get
            {
                return ResourceManager.GetString("CREATING_GROUPS_AND_USERS_IN_AD_SUCCEEDED", resourceCulture);
            }
        }
        
        public static string CREATING_GROUPS_AND_USERS_IN_AD_TITLE
        {
            get
            {
                return ResourceManager.GetString("CREATING_GROUPS_AND_USERS_IN_AD_TITLE", resourceCulture);
            }
        }
        
        public static string CREATING_USERS_PLEASE_WAIT
        {
            get
            {
                return ResourceManager.GetString("CREATING_USERS_PLEASE_WAIT", resourceCulture);
            }
        }
        
        public static string DELETE_GROUP_XML_FILE_IS_INACCESSIBLE
        {
            get
            {
                return ResourceManager.GetString("DELETE_GROUP_XML_FILE_IS_INACCESSIBLE", resourceCulture);
            }
        }
        
        public static string DETAILS_DICT_PROPERTY_CONF
        {
            get
            {
                return ResourceManager.GetString("DETAILS_DICT_PROPERTY_CONF", resourceCulture);
            }
        }
        
        public static string DETAILS_DICT_STATISTICS
        {
            get
            {
                return ResourceManager.GetString("DETAILS_DICT_STATISTICS", resourceCulture);
            }
        }
        
        public static string DETAILS_DPM_CONNECT
        {
            get
            {
                return ResourceManager.GetString("DETAILS_DPM_CONNECT", resourceCulture);
            }
        }
        
        public static string DETAILS_DPN_LAN_DOCKING
        {
            get
            {
                return ResourceManager.GetString("DETAILS_DPN_LAN_DOCKING", resourceCulture);
            }
        }
        
        public static string DETAILS_GROUP_ADMINISTRATION
        {
            get
            {
                return ResourceManager.GetString("DETAILS_GROUP_ADMINISTRATION", resourceCulture);
            }
        }
        
        public static string DETAILS_LICENSE_ADMINISTRATION
        {
            get
            {
                return ResourceManager.GetString("DETAILS_LICENSE_ADMINISTRATION", resourceCulture);
            }
        }
        
        public static string DETAILS_SYSTEM_ADMINISTRATION
        {
            get
            {
                return ResourceManager.GetString("DETAILS_SYSTEM_ADMINISTRATION", resourceCulture);
            }
        }
        
        public static string DETAILS_USER_ADMINISTRATION
        {
            get
            {
                return ResourceManager.GetString("DETAILS_USER_ADMINISTRATION", resourceCulture);
            }
        }
        
        public static string DETAILS_WORKFLOW_MANAGER
        {
            get
            {
                return ResourceManager.GetString("DETAILS_WORKFLOW_MANAGER", resourceCulture);
            }
        }
        
        public static string DISPLAY_NAME
        {
            get
            {
                return ResourceManager.GetString("DISPLAY_NAME", resourceCulture);
            }
        }
        
        public static string EM_CONFIG_LOCKED_TRY_AGAIN_LATER
        {
            get
            {
                return ResourceManager.GetString("EM_CONFIG_LOCKED_TRY_AGAIN_LATER", resourceCulture);
            }
        }
        
        public static string EM_CONFIG_LOCKED_TRY_AGAIN_LATER_WITHOUT_DETAILS
        {
            get
            {
                return ResourceManager.GetString("EM_CONFIG_LOCKED_TRY_AGAIN_LATER_WITHOUT_DETAILS", resourceCulture);
            }
        }
        
        public static string ERROR_AD_ADMIN_ROOT_STRUCTURE_IS_INVALID
        {
            get
            {
                return ResourceManager.GetString("ERROR_AD_ADMIN_ROOT_STRUCTURE_IS_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_AD_GROUPS_CANNOT_BE_CREATED
        {
            get
            {
                return ResourceManager.GetString("ERROR_AD_GROUPS_CANNOT_BE_CREATED", resourceCulture);
            }
        }
        
        public static string ERROR_AD_USERS_CANNOT_BE_CREATED
        {
            get
            {
                return ResourceManager.GetString("ERROR_AD_USERS_CANNOT_BE_CREATED", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_COPY_GROUP_BECAUSE_IT_DOES_NOT_EXIST
        {
            get
            {
                return ResourceManager.GetString("ERROR_COULD_NOT_COPY_GROUP_BECAUSE_IT_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_COPY_USER_BECAUSE_IT_DOES_NOT_EXIST
        {
            get
            {
                return ResourceManager.GetString("ERROR_COULD_NOT_COPY_USER_BECAUSE_IT_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_CREATE_USER_BECAUSE_GROUP_DOES_NOT_EXIST
        {
            get
            {
                return ResourceManager.GetString("ERROR_COULD_NOT_CREATE_USER_BECAUSE_GROUP_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_EDIT_GROUP_BECAUSE_IT_DOES_NOT_EXIST
        {
            get
            {
                return ResourceManager.GetString("ERROR_COULD_NOT_EDIT_GROUP_BECAUSE_IT_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_EDIT_GROUP_BECAUSE_IT_HAVE_BEEN_MODIFIED_BY_AN_OTHER_ADMIN
        {
            get
            {
                return ResourceManager.GetString("ERROR_COULD_NOT_EDIT_GROUP_BECAUSE_IT_HAVE_BEEN_MODIFIED_BY_AN_OTHER_ADMIN", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_EDIT_USER_BECAUSE_FILE_CANNOT_BE_ACCESSED
        {
            get
            {
                return ResourceManager.GetString("ERROR_COULD_NOT_EDIT_USER_BECAUSE_FILE_CANNOT_BE_ACCESSED", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_EDIT_USER_BECAUSE_IT_DOES_NOT_EXIST
        {
            get
            {
                return ResourceManager.GetString("ERROR_COULD_NOT_EDIT_USER_BECAUSE_IT_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_EDIT_USER_BECAUSE_IT_HAVE_BEEN_MODIFIED_BY_AN_OTHER_ADMIN
        {
            get
            {
                return ResourceManager.GetString("ERROR_COULD_NOT_EDIT_USER_BECAUSE_IT_HAVE_BEEN_MODIFIED_BY_AN_OTHER_ADMIN", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_EDIT_USER_BECAUSE_ITS_GROUP_DOES_NOT_EXIST
        {
            get
            {
                return ResourceManager.GetString("ERROR_COULD_NOT_EDIT_USER_BECAUSE_ITS_GROUP_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_MOVE_NOT_EXISTING_USERS
        {
            get
            {
                return ResourceManager.GetString("ERROR_COULD_NOT_MOVE_NOT_EXISTING_USERS", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_MOVE_USER_BECAUSE_DESTINATION_GROUP_DOES_NOT_EXIST
        {
            get
            {
                return ResourceManager.GetString("ERROR_COULD_NOT_MOVE_USER_BECAUSE_DESTINATION_GROUP_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_MOVE_USER_BECAUSE_IT_DOES_NOT_EXIST
        {
            get
            {
                return ResourceManager.GetString("ERROR_COULD_NOT_MOVE_USER_BECAUSE_IT_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_MOVE_USER_BECAUSE_SOURCE_GROUP_DOES_NOT_EXIST
        {
            get
            {
                return ResourceManager.GetString("ERROR_COULD_NOT_MOVE_USER_BECAUSE_SOURCE_GROUP_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_RENAME_GROUP_BECAUSE_IT_DOES_NOT_EXIST
        {
            get
            {
                return ResourceManager.GetString("ERROR_COULD_NOT_RENAME_GROUP_BECAUSE_IT_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_SAVE_SYSTEM_SETTINGS
        {
            get
            {
                return ResourceManager.GetString("ERROR_COULD_NOT_SAVE_SYSTEM_SETTINGS", resourceCulture);
            }
        }
        
        public static string ERROR_CREATING_GROUPS_AND_USERS_IN_AD_FAILED
        {
            get
            {
                return ResourceManager.GetString("ERROR_CREATING_GROUPS_AND_USERS_IN_AD_FAILED", resourceCulture);
            }
        }
        
        public static string ERROR_DICTATION_STATISTICS_NOT_INSTALLED
        {
            get
            {
                return ResourceManager.GetString("ERROR_DICTATION_STATISTICS_NOT_INSTALLED", resourceCulture);
            }
        }
        
        public static string ERROR_DICTATION_STATISTICS_NOT_INSTALLED_TITLE
        {
            get
            {
                return ResourceManager.GetString("ERROR_DICTATION_STATISTICS_NOT_INSTALLED_TITLE", resourceCulture);
            }
        }
        
        public static string ERROR_EMPTY_GROUP_NAME
        {
            get
            {
                return ResourceManager.GetString("ERROR_EMPTY_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string ERROR_GROUP_NAME_ALREADY_EXISTS
        {
            get
            {
                return ResourceManager.GetString("ERROR_GROUP_NAME_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static string ERROR_NO_EMS_LICENSE_FOUND
        {
            get
            {
                return ResourceManager.GetString("ERROR_NO_EMS_LICENSE_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_OPERATION_REQUIRES_SE_RELATED_GROUPS_IN_AD
        {
            get
            {
                return ResourceManager.GetString("ERROR_OPERATION_REQUIRES_SE_RELATED_GROUPS_IN_AD", resourceCulture);
            }
        }
        
        public static string ERROR_OPERATION_REQUIRES_SE_RELATED_GROUPS_IN_AD_DETAILS
        {
            get
            {
                return ResourceManager.GetString("ERROR_OPERATION_REQUIRES_SE_RELATED_GROUPS_IN_AD_DETAILS", resourceCulture);
            }
        }
        
        public static string ERROR_SOME_SETTINGS_WILL_NOT_BE_SAVED
        {
            get
            {
                return ResourceManager.GetString("ERROR_SOME_SETTINGS_WILL_NOT_BE_SAVED", resourceCulture);
            }
        }
        
        public static string ERROR_SPECIFIED_GROUP_NAME_IS_ALREADY_IN_USE
        {
            get
            {
                return ResourceManager.GetString("ERROR_SPECIFIED_GROUP_NAME_IS_ALREADY_IN_USE", resourceCulture);
            }
        }
        
        public static string ERROR_USER_IS_NOT_ADMIN
        {
            get
            {
                return ResourceManager.GetString("ERROR_USER_IS_NOT_ADMIN", resourceCulture);
            }
        }
        
        public static string ErrorNoAuthorGroupAvailableForImportingUsersFromSpeechMagic
        {
            get
            {
                return ResourceManager.GetString("ErrorNoAuthorGroupAvailableForImportingUsersFromSpeechMagic", resourceCulture);
            }
        }
        
        public static string ErrorSpeechMagicServerIsInvalid
        {
            get
            {
                return ResourceManager.GetString("ErrorSpeechMagicServerIsInvalid", resourceCulture);
            }
        }
        
        public static string ErrorSpeechMagicServerNotSet
        {
            get
            {
                return ResourceManager.GetString("ErrorSpeechMagicServerNotSet", resourceCulture);
            }
        }
        
        public static string ErrorUserNameAlreadyExists
        {
            get
            {
                return ResourceManager.GetString("ErrorUserNameAlreadyExists", resourceCulture);
            }
        }
        
        public static string EXP_GROUP_ADVANCED_TOOLS
        {
            get
            {
                return ResourceManager.GetString("EXP_GROUP_ADVANCED_TOOLS", resourceCulture);
            }
        }
        
        public static string EXP_GROUP_EXTERNAL_TOOLS
        {
            get
            {
                return ResourceManager.GetString("EXP_GROUP_EXTERNAL_TOOLS", resourceCulture);
            }
        }
        
        public static string EXP_GROUP_SMC
        {
            get
            {
                return ResourceManager.GetString("EXP_GROUP_SMC", resourceCulture);
            }
        }
        
        public static string GROUP_NAME
        {
            get
            {
                return ResourceManager.GetString("GROUP_NAME", resourceCulture);
            }
        }
        
        public static string GROUP_ROLE
        {
            get
            {
                return ResourceManager.GetString("GROUP_ROLE", resourceCulture);
            }
        }
        
        public static string GROUP_XML_FILES_ARE_INACCESSIBLE
        {
            get
            {
                return ResourceManager.GetString("GROUP_XML_FILES_ARE_INACCESSIBLE", resourceCulture);
            }
        }
        
        public static string GroupRoleChanged
        {
            get
            {
                return ResourceManager.GetString("GroupRoleChanged", resourceCulture);
            }
        }
        
        public static string ImportUser_Contexts
        {
            get
            {
                return ResourceManager.GetString("ImportUser_Contexts", resourceCulture);
            }
        }
        
        public static string ImportUser_DefaultContext
        {
            get
            {
                return ResourceManager.GetString("ImportUser_DefaultContext", resourceCulture);
            }
        }
        
        public static string ImportUser_FullName
        {
            get
            {
                return ResourceManager.GetString("ImportUser_FullName", resourceCulture);
            }
        }
        
        public static string ImportUser_ImportUser
        {
            get
            {
                return ResourceManager.GetString("ImportUser_ImportUser", resourceCulture);
            }
        }
        
        public static string ImportUser_Note
        {
            get
            {
                return ResourceManager.GetString("ImportUser_Note", resourceCulture);
            }
        }
        
        public static string ImportUser_UserName
        {
            get
            {
                return ResourceManager.GetString("ImportUser_UserName", resourceCulture);
            }
        }
        
        public static string INFO_PENDING_EMS_USER_LIST_CHANGES
        {
            get
            {
                return ResourceManager.GetString("INFO_PENDING_EMS_USER_LIST_CHANGES", resourceCulture);
            }
        }
        
        public static string INFO_TEXT_USE_DISPLAYED_USERNAME
        {
            get
            {
                return ResourceManager.GetString("INFO_TEXT_USE_DISPLAYED_USERNAME", resourceCulture);
            }
        }
        
        public static string INFO_TEXT_USE_DISPLAYED_USERNAMES
        {
            get
            {
                return ResourceManager.GetString("INFO_TEXT_USE_DISPLAYED_USERNAMES", resourceCulture);
            }
        }
        
        public static string INVALID_GROUP_SPECIFIC_CUSTOM_DICT_PROP_VALUE
        {
            get
            {
                return ResourceManager.GetString("INVALID_GROUP_SPECIFIC_CUSTOM_DICT_PROP_VALUE", resourceCulture);
            }
        }
        
        public static string LDAP_AUTHENTICATION_TYPE_BASIC
        {
            get
            {
                return ResourceManager.GetString("LDAP_AUTHENTICATION_TYPE_BASIC", resourceCulture);
            }
        }
        
        public static string LDAP_AUTHENTICATION_TYPE_BASIC_LDAPv3
        {
            get
            {
                return ResourceManager.GetString("LDAP_AUTHENTICATION_TYPE_BASIC_LDAPv3", resourceCulture);
            }
        }
        
        public static string LDAP_AUTHENTICATION_TYPE_INFO_TOOLTIP_TEXT
        {
            get
            {
                return ResourceManager.GetString("LDAP_AUTHENTICATION_TYPE_INFO_TOOLTIP_TEXT", resourceCulture);
            }
        }
        
        public static string LDAP_AUTHENTICATION_TYPE_NTLM
        {
            get
            {
                return ResourceManager.GetString("LDAP_AUTHENTICATION_TYPE_NTLM", resourceCulture);
            }
        }
        
        public static string LDAP_AUTHENTICATION_TYPE_NTLM_LDAPv3
        {
            get
            {
                return ResourceManager.GetString("LDAP_AUTHENTICATION_TYPE_NTLM_LDAPv3", resourceCulture);
            }
        }
        
        public static string Legend
        {
            get
            {
                return ResourceManager.GetString("Legend", resourceCulture);
            }
        }
        
        public static string LOGIN_VIA_LICENSE_SERVER
        {
            get
            {
                return ResourceManager.GetString("LOGIN_VIA_LICENSE_SERVER", resourceCulture);
            }
        }
        
        public static string LOGIN_WITH_AD
        {
            get
            {
                return ResourceManager.GetString("LOGIN_WITH_AD", resourceCulture);
            }
        }
        
        public static string MESSAGE_ALREADY_RUNING
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_ALREADY_RUNING", resourceCulture);
            }
        }
        
        public static string MESSAGE_AUTHOR_FOLDER_EDIT_PATH_CONTAINS_LOCAL_PATH_PLACEHOLDER
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_AUTHOR_FOLDER_EDIT_PATH_CONTAINS_LOCAL_PATH_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string MESSAGE_CANNOT_CREATE_BACKUP_FILE
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_CANNOT_CREATE_BACKUP_FILE", resourceCulture);
            }
        }
        
        public static string MESSAGE_CAPTION
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_CAPTION", resourceCulture);
            }
        }
        
        public static string MESSAGE_CLOSE_DICT_PROP
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_CLOSE_DICT_PROP", resourceCulture);
            }
        }
        
        public static string MESSAGE_CLOSE_SYSTEM_ADMIN
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_CLOSE_SYSTEM_ADMIN", resourceCulture);
            }
        }
        
        public static string MESSAGE_CLOSE_USER_ADMIN
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_CLOSE_USER_ADMIN", resourceCulture);
            }
        }
        
        public static string MESSAGE_CONFIG_MUST_SET
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_CONFIG_MUST_SET", resourceCulture);
            }
        }
        
        public static string MESSAGE_CONFIRM_CLEAR_CUSTOM_VALUES
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_CONFIRM_CLEAR_CUSTOM_VALUES", resourceCulture);
            }
        }
        
        public static string MESSAGE_CONFIRM_EXPERT_OPERATING_MODE
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_CONFIRM_EXPERT_OPERATING_MODE", resourceCulture);
            }
        }
        
        public static string MESSAGE_CONFIRM_OVERRIDE_AD_GROUP_NAMES
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_CONFIRM_OVERRIDE_AD_GROUP_NAMES", resourceCulture);
            }
        }
        
        public static string MESSAGE_CONFIRM_USER_DELETE
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_CONFIRM_USER_DELETE", resourceCulture);
            }
        }
        
        public static string MESSAGE_CONFIRM_USER_RELATIONSHIP_REMOVE
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_CONFIRM_USER_RELATIONSHIP_REMOVE", resourceCulture);
            }
        }
        
        public static string MESSAGE_DICT_PROP_CONF_MISS
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_DICT_PROP_CONF_MISS", resourceCulture);
            }
        }
        
        public static string MESSAGE_ERROR_AD_GROUP_NAME_OVERRIDES_REJECTED
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_ERROR_AD_GROUP_NAME_OVERRIDES_REJECTED", resourceCulture);
            }
        }
        
        public static string MESSAGE_ERROR_AD_GROUP_NAME_OVERRIDES_SWITCHED_OFF
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_ERROR_AD_GROUP_NAME_OVERRIDES_SWITCHED_OFF", resourceCulture);
            }
        }
        
        public static string MESSAGE_ERROR_EM_TOOL_CANNOT_BE_STARTED
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_ERROR_EM_TOOL_CANNOT_BE_STARTED", resourceCulture);
            }
        }
        
        public static string MESSAGE_ERROR_INVALID_USER_NAME
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_ERROR_INVALID_USER_NAME", resourceCulture);
            }
        }
        
        public static string MESSAGE_ERROR_SEE_SYSTEM_OVERRIDES_JSON_INVALID
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_ERROR_SEE_SYSTEM_OVERRIDES_JSON_INVALID", resourceCulture);
            }
        }
        
        public static string MESSAGE_ERROR_TOOL_CANNOT_BE_STARTED_GROUP_ADMIN_HAS_RIGHTS
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_ERROR_TOOL_CANNOT_BE_STARTED_GROUP_ADMIN_HAS_RIGHTS", resourceCulture);
            }
        }
        
        public static string MESSAGE_ERROR_TOOL_CANNOT_BE_STARTED_INVALID_SEE_ROOT
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_ERROR_TOOL_CANNOT_BE_STARTED_INVALID_SEE_ROOT", resourceCulture);
            }
        }
        
        public static string MESSAGE_ERROR_TOOL_CANNOT_BE_STARTED_NOT_INSTALLED
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_ERROR_TOOL_CANNOT_BE_STARTED_NOT_INSTALLED", resourceCulture);
            }
        }
        
        public static string MESSAGE_ERROR_USER_NAME_ALREADY_EXISTS
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_ERROR_USER_NAME_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static string MESSAGE_GROUP_DELETE_CANCEL
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_GROUP_DELETE_CANCEL", resourceCulture);
            }
        }
        
        public static string MESSAGE_GROUP_DELETE_DELETE_USERS
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_GROUP_DELETE_DELETE_USERS", resourceCulture);
            }
        }
        
        public static string MESSAGE_GROUP_DELETE_MOVE_USERS
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_GROUP_DELETE_MOVE_USERS", resourceCulture);
            }
        }
        
        public static string MESSAGE_GROUP_FOLDER_EDIT_PATH_CONTAINS_LOCAL_PATH_PLACEHOLDER
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_GROUP_FOLDER_EDIT_PATH_CONTAINS_LOCAL_PATH_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string MESSAGE_GROUP_HAS_USERS
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_GROUP_HAS_USERS", resourceCulture);
            }
        }
        
        public static string MESSAGE_QUESTION_USER_REL_SAVE_CHANGES
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_QUESTION_USER_REL_SAVE_CHANGES", resourceCulture);
            }
        }
        
        public static string MESSAGE_SUCCESSFUL_SYSTEM_SETTING_BACKUP
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_SUCCESSFUL_SYSTEM_SETTING_BACKUP", resourceCulture);
            }
        }
        
        public static string MESSAGE_SUPP_AUDIO_FORMATS_CONF_MISS
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_SUPP_AUDIO_FORMATS_CONF_MISS", resourceCulture);
            }
        }
        
        public static string MESSAGE_SYS_DEF_CONF_MISS
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_SYS_DEF_CONF_MISS", resourceCulture);
            }
        }
        
        public static string MESSAGE_SYSTEM_ADM_FILE_MUST_SET
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_SYSTEM_ADM_FILE_MUST_SET", resourceCulture);
            }
        }
        
        public static string MESSAGE_TEXT_CANNOT_CREATE_LINKS_FOR_AUTHOR_GROUPS
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_TEXT_CANNOT_CREATE_LINKS_FOR_AUTHOR_GROUPS", resourceCulture);
            }
        }
        
        public static string MESSAGE_TEXT_COULD_NOT_SAVE_EM_SYSTEM_SETTINGS
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_TEXT_COULD_NOT_SAVE_EM_SYSTEM_SETTINGS", resourceCulture);
            }
        }
        
        public static string MESSAGE_TEXT_FOLLOWING_USERS_ALREADY_EXIST
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_TEXT_FOLLOWING_USERS_ALREADY_EXIST", resourceCulture);
            }
        }
        
        public static string MESSAGE_TEXT_GROUP_PATH_CHANGE_CAUSES_AUTHOR_PATH_CHANGE
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_TEXT_GROUP_PATH_CHANGE_CAUSES_AUTHOR_PATH_CHANGE", resourceCulture);
            }
        }
        
        public static string MESSAGE_TEXT_INVALID_FOLDER_PATHS
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_TEXT_INVALID_FOLDER_PATHS", resourceCulture);
            }
        }
        
        public static string MESSAGE_TEXT_LOCAL_FOLDER_PATHS
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_TEXT_LOCAL_FOLDER_PATHS", resourceCulture);
            }
        }
        
        public static string MESSAGE_TEXT_NO_GROUPS_OR_USERS_TO_CREATE_IN_AD
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_TEXT_NO_GROUPS_OR_USERS_TO_CREATE_IN_AD", resourceCulture);
            }
        }
        
        public static string MESSAGE_TEXT_NOT_UNC_FOLDER_PATH_FOR_LINK
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_TEXT_NOT_UNC_FOLDER_PATH_FOR_LINK", resourceCulture);
            }
        }
        
        public static string MESSAGE_WARNING_LINKS_CANNOT_BE_DELETED
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_WARNING_LINKS_CANNOT_BE_DELETED", resourceCulture);
            }
        }
        
        public static string MESSAGE_WARNING_SOME_OF_THE_LINKS_CANNOT_BE_DELETED
        {
            get
            {
                return ResourceManager.GetString("MESSAGE_WARNING_SOME_OF_THE_LINKS_CANNOT_BE_DELETED", resourceCulture);
            }
        }
        
        public static string MNU_FILE_BACKUP_SYSTEM
        {
            get
            {
                return ResourceManager.GetString("MNU_FILE_BACKUP_SYSTEM", resourceCulture);
            }
        }

        public static string MNU_FILE_EM_SETTINGS
        {
            get
            {
                return ResourceManager.GetString("MNU_FILE_EM_SETTINGS", resourceCulture);
            }
        }
        
        public static string MNU_FILE_EXIT
        {
            get
            {
                return ResourceManager.GetString("MNU_FILE_EXIT", resourceCulture);
            }
        }
        
        public static string MNU_FILE_RESTORE_SYSTEM
        {
            get
            {
                return ResourceManager.GetString("MNU_FILE_RESTORE_SYSTEM", resourceCulture);
            }
        }
        
        public static string MNU_FILE_TOP
        {
            get
            {
                return ResourceManager.GetString("MNU_FILE_TOP", resourceCulture);
            }
        }
        
        public static string MNU_HELP_ABOUT
        {
            get
            {
                return ResourceManager.GetString("MNU_HELP_ABOUT", resourceCulture);
            }
        }
        
        public static string MNU_HELP_CONTENTS
        {
            get
            {
                return ResourceManager.GetString("MNU_HELP_CONTENTS", resourceCulture);
            }
        }
        
        public static string MNU_HELP_TOP
        {
            get
            {
                return ResourceManager.GetString("MNU_HELP_TOP", resourceCulture);
            }
        }
        
        public static string MNU_TOOL_DPM_CONNECT_ADMIN
        {
            get
            {
                return ResourceManager.GetString("MNU_TOOL_DPM_CONNECT_ADMIN", resourceCulture);
            }
        }
        
        public static string MNU_TOOL_DPM_LANDOCK_ADMIN
        {
            get
            {
                return ResourceManager.GetString("MNU_TOOL_DPM_LANDOCK_ADMIN", resourceCulture);
            }
        }
        
        public static string MNU_TOOL_LICENSE_ADMIN
        {
            get
            {
                return ResourceManager.GetString("MNU_TOOL_LICENSE_ADMIN", resourceCulture);
            }
        }
        
        public static string MNU_TOOL_STATISTICS
        {
            get
            {
                return ResourceManager.GetString("MNU_TOOL_STATISTICS", resourceCulture);
            }
        }
        
        public static string MNU_TOOL_SYSTEM_ADMIN
        {
            get
            {
                return ResourceManager.GetString("MNU_TOOL_SYSTEM_ADMIN", resourceCulture);
            }
        }
        
        public static string MNU_TOOL_WORKFLOW_MANAGER
        {
            get
            {
                return ResourceManager.GetString("MNU_TOOL_WORKFLOW_MANAGER", resourceCulture);
            }
        }
        
        public static string MNU_TOOLS_TOP
        {
            get
            {
                return ResourceManager.GetString("MNU_TOOLS_TOP", resourceCulture);
            }
        }
        
        public static string MOBILE_ACCESS_SAVE_CHANGES_NOTIFICATION_TEXT
        {
            get
            {
                return ResourceManager.GetString("MOBILE_ACCESS_SAVE_CHANGES_NOTIFICATION_TEXT", resourceCulture);
            }
        }
        
        public static string MOBILE_ACCESS_SAVE_CHANGES_NOTIFICATION_TITLE
        {
            get
            {
                return ResourceManager.GetString("MOBILE_ACCESS_SAVE_CHANGES_NOTIFICATION_TITLE", resourceCulture);
            }
        }
        
        public static string OriginalGroupName
        {
            get
            {
                return ResourceManager.GetString("OriginalGroupName", resourceCulture);
            }
        }
        
        public static string PendingFolderDisplayedUserNameMode_AuthorDisplayedNameAsFirstNameLastName
        {
            get
            {
                return ResourceManager.GetString("PendingFolderDisplayedUserNameMode_AuthorDisplayedNameAsFirstNameLastName", resourceCulture);
            }
        }
        
        public static string PendingFolderDisplayedUserNameMode_AuthorDisplayedNameAsLastNameFirstName
        {
            get
            {
                return ResourceManager.GetString("PendingFolderDisplayedUserNameMode_AuthorDisplayedNameAsLastNameFirstName", resourceCulture);
            }
        }
        
        public static string PendingFolderDisplayedUserNameMode_AuthorUserName
        {
            get
            {
                return ResourceManager.GetString("PendingFolderDisplayedUserNameMode_AuthorUserName", resourceCulture);
            }
        }
        
        public static string ROLE_AUTHOR
        {
            get
            {
                return ResourceManager.GetString("ROLE_AUTHOR", resourceCulture);
            }
        }
        
        public static string ROLE_NONE
        {
            get
            {
                return ResourceManager.GetString("ROLE_NONE", resourceCulture);
            }
        }
        
        public static string ROLE_TRANS
        {
            get
            {
                return ResourceManager.GetString("ROLE_TRANS", resourceCulture);
            }
        }
        
        public static string SEEROOT_ZIP_FILE_EXTENSION_FILTER_NAME
        {
            get
            {
                return ResourceManager.GetString("SEEROOT_ZIP_FILE_EXTENSION_FILTER_NAME", resourceCulture);
            }
        }
        
        public static string STARTING_MODULE_PLEASE_WAIT
        {
            get
            {
                return ResourceManager.GetString("STARTING_MODULE_PLEASE_WAIT", resourceCulture);
            }
        }
        
        public static string SYSTEM_CONFIGURATION_CENTER
        {
            get
            {
                return ResourceManager.GetString("SYSTEM_CONFIGURATION_CENTER", resourceCulture);
            }
        }
        
        public static string TEXT_AD_ROOT_IS_VALID
        {
            get
            {
                return ResourceManager.GetString("TEXT_AD_ROOT_IS_VALID", resourceCulture);
            }
        }
        
        public static string TEXT_ADD_GROUP
        {
            get
            {
                return ResourceManager.GetString("TEXT_ADD_GROUP", resourceCulture);
            }
        }
        
        public static string TEXT_ALL
        {
            get
            {
                return ResourceManager.GetString("TEXT_ALL", resourceCulture);
            }
        }
        
        public static string TEXT_ALLOW_AD_SYNC_CONFIRMATION
        {
            get
            {
                return ResourceManager.GetString("TEXT_ALLOW_AD_SYNC_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string TEXT_ALLOW_AD_SYNC_EXPLANATION
        {
            get
            {
                return ResourceManager.GetString("TEXT_ALLOW_AD_SYNC_EXPLANATION", resourceCulture);
            }
        }
        
        public static string TEXT_ALLOW_AD_SYNCHRONIZATION
        {
            get
            {
                return ResourceManager.GetString("TEXT_ALLOW_AD_SYNCHRONIZATION", resourceCulture);
            }
        }
        
        public static string TEXT_ALLOWED
        {
            get
            {
                return ResourceManager.GetString("TEXT_ALLOWED", resourceCulture);
            }
        }
        
        public static string TEXT_AUTHORS
        {
            get
            {
                return ResourceManager.GetString("TEXT_AUTHORS", resourceCulture);
            }
        }
        
        public static string TEXT_AUTHORS_NOT_IN_GROUP
        {
            get
            {
                return ResourceManager.GetString("TEXT_AUTHORS_NOT_IN_GROUP", resourceCulture);
            }
        }
        
        public static string TEXT_BACKUP_FILE_PATH
        {
            get
            {
                return ResourceManager.GetString("TEXT_BACKUP_FILE_PATH", resourceCulture);
            }
        }
        
        public static string TEXT_BACKUP_SYSTEM_CONFIGURATION
        {
            get
            {
                return ResourceManager.GetString("TEXT_BACKUP_SYSTEM_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string TEXT_BROWSE
        {
            get
            {
                return ResourceManager.GetString("TEXT_BROWSE", resourceCulture);
            }
        }
        
        public static string TEXT_CHANGE_SYSTEM_CONFIGURATION_PATH
        {
            get
            {
                return ResourceManager.GetString("TEXT_CHANGE_SYSTEM_CONFIGURATION_PATH", resourceCulture);
            }
        }

        public static string TEXT_CREATE_GROUPS_AND_USERS_IN_AD
        {
            get
            {
                return ResourceManager.GetString("TEXT_CREATE_GROUPS_AND_USERS_IN_AD", resourceCulture);
            }
        }
        
        public static string TEXT_CUSTOM_PROPERTY_VALUES
        {
            get
            {
                return ResourceManager.GetString("TEXT_CUSTOM_PROPERTY_VALUES", resourceCulture);
            }
        }
        
        public static string TEXT_CUSTOM_VALUES
        {
            get
            {
                return ResourceManager.GetString("TEXT_CUSTOM_VALUES", resourceCulture);
            }
        }
        
        public static string TEXT_DICTATION_PROPERTIES
        {
            get
            {
                return ResourceManager.GetString("TEXT_DICTATION_PROPERTIES", resourceCulture);
            }
        }
        
        public static string TEXT_DISALLOW_AD_SYNC_CONFIRMATION
        {
            get
            {
                return ResourceManager.GetString("TEXT_DISALLOW_AD_SYNC_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string TEXT_DISALLOW_AD_SYNC_EXPLANATION
        {
            get
            {
                return ResourceManager.GetString("TEXT_DISALLOW_AD_SYNC_EXPLANATION", resourceCulture);
            }
        }
        
        public static string TEXT_DISALLOW_AD_SYNCHRONIZATION
        {
            get
            {
                return ResourceManager.GetString("TEXT_DISALLOW_AD_SYNCHRONIZATION", resourceCulture);
            }
        }
        
        public static string TEXT_DISALLOWED
        {
            get
            {
                return ResourceManager.GetString("TEXT_DISALLOWED", resourceCulture);
            }
        }
        
        public static string TEXT_EMS_LICENSE_INFO_VERSION_EMPTY
        {
            get
            {
                return ResourceManager.GetString("TEXT_EMS_LICENSE_INFO_VERSION_EMPTY", resourceCulture);
            }
        }
        
        public static string TEXT_EXPERT
        {
            get
            {
                return ResourceManager.GetString("TEXT_EXPERT", resourceCulture);
            }
        }
        
        public static string TEXT_EXPORTING_USER_RELATIONSHIPS
        {
            get
            {
                return ResourceManager.GetString("TEXT_EXPORTING_USER_RELATIONSHIPS", resourceCulture);
            }
        }
        
        public static string TEXT_FILE_EXTENSION_FILTER_NAME
        {
            get
            {
                return ResourceManager.GetString("TEXT_FILE_EXTENSION_FILTER_NAME", resourceCulture);
            }
        }
        
        public static string TEXT_GROUP_NAME
        {
            get
            {
                return ResourceManager.GetString("TEXT_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string TEXT_GROUPS_AND_USERS
        {
            get
            {
                return ResourceManager.GetString("TEXT_GROUPS_AND_USERS", resourceCulture);
            }
        }
        
        public static string TEXT_HIGH_SECURITY
        {
            get
            {
                return ResourceManager.GetString("TEXT_HIGH_SECURITY", resourceCulture);
            }
        }
        
        public static string TEXT_IMPORTANT
        {
            get
            {
                return ResourceManager.GetString("TEXT_IMPORTANT", resourceCulture);
            }
        }
        
        public static string TEXT_IT_HAVE_BEEN_MODIFIED_BY_AN_OTHER_ADMIN
        {
            get
            {
                return ResourceManager.GetString("TEXT_IT_HAVE_BEEN_MODIFIED_BY_AN_OTHER_ADMIN", resourceCulture);
            }
        }
        
        public static string TEXT_IT_MAY_HAVE_BEEN_DELETED_BY_AN_OTHER_ADMIN
        {
            get
            {
                return ResourceManager.GetString("TEXT_IT_MAY_HAVE_BEEN_DELETED_BY_AN_OTHER_ADMIN", resourceCulture);
            }
        }
        
        public static string TEXT_IT_MAY_HAVE_BEEN_DELETED_OR_RENAMED_BY_AN_OTHER_ADMIN
        {
            get
            {
                return ResourceManager.GetString("TEXT_IT_MAY_HAVE_BEEN_DELETED_OR_RENAMED_BY_AN_OTHER_ADMIN", resourceCulture);
            }
        }
        
        public static string TEXT_LDAP_AUTHENTICATION
        {
            get
            {
                return ResourceManager.GetString("TEXT_LDAP_AUTHENTICATION", resourceCulture);
            }
        }
        
        public static string TEXT_LICENSE_REQUEST
        {
            get
            {
                return ResourceManager.GetString("TEXT_LICENSE_REQUEST", resourceCulture);
            }
        }
        
        public static string TEXT_LOADING_MOBILE_DEVICE_ASSIGNMENTS
        {
            get
            {
                return ResourceManager.GetString("TEXT_LOADING_MOBILE_DEVICE_ASSIGNMENTS", resourceCulture);
            }
        }
        
        public static string TEXT_LOGIN_SETTINGS
        {
            get
            {
                return ResourceManager.GetString("TEXT_LOGIN_SETTINGS", resourceCulture);
            }
        }
        
        public static string TEXT_LOGIN_TO_LICENSE_SERVER
        {
            get
            {
                return ResourceManager.GetString("TEXT_LOGIN_TO_LICENSE_SERVER", resourceCulture);
            }
        }
        
        public static string TEXT_MOBILE_DEVICE_ID
        {
            get
            {
                return ResourceManager.GetString("TEXT_MOBILE_DEVICE_ID", resourceCulture);
            }
        }
        
        public static string TEXT_MOBILE_DEVICE_IDS
        {
            get
            {
                return ResourceManager.GetString("TEXT_MOBILE_DEVICE_IDS", resourceCulture);
            }
        }
        
        public static string TEXT_MOBILE_SERVICE_LICENSE_SERVER_CONNECTION_FAILED
        {
            get
            {
                return ResourceManager.GetString("TEXT_MOBILE_SERVICE_LICENSE_SERVER_CONNECTION_FAILED", resourceCulture);
            }
        }
        
        public static string TEXT_MOBILE_SERVICE_LICENSE_SERVER_CONNECTION_SUCCEEDED
        {
            get
            {
                return ResourceManager.GetString("TEXT_MOBILE_SERVICE_LICENSE_SERVER_CONNECTION_SUCCEEDED", resourceCulture);
            }
        }
        
        public static string TEXT_MOBILE_SERVICE_LIST_OF_USERS
        {
            get
            {
                return ResourceManager.GetString("TEXT_MOBILE_SERVICE_LIST_OF_USERS", resourceCulture);
            }
        }
        
        public static string TEXT_MOBILE_SERVICE_NUMBER_OF_LICENSES
        {
            get
            {
                return ResourceManager.GetString("TEXT_MOBILE_SERVICE_NUMBER_OF_LICENSES", resourceCulture);
            }
        }
        
        public static string TEXT_MOBILE_SERVICE_SETTINGS
        {
            get
            {
                return ResourceManager.GetString("TEXT_MOBILE_SERVICE_SETTINGS", resourceCulture);
            }
        }

        public static string TEXT_MORE_GROUPS_FROM_ACTIVE_DIRECTORY
        {
            get
            {
                return ResourceManager.GetString("TEXT_MORE_GROUPS_FROM_ACTIVE_DIRECTORY", resourceCulture);
            }
        }
        
        public static string TEXT_MULTIPLE_SELECTION
        {
            get
            {
                return ResourceManager.GetString("TEXT_MULTIPLE_SELECTION", resourceCulture);
            }
        }
        
        public static string TEXT_NEW_CUSTOM_VALUE_INPUT
        {
            get
            {
                return ResourceManager.GetString("TEXT_NEW_CUSTOM_VALUE_INPUT", resourceCulture);
            }
        }
        
        public static string TEXT_NEW_GROUP_NAME
        {
            get
            {
                return ResourceManager.GetString("TEXT_NEW_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string TEXT_NEW_USER_NAME
        {
            get
            {
                return ResourceManager.GetString("TEXT_NEW_USER_NAME", resourceCulture);
            }
        }
        
        public static string TEXT_NO_AUTHORS_ASSIGNED
        {
            get
            {
                return ResourceManager.GetString("TEXT_NO_AUTHORS_ASSIGNED", resourceCulture);
            }
        }
        
        public static string TEXT_NO_LOGIN
        {
            get
            {
                return ResourceManager.GetString("TEXT_NO_LOGIN", resourceCulture);
            }
        }
        
        public static string TEXT_OPERATING_MODE
        {
            get
            {
                return ResourceManager.GetString("TEXT_OPERATING_MODE", resourceCulture);
            }
        }
        
        public static string TEXT_PERFORM_AD_SYNC
        {
            get
            {
                return ResourceManager.GetString("TEXT_PERFORM_AD_SYNC", resourceCulture);
            }
        }
        
        public static string TEXT_PROPERTY_NAME
        {
            get
            {
                return ResourceManager.GetString("TEXT_PROPERTY_NAME", resourceCulture);
            }
        }
        
        public static string TEXT_QUERYING_INFO_FROM_AD
        {
            get
            {
                return ResourceManager.GetString("TEXT_QUERYING_INFO_FROM_AD", resourceCulture);
            }
        }
        
        public static string TEXT_QUERYING_MOBILE_ACCESS_LICENSE_INFO
        {
            get
            {
                return ResourceManager.GetString("TEXT_QUERYING_MOBILE_ACCESS_LICENSE_INFO", resourceCulture);
            }
        }
        
        public static string TEXT_REFRESHING_CHANGES_IN_SYSTEM_CONFIGURATION
        {
            get
            {
                return ResourceManager.GetString("TEXT_REFRESHING_CHANGES_IN_SYSTEM_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string TEXT_REFRESHING_SYSTEM_CONFIGURATION
        {
            get
            {
                return ResourceManager.GetString("TEXT_REFRESHING_SYSTEM_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string TEXT_RENAME_GROUP
        {
            get
            {
                return ResourceManager.GetString("TEXT_RENAME_GROUP", resourceCulture);
            }
        }
        
        public static string TEXT_SAVING_MOBILE_ACCESS_CHANGES
        {
            get
            {
                return ResourceManager.GetString("TEXT_SAVING_MOBILE_ACCESS_CHANGES", resourceCulture);
            }
        }
        
        public static string TEXT_SE_ENTERPRISE_AD_SYNC
        {
            get
            {
                return ResourceManager.GetString("TEXT_SE_ENTERPRISE_AD_SYNC", resourceCulture);
            }
        }
        
        public static string TEXT_SE_ENTERPRISE_MANAGER
        {
            get
            {
                return ResourceManager.GetString("TEXT_SE_ENTERPRISE_MANAGER", resourceCulture);
            }
        }
        
        public static string TEXT_SE_USER_RELATIONSHIP_MANAGER
        {
            get
            {
                return ResourceManager.GetString("TEXT_SE_USER_RELATIONSHIP_MANAGER", resourceCulture);
            }
        }
        
        public static string TEXT_SEARCH_FOR_GROUPS
        {
            get
            {
                return ResourceManager.GetString("TEXT_SEARCH_FOR_GROUPS", resourceCulture);
            }
        }
        
        public static string TEXT_SEARCH_FOR_USERS
        {
            get
            {
                return ResourceManager.GetString("TEXT_SEARCH_FOR_USERS", resourceCulture);
            }
        }
        
        public static string TEXT_SETTINGS
        {
            get
            {
                return ResourceManager.GetString("TEXT_SETTINGS", resourceCulture);
            }
        }
        
        public static string TEXT_SIMPLE
        {
            get
            {
                return ResourceManager.GetString("TEXT_SIMPLE", resourceCulture);
            }
        }
        
        public static string TEXT_SPEECHLIVE_SERVICE
        {
            get
            {
                return ResourceManager.GetString("TEXT_SPEECHLIVE_SERVICE", resourceCulture);
            }
        }
        
        public static string TEXT_SPEECHMAGIC_SETTINGS
        {
            get
            {
                return ResourceManager.GetString("TEXT_SPEECHMAGIC_SETTINGS", resourceCulture);
            }
        }
        
        public static string TEXT_STANDARD_SECURITY
        {
            get
            {
                return ResourceManager.GetString("TEXT_STANDARD_SECURITY", resourceCulture);
            }
        }
        
        public static string TEXT_SYS_CONF_PATH_DESCRIPTION
        {
            get
            {
                return ResourceManager.GetString("TEXT_SYS_CONF_PATH_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string TEXT_SYSTEM_CONFIGURATION_PATH
        {
            get
            {
                return ResourceManager.GetString("TEXT_SYSTEM_CONFIGURATION_PATH", resourceCulture);
            }
        }
        
        public static string TEXT_SYSTEM_SETTINGS
        {
            get
            {
                return ResourceManager.GetString("TEXT_SYSTEM_SETTINGS", resourceCulture);
            }
        }
        
        public static string TEXT_THE_NEW_CUSTOM_VALUE
        {
            get
            {
                return ResourceManager.GetString("TEXT_THE_NEW_CUSTOM_VALUE", resourceCulture);
            }
        }
        
        public static string TEXT_TRANS_NOT_IN_GROUP
        {
            get
            {
                return ResourceManager.GetString("TEXT_TRANS_NOT_IN_GROUP", resourceCulture);
            }
        }
        
        public static string TEXT_TRANSCRIPTIONIST
        {
            get
            {
                return ResourceManager.GetString("TEXT_TRANSCRIPTIONIST", resourceCulture);
            }
        }
        
        public static string TEXT_UNASSIGNED_MOBILE_DEVICE_ID
        {
            get
            {
                return ResourceManager.GetString("TEXT_UNASSIGNED_MOBILE_DEVICE_ID", resourceCulture);
            }
        }
        
        public static string TEXT_UNLINK
        {
            get
            {
                return ResourceManager.GetString("TEXT_UNLINK", resourceCulture);
            }
        }
        
        public static string TEXT_UPDATING_MOBILE_DEVICE_ASSIGNMENTS
        {
            get
            {
                return ResourceManager.GetString("TEXT_UPDATING_MOBILE_DEVICE_ASSIGNMENTS", resourceCulture);
            }
        }
        
        public static string TEXT_UPGRADING_DICT_PROP_CONFIG
        {
            get
            {
                return ResourceManager.GetString("TEXT_UPGRADING_DICT_PROP_CONFIG", resourceCulture);
            }
        }
        
        public static string TEXT_USE_CUSTOM_VALUES
        {
            get
            {
                return ResourceManager.GetString("TEXT_USE_CUSTOM_VALUES", resourceCulture);
            }
        }
        
        public static string TEXT_USE_GROUP_AND_SYSTEM_VALUES
        {
            get
            {
                return ResourceManager.GetString("TEXT_USE_GROUP_AND_SYSTEM_VALUES", resourceCulture);
            }
        }
        
        public static string TEXT_USE_GROUP_VALUES_ONLY
        {
            get
            {
                return ResourceManager.GetString("TEXT_USE_GROUP_VALUES_ONLY", resourceCulture);
            }
        }
        
        public static string TEXT_USE_SYSTEM_VALUES_ONLY
        {
            get
            {
                return ResourceManager.GetString("TEXT_USE_SYSTEM_VALUES_ONLY", resourceCulture);
            }
        }
        
        public static string TEXT_USER_DISPLAYED_NAME
        {
            get
            {
                return ResourceManager.GetString("TEXT_USER_DISPLAYED_NAME", resourceCulture);
            }
        }

        public static string TEXT_USER_LOGIN_NAME
        {
            get
            {
                return ResourceManager.GetString("TEXT_USER_LOGIN_NAME", resourceCulture);
            }
        }
        
        public static string TEXT_USER_MOBILE_DEVICE_ASSIGNMENTS
        {
            get
            {
                return ResourceManager.GetString("TEXT_USER_MOBILE_DEVICE_ASSIGNMENTS", resourceCulture);
            }
        }

        public static string TEXT_USER_RELATIONSHIPS
        {
            get
            {
                return ResourceManager.GetString("TEXT_USER_RELATIONSHIPS", resourceCulture);
            }
        }
        
        public static string TEXT_USERNAME_WITH_SHORTCUT
        {
            get
            {
                return ResourceManager.GetString("TEXT_USERNAME_WITH_SHORTCUT", resourceCulture);
            }
        }
        
        public static string TEXT_USERS
        {
            get
            {
                return ResourceManager.GetString("TEXT_USERS", resourceCulture);
            }
        }
        
        public static string TEXT_VALIDATING_AD_ROOT
        {
            get
            {
                return ResourceManager.GetString("TEXT_VALIDATING_AD_ROOT", resourceCulture);
            }
        }
        
        public static string TEXT_VIEW_HELP_FOR_THIS_TOPIC
        {
            get
            {
                return ResourceManager.GetString("TEXT_VIEW_HELP_FOR_THIS_TOPIC", resourceCulture);
            }
        }
        
        public static string TEXT_WARNING_INVALID_SYS_CONF_PATH
        {
            get
            {
                return ResourceManager.GetString("TEXT_WARNING_INVALID_SYS_CONF_PATH", resourceCulture);
            }
        }
        
        public static string TEXT_WINDOWS_AUTHENTICATION_AD
        {
            get
            {
                return ResourceManager.GetString("TEXT_WINDOWS_AUTHENTICATION_AD", resourceCulture);
            }
        }
        
        public static string TextAdd
        {
            get
            {
                return ResourceManager.GetString("TextAdd", resourceCulture);
            }
        }
        
        public static string TextAvailableLicensesForMobileService
        {
            get
            {
                return ResourceManager.GetString("TextAvailableLicensesForMobileService", resourceCulture);
            }
        }
        
        public static string TextConnect
        {
            get
            {
                return ResourceManager.GetString("TextConnect", resourceCulture);
            }
        }
        
        public static string TextDelete
        {
            get
            {
                return ResourceManager.GetString("TextDelete", resourceCulture);
            }
        }
        
        public static string TextDeleteSpeechLiveServiceItemConfirmation
        {
            get
            {
                return ResourceManager.GetString("TextDeleteSpeechLiveServiceItemConfirmation", resourceCulture);
            }
        }
        
        public static string TextEMSClose
        {
            get
            {
                return ResourceManager.GetString("TextEMSClose", resourceCulture);
            }
        }
        
        public static string TextEMSLicenseServerAddress
        {
            get
            {
                return ResourceManager.GetString("TextEMSLicenseServerAddress", resourceCulture);
            }
        }
        
        public static string TextEMSLicenseServerPort
        {
            get
            {
                return ResourceManager.GetString("TextEMSLicenseServerPort", resourceCulture);
            }
        }
        
        public static string TextEMSLicenseSettings
        {
            get
            {
                return ResourceManager.GetString("TextEMSLicenseSettings", resourceCulture);
            }
        }
        
        public static string TextEMSLicenseSettingsDescription
        {
            get
            {
                return ResourceManager.GetString("TextEMSLicenseSettingsDescription", resourceCulture);
            }
        }
        
        public static string TextEMSSaveChanges
        {
            get
            {
                return ResourceManager.GetString("TextEMSSaveChanges", resourceCulture);
            }
        }
        
        public static string TextEMSSaveLicenseSettings
        {
            get
            {
                return ResourceManager.GetString("TextEMSSaveLicenseSettings", resourceCulture);
            }
        }
        
        public static string TextEMSTestLicenseSettings
        {
            get
            {
                return ResourceManager.GetString("TextEMSTestLicenseSettings", resourceCulture);
            }
        }
        
        public static string TextEMSUseDefault
        {
            get
            {
                return ResourceManager.GetString("TextEMSUseDefault", resourceCulture);
            }
        }
        
        public static string TextErrorSpeechLiveServiceConnectionTimeout
        {
            get
            {
                return ResourceManager.GetString("TextErrorSpeechLiveServiceConnectionTimeout", resourceCulture);
            }
        }
        
        public static string TextErrorSpeechLiveServiceUrlEmpty
        {
            get
            {
                return ResourceManager.GetString("TextErrorSpeechLiveServiceUrlEmpty", resourceCulture);
            }
        }
        
        public static string TextErrorSpeechLiveServiceUrlHasWhitespaces
        {
            get
            {
                return ResourceManager.GetString("TextErrorSpeechLiveServiceUrlHasWhitespaces", resourceCulture);
            }
        }
        
        public static string TextErrorSpeechLiveServiceUrlMissingDomain
        {
            get
            {
                return ResourceManager.GetString("TextErrorSpeechLiveServiceUrlMissingDomain", resourceCulture);
            }
        }
        
        public static string TextErrorSpeechLiveServiceUrlWrongProtocol
        {
            get
            {
                return ResourceManager.GetString("TextErrorSpeechLiveServiceUrlWrongProtocol", resourceCulture);
            }
        }
        
        public static string TextErrorUserAuthenticationFailure
        {
            get
            {
                return ResourceManager.GetString("TextErrorUserAuthenticationFailure", resourceCulture);
            }
        }
        
        public static string TextProgressCreatingUsers
        {
            get
            {
                return ResourceManager.GetString("TextProgressCreatingUsers", resourceCulture);
            }
        }
        
        public static string TextProgressQueryingSpeechMagicUsers
        {
            get
            {
                return ResourceManager.GetString("TextProgressQueryingSpeechMagicUsers", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigAreYouSureQuestion
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigAreYouSureQuestion", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigBrowseForZipFile
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigBrowseForZipFile", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigConfirmation1
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigConfirmation1", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigConfirmation2
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigConfirmation2", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigDescription1
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigDescription1", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigDescription2
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigDescription2", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigDescription3
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigDescription3", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigExtractBackupErrorReason
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigExtractBackupErrorReason", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigExtractBackupFailed
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigExtractBackupFailed", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigExtractBackupProgress
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigExtractBackupProgress", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigExtractBackupSucceeded
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigExtractBackupSucceeded", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigFailedToRenameSubdir
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigFailedToRenameSubdir", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigFinishedWithFailure
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigFinishedWithFailure", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigFinishedWithSuccess
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigFinishedWithSuccess", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigInvalidSEERootChecksumFile
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigInvalidSEERootChecksumFile", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigMissingMandatorySEERootFolderOrFile
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigMissingMandatorySEERootFolderOrFile", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigMissingSEERootChecksumFile
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigMissingSEERootChecksumFile", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigNotRenamedSubdir
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigNotRenamedSubdir", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigRunImport
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigRunImport", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigSEERootDirIsNotWritable
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigSEERootDirIsNotWritable", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigSucceededToRenamedSubdir
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigSucceededToRenamedSubdir", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigWarningNotValidBackupFound
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigWarningNotValidBackupFound", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigZipFileNotFound
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigZipFileNotFound", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigZipFileNotReadable
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigZipFileNotReadable", resourceCulture);
            }
        }
        
        public static string TextRestoreSystemConfigZipFileReadyToRestore
        {
            get
            {
                return ResourceManager.GetString("TextRestoreSystemConfigZipFileReadyToRestore", resourceCulture);
            }
        }
        
        public static string TextSpeechLiveServiceDescription
        {
            get
            {
                return ResourceManager.GetString("TextSpeechLiveServiceDescription", resourceCulture);
            }
        }
        
        public static string TextSpeechLiveServiceNameColumn
        {
            get
            {
                return ResourceManager.GetString("TextSpeechLiveServiceNameColumn", resourceCulture);
            }
        }
        
        public static string TextSpeechLiveServiceUrlColumn
        {
            get
            {
                return ResourceManager.GetString("TextSpeechLiveServiceUrlColumn", resourceCulture);
            }
        }
        
        public static string TextTryingToConnectTo
        {
            get
            {
                return ResourceManager.GetString("TextTryingToConnectTo", resourceCulture);
            }
        }
        
        public static string TextUseEnterpriseMobileService
        {
            get
            {
                return ResourceManager.GetString("TextUseEnterpriseMobileService", resourceCulture);
            }
        }
        
        public static string TextWarningSavingSpeechLiveServiceChangesFailed
        {
            get
            {
                return ResourceManager.GetString("TextWarningSavingSpeechLiveServiceChangesFailed", resourceCulture);
            }
        }
        
        public static string TextWatermarkSpeechLiveServiceName
        {
            get
            {
                return ResourceManager.GetString("TextWatermarkSpeechLiveServiceName", resourceCulture);
            }
        }
        
        public static string TextWatermarkSpeechLiveServiceUrl
        {
            get
            {
                return ResourceManager.GetString("TextWatermarkSpeechLiveServiceUrl", resourceCulture);
            }
        }
        
        public static string TitleEMSLicenseSettingsWindow
        {
            get
            {
                return ResourceManager.GetString("TitleEMSLicenseSettingsWindow", resourceCulture);
            }
        }
        
        public static string TitleProgressConnecting
        {
            get
            {
                return ResourceManager.GetString("TitleProgressConnecting", resourceCulture);
            }
        }
        
        public static string TitleRestoreSystemConfigWindow
        {
            get
            {
                return ResourceManager.GetString("TitleRestoreSystemConfigWindow", resourceCulture);
            }
        }
        
        public static string TOOLTIP_TEXT_MOBILE_ACCESS_AD_SYNC
        {
            get
            {
                return ResourceManager.GetString("TOOLTIP_TEXT_MOBILE_ACCESS_AD_SYNC", resourceCulture);
            }
        }
        
        public static string TRANS_ASSIGNED_TO_AUTHORS
        {
            get
            {
                return ResourceManager.GetString("TRANS_ASSIGNED_TO_AUTHORS", resourceCulture);
            }
        }
        
        public static string TRANS_NOT_ASSIGNED_TO_AUTHORS
        {
            get
            {
                return ResourceManager.GetString("TRANS_NOT_ASSIGNED_TO_AUTHORS", resourceCulture);
            }
        }
        
        public static string USER_CANNOT_BE_CREATED_BECAUSE_FILE_CANNOT_BE_SAVED
        {
            get
            {
                return ResourceManager.GetString("USER_CANNOT_BE_CREATED_BECAUSE_FILE_CANNOT_BE_SAVED", resourceCulture);
            }
        }
        
        public static string USER_NAME
        {
            get
            {
                return ResourceManager.GetString("USER_NAME", resourceCulture);
            }
        }
        
        public static string USER_XML_FILES_ARE_INACCESSIBLE
        {
            get
            {
                return ResourceManager.GetString("USER_XML_FILES_ARE_INACCESSIBLE", resourceCulture);
            }
        }
        
        public static string UserMovedFromOtherGroup
        {
            get
            {
                return ResourceManager.GetString("UserMovedFromOtherGroup", resourceCulture);
            }
        }
        
        public static string WARNING_GROUP_ADMIN_CANNOT_ACCESS_THIS_FEATURE
        {
            get
            {
                return ResourceManager.GetString("WARNING_GROUP_ADMIN_CANNOT_ACCESS_THIS_FEATURE", resourceCulture);
            }
        }
        
        public static string WARNING_GROUP_ADMIN_CANNOT_ACCESS_THIS_GROUP
        {
            get
            {
                return ResourceManager.GetString("WARNING_GROUP_ADMIN_CANNOT_ACCESS_THIS_GROUP", resourceCulture);
            }
        }
        
        public static string WARNING_MOBILE_SERVICE_NUMBER_OF_LICENSES
        {
            get
            {
                return ResourceManager.GetString("WARNING_MOBILE_SERVICE_NUMBER_OF_LICENSES", resourceCulture);
            }
        }
        
        public static string WARNING_USER_RELATIONSHIPS_LOCK_SYSTEM_CONFIG
        {
            get
            {
                return ResourceManager.GetString("WARNING_USER_RELATIONSHIPS_LOCK_SYSTEM_CONFIG", resourceCulture);
            }
        }
        
        public static string WizardNext
        {
            get
            {
                return ResourceManager.GetString("WizardNext", resourceCulture);
            }
        }

        public static string ZIP_FILE_EXTENSION_FILTER_NAME
        {
            get
            {
                return ResourceManager.GetString("ZIP_FILE_EXTENSION_FILTER_NAME", resourceCulture);
            }
        }
    }
}
