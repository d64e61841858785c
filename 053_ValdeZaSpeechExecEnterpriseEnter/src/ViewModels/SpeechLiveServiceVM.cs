/*
 * View model for one service entry. It holds a name and a URL, checks the URL each time it
 * changes, and shows the result through HasError, HasNoError and ErrorText for data binding.
 * ConnectCommand reads the login type and credentials from the shared ConfigurationManager and
 * queries the service at the current URL. If the query returns a service, it opens the
 * configuration editor as a modal dialog owned by the parent form. Until ServiceUrl is first
 * assigned, no validation runs and HasError stays false.
 */
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using System.ComponentModel;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.SpeechLiveServiceCommunication;
using SpeechService.Common.Settings;
using SpExec.Core.UI.Wpf.Windows;
using SpeechServiceConfigurationEditor.Impl.Windows;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels
{
    public class SpeechLiveServiceVM : ObservableObject
    {
        public SpeechLiveServiceVM(FrmBase parentForm)
        {
            Trace.LogEnter(nameof(SpeechLiveServiceVM), nameof(SpeechLiveServiceVM));
            // The parent form is the owner of both the query's progress display and the editor
            // dialog.
            _parentForm = parentForm;
            // The command calls Connect without reading HasError, so the URL's validity is not
            // checked at this point.
            ConnectCommand = new RelayCommand(Connect);
        }

        private void Connect()
        {
            Trace.LogEnter(nameof(SpeechLiveServiceVM), nameof(Connect));
            // A login type of 0 means the Windows user is used. Any other value means the stored
            // username and password are used.
            bool connectAsWindowsUser = ConfigurationManager.Instance.SelectedLoginType == 0;
            var username = ConfigurationManager.Instance.SelectedUsername;
            var password = ConfigurationManager.Instance.Password;

            var serviceConnector = new SpeechLiveServiceConnector(_serviceUrl, connectAsWindowsUser, username, password);
            // A null result ends the command without opening the editor.
            var service = serviceConnector.QuerySpeechLiveServicesWithProgress(_parentForm);
            if (service == null)
                return;

            // The editor gets the same URL and credentials that the successful query used, so it
            // talks to the same service as the same user.
            var essEditorSettings = new ESSConfigurationEditorSettings()
            {
                SEERootPath = ConfigurationManager.Instance.SEERootDirPath,
                ServiceURL = _serviceUrl,
                ServiceFriendlyName = _serviceName,
                IsStartedFromEnterpriseManager = true,
                AuthenticationUserNameWithDomain = username,
                AuthenticationPassword = password,
                UseWindowsUserForAuthentication = connectAsWindowsUser
            };

            //Open ESSConfig
            var essConfigurationEditor = new ESSConfigurationEditorMain(service, essEditorSettings);
            // ShowDialog is modal, so Connect does not return until the editor is closed.
            essConfigurationEditor.ShowDialog(_parentForm);
        }

        private void CheckServiceUrlValidity()
        {
            Trace.LogEnter(nameof(SpeechLiveServiceVM), nameof(CheckServiceUrlValidity));
            ServiceUrlValidationResult result = DirectoryHelper.ValidateServiceUrl(_serviceUrl);

            // Each failing result sets HasError and picks a matching message. Valid clears both.
            // Any other enum value leaves the previous error state unchanged.
            switch(result)
            {
                case ServiceUrlValidationResult.Empty:
                    HasError = true;
                    ErrorText = EMStrings.TextErrorSpeechLiveServiceUrlEmpty;
                    break;
                case ServiceUrlValidationResult.WrongProtocol:
                    HasError = true;
                    ErrorText = EMStrings.TextErrorSpeechLiveServiceUrlWrongProtocol;
                    break;
                case ServiceUrlValidationResult.MissingDomain:
                    HasError = true;
                    ErrorText = EMStrings.TextErrorSpeechLiveServiceUrlMissingDomain;
                    break;
                case ServiceUrlValidationResult.HasWhitespaces:
                    HasError = true;
                    ErrorText = EMStrings.TextErrorSpeechLiveServiceUrlHasWhitespaces;
                    break;
                case ServiceUrlValidationResult.Valid:
                    HasError = false;
                    ErrorText = null;
                    break;
                default:
                    break;
            }
        }

        public string ServiceName
        {
            get { return _serviceName; }
            set
            {
                // Assigning an equal string raises no notification.
                if (_serviceName != value)
                {
                    _serviceName = value;
                    RaisePropertyChanged(_ServiceNameChangedArgs);
                }
            }
        }

        public string ServiceUrl
        {
            get { return _serviceUrl; }
            set
            {
                if (_serviceUrl != value)
                {
                    _serviceUrl = value;
                    RaisePropertyChanged(_ServiceUrlChangedArgs);
                    // Validation runs only when the URL actually changes, and after its own change
                    // notification. HasError and ErrorText then raise their own events if they
                    // change.
                    CheckServiceUrlValidity();
                }
            }
        }

        public bool HasError
        {
            get { return _hasError; }
            set
            {
                if (_hasError != value)
                {
                    _hasError = value;
                    // HasNoError has no setter and is computed from _hasError, so its change has
                    // to be raised here together with HasError.
                    RaisePropertyChanged(_HasErrorChangedArgs);
                    RaisePropertyChanged(_HasNoErrorChangedArgs);
                }
            }
        }

        public bool HasNoError
        {
            get { return !_hasError; }
        }

        public string ErrorText
        {
            get { return _errorText; }
            set
            {
                if (_errorText != value)
                {
                    _errorText = value;
                    RaisePropertyChanged(_ErrorTextChangedArgs);
                }
            }
        }

        /// <summary>
        /// Set only in the constructor.
        /// </summary>
        public RelayCommand ConnectCommand { get; private set; }

        #region Fields

        private string _serviceName;
        private string _serviceUrl;
        private bool _hasError;
        private string _errorText;
        private readonly FrmBase _parentForm;

        #endregion

        /// <summary>
        /// These event args are built once per type from the property expressions and then reused
        /// on every notification, so no new args object is made for each change.
        /// </summary>
        private static readonly PropertyChangedEventArgs _ServiceNameChangedArgs = CreateArgs<SpeechLiveServiceVM>(o => o.ServiceName);
        private static readonly PropertyChangedEventArgs _ServiceUrlChangedArgs = CreateArgs<SpeechLiveServiceVM>(o => o.ServiceUrl);
        private static readonly PropertyChangedEventArgs _HasErrorChangedArgs = CreateArgs<SpeechLiveServiceVM>(o => o.HasError);
        private static readonly PropertyChangedEventArgs _HasNoErrorChangedArgs = CreateArgs<SpeechLiveServiceVM>(o => o.HasNoError);
        private static readonly PropertyChangedEventArgs _ErrorTextChangedArgs = CreateArgs<SpeechLiveServiceVM>(o => o.ErrorText);
    }
}
