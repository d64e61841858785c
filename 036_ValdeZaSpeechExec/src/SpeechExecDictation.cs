using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using ValdeZa.SpeechExec.AudioManager;
using ValdeZa.SpeechExec.AudioManager.Interfaces;
using static ValdeZa.SpeechExec.AudioManager.SpcApiWrapper;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.EventLogHelpers;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Common.Logger;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.SupportedAudioFormats;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.Dictation.Enums;
using ValdeZa.SpeechExec.Dictation.Exceptions;
using ValdeZa.SpeechExec.Dictation.Features;
using ValdeZa.SpeechExec.Dictation.Helper;
using ValdeZa.SpeechExec.Dictation.Licensing;
using ValdeZa.SpeechExec.Dictation.Resources;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Shared.General;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechMagic.SmXAudioLib;
using SpExec.Core.UI.Wpf.Localization.Engine;
using SpExec.Core.UI.Wpf.Windows;
using SpExec.Plain.Utils.File;
using SpExec.Recorder.Types.Audio;
using SpExec.Recorder.Types.UI;
using SpExec.Recorder.UI;
using SpExec.Recorder.UI.Wpf.Controls;
using SpExec.Recorder.UI.Wpf.Exceptions;
using SpExec.Recorder.UI.Wpf.Mvvm;
using SpExec.Recorder.UI.Wpf.Windows;
using ValdeZa.SpeechExec.Dictation.Preloader;
using ValdeZa.SpeechExec.Common.Services;

namespace ValdeZa.SpeechExec
{
    /// <summary>
    ///     Represents the SpeechExec dictation object
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F1EA2101-9C21-42d7-8D30-C61C964976A2")]
    [ComSourceInterfaces(typeof (_DDictationEvents))]
    public class SpeechExecDictation : ISpeechExecDictation
    {
        #region Members

        private const string CLASS_NAME = "SpeechExecDictation";

        private string m_sPwdForSpecInstrPlayback = "";

        private bool _isCancelVisible = true;

        private AudioManager.AudioManager _audioManager;
        private AudioManagerVM _audioManagerVM;
        private LayoutVM _layoutVM;
        private IErrorDisplayer _errorDisplayer;

        internal enAppMode _newAppMode;
        private ExecSpecialInstruction m_specialInstruction;
        private ExecAudioSettings m_audioSettings;
        private SmAudio _audioCtrl;
        private enError m_enLastError;
        private bool _prevSimplePlayer;
        private LicenseController m_licController;
        public static readonly int ONE_MINUTE_IN_MILLISECONDS;
        private bool m_bShowAppendModeOnToolbar;
        private bool m_recordNotificationSoundPlayed;

        private readonly WpfRenderingOptionsCoordinator _wpfRenderingCoordinator =
            ObjectFactory.GetInstance<WpfRenderingOptionsCoordinator>();

        #endregion

        #region Events

        /// <summary>
        ///     UI Events occurring while using the dictation dialog
        /// </summary>
        public event UIControlDelegate? UIControlEvent;

        public virtual event DeviceControlDelegate? DeviceControlEvent;

        /// <summary>
        ///     Generic error event
        /// </summary>
        public event ErrorDelegate? ErrorEvent;

        /// <summary>
        ///     When the Dictation window should be hidden
        /// </summary>
        public event HideDelegate? HideEvent;

        public event CloseDelegate? CloseEvent;

        /// <summary>
        ///     New length of the file (in milliseconds)
        /// </summary>
        public virtual event FileLengthDelegate? FileLengthEvent;

        /// <summary>
        ///     New playback position in the file (in milliseconds)
        /// </summary>
        public event FilePositionDelegate? FilePositionEvent;

        /// <summary>
        ///     New audio state
        /// </summary>
        public event StateDelegate? StateEvent;

        /// <summary>
        /// An average of the left and right levels of the audio signal.
        /// The average is weighted, and results in a single mono level.
        /// </summary>
        public event LevelDelegate? LevelEvent;

        /// <summary>
        /// The individual left and right levels of the audio signal.
        /// </summary>
        public event StereoLevelDelegate? StereoLevelEvent;

        /// <summary>
        /// Fired when windows is going to be shut down. Applications can set e.Cancel to cancel shutdown.
        /// </summary>
        public event CancelEventHandler? SystemShutdownInitiated;

        /// <summary>
        /// Fired when a valid barcode generated by an isynchro scanner has been scanned.
        /// </summary>
        public event BarcodeScanEventHandler? BarcodeScannedEvent;

        /// <summary>
        /// Only these four events have switchable default handling, and all of them start enabled.
        /// </summary>
        private Dictionary<UIControlEvent, bool> IsUIControlEventDefaultHandlingEnabled { get; set; } =
            new(4)
            {
                {SpExec.Recorder.Types.UI.UIControlEvent.FinishClicked, true},
                {SpExec.Recorder.Types.UI.UIControlEvent.SuspendClicked, true},
                {SpExec.Recorder.Types.UI.UIControlEvent.DeleteSelectionClicked, true},
                {SpExec.Recorder.Types.UI.UIControlEvent.ExitClicked, true}
            };

        #endregion

        #region Public properties


        public WndRecorder? RecorderWindow { get; private set; }


        /// <summary>
        ///     Handle to the dictation dialog (Win32 window)
        /// </summary>
        public System.Windows.Forms.IWin32Window? DictationDialogHandle
        {
            get
            {
                if (RecorderWindow is not null)
                {
                    // Each read wraps the current window handle in a new NativeWindow. The result
                    // is null before Initialize.
                    var wrapper = new System.Windows.Forms.NativeWindow();
                    wrapper.AssignHandle(RecorderWindow.Handle);
                    return wrapper;
                }

                return null;
            }
        }

        public bool ErrorMessages
        {
            // This reads as false, and assignments are ignored, until the view models exist.
            get => _audioManagerVM is not null && _audioManagerVM.IsDisplayingErrorMessages;
            set
            {
                if (_audioManagerVM is not null)
                {
                    _audioManagerVM.IsDisplayingErrorMessages = value;
                }
            }
        }

        /// <summary>
        ///     Recorder/player/ Property
        /// </summary>
        public enAppMode AppMode
        {
            get
            {
                if (_audioManager is not null)
                {
                    return _audioManager.IsRecorder ? enAppMode.Recorder : enAppMode.Player;
                }

                // Before Initialize this returns the requested mode. Afterwards, the setter only
                // changes the requested mode, which takes effect on the next Initialize.
                return _newAppMode;
            }
            set => _newAppMode = value;
        }

        /// <summary>
        ///     Get the previous error that occured in the dictation dialog/DLL
        /// </summary>
        public enError LastError => m_enLastError;

        internal bool IsDictate => SimplePlayer;

        public string? CustomHelpFileSpecification { get; set; }

        /// <summary>
        /// default is false
        /// </summary>
        public bool SequencedRecording
        {
            // This uses _layoutVM directly, so it needs Initialize to have created the view
            // models.
            get => _layoutVM.IsSequencedRecording;
            set => _layoutVM.IsSequencedRecording = value;
        }


        /// <summary>
        /// default is true
        /// </summary>
        public bool IsCancelVisible
        {
            get => _isCancelVisible;
            set
            {
                // The value is kept locally and also pushed to _layoutVM, which must already
                // exist.
                _isCancelVisible = value;
                _layoutVM.IsXVisible = value;
            }
        }

        /// <summary>
        ///     Dictation Properties: sets / gets whether or not to use a toggle Button to show / hide the panel
        /// </summary>
        public bool UseToggleButtonForDictationProperties
        {
            get
            {
                CheckUIInitialized();
                return _layoutVM.UseToggleForDictationProperties;
            }
            set
            {
                CheckUIInitialized();
                _layoutVM.UseToggleForDictationProperties = value;
            }
        }

        /// <summary>
        ///     Dictation Properties: sets / gets whether or not the panel is visible or not
        /// </summary>
        public bool IsDictationPropertiesPanelVisible
        {
            get
            {
                CheckUIInitialized();
                return _layoutVM.IsDictationPropertiesPanelVisible;
            }
            set
            {
                CheckUIInitialized();
                _layoutVM.IsDictationPropertiesPanelVisible = value;
            }
        }

        /// <summary>
        ///     When true the AudioManager operates in append mode
        /// </summary>
        public bool ForceAppendMode
        {
            get => _audioManager.ForceAppendMode;
            set => _audioManager.ForceAppendMode = value;
        }

        /// <summary>
        ///     When false the append mode icon on toolbar will not be shown
        ///     When true it will every time be shown
        ///
        /// IMPORTANT: This property has to be set before calling Initialize()
        /// </summary>
        public bool ShowAppendModeOnToolbar
        {
            get => m_bShowAppendModeOnToolbar;
            set => m_bShowAppendModeOnToolbar = value;
        }


        /// <summary>
        /// Gets/ sets the speechexec layout
        /// </summary>
        public enUIMode UIMode
        {
            get
            {
                CheckUIInitialized();
                return _layoutVM.UIMode;
            }

            set
            {
                CheckUIInitialized();
                _layoutVM.UIMode = value;
            }
        }

        /// <summary>
        ///     Gets / Sets the StatusbarLabel
        /// </summary>
        public string? StatusbarLabel
        {
            get
            {
                // This is null before the window exists, and assignments are ignored until then.
                if (RecorderWindow is not null)
                {
                    return _layoutVM.StatusbarLabel;
                }

                return null;
            }
            set
            {
                if (RecorderWindow is not null)
                {
                    _layoutVM.StatusbarLabel = value;
                }
            }
        }

        /// <summary>
        ///     Gets / Sets whether or not the window is allways on top
        /// </summary>
        public bool AlwaysOnTop
        {
            get
            {
                CheckUIInitialized();
                return _layoutVM.IsAlwaysOnTop;
            }
            set
            {
                CheckUIInitialized();
                _layoutVM.IsAlwaysOnTop = value;
            }
        }

        /// <summary>
        ///     Gets whether or not the window is visible
        /// </summary>
        public bool Visible
        {
            get
            {
                CheckUIInitialized();
                return _layoutVM.Visibility == Visibility.Visible;
            }
        }

        /// <summary>
        /// Gets or sets additional info (additional in regard to file name) appended to title of dictation window. Relates to TitleBarText property.
        /// </summary>
        public TitleBarAdditionalInfoType TitleBarAdditionalInfoType
        {
            get
            {
                CheckUIInitialized();
                return _audioManagerVM.TitleBarAdditionalInfoType;
            }
            set
            {
                CheckUIInitialized();
                _audioManagerVM.TitleBarAdditionalInfoType = value;
            }
        }

        /// <summary>
        ///     Gets / Sets the text in the titlebar of the dictation dialog appended after the file name.
        /// </summary>
        public enTitleBarText TitleBarText
        {
            set
            {
                CheckUIInitialized();
                _audioManagerVM.TitleBarTextStyle = value;
            }
            get
            {
                CheckUIInitialized();
                return _audioManagerVM.TitleBarTextStyle;
            }
        }

        public string? TitleBarTextString
        {
            get
            {
                CheckUIInitialized();
                return _audioManagerVM.CustomTitleBarText;
            }
            set
            {
                CheckUIInitialized();
                _audioManagerVM.CustomTitleBarText = value;
            }
        }

