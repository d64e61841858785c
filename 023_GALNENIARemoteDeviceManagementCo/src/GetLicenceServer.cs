/*
 * Request and response shapes for reading and changing the licensing server. The port is nullable
 * so it can be left unset, and each response pairs a licensing mode with an error message.
 */
using GALNENIA.Common.Logger;

namespace GALNENIA.RemoteDeviceManagement.Common
{
    public class GetLicenseServerResponse
    {
        public LicensingMode CurrentMode { get; set; }

        public string ServerAddress { get; set; }
        public int? ServerPort { get; set; }

        public string ErrorMessage { get; set; }
    }

    public class ChangeLicenseServerRequest
    {
        public string ServerAddress { get; set; }
        public int? ServerPort { get; set; }
    }

    public class ChangeLicenseServerReponse
    {
        public LicensingMode NewMode { get; set; }
        public string ErrorMessage { get; set; }
    }
}
