/*
 * Drives the management window: it watches for a SpeechAir device through the SDK control, loads
 * the device's OS settings and, when a recorder is installed, its recorder settings into an editor
 * configuration, and writes edits back to the device or to configuration files. Device events are
 * queued onto the dispatcher captured at construction, so the handlers change state on that thread
 * only. A non-null _CurrentDevice enables every command except help and about; the connect handler
 * sets it, builds or reuses the editor configuration and snapshots its values, and the disconnect
 * handler clears it. Each of the three Show...Page methods turns one panel on and the other two
 * off.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Win32;
using NLog;
using GALNENIA.Common.UI;
using GALNENIA.ConfigurationEditor;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.ConfigurationEditor.SpeechAir;
using GALNENIA.SpeechAir.Common;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Management.Properties;
using GALNENIA.SpeechAir.SDK;

namespace GALNENIA.SpeechAir.Management {
    class MainViewModel : NotifyPropertyChangedObjectBase
    {
        #region Fields

        static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        #endregion

        #region own Members


        public MainViewModel() {

            SDKLog.Enter( logger, System.Reflection.MethodInfo.GetCurrentMethod().Name );

            // The can-execute predicates read IsDeviceConnected; the connect and disconnect
            // handlers call CommandManager.InvalidateRequerySuggested so they are evaluated again
            // when that value changes.
            LoadDefaultConfigurationCommand = new RelayCommand( () => { LoadDefaultConfiguration(); }, () => IsDeviceConnected );
            OpenConfigurationCommand = new RelayCommand( () => { OpenConfiguration(); }, () => IsDeviceConnected );
            // With a remembered path this overwrites that file without asking; while the path is
            // still null, SaveConfiguration falls back to the Save As dialog.
            SaveConfigurationCommand = new RelayCommand( () => { SaveConfiguration( _CurrentConfigurationFilePath ); }, () => IsDeviceConnected );
            SaveConfigurationAsCommand = new RelayCommand( () => { SaveConfigurationAs(); }, () => IsDeviceConnected );
            SendCurrentConfigurationToSpeechAirCommand = new RelayCommand( () => { SendCurrentConfigurationToSpeechAir(); }, () => IsDeviceConnected );
            GetCurrentSpeechAirConfigurationCommand = new RelayCommand(() => { GetCurrentSpeechAirConfiguration(); }, () => IsDeviceConnected);
            ShowSpeechAirInfoCommand = new RelayCommand(() => { ShowSpeechAirInfo(); }, () => IsDeviceConnected);
            ShowHelpCommand = new RelayCommand(() => { ShowHelp(); });
            ShowAboutCommand = new RelayCommand(() => { ShowAbout(); });

            WindowEnabled = true;

            // Registered before any editor configuration exists, which only happens once a device
            // connects.
            Res.AddStringSource( GALNENIA.ConfigurationEditor.SpeechAir.Properties.Resources.ResourceManager.GetString );

            // Device events are queued with BeginInvoke, so no connect handler can run before this
            // constructor returns; the introduction page set next stays visible until a device is
            // handled.
            InitDevice();

            ShowIntroductionPage();

        } // MainViewModel


        public EditorConfigurationBase EditorConfiguration {
            get { return _storageof_EditorConfiguration; }
            set { SetValue(ref _storageof_EditorConfiguration, value, nameof(EditorConfiguration)); }
        }

        EditorConfigurationBase _storageof_EditorConfiguration;

        public RelayCommand LoadDefaultConfigurationCommand { get; private set; }
        public RelayCommand OpenConfigurationCommand { get; private set; }
        public RelayCommand SaveConfigurationCommand { get; private set; }
        public RelayCommand SaveConfigurationAsCommand { get; private set; }
        public RelayCommand SendCurrentConfigurationToSpeechAirCommand { get; private set; }
        public RelayCommand GetCurrentSpeechAirConfigurationCommand { get; private set; }
        public RelayCommand ShowSpeechAirInfoCommand { get; private set; }

        void ShowSpeechAirInfo() {
            SDKLog.Enter( logger, System.Reflection.MethodInfo.GetCurrentMethod().Name );
            // Reachable only through a command that requires a connected device, so _CurrentDevice
            // is non-null here.
            DeviceInfoViewModel viewModel = new DeviceInfoViewModel(_CurrentDevice.LFHNumber)
            {
                SerialNumer=_CurrentDevice.SerialNumber,
                FirmwareVersion = _CurrentDevice.SpeechAirOSConfiguration.Firmware.Version,
            };
            var win = new DeviceInfoWindow();
            win.DataContext = viewModel;
            win.ShowDialog(Application.Current.MainWindow);
        }

        public RelayCommand ShowHelpCommand { get; private set; }

        void ShowHelp()
        {
            SDKLog.Enter(logger, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string startPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            // Example: with UI culture de-DE this is <exe
            // folder>\de\GALNENIA.SpeechAir.Management.chm.
            string helpFilename = Path.Combine(startPath, Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName, "GALNENIA.SpeechAir.Management.chm");
            System.Windows.Forms.Help.ShowHelp(null, helpFilename);
        }

        public RelayCommand ShowAboutCommand { get; private set; }

        void ShowAbout()
        {
            SDKLog.Enter(logger, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            AboutWindow.ShowAboutWindow();
        }

        /// <summary>
        /// Example: UI culture fr-FR gives "Resources\introduction_fr.png".
        /// </summary>
        public string IntroductionImagePath { get => "Resources\\introduction_" + Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName + ".png"; }

        void ShowEditorPage() {
            SDKLog.Enter( logger, System.Reflection.MethodInfo.GetCurrentMethod().Name );
            IsEditorPanelVisible = true;
            IsIntroductionPanelVisibile = false;
            IsMessagePanelVisible = false;
        }


        void ShowIntroductionPage() {
            SDKLog.Enter( logger, System.Reflection.MethodInfo.GetCurrentMethod().Name );
            IsEditorPanelVisible = false;
            IsIntroductionPanelVisibile = true;
            IsMessagePanelVisible = false;
        }


        void ShowMessagePage( string text ) {

            SDKLog.Enter( logger, System.Reflection.MethodInfo.GetCurrentMethod().Name, text );

            IsEditorPanelVisible = false;
            IsIntroductionPanelVisibile = false;

            IsMessagePanelVisible = true;
            MessagePanelText = text;

        } // ShowMessagePage

        public bool IsEditorPanelVisible {
            get { return _storageof_IsEditorPanelVisible; }
            set { SetValue(ref _storageof_IsEditorPanelVisible, value, nameof(IsEditorPanelVisible)); }
        }

        bool _storageof_IsEditorPanelVisible;

        public bool IsIntroductionPanelVisibile {
            get { return _storageof_IsIntroductionPanelVisibile; }
            set { SetValue(ref _storageof_IsIntroductionPanelVisibile, value, nameof(IsIntroductionPanelVisibile)); }
        }

        bool _storageof_IsIntroductionPanelVisibile;

        public bool IsMessagePanelVisible {
            get { return _storageof_IsMessagePanelVisible; }
            set { SetValue(ref _storageof_IsMessagePanelVisible, value, nameof(IsMessagePanelVisible)); }
        }

        bool _storageof_IsMessagePanelVisible;


        public string MessagePanelText {
            get { return _storageof_MessagePanelText; }
            set { SetValue(ref _storageof_MessagePanelText, value, nameof(MessagePanelText)); }
        }

        string _storageof_MessagePanelText;


        /// <summary>
        /// Shared gate for saving to a file and sending to the device: true when the editor reports
        /// valid values, otherwise an error box is shown and false makes the caller stop before
        /// writing anything.
        /// </summary>
        bool CheckEditorConfiguration() {

            SDKLog.Enter( logger, System.Reflection.MethodInfo.GetCurrentMethod().Name );

            if( EditorConfiguration.IsValid )
                return true;

            Helpers.ShowMessageBox( Properties.Resources.EditorValidationError, MessageBoxImage.Error, MessageBoxButton.OK, MessageBoxResult.OK );
            return false;

        } // CheckEditorConfiguration


        void LoadDefaultConfiguration() {

            SDKLog.Enter( logger, System.Reflection.MethodInfo.GetCurrentMethod().Name );

            if( ConfirmDiscardEditorChanges() == false ) {

                logger.Debug( "canceled by user" );
                return;

            } // do not continue

            // The cursor resets itself once the dispatcher goes idle, so no matching reset call is
            // needed here or in the other callers.
            WaitCursor.ShowUntilIdle();

            
            // Both branches build the repository with loadDefaults, so its loader returns SDK
            // default values instead of the device's current ones; without a recorder PDRSettings
            // is null and only OS settings are covered.
            if (_CurrentDevice.IsZentevikDictationRecorderInstalled) {

                var repository = new SpeechAirManagementConfigurationRepository(_CurrentDevice.SpeechAirOSConfiguration, _CurrentDevice.ZentevikDictationRecorderConfiguration, loadDefaults: true);

                EditorConfiguration.LoadFrom( repository, asTemplateUpdate: false );

            } // if

            else {

                var repository = new SpeechAirManagementConfigurationRepository(_CurrentDevice.SpeechAirOSConfiguration, PDRSettings: null, loadDefaults: true);

                // load only the SpeechAir OS configuration, if no Physical Dictation Recorder is installed
                EditorConfiguration.LoadFrom( repository, asTemplateUpdate: false );

            } // else

        } // LoadDefaultConfiguration

        void GetCurrentSpeechAirConfiguration()
        {
            SDKLog.Enter(logger, System.Reflection.MethodInfo.GetCurrentMethod().Name);

            if (ConfirmDiscardEditorChanges() == false)
            {

                logger.Debug("canceled by user");
                return;

            } // do not continue

            WaitCursor.ShowUntilIdle();
            // Rewinds the connect-time snapshot: reading starts at the stream's current position,
            // which is at its end after the snapshot was written or after an earlier reload.
            _OriginalValueBuffer.Seek(0, SeekOrigin.Begin);
            XDocumentRepository repository = new XDocumentRepository(_OriginalValueBuffer, XDocumentRepository.RepositoryType.DeviceConfigurationBuffer);

            EditorConfiguration.LoadFrom(repository, asTemplateUpdate: false);

        }

        void SendCurrentConfigurationToSpeechAir()
        {

            SDKLog.Enter(logger, System.Reflection.MethodInfo.GetCurrentMethod().Name);

            // Validation runs first; the editor values are then copied into the device's
            // configuration objects, and only afterwards transferred to the device on a background
            // task.
            if (CheckEditorConfiguration() == false)
                return;

            WaitCursor.ShowUntilIdle();

            // write configuration
            if (_CurrentDevice.IsZentevikDictationRecorderInstalled)
            {

                var repository = new SpeechAirManagementConfigurationRepository(_CurrentDevice.SpeechAirOSConfiguration, _CurrentDevice.ZentevikDictationRecorderConfiguration);

                EditorConfiguration.SaveTo(repository);

            } // if

            else
            {

                var repository = new SpeechAirManagementConfigurationRepository(_CurrentDevice.SpeechAirOSConfiguration, PDRSettings: null);

                // save only the SpeechAir OS configuration, if no Physical Dictation Recorder is installed
                EditorConfiguration.SaveTo(repository);

            } // else

            WindowBase updateProgessWindow = null;

            // A non-empty firmware path means a firmware file was chosen in the editor; only then
            // is the main window disabled and the progress window shown, while a settings-only
            // write leaves the window enabled.
            if (string.IsNullOrEmpty(((Firmware)_CurrentDevice.SpeechAirOSConfiguration.Firmware).Path) == false)
            {

                WindowEnabled = false;

                updateProgessWindow = new UpdateProgressWindow() { Owner = Application.Current.MainWindow };
                updateProgessWindow.Show();

            } // if

            // The write runs off the UI thread; the continuation is scheduled on the
            // synchronization context current here, so it can hide the window, re-enable the main
            // window and show message boxes. It runs whether the write succeeded or threw.
            Task.Factory.StartNew(() => { _CurrentDevice.WriteConfigurationToDevice(); }).ContinueWith((prevTask) => {

                updateProgessWindow?.Hide();
                WindowEnabled = true;

                // prevTask.Exception is the AggregateException that wraps whatever the write
                // threw.
                if (prevTask.IsFaulted)     // exception occured while saving the changes
                    App.ShowException(prevTask.Exception);

                // success notification
                else
                    Helpers.ShowMessageBox(Properties.Resources.DeviceSuccessfullyUpdated, MessageBoxImage.Information, MessageBoxButton.OK, MessageBoxResult.OK);

            }, TaskScheduler.FromCurrentSynchronizationContext());

        } // SendCurrentConfigurationToSpeechAir

        public bool WindowEnabled {
            get { return _storageof_WindowEnabled; }
            set { SetValue(ref _storageof_WindowEnabled, value, nameof(WindowEnabled)); }
        }

        bool _storageof_WindowEnabled;


        void InitDevice() {

            SDKLog.Enter( logger, System.Reflection.MethodInfo.GetCurrentMethod().Name );

            // Captured on the thread that constructs the view model, so SDK events raised on any
            // thread are queued back to it and the handlers run one at a time alongside the UI
            // code.
            var dispatcher = Dispatcher.CurrentDispatcher;

            _Control = new SpeechAirControl();

            _Control.DeviceConnected += (device) => { dispatcher.BeginInvoke( new Action<ISpeechAirDevice>(SpeechAir_DeviceConnected), device ); };
            _Control.DeviceDisconnected += () => { dispatcher.BeginInvoke( new Action( SpeechAir_DeviceDisconnected ) ); };

            // The handlers are attached before Initialize so that any connect event raised during
            // initialization reaches them.
            _Control.Initialize( SpeechAirControlMode.MasterLockDisabled );

        } // InitDevice


        SpeechAirControl        _Control = null;
        ISpeechAirDevice        _CurrentDevice = null;
        MemoryStream            _OriginalValueBuffer = null;   // contains the values of _CurrentDevice at the time of plugin
        string                  _CurrentConfigurationFilePath = null;   // the path of the currently loaded configuration file (if it was saved before)


        void SpeechAir_DeviceConnected( ISpeechAirDevice device ) {

            SDKLog.Enter( logger, System.Reflection.MethodInfo.GetCurrentMethod().Name );

            // do not interrupt the firmware update
            if( device.IsConfigurationAccessible == false ) {

                // Returning before _CurrentDevice is assigned keeps every device command disabled
                // while the message page is shown.
                ShowMessagePage( Properties.Resources.MessagePanel_PendingChanges );
                return;

            } // device not accessible


            // read configuration
            if( ((SpeechAirOSConfiguration)device.SpeechAirOSConfiguration).AnySettingLocked || ( ( device.IsZentevikDictationRecorderInstalled == true ) &&
                ((ZentevikDictationRecorderConfiguration)device.ZentevikDictationRecorderConfiguration).AnySettingLocked ) ) {

                // Any locked OS setting, or any locked recorder setting when a recorder is
                // installed, blocks editing the same way; the short-circuit && keeps the recorder
                // configuration from being cast or read when none is installed.
                ShowMessagePage( Properties.Resources.MessagePanel_LockedSettings );
                return;
            
            } // if

            WaitCursor.ShowUntilIdle();

            _CurrentDevice = device;

            Type  editorConfigurationType = (device.IsZentevikDictationRecorderInstalled == true ) ? typeof(EditorConfigurationWithPDR) : typeof(EditorConfigurationWithoutPDR);   // load only the SpeechAir OS configuration, if no Physical Dictation Recorder is installed

            // The editor object is reused only while its type matches the device kind. Example:
            // reconnecting a device with a recorder keeps the EditorConfigurationWithPDR instance,
            // while a device without one replaces it with a new EditorConfigurationWithoutPDR.
            if( ( EditorConfiguration == null ) || ( EditorConfiguration.GetType() != editorConfigurationType ) )
                EditorConfiguration = (EditorConfigurationBase)Activator.CreateInstance(editorConfigurationType);

            var repository = new SpeechAirManagementConfigurationRepository(device.SpeechAirOSConfiguration, 
                device.IsZentevikDictationRecorderInstalled ? device.ZentevikDictationRecorderConfiguration : null);

            // No loadDefaults here, so the editor receives the device's current values.
            EditorConfiguration.LoadFrom( repository, asTemplateUpdate: false ); 
            
            // dispose to release the memory
            if (_OriginalValueBuffer != null)
            {
                // The previous snapshot is disposed before a new one is made, so at most one
                // buffer exists at a time.
                _OriginalValueBuffer.Dispose();
                _OriginalValueBuffer = null;
            }

            _OriginalValueBuffer = new MemoryStream();

            // The snapshot is taken from the editor after loading, so it holds the editor's values
            // for the device; it is refreshed only here, on connect, and
            // GetCurrentSpeechAirConfiguration reloads from it.
            XDocumentRepository buf = new XDocumentRepository(XDocumentRepository.RepositoryType.DeviceConfigurationBuffer);

            EditorConfiguration.SaveTo(buf);
            buf.WriteXmlTo(_OriginalValueBuffer);

            ShowEditorPage();

            // IsDeviceConnected has just become true, so the command predicates are run again to
            // enable the buttons.
            CommandManager.InvalidateRequerySuggested();

        } // SpeechAir_DeviceConnected


        void SpeechAir_DeviceDisconnected()
        {

            SDKLog.Enter( logger, System.Reflection.MethodInfo.GetCurrentMethod().Name );

            ShowIntroductionPage();

            // EditorConfiguration and _OriginalValueBuffer are kept; the next connect reuses or
            // replaces the editor object and replaces the snapshot.
            _CurrentDevice = null;                          // forget SpeechAir
            _CurrentConfigurationFilePath = null;           // forget file path

            WaitCursor.ShowUntilIdle();

            CommandManager.InvalidateRequerySuggested();    // reevaluate commands

        } // SpeechAir_DeviceDisconnected


        bool IsDeviceConnected => ( _CurrentDevice != null );


        /// <summary>
        /// Returns true without asking when the editor has no unsaved changes; otherwise shows a
        /// Yes/No box with No as the default, and only Yes lets the caller go on.
        /// </summary>
        bool ConfirmDiscardEditorChanges() {

            SDKLog.Enter( logger, System.Reflection.MethodInfo.GetCurrentMethod().Name );

            if( EditorConfiguration.HasChanges == false )
                return true;

            return ( Helpers.ShowMessageBox( Properties.Resources.DiscardEditorChangesConfirmation, MessageBoxImage.Question, MessageBoxButton.YesNo, MessageBoxResult.No ) == MessageBoxResult.Yes ) ? true : false;

        } // ConfirmDiscardEditorChanges


        void OpenConfiguration() {

            SDKLog.Enter( logger, System.Reflection.MethodInfo.GetCurrentMethod().Name );

            if( ConfirmDiscardEditorChanges() == false ) {

                logger.Debug( "canceled by user" );

                return;

            } // do not continue

            string      path;

            OpenFileDialog   fileDialog = new OpenFileDialog
            {

                Filter = Properties.Resources.ConfigurationFileDialog_Filter,
                DefaultExt = Properties.Resources.ConfigurationFileDialog_DefaultExtension,
            };

            // Cancelling the dialog leaves the editor and the remembered path unchanged.
            if( fileDialog.ShowDialog( Application.Current.MainWindow ) == true ) path = fileDialog.FileName;
            else return;

            WaitCursor.ShowUntilIdle();

            // The recorder flag is passed so the file is read in the form matching this device
            // kind, the same flag SaveConfiguration passes when writing.
            XDocumentRepository     repository = ConfigurationFile.Load( path, _CurrentDevice.IsZentevikDictationRecorderInstalled );

            EditorConfiguration.LoadFrom( repository, asTemplateUpdate: false );

            // Remembered so the plain Save command later writes back to this file without a
            // dialog.
            _CurrentConfigurationFilePath = path;

        } // OpenConfiguration


        /// <summary>
        /// A null path, from Save As or from Save before any file was opened or saved, asks for a
        /// target; validation runs before the dialog, so invalid values fail without prompting.
        /// </summary>
        void SaveConfiguration( string path = null ) {

            SDKLog.Enter( logger, System.Reflection.MethodInfo.GetCurrentMethod().Name, path );

            if( CheckEditorConfiguration() == false )
                return;

            if( path == null ) {

                SaveFileDialog   fileDialog = new SaveFileDialog
                {
                    Filter = Properties.Resources.ConfigurationFileDialog_Filter,
                    DefaultExt = Properties.Resources.ConfigurationFileDialog_DefaultExtension,
                };

                if( fileDialog.ShowDialog( Application.Current.MainWindow ) == true )
                    path = fileDialog.FileName;

                else
                    return;

            } // if

            WaitCursor.ShowUntilIdle();

            XDocumentRepository     repository = new XDocumentRepository( XDocumentRepository.RepositoryType.ConfigurationFile );

            EditorConfiguration.SaveTo( repository );

            // The file is written with the same recorder flag that OpenConfiguration uses when
            // reading.
            ConfigurationFile.Save( path, repository, _CurrentDevice.IsZentevikDictationRecorderInstalled );

            // After a successful write the path becomes the target of later plain Save commands.
            _CurrentConfigurationFilePath = path;

        } // SaveConfiguration


        /// <summary>
        /// Always passes null so the dialog is shown even when a file path is already remembered.
        /// </summary>
        void SaveConfigurationAs() {

            SDKLog.Enter( logger, System.Reflection.MethodInfo.GetCurrentMethod().Name );

            SaveConfiguration( path: null );

        } // SaveConfigurationAs

        #endregion

    } // MainViewModel

} // GALNENIA.SpeechAir.Management