        /// <summary>
        ///     Controls toggling the visibility of the titlebar.
        /// </summary>
        public TitleBarVisibility TitleBarVisibility
        {
            get
            {
                CheckUIInitialized();
                return _layoutVM.TitleBarInCompactMode;
            }
            set
            {
                CheckUIInitialized();
                _layoutVM.TitleBarInCompactMode = value;
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether the window is visible in the taskbar.
        /// </summary>
        public bool ShowInTaskbar
        {
            get
            {
                CheckUIInitialized();
                return _layoutVM.ShowInTaskbar;
            }
            set
            {
                CheckUIInitialized();
                _layoutVM.ShowInTaskbar = value;
            }
        }

        /// <summary>
        ///     Gets or sets whether or not the user can select between PCM or DS2 recording format
        ///     Only affects Pro / Ent for SMXAUDIO engine SDK type SpeechExec
        /// </summary>
        public bool ShowDs2RecordingFormat
        {
            set => m_audioSettings.ShowDs2RecordingFormat = value;
        }

        /// <summary>
        ///     Returns the complete path and full name of the currently open sound file,
        ///     or an empty string if there currently is no open sound file
        /// </summary>
        public string? FileName
        {
            get
            {
                var filename = string.Empty;
                try
                {
                    filename = _audioManager.FilePath;
                }
                catch (COMException ex)
                {
                    HResultToComException(ex);
                }

                return filename;
            }
        }

        /// <summary>
        ///     The dictation object has been modified since last time it was saved to disk
        /// </summary>
        public bool FileModified
        {
            get
            {
                try
                {
                    throwIfAudioCtrlNotInitialized();
                    // With no file open this throws ExNoSoundFile instead of returning false.
                    if (_audioManager.State == AudioState.NoSoundFile)
                    {
                        throw new ExNoSoundFile("No soundfile open");
                    }

                    return _audioManager.FileModified;
                }
                catch (COMException ex)
                {
                    HResultToComException(ex);
                }
                catch (Exception ex)
                {
                    ExceptionHandler(ex);
                }

                return false;
            }
        }

        /// <summary>
        ///     The length of the current sound file (in milliseconds)
        /// </summary>
        public int FileLength
        {
            get
            {
                try
                {
                    throwIfAudioCtrlNotInitialized();
                    return _audioManager.SoundLength;
                }
                catch (COMException ex)
                {
                    HResultToComException(ex);
                }
                catch (Exception ex)
                {
                    ExceptionHandler(ex);
                }

                return -1;
            }
        }

        /// <summary>
        ///     Current playback position in the file (in milliseconds)
        /// </summary>
        public int FilePosition
        {
            get
            {
                try
                {
                    throwIfAudioCtrlNotInitialized();
                    return _audioManager.SoundPosition;
                }
                catch (COMException ex)
                {
                    HResultToComException(ex);
                }
                catch (Exception ex)
                {
                    ExceptionHandler(ex);
                }

                return -1;
            }
            set
            {
                try
                {
                    throwIfAudioCtrlNotInitialized();
                    _audioManager.SoundPosition = value;
                }
                catch (COMException ex)
                {
                    HResultToComException(ex);
                }
                catch (Exception ex)
                {
                    ExceptionHandler(ex);
                }
            }
        }

        /// <summary>
        ///     Are we inserting or overwriting while recording?
        /// </summary>
        public enRecordMode RecordMode
        {
            get
            {
                try
                {
                    throwIfAudioCtrlNotInitialized();
                    return (enRecordMode)_audioManager.RecordMode;
                }
                catch (COMException ex)
                {
                    HResultToComException(ex);
                }
                catch (Exception ex)
                {
                    ExceptionHandler(ex);
                }
                return enRecordMode.Insert;
            }
            set
            {
                try
                {
                    CheckUIInitialized();
                    throwIfAudioCtrlNotInitialized();

                    _audioManager.RecordMode = (global::ValdeZa.SpeechExec.AudioManager.Enums.RecordMode)value;
                }
                catch (COMException ex)
                {
                    HResultToComException(ex);
                }
                catch (Exception ex)
                {
                    ExceptionHandler(ex);
                }
            }
        }

        /// <summary>
        ///     The start of the selection
        /// </summary>
        public int SelectionStart
        {
            get => _audioManagerVM.SelectionStart;
            set
            {
                // Selection can only be changed in recorder mode on a file opened for writing.
                if (!_audioManager.IsRecorder)
                {
                    throw new ExNotSupported("Selection is not supported in Player mode");
                }

                if (_audioManager.IsDictationOpenedReadOnly)
                {
                    throw new ExNotSupported("The specified file is read-only.");
                }

                _audioManagerVM.SelectionStart = value;
            }
        }

        /// <summary>
        ///     The end of the selection
        /// </summary>
        public int SelectionEnd
        {
            get => _audioManagerVM.SelectionEnd;
            set
            {
                if (!_audioManager.IsRecorder)
                {
                    throw new ExNotSupported("Selection is not supported in Player mode");
                }

                if (_audioManager.IsDictationOpenedReadOnly)
                {
                    throw new ExNotSupported("The specified file is read-only.");
                }

                _audioManagerVM.SelectionEnd = value;
            }
        }

        /// <summary>
        ///     The current state of audio object - play, record, stop...
        /// </summary>
        public enAudioState State
        {
            get
            {
                try
                {
                    throwIfAudioCtrlNotInitialized();
                    return _audioManager.State.ToenAudioState();
                }
                catch (COMException ex)
                {
                    HResultToComException(ex);
                }
                catch (Exception ex)
                {
                    ExceptionHandler(ex);
                }

                return enAudioState.NoSoundFile;
            }
        }

        public bool CanEdit
        {
            get
            {
                try
                {
                    throwIfAudioCtrlNotInitialized();
                    return !_audioManager.IsDictationOpenedReadOnly;
                }
                catch (COMException ex)
                {
                    HResultToComException(ex);
                }
                catch (Exception ex)
                {
                    ExceptionHandler(ex);
                }

                return false;
            }
        }

        /// <summary>
        ///     Returns true if a .dss or .ds2 dictation is open that has been encrypted (has user security)
        /// </summary>
        public bool IsDSSEncrypted
        {
            get
            {
                try
                {
                    // Any failure, including a missing audio control, reads as not encrypted.
                    return _audioCtrl.IsEncrypted;
                }
                catch
                {
                    return false;
                }
            }
        }

        internal enAppMode NewAppMode
        {
            get => _newAppMode;
            set => _newAppMode = value;
        }


        internal string PwdForSpecInstrPlayback => m_sPwdForSpecInstrPlayback;

        internal IErrorDisplayer ErrorDisplayer => _errorDisplayer;

        public IEnterpriseLicensing EnterpriseLicensing => m_licController;

        public ISpecialInstruction? SpecialInstruction => m_specialInstruction;

        public IAudioSettings? AudioSettings => m_audioSettings;

        public ExecAudioSettings? ExecAudioSettings => m_audioSettings;

        public ISpeechExecLicensing Licensing => m_licController;

        public int GlobalWaveVolume
        {
            // This returns -1 until the audio control exists.
            get
            {
                if (_audioCtrl is null)
                {
                    return -1;
                }

                return _audioManager.Volume;
            }
        }

        public enAudioFormat AudioFormat
        {
            get
            {
                // Both format properties throw when no control exists or no file is open.
                if (_audioCtrl is null || _audioManager.State == AudioState.NoSoundFile)
                {
                    throw new ExNoSoundFile("No soundfile open!");
                }

                return _audioManager.AudioFormat;
            }
        }

        public WAVEFORMATEX CustomAudioFormat
        {
            get
            {
                if (_audioCtrl is null || _audioManager.State == AudioState.NoSoundFile)
                {
                    throw new ExNoSoundFile("No soundfile open!");
                }

                return _audioManager.CustomAudioFormat;
            }
        }

        public bool SimplePlayer { get; set; }

        public bool ShouldCheckSoundPosition
        {
            set => _audioManagerVM.ShouldCheckSoundPosition = value;
        }


        #endregion

        public bool RequestLicense(int type)
        {
            Trace.LogEnter(CLASS_NAME, "RequestLicense", "{0}", type);
            return ((ISpeechExecLicensing)m_licController).RequestLicense(type);
        }

        #region ISpeechExecDictation public methods

        public bool GetDefaultControlDeviceHandling(enAudioControlDeviceEvent enEvent, enAudioControlDevice enDevice)
        {
            Trace.LogEnter(CLASS_NAME, "GetDefaultControlDeviceHandling");
            try
            {
                throwIfAudioCtrlNotInitialized();
                return _audioManager.GetDefaultControlDeviceHandling(
                    enEvent.ToAudioControlDeviceEvent(),
                    enDevice.ToAudioControlDeviceType());
            }
            catch (COMException ex)
            {
                HResultToComException(ex);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }

            return false;
        }

        public void SetDefaultControlDeviceHandling(enAudioControlDeviceEvent enEvent,
                                                    enAudioControlDevice enDevice,
                                                    bool bValue)
        {
            Trace.LogEnter(CLASS_NAME, "SetDefaultControlDeviceHandling", "{0}", bValue);
            try
            {
                throwIfAudioCtrlNotInitialized();
                _audioManager.SetDefaultControlDeviceHandling(
                     enEvent.ToAudioControlDeviceEvent(),
                     enDevice.ToAudioControlDeviceType(),
                    bValue);
            }
            catch (COMException ex)
            {
                HResultToComException(ex);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        public bool GetControlDeviceButtons(enAudioControlDevice enDevice)
        {
            Trace.LogEnter(CLASS_NAME, "GetControlDeviceButtons");
            throwIfAudioCtrlNotInitialized();
            return _audioManager.GetControlDeviceButtons(enDevice.ToAudioControlDeviceType());
        }

        public void SetControlDeviceButtons(enAudioControlDevice enDevice, bool bValue)
        {
            Trace.LogEnter(CLASS_NAME, "SetControlDeviceButtons", "{0}", bValue);
            throwIfAudioCtrlNotInitialized();
            _audioManager.SetControlDeviceButtons(enDevice.ToAudioControlDeviceType(), bValue);
        }

        public bool IsAudioResourceAvailable(enAudioResource resource)
        {
            Trace.LogEnter(CLASS_NAME, "IsAudioResourceAvailable");
            throwIfAudioCtrlNotInitialized();
            return _audioManager.IsAudioResourceAvailable((global::ValdeZa.SpeechExec.AudioManager.Enums.AudioResource)resource); 
        }

        #endregion

        #region Constructor...Destructor

        static SpeechExecDictation()
        {
            // This is 1000 * 60 = 60000.
            ONE_MINUTE_IN_MILLISECONDS = 1000*60;
            SpExec.Common.Styles.AssemblyLoader.UseMe();
        }

        /// <summary>
        ///     Constructor. Initialize control and register exception handlers
        /// </summary>
        public SpeechExecDictation()
        {
            Trace.LogEnter(CLASS_NAME, CLASS_NAME);

            // This runs before any recorder window exists, so a process-wide software mode is
            // already in force when the first window is created.
            changeProcessLevelWPFRenderingIfConfigured();

            m_specialInstruction = null;
            m_audioSettings = null;
            _newAppMode = enAppMode.Recorder;
            _audioCtrl = null;
            m_enLastError = enError.OK;

            if (ObjectFactory.ContainsInstance<IErrorDisplayer>())
            {
                _errorDisplayer = ObjectFactory.GetInstance<IErrorDisplayer>(false);
            }
            else
            {
                //by default using my own implementation
                _errorDisplayer = new ErrorDisplayer(this); 
            }

            m_licController = new LicenseController(this);

            // this is necessary to load custom code through reflection for example the IEnterpriseLicensing on event creation at initialization time
            AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyLoadFailed;
        }

        private static Assembly OnAssemblyLoadFailed(object sender, ResolveEventArgs args)
        {
            return AssemblyHelper.LoadResourceFromSpeechExecCommonDirectory(args.Name);
        }

        /// <summary>
        ///     Destructor
        /// </summary>
        ~SpeechExecDictation()
        {
        }

        #endregion Constructor...Destructor

        #region General methods

        /// <summary>
        ///     Initialises the resource manager with the supplied language culture info
        ///     If the supplied language is not installed, then en-US is loaded
        /// </summary>
        /// <param name="sUILanguage">UI Langugage eg. en-US. If empty, the system default culture found.</param>
        public virtual void Initialize(string sUILanguage)
        {
            Initialize(sUILanguage, true);
        }

        /// <summary>
        ///     Initialises the resource manager with the supplied language culture info
        ///     If the supplied language is not installed, then en-US is loaded
        /// </summary>
        /// <param name="sUILanguage">UI Langugage eg. en-US. If empty, the system default culture found.</param>
        /// <param name="initLicensing"></param>
        internal virtual void Initialize(string? sUILanguage, bool initLicensing)
        {
            Trace.LogEnter(CLASS_NAME, "Initialize", "sUILanguage: {0}, initLicensing: {1}", sUILanguage, initLicensing);

            try
            {
                //----------- Checking licensing first ----------------
                if (initLicensing)
                {
                    ((IEnterpriseLicensing)m_licController).RequestLicense();
                    // The file hash check only runs without web licensing. Any failure throws
                    // ExInvalidLicense, which the outer catch records and rethrows, so Initialize
                    // stops before the culture or any UI is set up.
                    if (!m_licController.IsWebLicensing)
                    {
                        var encryption = new Encryption();

                        byte[] clearHash = null;
                        var dll = Path.Combine(Environment.SystemDirectory, "GALNENIA.SpeechExec.D.dll");
                        var dat = Path.Combine(Environment.SystemDirectory, "GALNENIA.SpeechExec.D.dat");

                        if (!encryption.HashFile(dll, ref clearHash))
                        {
                            Trace.LogError("Error in calculating the hash of the GALNENIA.SpeechExec.D.dll");
                            throw new ExInvalidLicense(CommonErrorStrings.SPX_E_INVALIDLICENSE);
                        }

                        var cryptHash = encryption.EncryptByteArray(clearHash);

                        if (!DirectoryHelper.CommonFastFileExists(dat, FileExistsCheckMethod.FileExists))
                        {
                            Trace.LogError("GALNENIA.SpeechExec.D.dat not found.");
                            throw new ExInvalidLicense(CommonErrorStrings.SPX_E_INVALIDLICENSE);
                        }

                        var fs = new FileStream(dat, FileMode.Open, FileAccess.Read);
                        if (fs == null)
                        {
                            Trace.LogError("Hash code file not found");
                            throw new ExInvalidLicense(CommonErrorStrings.SPX_E_INVALIDLICENSE);
                        }

                        // The .dat file is read as one length byte followed by that many bytes of
                        // encrypted hash. A first byte of 0x20 reads the next 32 bytes.
                        var lengthCrypt = fs.ReadByte();
                        var readCrypt = new byte[lengthCrypt];
                        fs.Read(readCrypt, 0, lengthCrypt);
                        fs.Close();

                        // The stored bytes are compared with the encrypted hash of the installed
                        // dll computed above, so replacing either file alone fails the check.
                        if (!encryption.CompareEncryptedHash(cryptHash, readCrypt))
                        {
                            Trace.LogError("Hash of installed license dll does not match.");
                            throw new ExInvalidLicense(CommonErrorStrings.SPX_E_INVALIDLICENSE);
                        }
                    }
                }

                //Set the culture
                CultureInfoManager.changeCulture(sUILanguage);

                // A culture that cannot be applied to the thread or to WPF is ignored, and
                // initialization continues.
                try
                {
                    //Use the culture in the thread
                    Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;

                    //also set the culture for WPF controls
                    LocalizeDictionary.Instance.Culture = CultureInfoManager.CurrentSpeechExecCultureInfo;
                }
                catch
                {
                }

                if (_audioManager is not null)
                {
                    // AppMode reflects the live manager once one exists, so this compares the
                    // requested mode with the current one. If neither the mode nor SimplePlayer
                    // changed, the existing manager, window and view models are kept, and only
                    // speed, tone and volume are read back into the settings.
                    if (_newAppMode == AppMode && _prevSimplePlayer == SimplePlayer)
                    {
                        InitializeVolumeToneAndSpeedFromAudioControl();
                        return;
                    }

                    _prevSimplePlayer = SimplePlayer;

                    // A mode or SimplePlayer change rebuilds the manager, window and view models.
                    // That is only allowed while no sound file is open.
                    if (_audioManager.State != AudioState.NoSoundFile)
                    {
                        throw new ExIncorrectState("Cannot react to this command in the current state");
                    }
                }


                // The order matters. InitializeView reads _audioManager.IsRecorder for the help id
                // and AppMode for the icon. InitializeViewModels needs RecorderWindow for LayoutVM
                // and sets the window's DataContext.
                InitializeAudioManager();

                InitializeView();

                InitializeViewModels();
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        private void InitializeView()
        {
            Trace.LogEnter(CLASS_NAME, nameof(InitializeView));
            // A second Initialize replaces the window. The old one is closed first and its
            // handlers are removed.
            DisposeRecorderWindow();
            RecorderWindow = ObjectFactory.GetInstance<WndRecorder>(false);
            // This is subscribed before the window can be shown, because the window-level render
            // mode can only be set once the HwndSource exists.
            RecorderWindow.SourceInitialized += RecorderWindow_SourceInitialized;
            SetRecorderWindowIcon();

            // This lets the WPF window get keyboard input when it is shown modeless from a Windows
            // Forms message loop.
            System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(RecorderWindow);

            RecorderWindow.BarcodeScanned += RecorderWindow_BarcodeScannedEvent;
            RecorderWindow.SystemShutdownInitiated += RecorderWindow_SystemShutdownInitiated;

            // CustomHelpFileSpecification has to be set before Initialize to take effect. Null
            // becomes an empty string.
            Dictation.Help.CustomHelpFileSpecification = CustomHelpFileSpecification ?? string.Empty;
            RecorderWindow.Help = Dictation.Help.I;
            RecorderWindow.HelpId = _audioManager.IsRecorder ? HelpIds.Recorder : HelpIds.Player;
        }

        /// <summary>
        /// Shows the extended custom control above the OK / Cancel buttons
        /// </summary>
        public object? CustomControl
        {
            set
            {
                var recorderControl = RecorderWindow.FindRecorderControl();
                // ApplyTemplate runs first so the template parts exist before the value is
                // assigned. If no recorder control is found, the value is ignored.
                if (recorderControl is not null)
                {
                    recorderControl.ApplyTemplate();
                    recorderControl.ExtendedCustomControl = value;
                }
            }
        }

        /// <summary>
        /// Sets the dictation properties panel to be shown in the recorder control instead of using the
        /// built-in Dictation properties dialog.
        /// </summary>
        public object? DictationPropertiesPanelControl
        {
            set
            {
                var recorderControl = RecorderWindow.FindRecorderControl();
                // This has the same template requirement as CustomControl above.
                if (recorderControl is not null)
                {
                    recorderControl.ApplyTemplate();
                    recorderControl.DictationPropertyPanel = value;
                }
            }
        }

        private void SetRecorderWindowIcon()
        {
            Trace.LogEnter(CLASS_NAME, "SetRecorderWindowIcon");

            var bitmap = new BitmapImage(new Uri("pack://application:,,,/GALNENIA.SpeechExec.Dictation;Component/Resources/Icons/" + GetIconName(), UriKind.RelativeOrAbsolute));

            // Now we have a bitmap structure which can be used to set the Icon property of the dictation window.

            RecorderWindow.Icon = bitmap;
        }

        private string GetIconName()
        {
            Trace.LogEnter(CLASS_NAME, "GetIconName");

            // Any application type not listed here throws, which makes InitializeView and with it
            // Initialize fail.
            if (SystemSettings.AppType.I.WorklistAppType == WorklistAppType.LiveStandAlone)
            {
                return "Recorder.ico";
            }

            if (SystemSettings.AppType.I.WorklistAppType == WorklistAppType.LiveStandAloneLite)
            {
                return "Player.ico";
            }

            if (SystemSettings.AppType.I.WorklistAppType == WorklistAppType.LiveIntegrationHybrid)
            {
                if (SystemSettings.AppType.I.IsEnterprise)
                {
                    return AppMode != enAppMode.Recorder ? "Player_Ent.ico" : "Recorder_Ent.ico";
                }

                return AppMode != enAppMode.Recorder ? "Player_Pro.ico" : "Recorder_Pro.ico";
            }

            throw new InvalidOperationException("Impossible application type encountered!");
        }

        private void InitializeViewModels()
        {
            Trace.LogEnter(CLASS_NAME, nameof(InitializeViewModels));

            _audioManagerVM = ObjectFactory.GetInstance<AudioManagerVM>(false, _audioManager, _errorDisplayer);
            _audioManagerVM.CommandExecuting += AudioManagerVM_CommandExecuting;

            _layoutVM = ObjectFactory.GetInstance<LayoutVM>(false, _audioManagerVM, RecorderWindow);

            // Negative coordinates are clamped to 0, so (-8, 120) becomes (0, 120). There is no
            // upper bound.
            var position = m_audioSettings.WindowPosition;

            if (position.X < 0)
            {
                position.X = 0;
            }

            if (position.Y < 0)
            {
                position.Y = 0;
            }

            _layoutVM.WindowLeft = position.X;
            _layoutVM.WindowTop = position.Y;

            _layoutVM.IsSimplePlayer = SimplePlayer;

            var recorderVM = new RecorderVM(_audioManagerVM, _layoutVM);
            RecorderWindow.DataContext = recorderVM;
        }

        private void AudioManagerVM_CommandExecuting(UIControlEvent ui)
        {
            Trace.LogEnter(CLASS_NAME, nameof(AudioManagerVM_CommandExecuting));
            OnUIControlEvent(ui);
        }

        /// <summary>
        ///     Terminates the control, persists configuration
        /// </summary>
        public void Deinitialize()
        {
            Trace.LogEnter(CLASS_NAME, nameof(Deinitialize));
            try
            {
                // The settings must be saved before m_audioSettings, the window and _layoutVM are
                // cleared, because SaveWindowSettings reads all three.
                SaveWindowSettings();
                m_audioSettings = null;
                DisposeRecorderWindow();
                LocalizeDictionary.Instance = null!;

                // Errors while tearing down the view models and the manager are only logged, not
                // rethrown to the host.
                try
                {
                    if (_audioManagerVM is not null)
                    {
                        try
                        {
                            _audioManagerVM.CommandExecuting -= AudioManagerVM_CommandExecuting;
                        }
                        catch
                        {
                            //ignored get detach error sometimes
                        }

                        _audioManagerVM.Deinitialize();
                        _audioManagerVM = null!;
                    }

                    _layoutVM = null!;

                    if (_audioManager is not null)
                    {
                        // The manager is deinitialized while the handlers are still attached, so
                        // events it raises during shutdown still reach this object.
                        _audioManager.Deinitialize();

                        _audioManager.ExceptionOccured -= AudioManagerExceptionOccured;
                        _audioManager.SpeechMikeAirOutOfRangeStateChanged -= AudioManager_SpeechMikeAirOutOfRange;
                        _audioManager.SmAudioErrorOccured -= AudioManager_SmAudioErrorOccured;
                        _audioManager.AudioStateChanged -= AudioManager_AudioStateChanged;
                        _audioManager.DictationClosed -= AudioManager_DictationClosed;
                        _audioManager.HideNeeded -= AudioManager_HideNeeded;
                        _audioManager.AudioControlDeviceEventOccured -= AudioManager_AudioControlDeviceEventOccured;
                        _audioManager.SoundLengthChanged -= AudioManager_SoundLengthChanged;
                        _audioManager.SoundPositionChanged -= AudioManager_SoundPositionChanged;
                        _audioManager.VolumeChanged -= AudioManager_VolumeChanged;
                        _audioManager.VolumeStereoChanged -= AudioManager_VolumeStereoChanged;
                    }

                    _audioManager = null!;
                    _audioCtrl = null;
                }
                catch (COMException ex)
                {
                    Trace.Log(ConversionHelper.ComExceptionErrorString(ex));
                }
                catch (Exception ex)
                {
                    Trace.Log("Exception in m_audioCtrl.Deinitialize(): " + ex.Message);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        private void DisposeRecorderWindow()
        {
            Trace.LogEnter(CLASS_NAME, nameof(DisposeRecorderWindow));
            if (RecorderWindow is not null)
            {
                // The window handlers are removed before the window closes, so events raised while
                // closing no longer reach the host.
                safeRemoveRecorderWindowSourceInitializedEventHandler();
                try
                {
                    RecorderWindow.BarcodeScanned -= RecorderWindow_BarcodeScannedEvent;
                }
                catch
                {
                }

                try
                {
                    RecorderWindow.SystemShutdownInitiated -= RecorderWindow_SystemShutdownInitiated;
                }
                catch
                {
                }

                // DataContext is cleared before closing, so the view models are no longer bound to
                // the old window.
                RecorderWindow.DataContext = null;
                RecorderWindow?.SilentClose();
                RecorderWindow = null;
                GC.Collect();
                if (_frmMikeIsOutOfRange is not null)
                {
                    // The out-of-range warning belongs to the window, so it is released together
                    // with it.
                    _frmMikeIsOutOfRange?.Dispose();
                    _frmMikeIsOutOfRange = null;
                }
            }
        }

        private void CheckUIInitialized()
        {
            Trace.LogEnter(CLASS_NAME, "CheckUIInitialized");
            if (RecorderWindow is null)
            {
                throw new ExArgumentNull("Dictation dialog not initialized, call Initialize() first!");
            }
        }

        #endregion General methods

        #region UI & Dialog

        /// <summary>
        ///     Shows the dictation dialog
        /// </summary>
        public void Show()
        {
            Trace.LogEnter(CLASS_NAME, "Show");
            CheckUIInitialized();

            RecorderWindow.Show();
        }

        /// <summary>
        ///     Shows the dictation dialog
        /// </summary>
        public void ShowDialog()
        {
            Trace.LogEnter(CLASS_NAME, "ShowDialog");
            CheckUIInitialized();

            // The dialog is shown without an owner window.
            RecorderWindow.ShowDialogWithNoParent();
        }

        /// <summary>
        ///     Shows the dictation dialog with a barcode scanner
        /// </summary>
        public void ShowDialog(BarcodeScanArgs barcodeScanArgs)
        {
            Trace.LogEnter(CLASS_NAME, "ShowDialog");
            CheckUIInitialized();

            RecorderWindow.ShowDialog(barcodeScanArgs);
        }


        /// <summary>
        ///     Shows the dictation dialog
        /// </summary>
        public void ShowDialog(System.Windows.Forms.IWin32Window owner)
        {
            Trace.LogEnter(CLASS_NAME, "ShowDialog");
            CheckUIInitialized();
            RecorderWindow.ShowDialog(owner.Handle);
        }

        /// <summary>
        ///     Hides the dictation dialog
        /// </summary>
        public void Hide()
        {
            Trace.LogEnter(CLASS_NAME, "Hide");
            CheckUIInitialized();

            // The out-of-range warning is owned by this window, so it is closed along with it.
            RecorderWindow.Hide();
            HideSpeechMikeIsOutOfRangeWarning();
        }

        #endregion UI & Dialog

        #region Device control

        /// <summary>
        ///     Gets the pending devices from the audio control object and sends control events to the applictaion.
        /// </summary>
        public void ActivateDeviceControl()
        {
            Trace.LogEnter(CLASS_NAME, "ActivateDeviceControl");
            if (_audioCtrl is not null)
            {
                _audioManager.ActivateDeviceControl();
            }
        }

        public void DeactivateDeviceControl()
        {
            Trace.LogEnter(CLASS_NAME, "DeactivateDeviceControl");
            if (_audioCtrl is not null)
            {
                _audioManager.DeactivateDeviceControl();
            }
        }

        #endregion Device control

        #region Toolbar and menu

        /// <summary>
        ///     Returns whether or not the default handling in the dictation dialog for the specified UI Event is enabled
        /// </summary>
        public bool GetDefaultUIControlHandling(enUIControlEvent enEvent)
        {
            Trace.LogEnter(CLASS_NAME, "GetDefaultUIControlHandling");
            try
            {
                switch (enEvent)
                {
                    case enUIControlEvent.FinishClicked:
                    case enUIControlEvent.SuspendClicked:
                    case enUIControlEvent.DeleteSelectionClicked:
                    case enUIControlEvent.ExitClicked:
                        // Only these four events are tracked, and the map always holds all four
                        // keys. Every other event reports false.
                        return IsUIControlEventDefaultHandlingEnabled[enEvent.ToUIControlEvent()];
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }

            return false;
        }

        /// <summary>
        ///     Default action for toolbar button / menu command can be suppressed. The dialog takes no action. The user can act
        ///     on the toolbar button / menu command by handling the UIControlEvent event.
        /// </summary>
        public void SetDefaultUIControlHandling(enUIControlEvent enEvent, bool bValue)
        {
            Trace.LogEnter(CLASS_NAME, "SetDefaultUIControlHandling", "{0}", bValue);
            try
            {
                // Events other than the four tracked ones are ignored without error.
                switch (enEvent)
                {
                    case enUIControlEvent.FinishClicked:
                    case enUIControlEvent.SuspendClicked:
                    case enUIControlEvent.DeleteSelectionClicked:
                    case enUIControlEvent.ExitClicked:
                        // The local map is updated as well as the manager. InitializeAudioManager
                        // passes this map to every new manager, so the choice survives
                        // re-initialization.
                        IsUIControlEventDefaultHandlingEnabled[enEvent.ToUIControlEvent()] = bValue;
                        _audioManager.EnableUIControlEventDefaultHandling(enEvent.ToUIControlEvent(), bValue);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        private string[]? m_UserLabels = null;

        /// <summary>
        ///     Assigns the specified labels to the user menu commands of the dictation dialog
        /// </summary>
        public void SetUserLabels(ref string[] arrLabels)
        {
            Trace.LogEnter(CLASS_NAME, "SetUserLabels");
            m_UserLabels = arrLabels;
            // The labels are always stored for GetUserLabels, but the layout is only updated while
            // a window exists.
            if (RecorderWindow is not null)
            {
                _layoutVM.UserLabels = arrLabels;
            }
        }

        /// <summary>
        ///     return the user labels
        /// </summary>
        public string[]? GetUserLabels()
        {
            Trace.LogEnter(CLASS_NAME, "GetUserLabels");
            return m_UserLabels;
        }

        /// <summary>
        ///     Returns TRUE if the specified UI element is enabled, FALSE if it has been disabled
        /// </summary>
        public bool GetUIElement(enUIElement id)
        {
            Trace.LogEnter(CLASS_NAME, "GetUIElement");
            var bValue = false;
            try
            {
                CheckUIInitialized();
                bValue = _layoutVM.GetUIElementVisibility(id);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }

            return bValue;
        }


        /// <summary>
        ///     Enables or disables the user interface element.
        /// </summary>
        public void SetUIElement(enUIElement id, bool bEnabled)
        {
            Trace.LogEnter(CLASS_NAME, "SetUIElement", "{0}", bEnabled);
            try
            {
                CheckUIInitialized();
                _layoutVM.SetUIElementVisibility(id, bEnabled);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        /// <summary>
        ///     Returns true if the specified menu command is enabled, otherwise false is returned
        /// </summary>
        public bool GetMenuCommand(enMenuCommand id)
        {
            Trace.LogEnter(CLASS_NAME, "GetMenuCommand");
            var bValue = false;
            try
            {
                CheckUIInitialized();
                bValue = _layoutVM.GetMenuItemVisibility(id.ToRecorderMenuItems());
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }

            return bValue;
        }

        /// <summary>
        ///     Enables or disables the specified menu command in the dictation dialog
        /// </summary>
        public void SetMenuCommand(enMenuCommand id, bool bEnabled)
        {
            Trace.LogEnter(CLASS_NAME, "SetMenuCommand", "{0}", bEnabled);
            try
            {
                CheckUIInitialized();
                _layoutVM.SetMenuItemVisibility(id.ToRecorderMenuItems(), bEnabled);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        /// <summary>
        ///     Hides or shows the system commands menu and the toolbar buttons
        /// </summary>
        public void SetCommand(enCommand id, bool bEnabled)
        {
            Trace.LogEnter(CLASS_NAME, "SetCommand", "{0}", bEnabled);
            try
            {
                CheckUIInitialized();
                _layoutVM.SetCommandVisibility(id, bEnabled);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        /// <summary>
        ///     Returns whether or not the specified toolbar button is visible
        /// </summary>
        public bool GetCommand(enCommand id)
        {
            Trace.LogEnter(CLASS_NAME, "GetCommand");
            var bValue = false;

            try
            {
                CheckUIInitialized();
                bValue = _layoutVM.GetCommandVisibility(id);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }

            return bValue;
        }

        /// <summary>
        ///     Enables or disables the specified toolbar button in the dictation dialog
        /// </summary>
        public void SetToolbarButton(enToolbarButton id, bool bEnabled)
        {
            Trace.LogEnter(CLASS_NAME, "SetToolbarButton", "{0}", bEnabled);
            try
            {
                CheckUIInitialized();
                try
                {
                    _layoutVM.SetToolbarButtonVisibility(id, bEnabled);
                }
                catch (Exception ex)
                {
                    // Any failure from the layout is rethrown as ExArgumentOutOfRange, so
                    // LastError reflects that type.
                    throw new ExArgumentOutOfRange(ex.Message);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        /// <summary>
        ///     Returns whether or not the specified toolbar button is enabled
        /// </summary>
        public bool GetToolbarButton(enToolbarButton id)
        {
            Trace.LogEnter(CLASS_NAME, "GetToolbarButton");
            try
            {
                CheckUIInitialized();
                try
                {
                    return _layoutVM.GetToolbarButtonVisibility(id);
                }
                catch (Exception ex)
                {
                    throw new ExArgumentOutOfRange(ex.Message);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }

            return false;
        }

        /// <summary>
        ///     Adds a custom command button to the toolbar and an button in the menu
        /// </summary>
        public void AddCustomToolbarButton(enCustomButtonId enId, string sCaption, string? sIcon)
        {
            Trace.LogEnter(CLASS_NAME, "AddCustomToolbarButton", "{0}, {1}", sCaption, sIcon);
            try
            {
                CheckUIInitialized();

                // The icon file is loaded only to prove it can be read, then disposed at once. The
                // path itself is what gets passed on.
                if (!string.IsNullOrEmpty(sIcon))
                {
                    Image? image = null;
                    try
                    {
                        image = ObjectFactory.GetInstance<ImageOperation>().FromFile(sIcon);
                        if (image is not null)
                        {
                            image.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ExArgument("Cannot find image file for custom button", ex);
                    }
                }

                try
                {
                    _layoutVM.AddCustomToolbarButton(enId, sCaption, sIcon);
                }
                catch (CustomButtonAlreadyExistsException ex)
                {
                    throw new ExCustomButtonAlreadyExists(ex.Message);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        /// <summary>
        ///     Remove a custom toolbar button from the toolbar and the menus
        /// </summary>
        public void RemoveCustomToolbarButton(enCustomButtonId enId)
        {
            Trace.LogEnter(CLASS_NAME, "RemoveCustomToolbarButton");
            try
            {
                CheckUIInitialized();
                _layoutVM.RemoveCustomToolbarButton(enId);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        /// <summary>
        ///     Set the text shown on the UI element.
        /// </summary>
        public void SetUIElementsText(enUIElement element, string? text)
        {
            Trace.LogEnter(CLASS_NAME, "SetUIElementsText", "{0}", text);
            try
            {
                CheckUIInitialized();
                _layoutVM.SetUIElementText(element, text);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        #endregion Toolbar and menu

        #region Error

        /// <summary>
        ///     Returns a human-readable string that represents the specified error
        /// </summary>
        public string ErrorMessage(enError err)
        {
            Trace.LogEnter(CLASS_NAME, "ErrorMessage", "{0}", err);
            return ConversionHelper.ErrorString(err);
        }

        /// <summary>
        ///     Display an appropriate error message to the user, for the specified error code
        /// </summary>
        public void DisplayErrorMessage(enError err)
        {
            Trace.LogEnter(CLASS_NAME, "DisplayErrorMessage", "{0}", err);
            System.Windows.Forms.MessageBox.Show(ConversionHelper.ErrorString(err), "SpeechExec Player",
                                                 System.Windows.Forms.MessageBoxButtons.OK,
                                                 System.Windows.Forms.MessageBoxIcon.Error);
        }

        #endregion Error

        #region File management

        public void New(string? filename, string password)
        {
            Trace.LogEnter(CLASS_NAME, "New", "{0}", filename);

            try
            {
                CheckUIInitialized();
                throwIfAudioCtrlNotInitialized();
                // In player mode the request is only logged and returns without an exception.
                if (!_audioManager.IsRecorder)
                {
                    Trace.LogError("Create new dictation not allowed in player mode");
                    return;
                }

                // The license is checked before the state, so an unlicensed call fails even when a
                // file is already open.
                m_licController.CheckLicenseForRecording(true);
                if (_audioManager.State != AudioState.NoSoundFile)
                {
                    throw new ExIncorrectState("Cannot react to this command in the current state");
                }

                _audioManager.New(filename, password);
            }
            catch (COMException ex)
            {
                HResultToComException(ex);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        private CELPFORMAT2 GetWaveFormatEx(string sFileName)
        {
            Trace.LogEnter(CLASS_NAME, "GetWaveFormatEx", "{0}", sFileName);

            var celpFormat = new CELPFORMAT2();
            celpFormat.cbSize = 32;

            var ret = 10;
            try
            {
                // Any nonzero result from SMSPCReadWAVFormat is reported as ExInvalidAudioFormat
                // together with the code and file name.
                ret = SMSPCReadWAVFormat(sFileName, ref celpFormat, Marshal.SizeOf(celpFormat));
            }
            catch (DllNotFoundException ex)
            {
                Trace.LogError(ex);
                // A missing native library becomes ExMissingComponent naming SpeechExecSpcapi.dll.
                throw new ExMissingComponent(ex.Message, "SpeechExecSpcapi.dll");
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw;
            }

            if (ret != 0)
            {
                throw new ExInvalidAudioFormat(string.Format("SpcApi error: {0}, file name: {1}", ret, sFileName));
            }

            return celpFormat;
        }

        public void Open(string? sFileName)
        {
            Trace.LogEnter(CLASS_NAME, "Open", "{0}", sFileName);

            try
            {
                CheckUIInitialized();
                throwIfAudioCtrlNotInitialized();

                // This runs in player mode too, so opening a file needs the recording license
                // check to pass.
                m_licController.CheckLicenseForRecording(true);

                if (_audioManager.State != AudioState.NoSoundFile)
                {
                    throw new ExIncorrectState("Cannot react to this command in the current state");
                }

                _audioManager.Open(sFileName);
            }
            catch (COMException ex)
            {
                HResultToComException(ex);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        /// <summary>
        ///     Saves changes to the current sound file
        /// </summary>
        public void Save()
        {
            Trace.LogEnter(CLASS_NAME, "Save");

            try
            {
                CheckUIInitialized();
                throwIfAudioCtrlNotInitialized();
                _audioManager.Save();
            }
            catch (COMException ex)
            {
                HResultToComException(ex);
            }
            catch (Exception ex)
            {
                // The error is recorded without rethrowing, then the bare throw rethrows the
                // original exception with its stack intact.
                ExceptionHandler(ex, false);
                throw;
            }
        }

        /// <summary>
        ///     Closes dictation
        /// </summary>
        public void Close()
        {
            Trace.LogEnter(CLASS_NAME, nameof(Close));

            try
            {
                CheckUIInitialized();
                throwIfAudioCtrlNotInitialized();
                // Closing with no file open throws, unlike Hide, which does nothing to the file.
                if (_audioManager.State == AudioState.NoSoundFile)
                {
                    throw new ExIncorrectState("No file open");
                }

                _audioManager.CloseInSdk();
            }
            catch (COMException ex)
            {
                HResultToComException(ex);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        /// <summary>
        /// The value comes from the view model in milliseconds.
        /// </summary>
        public long GetOnlineTimeMiliSeconds()
        {
            Trace.LogEnter(CLASS_NAME, "GetOnlineTimeMiliSeconds");

            // This needs Initialize to have created _audioManagerVM.
            return _audioManagerVM.TotalOnlineTimeMiliSeconds;
        }

        #endregion File management

        #region Record and playback

        /// <summary>
        ///     Toggles record status between "recording" and "stop"
        /// </summary>
        public void Record()
        {
            Trace.LogEnter(CLASS_NAME, "Record");

            try
            {
                throwIfAudioCtrlNotInitialized();
                _audioManager.Record();
            }
            catch (COMException ex)
            {
                // The device-in-use code is turned into AudioComExtendedException for recording
                // here. Every other code falls through to HResultToComException.
                HandleDeviceOpenErrorDuringRecording(ex);
                HResultToComException(ex);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        public void RecordIndexMarker()
        {
            Trace.LogEnter(CLASS_NAME, nameof(RecordIndexMarker));
            try
            {
                throwIfAudioCtrlNotInitialized();
                _audioManager.RecordIndexMarker();
            }
            catch (COMException ex)
            {
                HResultToComException(ex);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        public void RecordPause()
        {
            Trace.LogEnter(CLASS_NAME, nameof(RecordPause));
            try
            {
                throwIfAudioCtrlNotInitialized();
                _audioManager.RecordPause();
            }
            catch (COMException ex)
            {
                HandleDeviceOpenErrorDuringRecording(ex);
                HResultToComException(ex);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        /// <summary>
        ///     Starts to play the current sound file from the begining
        /// </summary>
        public void Play()
        {
            Trace.LogEnter(CLASS_NAME, nameof(Play));

            try
            {
                throwIfAudioCtrlNotInitialized();
                _audioManager.Play();
            }
            catch (COMException ex)
            {
                // This is the same device-in-use check as for recording, but tagged as playback so
                // SendUIErrorEvent can report the matching enError.
                HandleDeviceOpenErrorDuringPlayback(ex);
                HResultToComException(ex);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        internal void HandleDeviceOpenErrorDuringPlayback(COMException ex)
        {
            Trace.LogEnter(CLASS_NAME, nameof(HandleDeviceOpenErrorDuringPlayback));
            // This code is the one that ErrorStrings.CurrentDeviceUsedDuringPlayback describes.
            // SendUIErrorEvent checks for the same value.
            if (ex.ErrorCode == -2147217926)
            {
                throw new AudioComExtendedException(ErrorStrings.CurrentDeviceUsedDuringPlayback, ex.ErrorCode, AudioFunctionality.Playback, ex);
            }
        }

        internal void HandleDeviceOpenErrorDuringRecording(COMException ex)
        {
            Trace.LogEnter(CLASS_NAME, nameof(HandleDeviceOpenErrorDuringRecording));
            if (ex.ErrorCode == -2147217926)
            {
                throw new AudioComExtendedException(ErrorStrings.CurrentDeviceUsedDuringRecording, ex.ErrorCode, AudioFunctionality.Record, ex);
            }
        }

        /// <summary>
        ///     Plays from the specified position in milliseconds to the specified position in milliseconds
        /// </summary>
        public void PlayFromTo(int From, int To)
        {
            Trace.LogEnter(CLASS_NAME, "PlayFromTo", "{0}, {1}", From, To);

            try
            {
                throwIfAudioCtrlNotInitialized();
                _audioManager.PlayFromTo(From, To);
            }
            catch (COMException ex)
            {
                HandleDeviceOpenErrorDuringPlayback(ex);
                HResultToComException(ex);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        /// <summary>
        ///     Stops any action (play, record...)
        /// </summary>
        public void Stop()
        {
            Trace.LogEnter(CLASS_NAME, nameof(Stop));

            try
            {
                throwIfAudioCtrlNotInitialized();
                _audioManager.Stop();
            }
            catch (COMException ex)
            {
                HResultToComException(ex);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        /// <summary>
        ///     Fast forwards the playback
        /// </summary>
        public void FastForward()
        {
            Trace.LogEnter(CLASS_NAME, "FastForward");

            try
            {
                throwIfAudioCtrlNotInitialized();
                _audioManager.FastForward();
            }
            catch (COMException ex)
            {
                HandleDeviceOpenErrorDuringPlayback(ex);
                HResultToComException(ex);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        /// <summary>
        ///     Fast backwards the playback
        /// </summary>
        public void FastRewind()
        {
            Trace.LogEnter(CLASS_NAME, "FastRewind");

            try
            {
                throwIfAudioCtrlNotInitialized();
                _audioManager.FastRewind();
            }
            catch (COMException ex)
            {
                HandleDeviceOpenErrorDuringPlayback(ex);
                HResultToComException(ex);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        #endregion Record and playback

        #region Instruction

        /// <summary>
        /// Invokes recording of a spoken annotation. The annotation is inserted at the current position before the playback cursor.
        /// </summary>
        /// <exception cref="ExNotSupported">Instruction is not supported while another is playing or recording</exception>
        /// <exception cref="ExNoMoreInstructions">Messages cannot exceed a total length of 29 seconds</exception>
        public void RecordSpokenInstruction()
        {
            Trace.LogEnter(CLASS_NAME, "RecordSpokenInstruction");

            try
            {
                throwIfAudioCtrlNotInitialized();
                _audioManager.RecordSpokenInstruction();
            }
            catch (COMException ex)
            {
                HResultToComException(ex);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        /// <summary>
        /// Moves the playback cursor to the previous spoken annotation before the current playback cursor position.
        /// </summary>
        public void PreviousInstruction()
        {
            Trace.LogEnter(CLASS_NAME, "PreviousInstruction");
            try
            {
                CheckUIInitialized();
                _audioManagerVM.GoToPreviousSpokenInstructionCommand.Execute(null);
            }
            catch (COMException ex)
            {
                HResultToComException(ex);
            }
            catch (Exception ex)
            {
                // Errors from the view model command are recorded and rethrown like the other
                // calls.
                ExceptionHandler(ex);
            }
        }



        /// <summary>
        /// Moves the playback cursor to the next spoken annotation following the current playback cursor position.
        /// </summary>
        public void NextInstruction()
        {
            Trace.LogEnter(CLASS_NAME, "NextInstruction");

            try
            {
                CheckUIInitialized();
                _audioManagerVM.GoToNextSpokenInstructionCommand.Execute(null);
            }
            catch (COMException ex)
            {
                HResultToComException(ex);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        #endregion Instruction

        #region Encryption

        /// <summary>
        ///     Sets the password to be used for encryption/decryption (only existing docs will be decrypted
        /// </summary>
        /// <param name="sPassword">Password to be used </param>
        /// <returns>true if successfull, otherwise false</returns>
        public bool SetEncryptionPassword(string sPassword)
        {
            Trace.LogEnter(CLASS_NAME, "SetEncryptionPassword");
            // The stored password is cleared first, so a failed call leaves it empty.
            m_sPwdForSpecInstrPlayback = "";
            try
            {
                // The password is first tried as given. If the control rejects it, it is treated
                // as an encrypted string and decrypted.
                _audioCtrl.EncryptionPassword = sPassword;
                m_sPwdForSpecInstrPlayback = sPassword;
                return true;
            }
            catch
            {
                // When both attempts fail, including when no audio control exists yet, the method
                // returns false instead of throwing.
                try
                {
                    var pwdPlain = FrmPwdDlg.EncryptionObject.DecryptString(sPassword);
                    _audioCtrl.EncryptionPassword = pwdPlain;
                    m_sPwdForSpecInstrPlayback = pwdPlain;
                    return true;
                }
                catch
                {
                }

                //Failed to convert and set it
                return false;
            }
        }

        #endregion Encryption

        /// <summary>
        /// Update the hotkeys exposed by the application when it is running. <see cref="HotkeyItem"/> for more detail.
        /// </summary>
        /// <param name="hotkeys">The list of current hotkey</param>
        public void UpdateHotkeys(HotkeyItem[] hotkeys)
        {
            Trace.LogEnter(CLASS_NAME, "UpdateHotkeys");
            // This needs Initialize to have created _layoutVM.
            _layoutVM.UpdateHotkeys(hotkeys);
        }

        public void DeleteSelection()
        {
            Trace.LogEnter(CLASS_NAME, nameof(DeleteSelection));
            try
            {
                throwIfAudioCtrlNotInitialized();
                _audioManager.DeleteSelection();
            }
            catch (COMException ex)
            {
                HResultToComException(ex);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        public void UndoDeleteSelection()
        {
            Trace.LogEnter(CLASS_NAME, nameof(UndoDeleteSelection));
            try
            {
                throwIfAudioCtrlNotInitialized();
                _audioManager.UndoDeleteSelection();
            }
            catch (COMException ex)
            {
                HResultToComException(ex);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }


        #region Private methods

        private void throwIfIncorrectAudioCtrlVersion()
        {
            Trace.LogEnter(CLASS_NAME, "throwIfIncorrectAudioCtrlVersion");
            try
            {
                // Reading NewFileType serves as a probe. If the property cannot be read, the
                // control is treated as the wrong version, deinitialized and dropped.
                var res = _audioCtrl.NewFileType;
            }
            catch (Exception ex)
            {
                var exception = new ExMissingComponent("Incorrect version of Audio COM Control!","SmEXAudio.dll", ex);
                Trace.PublishException(exception);

                if (_audioCtrl is not null)
                {
                    _audioCtrl.Deinitialize();
                    _audioCtrl = null;
                }

                throw exception;
            }
        }

        private void throwIfAudioCtrlNotInitialized()
        {
            Trace.LogEnter(CLASS_NAME, "throwIfAudioCtrlNotInitialized");
            if (_audioCtrl is null)
            {
                throw new ExAudioControlNull("Audio control not initialized, call Initialize() first!");
            }
        }

        #endregion Private methods

        #region Internal stuff

        private void InitializeAudioManager()
        {
            Trace.LogEnter(CLASS_NAME, "InitializeAudioManager");
            try
            {
                // The audio control is created once and reused across re-initialization. The
                // settings, special instruction and manager are rebuilt on every call.
                if (_audioCtrl is null)
                {
                    _audioCtrl = ObjectFactory.GetInstance<SmAudio,SmAudioClass>(false);
                }

                m_audioSettings = ObjectFactory.GetInstance<ExecAudioSettings>(false, _audioCtrl);
                m_specialInstruction = new ExecSpecialInstruction(this);

                // Recorder or player mode is taken from the requested mode, not from any previous
                // manager.
                var param = new AudioManagerParameter()
                {
                    SmAudio = _audioCtrl,
                    IsRecorder = _newAppMode == enAppMode.Recorder,
                    AudioSettings = m_audioSettings,
                    SpecialInstruction = m_specialInstruction,
                    AudioFeatures = new AudioFeatureExecutor(this)
                };

                // A manager registered with ObjectFactory takes precedence over constructing one
                // here.
                if (ObjectFactory.ContainsInstance<AudioManager.AudioManager>())
                {
                    _audioManager = ObjectFactory.GetInstance<AudioManager.AudioManager>(false, param); 
                }
                else
                {
                    // The old manager stops receiving SmAudio events before it is replaced,
                    // because both managers share the same _audioCtrl.
                    if (_audioManager is not null)
                    {
                        _audioManager.UnregisterSmAudioEvents();
                    }
                    _audioManager = new AudioManager.AudioManager(param);                 
                }

                // Other components resolving ISmAudioFunctionality get this manager. The
                // registration is replaced on every re-initialization.
                ObjectFactory.RegisterInstance<ISmAudioFunctionality>(_audioManager);

                
                // The default-handling map is handed over before the control is initialized, so a
                // new manager starts with the host's earlier SetDefaultUIControlHandling choices.
                _audioManager.InitializeUIDefaultHandling(IsUIControlEventDefaultHandlingEnabled);
                _audioManager.InitializeAudioControl();

                // Handlers are attached only after InitializeAudioControl, so events raised during
                // that call do not reach the host.
                _audioManager.ExceptionOccured += AudioManagerExceptionOccured;
                _audioManager.SpeechMikeAirOutOfRangeStateChanged += AudioManager_SpeechMikeAirOutOfRange;
                _audioManager.SmAudioErrorOccured += AudioManager_SmAudioErrorOccured;
                _audioManager.AudioStateChanged += AudioManager_AudioStateChanged;
                _audioManager.DictationClosed += AudioManager_DictationClosed;
                _audioManager.HideNeeded += AudioManager_HideNeeded;
                _audioManager.AudioControlDeviceEventOccured += AudioManager_AudioControlDeviceEventOccured;
                _audioManager.SoundLengthChanged += AudioManager_SoundLengthChanged;
                _audioManager.SoundPositionChanged += AudioManager_SoundPositionChanged;
                _audioManager.VolumeChanged += AudioManager_VolumeChanged;
                _audioManager.VolumeStereoChanged += AudioManager_VolumeStereoChanged;

            }
            catch (COMException ex)
            {
                // -2147221164 is handled separately because it gets its own ExMissingComponent
                // naming SmEXAudio.dll.
                if (ex.ErrorCode == -2147221164)
                {
                    // -2147221164 = Class not registered
                    Trace.PublishException(ex);
                    // Any other COM error is converted by HResultToComException below.
                    throw new ExMissingComponent("The Audio COM Control could not be found or is not registered (smexaudio.dll)", "SmEXAudio.dll", ex); 
                }
                HResultToComException(ex);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        private void AudioManager_DictationClosed()
        {
            Trace.LogEnter(CLASS_NAME, "AudioManager_DictationClosed");
            OnCloseEvent();
        }

        private void AudioManager_HideNeeded()
        {
            Trace.LogEnter(CLASS_NAME, "AudioManager_HideNeeded");
            // The host is told first. The window is then hidden, which also closes the
            // out-of-range warning.
            OnHideEvent();
            Hide();
        }

        private void AudioManager_SpeechMikeAirOutOfRange(bool isOutOfRange)
        {
            Trace.LogEnter(CLASS_NAME, "AudioManager_SpeechMikeAirOutOfRange", "{0}", isOutOfRange);

            if (isOutOfRange)
            {
                ShowSpeechMikeIsOutOfRangeWarning();
                return;
            }

            HideSpeechMikeIsOutOfRangeWarning();
        }

        private void AudioManager_SmAudioErrorOccured(SmAudioErrors error, bool isShowingErrorMessage)
        {
            Trace.LogEnter(CLASS_NAME, "AudioManager_SmAudioErrorOccured", "{0}", isShowingErrorMessage);
            Trace.LogError("m_audioCtrl_Error:" + error);
            // Exceptions thrown by the host's handler are logged and published, never passed back
            // to the audio manager.
            if (ErrorEvent is not null)
            {
                try
                {
                    // When the manager shows messages itself, the host gets no ErrorEvent. Only
                    // ReadOnlyFile produces a message here. Without an ErrorEvent subscriber,
                    // nothing is shown or raised.
                    if (isShowingErrorMessage)
                    {
                        if (error == SmAudioErrors.ReadOnlyFile)
                        {
                            ErrorDisplayer.ShowErrorMessage(ErrorStrings.FileReadOnly);
                        }
                    }
                    else
                    {
                        ErrorEvent(error.ToenError());
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogError("Client application exception in ErrorEvent()");
                    Trace.PublishException(ex);
                }
            }
        }

        private void AudioManager_AudioStateChanged(AudioState newState)
        {
            Trace.LogEnter(CLASS_NAME, "AudioManager_AudioStateChanged", "{0}", newState);
            OnStateEvent(newState.ToenAudioStateRestricted());
        }

        private void AudioManager_AudioControlDeviceEventOccured(AudioControlDeviceEvent controlDeviceEvent,
                                                                 AudioControlDeviceType controlSource)
        {
            Trace.LogEnter(CLASS_NAME, nameof(AudioManager_AudioControlDeviceEventOccured));
            OnDeviceControlEvent(controlDeviceEvent.ToenAudioControlDeviceEvent(),
                                 controlSource.ToenAudioControlDevice());
        }

        private void AudioManager_SoundLengthChanged(int newSoundLength)
        {
            Trace.LogEnter(CLASS_NAME, "AudioManager_SoundLengthChanged", "{0}", newSoundLength);
            OnFileLengthEvent(newSoundLength);
        }

        private void AudioManager_SoundPositionChanged(int newSoundPosition)
        {
            Trace.LogEnter(CLASS_NAME, "AudioManager_SoundPositionChanged", "{0}", newSoundPosition);
            OnFilePositionEvent(newSoundPosition);
        }

        private void AudioManager_VolumeChanged(int volumeLevel)
        {
            Trace.LogEnter(CLASS_NAME, "AudioManager_VolumeChanged", "{0}", volumeLevel);
            OnLevelEvent(volumeLevel);
        }

        private void AudioManager_VolumeStereoChanged(int left, int right)
        {
            Trace.LogEnter(CLASS_NAME, "AudioManager_VolumeStereoChanged", "{0}, {1}", left, right);
            OnStereoLevelEvent(left, right);
        }

        internal void InitializeAudioControl()
        {
            Trace.LogEnter(CLASS_NAME, "InitializeAudioControl");
            // Without a control or settings this logs and returns without applying anything.
            if (_audioCtrl is null || m_audioSettings is null)
            {
                Trace.LogError("Audio control properties not initialized!");
                return;
            }

            // The preferred devices are only applied while no sound file is open. A value the
            // control rejects is replaced by -1, which the log reports as using the default.
            if (_audioManager.State == AudioState.NoSoundFile)
            {
                try
                {
                    _audioCtrl.PreferredWaveOutDeviceId = m_audioSettings.PreferredPlaybackDeviceId;
                }
                catch
                {
                    Trace.LogError("PreferredWaveOutDeviceId invalid: " + m_audioSettings.PreferredPlaybackDeviceId +
                                   " - using default");
                    m_audioSettings.PreferredPlaybackDeviceId = -1;
                }

                try
                {
                    _audioCtrl.PreferredWaveInDeviceId = m_audioSettings.PreferredRecordingDeviceId;
                }
                catch
                {
                    Trace.LogError("PreferredWaveInDeviceId invalid: " + m_audioSettings.PreferredRecordingDeviceId +
                                   " - using default");
                    m_audioSettings.PreferredRecordingDeviceId = -1;
                }
            }

            // If the control rejects a value, the settings take the control's current value, so
            // both agree afterwards.
            try
            {
                _audioCtrl.VORLevel = m_audioSettings.VALevel;
            }
            catch
            {
                Trace.LogError("VORLevel invalid: " + m_audioSettings.VALevel + " - using default");
                m_audioSettings.VALevel = _audioCtrl.VORLevel;
            }

            try
            {
                _audioCtrl.WindingSpeed = m_audioSettings.WindingSpeed;
            }
            catch
            {
                Trace.LogError("WindingSpeed invalid: " + m_audioSettings.WindingSpeed + " - using default");
                m_audioSettings.WindingSpeed = _audioCtrl.WindingSpeed;
            }

            try
            {
                _audioCtrl.AudioFeedback = m_audioSettings.AudioFeedback;
            }
            catch
            {
                Trace.LogError("AudioFeedback invalid: " + m_audioSettings.AudioFeedback + " - using default");
                m_audioSettings.AudioFeedback = _audioCtrl.AudioFeedback;
            }

            try
            {
                if (m_audioSettings.AutoBackspace)
                {
                    // The settings hold the interval in seconds and the control takes
                    // milliseconds, so 3 becomes 3000. A value of 0 switches auto backspace off.
                    _audioCtrl.AutoBackspaceInterval = m_audioSettings.AutoBackspaceInterval*1000;
                }
                else
                {
                    _audioCtrl.AutoBackspaceInterval = 0;
                }
            }
            catch
            {
                Trace.LogError("AutoBackspaceInterval invalid: " + m_audioSettings.AutoBackspaceInterval +
                               " - using default");
                m_audioSettings.AutoBackspaceInterval = _audioCtrl.AutoBackspaceInterval;
            }

            InitializeVolumeToneAndSpeedFromAudioControl();

            try
            {
                _audioCtrl.set_DefaultControlDeviceHandling(SmXAudioControlDeviceEvent.CommandButton,
                                                            SmXAudioControlDevice.SpeechMike,
                                                            m_audioSettings.EnableCMDForSpokenInstruction);
            }
            catch
            {
                Trace.LogError("Error in setting default handling for command button");
            }

            try
            {
                _audioCtrl.set_DefaultControlDeviceHandling(SmXAudioControlDeviceEvent.EolButton,
                                                            SmXAudioControlDevice.SpeechMike, true);
            }
            catch
            {
                Trace.LogError("Error in setting default handling for eol button");
            }

            try
            {
                _audioCtrl.AcousticRecordStandbyIndication = m_audioSettings.AcousticRecordStandbyIndication;
            }
            catch
            {
                Trace.LogError("AcousticRecordStandbyIndication invalid: " +
                               m_audioSettings.AcousticRecordStandbyIndication + " - using default");
                m_audioSettings.AcousticRecordStandbyIndication = _audioCtrl.AcousticRecordStandbyIndication;
            }
        }

        private void InitializeVolumeToneAndSpeedFromAudioControl()
        {
            Trace.LogEnter(CLASS_NAME, nameof(InitializeVolumeToneAndSpeedFromAudioControl));

            try
            {
                // This copies values from the control into the settings, not the other way round.
                m_audioSettings.Speed = _audioCtrl.GlobalPlaybackSpeed;
            }
            catch
            {
                Trace.LogError("Error in setting volume in audio control.");
            }

            try
            {
                m_audioSettings.Tone = _audioCtrl.GlobalTone;
            }
            catch
            {
                Trace.LogError("Error in setting tone in audio control.");
            }

            try
            {
                m_audioSettings.Volume = _audioManager.Volume;
            }
            catch
            {
                Trace.LogError("Error in setting volume in audio control.");
            }
        }

        private void SaveWindowSettings()
        {
            Trace.LogEnter(CLASS_NAME, "SaveWindowSettings");
            try
            {
                if (m_audioSettings is not null && RecorderWindow is not null)
                {
                    m_audioSettings.WindowPosition = new System.Drawing.Point(_layoutVM.WindowLeft, _layoutVM.WindowTop);
                    m_audioSettings.SaveSettings();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        #endregion Internal stuff

        #region Backward compatibility with Recorder object

        internal bool RecordNotificationSoundPlayed => m_recordNotificationSoundPlayed;

        internal void HResultToComException(COMException ex)
        {
            Trace.LogEnter(CLASS_NAME, nameof(HResultToComException));

            var errorString = ConversionHelper.ComExceptionErrorString(ex);
            Trace.LogError(errorString);
            // The COM HRESULT is stored unchanged as the enError value. This method always throws,
            // so callers never continue after it.
            m_enLastError = (enError)ex.ErrorCode;
            var exAudioCom = new ExAudioComException(errorString,ex.ErrorCode,ex);

            // following errors indicate configuration errors which must be logged in the event log
            if ((ex.ErrorCode == -2147217927) || (ex.ErrorCode == -2147216946) || (ex.ErrorCode == -2147217928))
            {
                Trace.PublishException(exAudioCom);
            }

            throw exAudioCom;
        }

        /// <summary>
        /// ExecBaseException carries its own HResult into LastError and is not published. Any other
        /// exception sets LastError to Exception and is published.
        /// </summary>
        internal void ExceptionHandler(Exception ex, bool bReThrow)
        {
            Trace.LogError(ex);

            if (ex is ExecBaseException)
            {
                var baseEx = (ExecBaseException)ex;
                m_enLastError = (enError) baseEx.HResult;
            }
            else
            {
                m_enLastError = enError.Exception;
                Trace.PublishException(ex);
            }

            // With bReThrow false the error is only logged and recorded, and the caller decides
            // what happens next.
            if (bReThrow)
            {
                throw ex;
            }
        }

        internal void ExceptionHandler(Exception ex)
        {
            ExceptionHandler(ex, true);
        }

        internal bool DongleCheck()
        {
            Trace.LogEnter(CLASS_NAME, "DongleCheck");
            var bDongleAvailable = false;

            var rkLocalMachine = Registry.LocalMachine;
            if (rkLocalMachine is not null)
            {
                var rk = rkLocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Zentevik Speech");
                if (rk is not null)
                {
                    var value = rk.GetValue("Dongle");
                    // This is true only when the key exists, a Dongle value is present, and that
                    // value equals 0.
                    if ((value is not null) && ((int)rk.GetValue("Dongle", 0) == 0))
                    {
                        bDongleAvailable = true;
                    }
                }
            }

            return bDongleAvailable;
        }

        internal void SendErrorEvent(int HResult)
        {
            Trace.LogEnter(CLASS_NAME, "SendErrorEvent", "{0}", HResult);
            if (ErrorEvent is not null)
            {
                try
                {
                    ErrorEvent((enError) HResult);
                }
                catch (Exception ex)
                {
                    Trace.LogError("Client application exception in ErrorEvent()");
                    Trace.PublishException(ex);
                }
            }
        }

        internal void SendErrorEvent(enError error)
        {
            Trace.LogEnter(CLASS_NAME, "SendErrorEvent", "{0}", error);
            if (ErrorEvent is not null)
            {
                try
                {
                    ErrorEvent(error);
                }
                catch (Exception ex)
                {
                    Trace.LogError("Client application exception in ErrorEvent()");
                    Trace.PublishException(ex);
                }
            }
        }

        internal int MakeLong(int LoWord, int HiWord)
        {
            Trace.LogEnter(CLASS_NAME, "MakeLong", "{0}, {1}", LoWord, HiWord);
            // The low word is masked so a negative LoWord cannot set bits in the high word. LoWord
            // 0x1234 with HiWord 2 gives 0x00021234, and LoWord -1 with HiWord 1 gives 0x0001FFFF,
            // or 131071.
            return (HiWord << 16) | (LoWord & 0xffff);
        }

        #region Speech Mike Air is out of range

        public bool CheckFirstSpeechMikeIsOutOfRange()
        {
            Trace.LogEnter(CLASS_NAME, nameof(CheckFirstSpeechMikeIsOutOfRange));

            return _audioManager.CheckFirstSpeechMikeIsOutOfRange();
        }

        private FrmSpeechMikeOutOfRange? _frmMikeIsOutOfRange;

        private void ShowSpeechMikeIsOutOfRangeWarning()
        {
            Trace.LogEnter(CLASS_NAME, nameof(ShowSpeechMikeIsOutOfRangeWarning));

            if (_frmMikeIsOutOfRange is null)
            {
                _frmMikeIsOutOfRange = ObjectFactory.GetInstance<FrmSpeechMikeOutOfRange>(false);
            }

            // The warning is shown modally and owned by the recorder window. It is skipped while
            // already visible, so only one is open at a time.
            if (!_frmMikeIsOutOfRange.Visible)
            {
                var wrapper = new System.Windows.Forms.NativeWindow();
                wrapper.AssignHandle(RecorderWindow.Handle);
                _frmMikeIsOutOfRange.ShowDialog(wrapper);
            }
        }

        private void HideSpeechMikeIsOutOfRangeWarning()
        {
            Trace.LogEnter(CLASS_NAME, nameof(HideSpeechMikeIsOutOfRangeWarning));

            if (_frmMikeIsOutOfRange is not null && _frmMikeIsOutOfRange.Visible)
            {
                _frmMikeIsOutOfRange.Close();
            }
        }

        #endregion

        /// <summary>
        /// Mark begin and mark end only execute if the command is enabled, but the host is notified
        /// either way. Cases that do not call OnUIControlEvent here only execute the command.
        /// </summary>
        public void RaiseUIControlEvent(enUIControlEvent eventType)
        {
            Trace.LogEnter(CLASS_NAME, nameof(RaiseUIControlEvent));
            switch (eventType)
            {
                case enUIControlEvent.MarkBeginningOfSelectionClicked:
                    OnUIControlEvent(eventType);
                    // The host hears about the click before the command runs.
                    _audioManagerVM.MarkBeginCommand.ExecuteIfEnabled();
                    break;
                case enUIControlEvent.MarkEndOfSelectionClicked:
                    OnUIControlEvent(eventType);
                    _audioManagerVM.MarkEndCommand.ExecuteIfEnabled();
                    break;
                case enUIControlEvent.DeleteSelectionClicked:
                    OnUIControlEvent(eventType);
                    _audioManagerVM.DeleteSelectionCommand.Execute(null);           
                    break;
                case enUIControlEvent.UndoDeleteClicked:
                    OnUIControlEvent(eventType);
                    _audioManagerVM.UndoDeleteSelectionCommand.Execute(null);
                    break;
                case enUIControlEvent.FinishClicked:
                    _audioManagerVM.FinishCommand.ExecuteIfEnabled();
                    break;
                case enUIControlEvent.SuspendClicked:
                    _audioManagerVM.SuspendCommand.Execute(null); 
                    break;
                case enUIControlEvent.CloseClicked:
                    _audioManagerVM.CloseCommand.Execute(null);
                    break;
                case enUIControlEvent.ExitClicked:
                    _audioManagerVM.ExitCommand.Execute(null);
                    break;
                case enUIControlEvent.DictPropertyClicked:
                    _layoutVM.DictationPropertiesCommand.Execute(null);
                    break;
                case enUIControlEvent.StartNewSequenceClicked:
                    OnUIControlEvent(eventType);
                    break;

                case enUIControlEvent.CustomButton1Clicked:
                    _audioManagerVM.Custom1Command.Execute(null);
                    break;
                case enUIControlEvent.CustomButton2Clicked:
                    _audioManagerVM.Custom2Command.Execute(null);
                    break;
                case enUIControlEvent.CustomButton3Clicked:
                    _audioManagerVM.Custom3Command.Execute(null);
                    break;
                case enUIControlEvent.CustomButton4Clicked:
                    _audioManagerVM.Custom4Command.Execute(null);
                    break;

                default:
                    OnUIControlEvent(eventType);
                    break;
            }
        }

        protected virtual void OnUIControlEvent(enUIControlEvent eventType)
        {
            Trace.LogEnter(CLASS_NAME, nameof(OnUIControlEvent));
            if (UIControlEvent is not null)
            {
                try
                {
                    UIControlEvent(eventType);
                }
                catch (Exception ex)
                {
                    Trace.LogError("Client application exception in UIControlEvent()");
                    Trace.LogError(ex);
                    Trace.PublishException(ex);
                }
            }
        }

        protected virtual void OnHideEvent()
        {
            Trace.LogEnter(CLASS_NAME, "OnHideEvent");
            if (HideEvent is not null)
            {
                try
                {
                    HideEvent();
                }
                catch (Exception ex)
                {
                    Trace.LogError("Client application exception in HideEvent()");
                    Trace.PublishException(ex);
                }
            }
        }

        protected virtual void OnCloseEvent()
        {
            Trace.LogEnter(CLASS_NAME, "OnCloseEvent");
            if (CloseEvent is not null)
            {
                try
                {
                    CloseEvent();
                }
                catch (Exception ex)
                {
                    Trace.LogError("Client application exception in CloseEvent()");
                    Trace.PublishException(ex);
                }
            }
        }

        private void SpeechMikeIsOutOfRange()
        {
            Trace.LogEnter(CLASS_NAME, nameof(SpeechMikeIsOutOfRange));

            // A spoken instruction being recorded is stopped through SpecialInstruction before the
            // main audio state is examined.
            if (SpecialInstruction.State == enAudioState.RecordSpecialInstruction)
            {
                SpecialInstruction.Stop();
                ShowSpeechMikeIsOutOfRangeWarning();
                return;
            }

            // With no sound file open, nothing is stopped and no warning is shown.
            switch (State)
            {
                case enAudioState.NoSoundFile:
                    return;
                case enAudioState.Stop:
                case enAudioState.Playback:
                case enAudioState.FastForward:
                case enAudioState.FastRewind:
                case enAudioState.Record:
                case enAudioState.RecordPause:
                    Stop();
                    ShowSpeechMikeIsOutOfRangeWarning();
                    break;
                case enAudioState.RecordSpecialInstruction:
                    SpecialInstruction.Stop();
                    ShowSpeechMikeIsOutOfRangeWarning();
                    break;
            }
        }

        protected virtual void OnDeviceControlEvent(enAudioControlDeviceEvent deviceEvent,
                                                    enAudioControlDevice controlDevice)
        {
            Trace.LogEnter(CLASS_NAME, "OnDeviceControlEvent", "{0}", deviceEvent);
            if (DeviceControlEvent is not null)
            {
                try
                {
                    DeviceControlEvent(deviceEvent, controlDevice);
                }
                catch (Exception ex)
                {
                    Trace.LogError("Client application exception in DeviceControlEvent()");
                    Trace.PublishException(ex);
                }
            }
        }

        protected virtual void OnLevelEvent(int level)
        {
            Trace.LogEnter(CLASS_NAME, "OnLevelEvent", "{0}", level);
            if (LevelEvent is not null)
            {
                try
                {
                    // Exceptions from level and position handlers are only logged, not published,
                    // because these events fire continuously during audio.
                    LevelEvent(level);
                }
                catch
                {
                    Trace.LogError("Client application exception in LevelEvent()");
                }
            }
        }

        protected virtual void OnStereoLevelEvent(int left, int right)
        {
            Trace.LogEnter(CLASS_NAME, "OnStereoLevelEvent", "{0}, {1}", left, right);
            if (StereoLevelEvent is not null)
            {
                try
                {
                    StereoLevelEvent(left, right);
                }
                catch
                {
                    Trace.LogError("Client application exception in StereoLevelEvent()");
                }
            }
        }

        internal virtual void OnStateEvent(enAudioState state)
        {
            Trace.LogEnter(CLASS_NAME, "OnStateEvent", "{0}", state);
            if (StateEvent is not null)
            {
                try
                {
                    // The host gets no Record or Stop state while the recording notification sound
                    // is playing. Every other state is still forwarded, and so are Record and Stop
                    // once the sound has finished.
                    if (!_audioManager.IsPlayingRecordingNotificationSound || (state != enAudioState.Record && state != enAudioState.Stop))
                    {
                        StateEvent(state);
                    }   
                }
                catch (Exception ex)
                {
                    Trace.LogError("Client application exception in StateEvent()");
                    Trace.PublishException(ex);
                }
            }
        }

        protected virtual void OnFileLengthEvent(int length)
        {
            Trace.LogEnter(CLASS_NAME, "OnFileLengthEvent", "{0}", length);
            if (FileLengthEvent is not null)
            {
                try
                {
                    FileLengthEvent(length);
                }
                catch
                {
                    Trace.LogError("Client application exception in LengthEvent()");
                }
            }
        }

        protected virtual void OnFilePositionEvent(int position)
        {
            Trace.LogEnter(CLASS_NAME, "OnFilePositionEvent", "{0}", position);
            if (FilePositionEvent is not null)
            {
                try
                {
                    FilePositionEvent(position);
                }
                catch
                {
                    Trace.LogError("Client application exception in PositionEvent()");
                }
            }
        }

        private void RecorderWindow_SystemShutdownInitiated(object? sender, CancelEventArgs e)
        {
            Trace.LogEnter(CLASS_NAME, nameof(RecorderWindow_SystemShutdownInitiated));
            if (SystemShutdownInitiated is not null)
            {
                // The host can set e.Cancel on the same args object, so the window sees the host's
                // decision.
                SystemShutdownInitiated(this, e);
            }
        }

        private void RecorderWindow_BarcodeScannedEvent(BarcodeScanArgs arg)
        {
            Trace.LogEnter(CLASS_NAME, nameof(RecorderWindow_BarcodeScannedEvent));
            if (BarcodeScannedEvent is not null)
            {
                BarcodeScannedEvent(arg);
            }
        }

        #endregion Backward compatibility with Recorder object


        public bool IsPlaying => _audioManager.State == AudioState.Playback;

        private void changeProcessLevelWPFRenderingIfConfigured()
        {
            Trace.LogC("");

            try
            {
                changeWPFRenderingIfConfigured(SoftwareRenderingOptions.ProcessLevel,
                    () => changeWPFProcessRenderMode(System.Windows.Interop.RenderMode.SoftwareOnly));
            }
            catch (Exception ex)
            {
                Trace.LogErrorC(ex);
            }
        }

        private void changeWPFRenderingIfConfigured(SoftwareRenderingOptions changeIfOptionConfigured,
            Action changeAction)
        {
            Trace.LogC($"{nameof(changeIfOptionConfigured)}:{changeIfOptionConfigured}, {changeAction?.GetMethodInfo()?.Name}");

            try
            {
                // If the recalculation fails, the comparison below uses the effective option as it
                // was before.
                _wpfRenderingCoordinator.RecalculateEffectiveRenderingOption();
            }
            catch (Exception ex)
            {
                Trace.LogErrorC(ex);
            }

            try
            {
                // The action runs only when the effective option equals the requested level.
                // ProcessLevel and Window are checked separately, so at most one of them applies
                // for a given option.
                if (changeIfOptionConfigured == _wpfRenderingCoordinator.EffectiveSoftwareRenderingOption)
                {
                    changeAction?.Invoke();
                }
            }
            catch (Exception ex)
            {
                Trace.LogErrorC(ex);
            }
        }

        private void changeWPFProcessRenderMode(RenderMode newRenderMode)
        {
            Trace.LogC($"{newRenderMode}");
            // RenderOptions.ProcessRenderMode applies to every WPF window in the host process, not
            // just the recorder window.
            RenderOptions.ProcessRenderMode = newRenderMode;
        }

        public SoftwareRenderingOptions SoftwareRenderingOption
        {
            get => _wpfRenderingCoordinator.UserSetSoftwareRenderingOption;
            set
            {
                Trace.LogC($"{value}");
                _wpfRenderingCoordinator.UserSetSoftwareRenderingOption = value;
                // Only the process-level mode is reapplied here. The window-level mode is
                // evaluated when the next recorder window raises SourceInitialized.
                changeProcessLevelWPFRenderingIfConfigured();
            }
        }

        private void RecorderWindow_SourceInitialized(object? sender, EventArgs e)
        {
            Trace.LogEnterC("", CLASS_NAME, nameof(RecorderWindow_SourceInitialized));

            // The handler removes itself first, so the window-level render mode is applied only
            // once per window.
            safeRemoveRecorderWindowSourceInitializedEventHandler();

            changeWPFRenderingIfConfigured(SoftwareRenderingOptions.Window,
                changeWPFRenderModeOnRecorderWindow);
        }

        /// <summary>
        /// PresentationSource.FromVisual only returns a source after SourceInitialized, which is
        /// why this runs from that handler.
        /// </summary>
        private void changeWPFRenderModeOnRecorderWindow()
        {
            Trace.LogC("");
            ((HwndSource)PresentationSource.FromVisual(RecorderWindow!)).CompositionTarget.RenderMode = RenderMode.SoftwareOnly;
        }

        private void safeRemoveRecorderWindowSourceInitializedEventHandler()
        {
            Trace.LogC("");

            try
            {
                if (RecorderWindow is not null)
                {
                    RecorderWindow.SourceInitialized -= RecorderWindow_SourceInitialized;
                }
            }
            catch (Exception ex)
            {
                Trace.LogErrorC(ex);
            }
        }

        private void AudioManagerExceptionOccured(Exception ex)
        {
            Trace.LogEnter(CLASS_NAME, nameof(AudioManagerExceptionOccured));
            SaveLastError(ex);
        }

        private void SaveLastError(Exception ex)
        {
            Trace.LogEnter(CLASS_NAME, nameof(SaveLastError));
            
            // COMException is tested first. Its ErrorCode becomes LastError the same way
            // HResultToComException stores it.
            if (ex is COMException exCom)
            {
                m_enLastError = (enError) exCom.ErrorCode;
            }
            else if (ex is ExecBaseException execBaseEx)
            {
                m_enLastError = (enError) execBaseEx.HResult;
            }
            else
            {
                m_enLastError = enError.Exception;
            }
        }
        
        internal virtual void ShowErrorMessage(string errorMessage)
        {
            Trace.LogEnter(CLASS_NAME, nameof(ShowErrorMessage), "{0}", errorMessage);
            System.Windows.Forms.MessageBox.Show(errorMessage, SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE,
                                                 System.Windows.Forms.MessageBoxButtons.OK,
                                                 System.Windows.Forms.MessageBoxIcon.Error);
        }

        internal virtual string ConvertExecBaseExceptionMessage(ExecBaseException ex)
        {
            Trace.LogEnter(CLASS_NAME, nameof(ConvertExecBaseExceptionMessage));
            return ConversionHelper.ErrorString((enError) ex.HResult);
        }

        internal virtual void SendUIErrorEvent(ExecBaseException execBaseEx)
        {
            Trace.LogEnter(CLASS_NAME, nameof(SendUIErrorEvent));
            
            // Only the device-in-use code is split by functionality into the two dedicated enError
            // values. Every other exception is reported with its raw HResult.
            if (execBaseEx is AudioComExtendedException {HResult: -2147217926} ex)
            {
                switch (ex.Functionality)
                {
                    case AudioFunctionality.Playback:
                        SendErrorEvent(enError.CurrentDeviceUsedDuringPlayback);
                        return;
                    case AudioFunctionality.Record:
                        SendErrorEvent(enError.CurrentDeviceUsedDuringRecording);
                        return;
                }
            }
            
            SendErrorEvent(execBaseEx.HResult);
        }

        public AudioManager.AudioManager GetNewAudioManager()
        {
            Trace.LogEnter(CLASS_NAME, nameof(GetNewAudioManager));
            // This manager gets its own control and is neither subscribed to nor registered.
            // Nothing here keeps a reference to it.
            m_licController.CheckLicenseForRecording(true);
            var audioControl = new SmAudioClass();
            audioControl.Initialize();
            return new AudioManager.AudioManager(new AudioManagerParameter()
            {
                SmAudio = audioControl
            });
        }

        public virtual IPreloadResults Preload(PreloadOptions options)
        {
            try
            {
                // Preload initializes with "en" and skips the licensing check. A failure is
                // recorded in LastError and rethrown.
                Initialize("en", false);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }

            return new PreloadResults();
        }
    }
}
