/*
 * Identifies each configuration validation check, grouped by settings area, with each area given
 * its own block of hundreds.
 */
namespace SpeechService.Common.Enums
{
    public enum ValidationStep
    {
        // Administrator Email
        AdministratorEmailNotEmpty,
        AdministratorEmailValidFormat,

        // SpeechLive Account
        SpeechLiveAccountIDNotEmpty = 100,
        SpeechLiveAccountIDNumeric,
        SpeechLiveAccountLoginNotEmpty,
        SpeechLiveAccountLoginValidEmailFormat,
        SpeechLiveAccountPasswordNotEmpty,
        SpeechLiveAccountPasswordLength,

        // Database Connection
        DatabaseConnectionServerNotEmpty = 200,
        DatabaseConnectionServerPortValidNumber,
        DatabaseConnectionDatabaseNameNotEmpty,
        DatabaseConnectionUserNameNotEmpty,
        DatabaseConnectionPasswordNotEmpty,
        DatabaseConnectionCanConnectToDatabaseServer,
        DatabaseConnectionCanConnectToOrCreateDatabase,
        DatabaseConnectionVersionTableExistsAndHasContent,
        DatabaseConnectionVersionTableContainsCompatibleVersion,
        DatabaseConnectionDictationTableValid,
        DatabaseConnectionSettingTableInsertUpdateTest,

        // Service Settings
        ServiceSettingsSEERootNotEmpty = 300,
        ServiceSettingsSEERootIdentificationFilePathNotEmpty,

        // SMTP Server
        SMTPServerServerAddressNotEmpty = 400,
        SMTPServerSenderAddressNotEmpty,
        SMTPServerSenderAddressValidEmailFormat,
        SMTPServerPortValidNumber,
        SMTPServerUserNameNotEmpty,
        SMTPServerLoginTest
    }
}
