namespace SpeechServiceConfigurationEditor.Impl.Windows
{
    /// <summary>
    /// How the configuration editor of a speech service was started: the SEE root, the service's address and name, and
    /// the account it authenticates with.
    /// </summary>
    public class ESSConfigurationEditorSettings
    {
        public string SEERootPath { get; set; }

        public string ServiceURL { get; set; }

        public string ServiceFriendlyName { get; set; }

        public bool IsStartedFromEnterpriseManager { get; set; }

        public string AuthenticationUserNameWithDomain { get; set; }

        public string AuthenticationPassword { get; set; }

        public bool UseWindowsUserForAuthentication { get; set; }
    }
}
