/*
 * Request envelope holding an already serialized JSON payload and a TestOnly flag, which
 * CommunicationManager sets for its test endpoints.
 */
namespace SpeechService.Common.Communication.Requests
{
    public class SpeechServiceConfigurationRequest : SpeechServiceTransferObjectBase
    {
        public bool TestOnly {get; private set;}

        public SpeechServiceConfigurationRequest(string jsonPayload, bool testOnly, string additionalInformation = "")
            : base()
        {
            this.JsonPayload = jsonPayload;
            this.TestOnly = testOnly;
            this.AdditionalInfo = additionalInformation;
        }

    }
}
