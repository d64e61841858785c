/*
 * Builds a new SMTPServerSettings holding the same server, sender, port and authentication values
 * as the source, so edits to the copy leave the source unchanged.
 */
using ValdeZa.SpeechExec;
using SpeechService.Common.Settings.Validation.Database;
using SpeechService.Common.Settings.Validation.Delivery;

namespace SpeechService.Common.Settings.Extensions
{
    /// <summary>
    /// Provides set of extension methods for SMTPServerSettings
    /// </summary>
    public static class SMTPServerSettingsExtensions
    {
        /// <summary>
        /// Seven members are copied one by one, and a member not listed here is not copied. Calling
        /// it on a null reference throws NullReferenceException at the first read.
        /// </summary>
        public static SMTPServerSettings CreateCopy(this SMTPServerSettings smtpServerSettings)
        {
            var result = new SMTPServerSettings();
            result.ServerAddress = smtpServerSettings.ServerAddress;
            result.SenderAddress = smtpServerSettings.SenderAddress;
            result.PortNumber = smtpServerSettings.PortNumber;
            result.UseSMTPAuthentication = smtpServerSettings.UseSMTPAuthentication;
            result.AuthenticationUsername = smtpServerSettings.AuthenticationUsername;
            result.AuthenticationPassword = smtpServerSettings.AuthenticationPassword;
            result.AuthenticationSecureConnectionType = smtpServerSettings.AuthenticationSecureConnectionType;

            return result;
        }
    }
}
