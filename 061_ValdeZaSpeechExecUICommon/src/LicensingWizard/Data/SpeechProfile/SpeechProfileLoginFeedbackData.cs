namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data.SpeechProfile
{
    /// <inheritdoc />
    public class SpeechProfileLoginFeedbackData : SpeechProfileLoginData
    {
        /// <summary>
        /// Customer's already agreed for Auto Renewal on the login wizard.
        /// This flag is false for every other cases including when the customer haven't
        /// agreed and is shown the Feedback Page (and now asks for login again)
        /// </summary>
        public bool CustomerAgreedOnAutorenewal { get; set; }
    }
}
