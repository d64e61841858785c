/*
 * Relative endpoint paths that CommunicationManager appends to the base service URL after trimming
 * their slashes. Several share one path, and the HTTP method chosen by the caller selects the
 * action.
 */
namespace SpeechService.Common.Communication
{
    public static class ControllerPathConstants
    {
        public static string GET_ESS_CONFIGURATION_SETTINGS = "/config";
        public static string PUT_SAVE_DATABASE_CONNECTION_SETTINGS = "/config/db";
        public static string POST_TEST_DATABASE_CONNECTION_SETTINGS = "/config/tests/dbtests";

        /// <summary>
        /// The three account paths are identical, so POST, PUT and DELETE alone tell add, edit and
        /// disconnect apart.
        /// </summary>
        public static string POST_ADD_SPPECHLIVE_ACCOUNT = "/config/liveaccounts";
        public static string PUT_EDIT_SPPECHLIVE_ACCOUNT = "/config/liveaccounts";
        public static string DELETE_DISCONNECT_SPPECHLIVE_ACCOUNT = "/config/liveaccounts";

        public static string PUT_SAVE_SEEROOT = "/config/seeroot";
        public static string PUT_SAVE_SERVICE_SETTINGS = "/config/speechservice";
        public static string PUT_SAVE_SMTP_SETTINGS = "/config/delivery/smtpservers";
        public static string POST_TEST_SMTP_SETTINGS = "/config/tests/emailtests";

        public static string PUT_SAVE_EMAILSETTINGS = "/config/delivery/emailsettings";
        /// <summary>
        /// Also sent with DELETE to remove an administrator address.
        /// </summary>
        public static string POST_ADD_NEW_EMAIL_ADDRESS = "/config/delivery/administratoremails";
    }
}
