/*
 * A base service result plus a flag telling whether profile creation and product activation both
 * succeeded. The constructor copies the four base fields and leaves the flag false.
 */
namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data
{
    public class ValidationStatusResponse : CommonServiceResult
    {
        public bool IsProfileCreationAndProductActivationSuccessful { get; set; }

        public ValidationStatusResponse(CommonServiceResult commonServiceResult)
        {
            if (commonServiceResult != null)
            {
                this.StatusCode = commonServiceResult.StatusCode;
                this.IncidentNumber = commonServiceResult.IncidentNumber;
                this.ResultCode = commonServiceResult.ResultCode;
                this.ErrorInformation = commonServiceResult.ErrorInformation;
            }
        }
    }
}
