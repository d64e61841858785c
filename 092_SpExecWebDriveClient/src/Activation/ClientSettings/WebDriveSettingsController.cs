using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using SpExec.WebDrive.Client.RegionalService;

namespace SpExec.WebDrive.Client.Activation.ClientSettings
{
    /// <summary>
    /// Whether SpeechLive (WebDrive) is enabled for the user of the client settings, and whether the user's account has
    /// speech recognition and the transcription service, as the regional service
    /// (WebDriveServer.svc/SELiveServiceAddress at the server address) answers for that user.
    /// </summary>
    public class WebDriveSettingsController
    {
        public bool IsWebDriveEnabled => Client.ClientSettings.UserAccount.IsWebDriveEnabled;

        public bool IsVoiceRecognitionEnabled => IsWebDriveEnabled && Call(s => s.GetNdevSrSettings().IsNdevSrEnabled);

        public bool IsTranscriptionServiceEnabled => IsWebDriveEnabled && Call(s => s.GetTranscriptionServiceAccountSettings().IsTranscriptionServiceEnabled);

        /// <summary>
        /// One call with the user's token header: base64 of six ';'-separated fields, of which the service reads the
        /// e-mail (1), the password (2) and the device ID (5). A service that can't be reached or refuses the user
        /// offers nothing.
        /// </summary>
        private static bool Call(Func<ISELiveService, bool> call)
        {
            UserAccount account = Client.ClientSettings.UserAccount;
            string token = Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Join(";",
                Controllers.AzureController.CLIENT_VERSION, account.Email, account.Password, "", "", account.DeviceId)));
            var factory = new ChannelFactory<ISELiveService>(new BasicHttpBinding(),
                Client.ClientSettings.ServerAddress + "WebDriveServer.svc/SELiveServiceAddress");
            try
            {
                ISELiveService service = factory.CreateChannel();
                using (new OperationContextScope((IContextChannel)service))
                {
                    OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader("TokenHeader", string.Empty, token));
                    return call(service);
                }
            }
            catch (CommunicationException)
            {
                return false;
            }
            finally
            {
                factory.Abort();
            }
        }
    }
}
