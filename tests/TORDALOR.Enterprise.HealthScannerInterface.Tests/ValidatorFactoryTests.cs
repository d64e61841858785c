/*
 * Checks that ValidatorFactory chooses a validator based on a HealthScanConfigurationItem's
 * service type, and that the ValidationResult names the specific rule that failed. A mobile-server
 * item needs an http or https URL, while a workflow-manager item accepts a bare host name. Both
 * refuse ports beyond 65535 and URLs containing blanks or special characters. The JSON test fixes
 * how items and results read enum values.
 */
using Newtonsoft.Json;
using TORDALOR.Enterprise.HealthScannerInterface;
using TORDALOR.Enterprise.HealthScannerInterface.Validation;
using Xunit;

namespace TORDALOR.Enterprise.HealthScannerInterface.Tests
{
    public class ValidatorFactoryTests
    {
        /// <summary>
        /// Builds an item from the four fields the validators read, lets the factory choose the
        /// validator for it, and runs that validator once.
        /// </summary>
        private static ValidationResult Validate(HealthScannerServiceType type, HealthScannerProtocolType protocol, string url, string port)
        {
            var item = new HealthScanConfigurationItem { ServiceType = type, ProtocolType = protocol, ServerURL = url, ServerPort = port };
            return new ValidatorFactory().Create(item).Validate();
        }

        [Fact]
        public void MobileServerUrlMustBeHttp()
        {
            ValidationResult result = Validate(HealthScannerServiceType.MOBILESERVER, HealthScannerProtocolType.HTTP, "ftp://host", "80");
            Assert.False(result.Valid);
            Assert.Equal(ValidationErrorCode.VALIDATION_ERROR_SERVER_URL_MUST_START_WITH_HTTP_OR_HTTPS, result.ErrorCode);
        }

        [Fact]
        public void WorkflowManagerItemIsValid()
        {
            Assert.True(Validate(HealthScannerServiceType.WORKFLOWMANAGER, HealthScannerProtocolType.TCP, "localhost", "13667").Valid);
        }

        [Fact]
        public void PortOutOfRangeIsRefused()
        {
            // 70000 is above 65535, the largest port number, so the port check fails even though
            // the text is numeric.
            ValidationResult result = Validate(HealthScannerServiceType.WORKFLOWMANAGER, HealthScannerProtocolType.TCP, "localhost", "70000");
            Assert.Equal(ValidationErrorCode.VALIDATION_ERROR_PORT_INVALID, result.ErrorCode);
        }

        [Fact]
        public void UrlWithBlankOrSpecialCharacterIsRefused()
        {
            Assert.Equal(ValidationErrorCode.VALIDATION_ERROR_SERVER_URL_INVALID_CHAR, Validate(HealthScannerServiceType.WORKFLOWMANAGER, HealthScannerProtocolType.TCP, "my host", "13667").ErrorCode);
            // This URL passes the http rule but still fails on the question mark.
            Assert.Equal(ValidationErrorCode.VALIDATION_ERROR_SERVER_URL_INVALID_CHAR, Validate(HealthScannerServiceType.MOBILESERVER, HealthScannerProtocolType.HTTP, "http://host?x", "80").ErrorCode);
        }

        [Fact]
        public void ItemJsonTakesEnumNamesOnly()
        {
            // ServiceType is read only from its name; a number in the same place throws.
            Assert.Equal(HealthScannerServiceType.MOBILESERVER, JsonConvert.DeserializeObject<HealthScanConfigurationItem>("{\"ServiceType\":\"MOBILESERVER\"}").ServiceType);
            Assert.Throws<JsonSerializationException>(() => JsonConvert.DeserializeObject<HealthScanConfigurationItem>("{\"ServiceType\":1}"));
            // An unknown error code name does not throw; it falls back to
            // VALIDATION_ERROR_UNKNOWN, so results carrying codes this side does not know still
            // read.
            Assert.Equal(ValidationErrorCode.VALIDATION_ERROR_UNKNOWN, JsonConvert.DeserializeObject<ValidationResult>("{\"ErrorCode\":\"NEW_CODE\"}").ErrorCode);
        }
    }
}
