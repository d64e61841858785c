/*
 * Plain data holders for account creation: one carries an account ID with email and password,
 * another pairs an optional HTTP status code with returned account data that holds a single
 * integer ID.
 */
using System;
using System.Net;

namespace ValdeZa.SpeechExec.UICommon.Windows.CreateAccountWizard.Data
{
    public class CreateSpeechLiveAccountResult
    {
        public Int32 AccountID { get; set; }
        public String Email { get; set; }
        public String Password { get; set; }
    }

    public class CreateSpeechLiveAccountResponse
    {
        public HttpStatusCode? StatusCode { get; set; }
        public CreateSpeechLiveAccountData AccountData { get; set; }
    }

    public class CreateSpeechLiveAccountData
    {
        public Int32 SpeechLiveID { get; set; }
    }
}
