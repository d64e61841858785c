/*
 * Runs each settings validator on its own, against a settings object that has only the field that
 * validator checks filled in, and compares the bool result with the expected value. Each validator
 * reads a single field, so the other fields can stay at their defaults. The cases sit on the edges
 * of each rule: one character short of the password minimum, ports 0 and 65536 just outside the
 * valid range, and an account ID one past the largest 32-bit int.
 */
using SpeechService.Common.Settings;
using SpeechService.Common.Settings.Validation.Account;
using SpeechService.Common.Settings.Validation.Database;
using SpeechService.Common.Settings.Validation.Delivery;
using Xunit;

namespace SpeechService.Common.Tests
{
    /// <summary>The checks the configuration editor runs on the settings before it sends them to the Speech Service.</summary>
    public class SettingsValidationTests
    {
        /// <summary>
        /// 2147483648 is int.MaxValue plus one: it is all digits and still refused, so the check
        /// limits the value as well as the characters; 12a45 fails on the single letter.
        /// </summary>
        [Theory]
        [InlineData("12345", true)]
        [InlineData("12a45", false)]
        [InlineData("2147483648", false)]
        public void ASpeechLiveAccountIDIsNumeric(string id, bool valid)
        {
            Assert.Equal(valid, new SpeechLiveAccountIDNumericValidator().Validate(new SpeechLiveAccount { ID = id }));
        }

        [Fact]
        public void ASpeechLiveLoginIsAnEmailAddressAndThePasswordHasFiveCharacters()
        {
            Assert.True(new SpeechLiveAccountLoginEmailFormatValidator().Validate(new SpeechLiveAccount { Login = "dr.smith@clinic.example" }));
            Assert.False(new SpeechLiveAccountLoginEmailFormatValidator().Validate(new SpeechLiveAccount { Login = "dr.smith" }));
            Assert.False(new SpeechLiveAccountPasswordLengthValidator().Validate(new SpeechLiveAccount { Password = "abcd" }));
            Assert.True(new SpeechLiveAccountPasswordLengthValidator().Validate(new SpeechLiveAccount { Password = "abcde" }));
        }

        /// <summary>
        /// A server name may carry a port after one colon; the port must be a number from 1 to
        /// 65535, and a second colon makes the whole name invalid.
        /// </summary>
        [Theory]
        [InlineData("sqlhost", true)]
        [InlineData("sqlhost:1433", true)]
        [InlineData("sqlhost:0", false)]
        [InlineData("sqlhost:65536", false)]
        [InlineData("sqlhost:x", false)]
        [InlineData("a:1:2", false)]
        public void ADatabaseServerMayNameAValidPort(string server, bool valid)
        {
            Assert.Equal(valid, new DatabaseConnectionServerPortValidator().Validate(new DatabaseConnectionSettings { ServerName = server }));
        }

        [Fact]
        public void AnSmtpServerNeedsAPortAndASenderAddress()
        {
            // The SMTP port is a plain number checked against the same 1 to 65535 range as the
            // database port.
            Assert.False(new SMTPServerServerPortValidator().Validate(new SMTPServerSettings { PortNumber = 0 }));
            Assert.False(new SMTPServerServerPortValidator().Validate(new SMTPServerSettings { PortNumber = 65536 }));
            Assert.True(new SMTPServerServerPortValidator().Validate(new SMTPServerSettings { PortNumber = 25 }));
            // The sender address has two separate validators, one for e-mail format and one for
            // emptiness, and an empty address fails the emptiness check on its own.
            Assert.False(new SMTPServerSenderAddressEmailFormatValidator().Validate(new SMTPServerSettings { SenderAddress = "sr-server" }));
            Assert.False(new SMTPServerSenderAddressNotEmptyValidator().Validate(new SMTPServerSettings { SenderAddress = "" }));
        }
    }
}
