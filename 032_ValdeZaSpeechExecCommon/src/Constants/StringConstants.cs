using System;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Common.Constants
{
    /// <summary>
    /// Container for constant string fields.
    /// </summary>
    public sealed class StringConstants
    {
        /// <summary> 
        /// Folder name of the Dictation History folder.
        /// </summary>
        public const String DictHistoryDirName  = "DictationHistory";

        #region Constructor

        /// <summary>
        /// Private so the class cannot be instantiated; all members are static or const.
        /// </summary>
        private StringConstants()
        {
        } // end StringConstants
        #endregion

        #region STR_PUBLIC   

        /// <summary> 
        /// Year fields used in copyright messages
        /// </summary>
        public static readonly string COPYRIGHT_YEAR = "2024";

        public static readonly string SETTINGS_FILE_EXTENSION = ".xml";
        /// <summary>
        /// Static readonly fields initialise in textual order, so SETTINGS_FILE_EXTENSION is
        /// already set here and this yields "*.xml"; moving this line above it would give just "*".
        /// </summary>
        public static readonly string SETTINGS_FILE_EXTENSION_FILTER = "*" + SETTINGS_FILE_EXTENSION;
        #endregion //STR_PUBLIC

        // do not change the version string
        public static readonly string ENTERPRISE_COMMERCIAL_VERSION = "9.1";

        public static readonly string DEFAULT_PLAYBACK_DEVICE = "Default playback device";
        public static readonly string DEFAULT_RECORDING_DEVICE = "Default recording device";

        #region DirectoryServicesConstants
        public static readonly string AD_ROOT_PATH = "LDAP://";
        /// <summary>
        /// RootDSE is the LDAP entry at the root of a directory server, read to discover values
        /// such as its naming contexts.
        /// </summary>
        public static readonly string AD_ROOTDSE_PATH = "LDAP://RootDSE";
        public static readonly string AD_GROUP = "group";
        public static readonly string AD_OBJECTCATEGORY = "objectCategory";
        /// <summary>
        /// Attribute and object class names as defined by the Active Directory schema.
        /// </summary>
        public static readonly string AD_SAMACCOUNTNAME = "sAMAccountName";
        public static readonly string AD_CN = "cn";
        public static readonly string AD_DISPLAYNAME = "displayName";
        public static readonly string AD_MEMBER = "member";
        public static readonly string AD_MEMBEROF = "memberOf";
        public static readonly string AD_PERSON = "person";
        public static readonly string AD_ORGANIZATIONALUNIT = "organizationalUnit";
        public static readonly string AD_NAMINGCONTEXTS = "namingContexts";
        public static readonly string AD_DOMAINDNS = "domainDNS";
        public static readonly string AD_CONTAINER = "container";
        public static readonly string AD_PRIMARYGROUPID = "primaryGroupID";

        public static readonly string AD_DOMAIN_USERS_GROUP = "Domain Users";
        #endregion

        #region card reader specific constants

        public static readonly string AD_GIVENNAME = "givenName";
        public static readonly string AD_SN = "sn";
        public static readonly string AD_MAIL = "mail";
        public static readonly string AD_UID = "uid";
        public static readonly string AD_USERID = "userid";

        #endregion

        #region clipboard error messages
        public static readonly string ERR_CLIPBOARD_OPERATION_FAILED = "Clipboard operation has failed!";
        #endregion

        #region smartkeylicensetool parameters         
        /// <summary>
        /// Executable name followed by parameter words and product names for it; the product names
        /// contain spaces.
        /// </summary>
        public static readonly string SMARTKEYLICENSETOOL_APP_NAME = "SmartKeyLicenseTool.exe";
        public static readonly string SMARTKEYLICENSETOOL_PARAM_HIDDEN = "hidden";
        public static readonly string SMARTKEYLICENSETOOL_PARAM_UPLOAD = "upload";
        public static readonly string SMARTKEYLICENSETOOL_PARAM_DOWNLOAD = "download";
        public static readonly string SMARTKEYLICENSETOOL_PARAM_PRODUCT_NAME_PRODICTATE = "SpeechExec Pro Dictate";
        public static readonly string SMARTKEYLICENSETOOL_PARAM_PRODUCT_NAME_PROTRANSCRIBE = "SpeechExec Pro Transcribe";
        public static readonly string SMARTKEYLICENSETOOL_PARAM_PRODUCT_NAME_TRANSCRIBE = "SpeechExec Transcribe";
        public static readonly string SMARTKEYLICENSETOOL_PARAM_PRODUCT_NAME_ENTERPRISE = "SpeechExec Enterprise";
        #endregion

    } // end StringConstants
}
