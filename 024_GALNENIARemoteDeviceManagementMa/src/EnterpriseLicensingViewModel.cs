/*
 * Edits the license server address and port. It loads the current settings from the management web
 * service, or takes a response the caller already has, lets the user change them, validates them
 * through IDataErrorInfo and sends them back. Load and save follow one pattern: EditorEnabled goes
 * false and the overlay and wait cursor show. A finally block then restores them and re-raises the
 * two field properties so validation runs again. While EditorEnabled is false the indexer reports
 * no errors and the close command cannot execute. A save that returns no server error message sets
 * DialogResult to true.
 */
using System;
using System.Windows;
using System.Threading.Tasks;
using System.Windows.Input;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.Common.UI;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// MVVM ViewModel for editing enterprisse licensing
    /// </summary>
    public class EnterpriseLicensingViewModel : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase, System.ComponentModel.IDataErrorInfo
    {
        /// <summary>
        /// Used when the server reports no port and by DefaultPortCommand.
        /// </summary>
        private const string DefaultServerPortValue = "13667";

        public EnterpriseLicensingViewModel(GetLicenseServerResponse serverResponse = null)
        {
            Trace.LogEnter(nameof(EnterpriseLicensingViewModel), nameof(EnterpriseLicensingViewModel));

            EditorEnabled = true;

            ErrorPanelVisibility = Visibility.Collapsed;

            BackgroundOperationOverlayVisibility = Visibility.Hidden;

            // Without a response the load starts without being awaited. It disables the editor and
            // shows the overlay before its first await, so the constructor returns with the editor
            // already locked.
            if (serverResponse == null)
            {
                LoadFromServerAsync();  // This operation goes on background
            }
            else
            {
                FillUIFromResponse(serverResponse);
            }

        }

        private bool? _storageof_DialogResult = null;        
        public bool? DialogResult
        {
            get { return _storageof_DialogResult; }
            set
            {
                SetValue(ref _storageof_DialogResult, value, nameof(DialogResult));
            }
        }

        private ICommand _storageof_CanCloseWindowCommand;

        /// <summary>
        /// The action is empty; only CanExecute matters. It is false while a load or save runs,
        /// because both turn EditorEnabled off.
        /// </summary>
        public ICommand CanCloseWindowCommand => _storageof_CanCloseWindowCommand ?? (_storageof_CanCloseWindowCommand = new RelayCommand(() =>
        {
        }, () => EditorEnabled));

        private bool _storageof_EditorEnabled;
        /// <summary>
        /// If this editor is enabled.
        /// </summary>
        public bool EditorEnabled
        {
            get { return _storageof_EditorEnabled; }
            set
            {
                SetValue(ref _storageof_EditorEnabled, value, nameof(EditorEnabled));
            }
        }

        private Visibility _storageof_BackgroundOperationOverlayVisibility;
        /// <summary>
        /// If overlay for operation in the background is visible
        /// </summary>
        public Visibility BackgroundOperationOverlayVisibility
        {
            get { return _storageof_BackgroundOperationOverlayVisibility; }
            set
            {
                SetValue(ref _storageof_BackgroundOperationOverlayVisibility, value, nameof(BackgroundOperationOverlayVisibility));
            }
        }

        private string _storageof_LicensingModeText;
        public string LicensingModeText
        {
            get { return _storageof_LicensingModeText; }
            set
            {
                SetValue(ref _storageof_LicensingModeText, value, nameof(LicensingModeText));
            }
        }

        public LicensingMode CurrentMode
        {
            get;
            private set;
        }

        private void SetMode(LicensingMode mode)
        {
            CurrentMode = mode;

            // The resource key is the fixed prefix plus the enum member's name, so each
            // LicensingMode member needs a matching resource entry for its text to appear.
            LicensingModeText = Res.ResourceManager.GetString("ManagementConsole_EnterpriseLicensingWindow_" + mode.ToString());
        }

        private string _storageof_ServerAddress;
        public string ServerAddress
        {
            get { return _storageof_ServerAddress; }
            set
            {
                SetValue(ref _storageof_ServerAddress, value, nameof(ServerAddress));
            }
        }

        private string _storageof_ServerPortText;
        public string ServerPortText
        {
            get { return _storageof_ServerPortText; }
            set
            {
                SetValue(ref _storageof_ServerPortText, value, nameof(ServerPortText));
            }
        }

        private ICommand _storageof_DefaultPortCommand;
        public ICommand DefaultPortCommand => _storageof_DefaultPortCommand ?? (_storageof_DefaultPortCommand = new RelayCommand(SetPortToDefault));

        private void SetPortToDefault()
        {
            // Resets only the text; the new value is validated through the indexer like any typed
            // value.
            ServerPortText = DefaultServerPortValue;
        }

        private Visibility _storageof_ErrorPanelVisibility;

        public Visibility ErrorPanelVisibility
        {
            get { return _storageof_ErrorPanelVisibility; }
            set
            {
                SetValue(ref _storageof_ErrorPanelVisibility, value, nameof(ErrorPanelVisibility));
            }
        }

        private string _storageof_ErrorText;
        public string ErrorText
        {
            get { return _storageof_ErrorText; }
            set
            {
                SetValue(ref _storageof_ErrorText, value, nameof(ErrorText));
            }
        }

        private ICommand _storageof_SaveButtonCommand;
        public ICommand SaveButtonCommand => _storageof_SaveButtonCommand ?? (_storageof_SaveButtonCommand = new RelayCommand(SaveButton));

        private void SaveButton()
        {
            Trace.LogEnter(nameof(EnterpriseLicensingViewModel), nameof(SaveButton));

            // Reads the same per-field checks the bindings use. The first message found, address
            // before port, is shown and nothing is sent.
            var error = ((System.ComponentModel.IDataErrorInfo)this).Error;

            if (!string.IsNullOrEmpty(error))
            {
                System.Windows.MessageBox.Show(Application.Current.MainWindow, error, Res.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Not awaited; SaveToServerAsync handles its own errors and UI state, so the button
            // handler returns at once.
            SaveToServerAsync();
        }

        private async Task LoadFromServerAsync()
        {
            Trace.LogEnter(nameof(EnterpriseLicensingViewModel), nameof(LoadFromServerAsync));

            // These three settings are undone in finally on every path, including the error
            // return.
            EditorEnabled = false;
            BackgroundOperationOverlayVisibility = Visibility.Visible;
            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                // Errors from the call or from filling the fields go to the error panel instead of
                // propagating.
                var response = await WebServiceClient.CallAsync<GetLicenseServerResponse>("api/ManagementConsole/GetLicenseServer", true);

                FillUIFromResponse(response);
            }
            catch (Exception ex)
            {
                Trace.LogException(ex);

                ErrorPanelVisibility = Visibility.Visible;
                ErrorText = Helpers.GetErrorText(ex);

                return;
            }
            finally
            {
                Mouse.OverrideCursor = null;
                BackgroundOperationOverlayVisibility = Visibility.Hidden;
                EditorEnabled = true;
                // The indexer returned null while EditorEnabled was false; raising these again
                // makes the bindings ask for errors now that it is true.
                RaisePropertyChangedEvent(nameof(ServerAddress));
                RaisePropertyChangedEvent(nameof(ServerPortText));
            }
        }

        private void FillUIFromResponse(GetLicenseServerResponse response)
        {
            Trace.LogEnter(nameof(EnterpriseLicensingViewModel), nameof(FillUIFromResponse));

            SetMode(response.CurrentMode);

            ServerAddress = response.ServerAddress;
            // Example: a null ServerPort shows "13667", while a port of 8080 shows "8080".
            ServerPortText = response.ServerPort.HasValue ? response.ServerPort.ToString() : DefaultServerPortValue;

            // The panel is shown only when the server sent a non-empty error text.
            ErrorPanelVisibility = string.IsNullOrEmpty(response.ErrorMessage) ? Visibility.Collapsed : Visibility.Visible;
            ErrorText = response.ErrorMessage;
        }

        private async Task SaveToServerAsync()
        {
            Trace.LogEnter(nameof(EnterpriseLicensingViewModel), nameof(SaveToServerAsync));

            EditorEnabled = false;
            BackgroundOperationOverlayVisibility = Visibility.Visible;
            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                // ushort.Parse relies on SaveButton having checked ServerPortText with TryParse
                // first; if it still throws, the catch shows the error.
                var request = new ChangeLicenseServerRequest()
                {
                    ServerAddress = ServerAddress,
                    ServerPort = ushort.Parse(ServerPortText)
                };

                // Allows up to five minutes for the server to apply the change.
                var result = await WebServiceClient.CallAsync<ChangeLicenseServerRequest, ChangeLicenseServerReponse>("api/ManagementConsole/ChangeLicenseServer", request, true, TimeSpan.FromMinutes(5));

                // The mode is updated even when the server also returns an error message, so the
                // shown mode matches what the server reports.
                SetMode(result.NewMode);

                bool hasError = !string.IsNullOrEmpty(result.ErrorMessage);

                ErrorPanelVisibility = (hasError) ? Visibility.Visible : Visibility.Collapsed;
                ErrorText = result.ErrorMessage;

                // The dialog result is set only on a clean save; with an error message the dialog
                // stays open with the panel showing.
                if (!hasError)
                {
                    EditorEnabled = true;
                    DialogResult = true;
                }
            }
            catch (Exception ex)
            {
                Trace.LogException(ex);

                ErrorPanelVisibility = Visibility.Visible;
                ErrorText = Helpers.GetErrorText(ex);

                return;
            }
            finally
            {
                Mouse.OverrideCursor = null;
                BackgroundOperationOverlayVisibility = Visibility.Hidden;
                // Also re-enables the editor after a server error or exception, so the user can
                // edit and try again.
                EditorEnabled = true;
                RaisePropertyChangedEvent(nameof(ServerAddress));
                RaisePropertyChangedEvent(nameof(ServerPortText));
            }
        }


        #region IDataErrorInfo implementation

        string System.ComponentModel.IDataErrorInfo.Error
        {
            get
            {
                string result = null;

                // Fields are checked in a fixed order and only the first error is returned; null
                // means both pass.
                result = ((System.ComponentModel.IDataErrorInfo)this)["ServerAddress"];
                if (result != null)
                {
                    return result;
                }

                result = ((System.ComponentModel.IDataErrorInfo)this)["ServerPortText"];
                if (result != null)
                {
                    return result;
                }

                return null;
            }
        }

        string System.ComponentModel.IDataErrorInfo.this[string columnName]
        {
            get
            {
                // Errors are suppressed while a load or save runs, so fields being filled show no
                // warnings. The finally blocks re-raise the field properties afterwards, which
                // brings the checks back.
                if (!EditorEnabled)
                {
                    return null;
                }

                switch (columnName)
                {
                    case nameof(ServerAddress):
                        // Only a null or empty address is rejected; its format is not checked.
                        if (string.IsNullOrEmpty(ServerAddress))
                        {
                            return Res.ManagementConsole_EnterpriseLicensingWindow_ServerAddressEmptyError;
                        }
                        break;
                    case nameof(ServerPortText):
                        // Example: "65535" passes, while "65536", "-1", "abc" and an empty string
                        // fail, since the value must fit an unsigned 16-bit number.
                        if (!ushort.TryParse(ServerPortText, out var _))
                        {
                            return Res.ManagementConsole_EnterpriseLicensingWindow_ServerPortParseError;
                        }
                        break;
                }

                // Unknown column names and valid values both yield null.
                return null;
            }
        }

        #endregion

    }
}
