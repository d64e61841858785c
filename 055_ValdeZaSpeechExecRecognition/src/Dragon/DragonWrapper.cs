/*
 * Wraps the Dragon COM engine objects (engine control, custom dictation object, mic button and
 * voice menu) so the host can run live dictation, playback, offline file transcription, profile
 * opening and saving, and roaming configuration. Public calls first check the static initialized
 * flag and that the engine still runs, then act on the engine or the custom dictation object, and
 * turn failures into Dragon-specific exceptions. Engine callbacks update shared flags such as
 * _isUtteranceInProgress, _isWaitingForStop, IsMuted and IsRecordingInitiatedBySE. Record, Stop
 * and a one-second buffer timer read those flags to decide when the mic really goes off. Offline
 * work needs PrepareOfflineRecognition before TranscribeFile, and roaming changes are staged in
 * fields, then applied through an elevated dialog fed the same base64 XML that
 * UpdateRoamingSettings(string) decodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml;
using DNSTools;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Threading;
using ValdeZa.SpeechExec.Recognition.Data;
using ValdeZa.SpeechExec.Recognition.Dragon.Exceptions.Roaming;
using ValdeZa.SpeechExec.Recognition.Dragon.Helpers;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Resources;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.SpeechControl;
using ValdeZa.SpeechMagic;
using ValdeZa.SpeechMagic.SmXAudioLib;
using SpeechExec.Recognition.Common.Enums;
using ObjectFactory = ValdeZa.SpeechExec.Core.ObjectFactory;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// Dragon recognizer utilizing a wrapper for the Dragon COM client API
    /// </summary>
    public partial class DragonWrapper : IMuter, IDragonEngineGetUsers
    {
        #region - Delegates and events -
        /// <summary>
        /// Events through which the wrapper passes engine activity to the host: text exchange,
        /// playback progress, mic state, dialog open and close, profile changes and transcription
        /// end. Several are virtual so a derived class can override them.
        /// </summary>
        public event MakeChangesHandler MakeChanges;
        public event GetChangesHandler GetChanges;
        /// <summary>
        /// PlayBackStarted receives _winding, so listeners can tell fast-forward playback (true)
        /// from normal playback (false).
        /// </summary>
        public event PlayBackStartedHandler PlayBackStarted;
        public event PlayBackStoppedHandler PlaybackStopped;
        /// <summary>
        /// Raised with a start offset and character count, either by the playback timer as it walks
        /// the play list or directly when the engine reports a span with no speech.
        /// </summary>
        public event PlayBackHandler Playing;
        /// <summary>
        /// Raised only through OnMicStateChanged, which also switches the voice menu on or off
        /// before notifying listeners.
        /// </summary>
        public event MicStateChangedHandler MicStateChanged;
        public event DragonDialogHandler DialogShown;
        /// <summary>
        /// Raised directly by SimulateDialogClosedEvent, for example after CreateDragonProfile's
        /// modal dialog returns.
        /// </summary>
        public virtual event DragonDialogHandler DialogClosed; 
        public event EventHandler PreviewUserChanged;
        public virtual event EventHandler UserChanged;
        public event EventHandler UserClosed;
        public event EventHandler RoamingSettingsChanged;
        /// <summary>
        /// Raised with false when Stop mutes during an utterance, and again from InnerStop's
        /// finally block when no mute is pending.
        /// </summary>
        public event Action<bool> RecordingSignsChange;
        public event VoiceCommandRecognizedHandler VoiceCommandRecognized;
        public virtual event EventHandler BeforeDeinitialize;
        /// <summary>
        /// Receives the engine's VU level divided by 500, and only while the last reported mic
        /// state is On.
        /// </summary>
        public virtual event Action<int> RecordingVUMeter;
        /// <summary>
        /// Receives an offset measured from the first recognized word of the current transcription,
        /// as computed in _dictCustom_MakeChangesOffline.
        /// </summary>
        public virtual event MakeChangesOfflineHandler MakeChangesOffline;
        public virtual event VoidDelegate TranscriptionStopped;
        #endregion

        #region - Fields -
        /// <summary>
        /// Optional static hook. InnerInitializeCustom(false) uses its result as the activation
        /// window for background recognition when UseHiddenWindowHandleForBackgroundSR allows it;
        /// if the hook throws, the error is logged and MainWindowHandle is kept.
        /// </summary>
        public static Func<int> GetHiddenWindowHandle;

        private DgnEngineControl _engine;
        private DgnDictCustom _dictCustom;
        private DgnMicBtn _mic;
        private DgnVoiceCmd _voiceCmd;
        private IDgnVoiceMenu _iVoiceMenu;
        /// <summary>
        /// Set by InnerInitializeCustom and cleared by DeinitializeCustom;
        /// CheckCustomInitializedState throws while it is false, so Record, Stop, Play and
        /// FastForward need a custom object first.
        /// </summary>
        private bool _isCustomInitialized;
        /// <summary>
        /// Checked by CheckMicInitializedState in Record and directly in Stop and InnerStop before
        /// the mic state is read.
        /// </summary>
        private bool _isMicInitialized;
        private bool _isVoiceCmdInitialized;
        private DragonProfile _usedDragonProfile;
        /// <summary>
        /// Set when switching the mic on fails in Record; the next Record then tears the mic down
        /// and rebuilds it before trying again, and clears the flag afterwards.
        /// </summary>
        private bool _mustReinitMic;
        /// <summary>
        /// Tells this application's own recording apart from another program turning the Dragon mic
        /// on. Only SetMicState sets it, when it switches the mic On, and the mic callback clears
        /// it as soon as the reported state is anything but On.
        /// </summary>
        private bool _isRecordingInitiatedBySE;
        /// <summary>
        /// Playback timing state: the play list copied from the engine's now-playing callback, the
        /// TickCount when it arrived, and the last start offset reported, so Playing fires once per
        /// new span.
        /// </summary>
        private List<IDgnNowPlayingInfo> _playList;
        private int _playbackStartTime;
        private int _playbackStartPosition;
        private bool _isPlayBack;
        /// <summary>
        /// True for FastForward and false for Play; passed to PlayBackStarted when the engine
        /// reports playback beginning.
        /// </summary>
        private bool _winding;
        /// <summary>
        /// Set by the utterance-begin callback and cleared by the utterance-end callback. Stop,
        /// InnerStop and the mic callback use it to avoid cutting the mic off while speech is still
        /// being processed.
        /// </summary>
        private bool _isUtteranceInProgress;
        /// <summary>
        /// Set by InnerStop just before it switches the mic off. While an utterance is still in
        /// progress, the mic callback then holds back the Off notification, and
        /// _engine_UtteranceEnd sends it instead.
        /// </summary>
        private bool _isWaitingForStop;
        private bool _isSpeakerClosed;
        /// <summary>
        /// While true, the GetChanges callback reports no changes, MakeChanges is ignored, and the
        /// mic callback does not force off a mic switched on by another program. Record, InnerStop,
        /// Play and FastForward reset it to false.
        /// </summary>
        private bool _allowStateChangeFromOutside;
        /// <summary>
        /// Initial value of _resultBoxAutoHideDelay, kept until GetResultBoxSettings reads the
        /// engine's own result-box delay option.
        /// </summary>
        private const int DEFAULT_RESULTBOX_AUTO_HIDE_DELAY = -1;
        private bool _isMuted;
        /// <summary>
        /// Tells the transcription-stopped callback whether to undo the offline settings.
        /// TranscribeFile sets it to true, and TranscribeStop replaces it with its argument.
        /// </summary>
        private bool _revertOfflineSettingsOnStop;
        /// <summary>
        /// Staged roaming settings. UpdateRoamingSettings(string), AddUserNetworkDirectory and the
        /// IsRoamingUsed setter fill them; UpdateRoamingSettings() serializes them for the elevated
        /// dialog and clears the last three in its finally block.
        /// </summary>
        private bool _isRoamingEnabled;
        private string _roamingDirPath;
        private string _roamingDirDisplayName;
        private string _roamingLocalCachePath;
        /// <summary>
        /// System.Timers.Timer, so its Elapsed callback runs on a thread-pool thread. Started when
        /// playback begins and stopped when playback stops.
        /// </summary>
        private System.Timers.Timer _playbackTimer = new System.Timers.Timer();
        /// <summary>
        /// While false, mic state changes from the engine are not forwarded to MicStateChanged.
        /// Play, FastForward and the playback-beginning callback clear it; InnerStop and the
        /// playback-stopped callback set it again.
        /// </summary>
        private bool _isMicstateChangeEnabled = true;
        /// <summary>
        /// Last mic state reported by the engine callback, kept as the raw short. Used to tell an
        /// On-to-Off switch during an utterance, and to gate VU meter events.
        /// </summary>
        private short _actualDragonState = (short)DgnMicStateConstants.dgnmicOff;
        private int _resultBoxAutoHideDelay = DEFAULT_RESULTBOX_AUTO_HIDE_DELAY;
        /// <summary>
        /// Windows Forms timer, so its Tick runs on the UI thread. It gives a muted stop a
        /// one-second grace after an utterance ends before InnerStop finalizes it.
        /// </summary>
        private System.Windows.Forms.Timer _timerCheckBuffer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Beginning time of the first word recognized in the current transcription; -1 means none
        /// yet. TranscribeFile resets it, so every file's offsets start at 0.
        /// </summary>
        private long sessionStartBeginningTime = -1;

        /// <summary>
        /// Static lock shared by all instances; guards _usedDragonProfile in the profile properties
        /// and in CheckDragonProfileChanged.
        /// </summary>
        private static object _DragonProfileLock = new object();
        /// <summary>
        /// Fallback root for cached roaming profiles, under the common application data folder.
        /// Used when the engine's local cache path option is empty.
        /// </summary>
        public static readonly string SeDragonLocalCacheDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Zentevik Speech\\SpeechExec\\DragonRoamingCache");
        public static readonly string DragonLocalUserDirectoryIdentifier = "";
        public static int SPEAKER_TYPE_WAV = 8;
        /// <summary>
        /// Static flag read by CheckInitializedState, which throws DragonNotInitializedException
        /// while it is false.
        /// </summary>
        private static bool _isInitialized = false;
        private static object DeinitializeLock = new object();
        private static string EVENT_WAITING_FILEPATH = Assembly.GetExecutingAssembly().Location;
        #endregion

        #region - Construction -
        /// <summary>
        /// Note: The constructor is not public because the class is initialized via the singleton manager
        /// </summary>
        protected internal DragonWrapper()
        {
            Trace.LogEnter("DragonWrapper", "DragonWrapper");

            // Init dragon stopper
            DragonStopper = ObjectFactory.GetInstance<DragonStopper>(false);

            // The engine is created in the constructor, so a successfully constructed wrapper
            // already holds the engine control that nearly every other member dereferences.
            InitializeEngine();

            // One second: after an utterance ends while muted, InnerStop runs about this long
            // later, unless a new utterance begins first and stops the timer.
            _timerCheckBuffer.Interval = 1000;
            _timerCheckBuffer.Tick += _timerCheckBuffer_Elapsed;
        }

        #endregion

        #region - Public -

        #region - Standard methods -
        /// <summary>
        /// Hides the engine's quick-correct list; every error is swallowed, so the caller never
        /// sees a failure, even with no custom object.
        /// </summary>
        public virtual void HideDragonCorrectionWindow()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            try
            {
                _dictCustom.QuickCorrectListHide();
            }
            catch
            { }
        }
        /// <summary>
        /// Feeds the given text to the engine as if it had been spoken. A stopped engine or a
        /// failed mimic is only logged, never thrown.
        /// </summary>
        public virtual void Mimic(string simulatedUtterance)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", simulatedUtterance);
            try
            {
                CheckDragonEngineRunning();

                _engine.RecognitionMimic(simulatedUtterance, null);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }


        /// <summary>
        /// Process name used by CheckNatSpeakExeRunning and by KillDragon.
        /// </summary>
        public const string DRAGON_PROCESS_NAME = "natspeak";
        /// <summary>
        /// Ten seconds in milliseconds: the default wait for KillDragon when it is given a negative
        /// period, and the limit for the MyCommands dialog poll, which reports 10000 / 1000 = 10
        /// seconds in its error.
        /// </summary>
        private const int DRAGON_KILL_WAIT_PERIOD = 10000;

        /// <summary>
        /// Saves the engine's result-box delay so RestoreResultBoxSettings can put it back after
        /// offline transcription. PrepareOfflineRecognition calls this before
        /// DisableResultBoxSettings; the other order would save the value 0. Read errors are
        /// ignored and the previous field value stays.
        /// </summary>
        private void GetResultBoxSettings()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            try
            {
                _resultBoxAutoHideDelay = (int)_engine.get_Option(DgnEngineOptionConstants.dgneoptVistaRBDelay);
            }
            catch { }
        }
        /// <summary>
        /// Writes the saved delay back to the engine, ignoring errors; called when a transcription
        /// stops and offline settings are to be reverted.
        /// </summary>
        private void RestoreResultBoxSettings()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            try
            {
                _engine.set_Option(DgnEngineOptionConstants.dgneoptVistaRBDelay, _resultBoxAutoHideDelay);
            }
            catch { }
        }

        /// <summary>
        /// Sets the result-box delay to 0 for offline transcription, ignoring errors.
        /// </summary>
        private void DisableResultBoxSettings()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            try
            {
                _engine.set_Option(DgnEngineOptionConstants.dgneoptVistaRBDelay, 0);
            }
            catch { }
        }

        /// <summary>
        /// Returns true once any nonzero compatibility module reports it is not loaded for the -1
        /// instance argument. Returns false at once when DenyCompatibilityModuleReparation is set,
        /// or when every checked module is loaded.
        /// </summary>
        public bool IsRepairCompatibilityRequired()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            if (DenyCompatibilityModuleReparation) { return false; }

            foreach (DgnCompatibilityModuleConstants tmpCompMod in Enum.GetValues(typeof(DgnCompatibilityModuleConstants)))
            {
                // The skip applies only to dgncmodUIInsTransView, and only when its flag bits are
                // all contained in dgncmodDgncomSendMessageEx or in dgncmodEvrSplDialogsOut,
                // because OR-ing with a mask equals the mask exactly in that case.
                if (tmpCompMod == DgnCompatibilityModuleConstants.dgncmodUIInsTransView &&
                    (((tmpCompMod | DgnCompatibilityModuleConstants.dgncmodDgncomSendMessageEx) == DgnCompatibilityModuleConstants.dgncmodDgncomSendMessageEx) ||
                     ((tmpCompMod | DgnCompatibilityModuleConstants.dgncmodEvrSplDialogsOut) == DgnCompatibilityModuleConstants.dgncmodEvrSplDialogsOut)))
                //never load these modules manually because they are handled automatically by other modules
                {
                    continue;
                }

                // The zero member of the enum is skipped, since it names no module.
                if (tmpCompMod != 0 && !_engine.get_CompatibilityModule(tmpCompMod, -1)) { return true; }
            }
            return false;
        }

        /// <summary>
        /// Does nothing when no module is missing, when there is no engine, or when no speaker is
        /// open. Otherwise it turns on a fixed set of ten modules and loads them with one call.
        /// With throwException false, errors are only logged, which lets PrepareOfflineRecognition
        /// wrap its own original exception.
        /// </summary>
        private void RepairCompatibilityModulesIfRequired(bool throwException = true)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            try
            {
                if (IsRepairCompatibilityRequired() == false || _engine == null || 
                    string.IsNullOrWhiteSpace(_engine.Speaker)) { return; }

                // Each call only marks a module as wanted; LoadCompatibilityModules below loads
                // them in one step.
                _engine.set_CompatibilityModule(DgnCompatibilityModuleConstants.dgncmodAutoTexts, -1, true);
                _engine.set_CompatibilityModule(DgnCompatibilityModuleConstants.dgncmodDgncomSendMessage, -1, true);
                _engine.set_CompatibilityModule(DgnCompatibilityModuleConstants.dgncmodDialogRedirectors, -1, true);
                _engine.set_CompatibilityModule(DgnCompatibilityModuleConstants.dgncmodToolbarRedirectors, -1, true);
                _engine.set_CompatibilityModule(DgnCompatibilityModuleConstants.dgncmodUIInsTransView, -1, true);
                _engine.set_CompatibilityModule(DgnCompatibilityModuleConstants.dgncmodUIInsText, -1, true);
                _engine.set_CompatibilityModule(DgnCompatibilityModuleConstants.dgncmodVktJumpTable, -1, true);
                _engine.set_CompatibilityModule(DgnCompatibilityModuleConstants.dgncmodMyCommands, -1, true);
                _engine.set_CompatibilityModule(DgnCompatibilityModuleConstants.dgncmodMessageHandlerRedirectors, -1, true);
                _engine.set_CompatibilityModule(DgnCompatibilityModuleConstants.dgncmodUnsupportedDialogs, -1, true);

                _engine.LoadCompatibilityModules();

            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                if (throwException)
                    throw;
            }
        }

        /// <summary>
        /// Turns off AutoTexts and SendMessage, unloads the modules, then clears MyCommands for
        /// both the -1 and the 0 instance argument. Errors are logged and rethrown. Does nothing
        /// when DenyCompatibilityModuleReparation is set.
        /// </summary>
        public virtual void DisableCompatibility()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            if (DenyCompatibilityModuleReparation) { return; }

            try
            {
                _engine.set_CompatibilityModule(DgnCompatibilityModuleConstants.dgncmodAutoTexts, -1, false);
                _engine.set_CompatibilityModule(DgnCompatibilityModuleConstants.dgncmodDgncomSendMessage, -1, false);
                _engine.UnloadCompatibilityModules();
                _engine.set_CompatibilityModule(DgnCompatibilityModuleConstants.dgncmodMyCommands, -1, false);
                _engine.set_CompatibilityModule(DgnCompatibilityModuleConstants.dgncmodMyCommands, 0, false);
            }
            catch (Exception e)
            {
                Trace.LogError("SetCompatibility(false)", null);
                Trace.LogError(e);
                throw;
            }
        }

        /// <summary>
        /// Prepares background transcription in order. It disables compatibility modules, switches
        /// to playback recognition mode (a failure there is only logged), creates an offline custom
        /// object, selects layout transcription formatting, saves and zeroes the result-box delay,
        /// and registers the offline events. On any failure it restores the modules without
        /// throwing and wraps the error. The transcription-stopped callback undoes these settings.
        /// </summary>
        public virtual void PrepareOfflineRecognition()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            try
            {
                DisableCompatibility();
                //****** At first we need to activate Offline recognition mode: ******
                TrySetRecognitionMode(DgnRecognitionModeConstants.dgnrmPlayback);
                // forOnline false allows mimic during background recognition and attaches the
                // object to the main or hidden window instead of handle 0.
                InnerInitializeCustom(false);
                _dictCustom.set_Option(DgnDictationOptionConstants.dgndopFormattingParmsEx, DgnTranscriptionCommandSetConstants.dgntcscLayoutTranscription);
                GetResultBoxSettings();
                DisableResultBoxSettings();
                RegisterDictCustomEventsForOffline();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                RepairCompatibilityModulesIfRequired(false);
                throw new DragonCallException(ex);
            }
        }

        /// <summary>
        /// Detaches the offline MakeChanges handler, so later offline results are no longer
        /// forwarded to MakeChangesOffline.
        /// </summary>
        public void DetachMakeChangesOfflineEventHandler()
        {
            Trace.LogEnter(typeof(DragonWrapper).ToString(), MethodBase.GetCurrentMethod().Name);
            innerDetachMakeChangesOfflineEventHandler();
        }

        /// <summary>
        /// Same steps as InitializeCustomForOnlineRec, but any failure comes back wrapped in
        /// DragonCallException.
        /// </summary>
        public virtual void PreparePlayback()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            try
            {
                InnerInitializeCustom(true);
                InitPlayBack();
            }
            catch (Exception e)
            {
                throw new DragonCallException(e);
            }
        }


        /// <summary>
        /// Reverses PrepareOfflineRecognition's event registration and drops the custom object; all
        /// errors are swallowed so cleanup never throws.
        /// </summary>
        public virtual void UnprepareOfflineRecognition()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            try
            {
                UnRegisterDictCustomEventsForOffline();
                DeinitializeCustom();
            }
            catch { }
        }

        /// <summary>
        /// Ends playback support and drops the custom object; errors are swallowed.
        /// </summary>
        public void UnpreparePlayback()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            try
            {
                DeInitPlayBack();
                DeinitializeCustom();
            }
            catch { }
        }

        /// <summary>
        /// Get the default language of the specified Dragon user
        /// </summary>
        /// <returns></returns>
        /// <remarks>Use defaults if any error occurs</remarks>
        public CultureInfo GetSpeakerCulture(string dragonUserName)
        {
            // Maps only six engine languages through DragonLanguageConverter and uses English for
            // any other language. Any error, including a stopped engine, is logged and also gives
            // English.
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", dragonUserName);
            CultureInfo cultureInfo = null;
            try
            {
                CheckDragonEngineRunning();
                DgnLanguageConstants language = _engine.get_SpeakerLanguage(dragonUserName);
                switch (language)
                {
                    case DgnLanguageConstants.dgnlylEnglishUs:
                    case DgnLanguageConstants.dgnlylEnglishUk:
                    case DgnLanguageConstants.dgnlylGerman:
                    case DgnLanguageConstants.dgnlylFrench:
                    case DgnLanguageConstants.dgnlylCzech:
                    case DgnLanguageConstants.dgnlylPolish:
                        cultureInfo = new DragonLanguageConverter().ToCultureInfo(language);
                        break;
                    default:
                        cultureInfo = new CultureInfo("en");
                        break;
                }
                return cultureInfo;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                return new CultureInfo("en");
            }
        }

        /// <summary>
        /// Get the current Dragon culture with fallback
        /// </summary>
        /// <returns></returns>
        /// <remarks>Use defaults if any error occurs</remarks>
        private CultureInfo GetSpeakerCulture()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            try
            {
                CheckDragonEngineRunning();
                DgnLanguageConstants language = _engine.get_SpeakerLanguage(UsedDragonProfile.UserName);
                CultureInfo cultureInfo = null;
                switch (language)
                {
                    case DgnLanguageConstants.dgnlylEnglishUs:
                    case DgnLanguageConstants.dgnlylEnglishUk:
                    case DgnLanguageConstants.dgnlylGerman:
                    case DgnLanguageConstants.dgnlylFrench:
                    case DgnLanguageConstants.dgnlylCzech:
                    case DgnLanguageConstants.dgnlylPolish:
                    case DgnLanguageConstants.dgnlylUS_English_AM:
                    case DgnLanguageConstants.dgnlylUS_English_M7:
                        cultureInfo = new DragonLanguageConverter().ToCultureInfo(language);
                        break;
                    default:
                        cultureInfo = new CultureInfo("en");
                        break;
                }
                return cultureInfo;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                return new CultureInfo("en");
            }
        }

        /// <summary>
        /// Builds an online custom object (activation window 0) and then sets up playback on it.
        /// </summary>
        private void InitializeCustomForOnlineRec()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            InnerInitializeCustom(true);
            InitPlayBack();
        }
        /// <summary>
        /// Always drops any previous custom object first, so only one is registered at a time.
        /// Activation uses window 0 online; offline it uses MainWindowHandle, or the hidden window
        /// when the hook is set and the registry allows it. Active and the initialized flag are set
        /// last, so a failure earlier leaves _isCustomInitialized false.
        /// </summary>
        public virtual void InnerInitializeCustom(bool forOnline)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", forOnline);

            DeinitializeCustom();

            // A new dictation object comes from the object factory every time; the false argument
            // is passed through unchanged.
            _dictCustom = ObjectFactory.GetInstance<DgnDictCustom, DgnDictCustomClass>(false);

            if (!forOnline)
            {
                // Mimic must be allowed during background SR
                _dictCustom.set_Option(DgnDictationOptionConstants.dgndopLockMimic, (true));
            }

            _dictCustom.Register(DgnRegisterConstants.dgnrgsForeColor);

            if (forOnline)
            {
                _dictCustom.hWndActivate = 0;
            }
            else
            {
                int handle = MainWindowHandle;
                try
                {
                    if (GetHiddenWindowHandle != null && UseHiddenWindowHandleForBackgroundSR)
                    {
                        handle = GetHiddenWindowHandle();
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogErrorC(ex);
                }
                _dictCustom.hWndActivate = handle;
            }
            // Activating only after the window handle is set means the object never becomes active
            // with the default handle.
            _dictCustom.Active = true;
            _isCustomInitialized = true;
        }

        /// <summary>
        /// True unless the DragonBackgroundSRUseHiddenWindowHandle registry value is 0. A failed
        /// registry read is logged and gives true.
        /// </summary>
        private bool UseHiddenWindowHandleForBackgroundSR
        {
            get
            {
                bool val = true;
                try
                {
                    val = CommonRegistrySettings.CommonInstance.DragonBackgroundSRUseHiddenWindowHandle != 0;
                }
                catch (Exception ex)
                {
                    Trace.LogErrorC("DragonWrapper.UseHiddenWindowHandleForBackgroundSR failed with the following error:", null);
                    Trace.LogErrorC(ex);
                }
                return val;
            }
        }

        /// <summary>
        /// Runs under the profile lock. With no profile selected it throws DragonUserOpenException.
        /// It reopens the selected profile only when the engine's open profile, topic or dictation
        /// source differ from it, so repeated calls on an unchanged profile cost no reopen.
        /// </summary>
        public virtual void CheckDragonProfileChanged()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            lock (_DragonProfileLock)
            {
                if (_usedDragonProfile == null)
                    throw new DragonUserOpenException("The specified Dragon NaturallySpeaking profile cannot be opened.",
                                                      RecognitionErrorStrings.DRAGON_CAN_NOT_OPEN_USER);
                if (IsUsedDragonProfileChanged)
                {
                    OpenUser(UsedDragonProfile.RoamingFolderPath, UsedDragonProfile.UserName, UsedDragonProfile.Topic,
                             (DgnDictationSourceConstants)UsedDragonProfile.DictationSource);
                }
            }
        }

        /// <summary>
        /// True when the path matches a registered roaming network directory, that is when
        /// GetDisplayName finds a display name.
        /// </summary>
        public virtual bool IsRoamingPathExists(string path)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", path);

            return GetDisplayName(path) != "";
        }

        /// <summary>
        /// Normalizes the path and returns the display name of the first registered network
        /// directory whose location matches it, or an empty string. A null path counts as empty.
        /// With IsDMPE4VersionEU, both sides go through the container helper; otherwise only the
        /// argument gets a trailing backslash, lowercasing and trimming. Throws if the engine has
        /// stopped.
        /// </summary>
        public string GetDisplayName(string path)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", path);

            if (path == null)
                path = string.Empty;

            bool isDMPE4EU = SingletonManager.DragonEnvironment.DragonProductInfo.IsDMPE4VersionEU;

            if (isDMPE4EU)
            {
                path = DMPE4DragonProfileContainerPathHelper.GetActualRoamingFolderRootPath(path);
            }
            else
            {
                path = DirectoryHelper.addMissingBackslash(path).ToLower().Trim();
            }

            CheckDragonEngineRunning();
            foreach (DgnNetworkDirectory networkDirectory in _engine.RoamingUserNetworkDirectories)
            {
                string tmpLocation = networkDirectory.Location;
                if (isDMPE4EU)
                {
                    tmpLocation = DMPE4DragonProfileContainerPathHelper.GetActualRoamingFolderRootPath(tmpLocation);
                }

                if (DirectoryHelper.dirCompareByPath(tmpLocation, path))
                    return networkDirectory.DisplayName;
            }

            return "";
        }

        /// <summary>
        /// Teardown order: repair compatibility modules (this may throw and stop the sequence),
        /// then playback, voice commands, custom object, mic and engine, and last the offline
        /// events. With keepDragonWrapper true the singleton stays registered, which
        /// UpdateRoamingSettings relies on when it recreates the engine.
        /// </summary>
        private void DeinitializeAll(bool keepDragonWrapper)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", keepDragonWrapper);

            RepairCompatibilityModulesIfRequired();
            DeInitPlayBack();
            DeinitializeVoiceCmd();
            DeinitializeCustom();
            DeinitializeMic();
            DeInitializeEngine(keepDragonWrapper);
            UnRegisterDictCustomEventsForOffline();
        }

        /// <summary>
        /// Full shutdown: stops the DragonStopper and the speech control engine first, then
        /// deinitializes the engine and clears the singleton wrapper.
        /// </summary>
        public virtual void DeInitialize()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            DragonStopper.Deinitialize();
            // remove all references to SR engine and so
            SpeechControlEngine.Instance.Shutdown();
            DeInitializeEngine(false);
        }

        /// <summary>
        /// Raises BeforeDeinitialize first; handler errors are only logged. Then it unloads every
        /// compatibility module through the singleton, clears the singleton unless asked to keep
        /// it, and tears down the engine.
        /// </summary>
        public void DeInitializeEngine(bool keepDragonWrapper)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", keepDragonWrapper);

            OnBeforeDeinitialize();

            SingletonManager.DragonWrapper.UnloadAllCompatibilityModules();

            if (!keepDragonWrapper)
                SingletonManager.ClearDragonWrapper();

            DeInitializeDragonEngine(keepDragonWrapper);

        }

        /// <summary>
        /// Clears the initialized flag before touching the object, so it counts as gone even if
        /// deactivating or unregistering throws. Those errors are swallowed, and with no object
        /// only the flag changes.
        /// </summary>
        public virtual void DeinitializeCustom()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            _isCustomInitialized = false;
            if (_dictCustom != null)
            {
                try
                {
                    _dictCustom.Active = false;
                    _dictCustom.UnRegister();
                }
                catch { }
                _dictCustom = null;
            }
        }

        /// <summary>
        /// Opens userPath\name with the given topic and source, using DefaultSpeakerDirectory for
        /// an empty path. PreviewUserChanged is raised before the switch, and the local cache root
        /// is created if roaming is on. For a non-default path that fails with ArgumentException or
        /// COMException, it retries once from the cache. For example, a roaming directory
        /// registered as SE_RMNG_0 gives cacheRoot\SE_RMNG_0\name.
        /// </summary>
        private void OpenUser(string userPath, string name, string topic, DgnDictationSourceConstants source)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}, {1}, {2}", userPath, name, topic);

            // Old profile backups are pruned before every open attempt, even one that fails later.
            SingletonManager.DragonProfileManager.DeleteOutdatedBackups();
            
            if (string.IsNullOrEmpty(userPath))
                userPath = DefaultSpeakerDirectory;
            CheckInitializedState();

            try
            {
                CheckDragonEngineRunning();

                OnPreviewUserChanged();
                CheckLocalRoamingCacheRootPath();
                try
                {
                    _engine.SpeakerTopicDictationSourceSelect(Path.Combine(userPath, name), topic, source);
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    // Only these two exception types trigger the cache retry. A failing retry, or
                    // any other error, goes to the outer handler for mapping.
                    if (ex is ArgumentException || ex is COMException)
                    {
                        if (!DirectoryHelper.dirCompareByPath(userPath, DefaultSpeakerDirectory))
                        {
                            //retry with local roaming cache path
                            _engine.SpeakerTopicDictationSourceSelect(Path.Combine(GetLocalRoamingCachePath(userPath), name), topic, source);
                            return;
                        }
                    }
                    throw;
                }
            }
            catch (Exception e)
            {
                // Maps failures: this error code, marked as a Dragon crash, becomes
                // DragonCallException; UnauthorizedAccessException gets the permission message;
                // anything else becomes a generic DragonUserOpenException with the original as
                // inner exception.
                var exception = e as COMException;
                if (exception != null && exception.ErrorCode == -2147023174)   // dragon crashed
                {
                    throw new DragonCallException(e);
                }
                if (e is UnauthorizedAccessException)
                {
                    throw new DragonUserOpenException(
                        "Can not open the specified Dragon profile. The actual user does not have privileges.",
                        RecognitionErrorStrings.DRAGON_CAN_NOT_OPEN_USER_PERMISSION_NEEDED, e);
                }
                else
                {
                    throw new DragonUserOpenException("Can not open the specified Dragon profile.",
                                                      RecognitionErrorStrings.DRAGON_CAN_NOT_OPEN_USER, e);
                }
            }
        }

        /// <summary>
        /// Raised when Record finds the wave input muted from a pending Stop and resumes instead of
        /// starting a new recording.
        /// </summary>
        public event EventHandler RecordResume;
        private void OnRecordResume()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            EventHandler handler = RecordResume;
            if (handler != null)
            {
                handler(this, null);
            }
        }

        /// <summary>
        /// If a Stop during an utterance left the input muted, this only unmutes, raises
        /// RecordResume and returns; the mic never went off. Otherwise it checks state, reopens a
        /// changed profile, rebuilds the mic after an earlier failure, and refuses when another
        /// program holds the mic. If the mic is already on for this application, it reports On
        /// again. Otherwise it switches to normal mode and turns the mic on.
        /// </summary>
        public virtual void Record()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            if (IsMuted)
            {
                IsMuted = false;
                OnRecordResume();
                return;
            }

            try
            {
                _allowStateChangeFromOutside = false;

                CheckInitializedState();
                CheckDragonProfileChanged();
                CheckCustomInitializedState();
                CheckMicInitializedState();

                if (_mustReinitMic)
                {
                    DeinitializeMic();
                    InitializeMic();
                    _mustReinitMic = false;
                }

                // Mic on but not started here means another program is recording. Listeners are
                // told Off before the exception, so the host shows no recording.
                if ((_mic.MicState == DgnMicStateConstants.dgnmicOn) && (!IsRecordingInitiatedBySE))
                {
                    OnMicStateChanged(DgnMicStateConstants.dgnmicOff);
                    throw new DragonAlreadyRecordingExternally(
                        "Dragon NaturallySpeaking speech recognition engine is already recording in another application." +
                        " The current recognition cannot be processed until the other application is closed.",
                        RecognitionErrorStrings.DRAGON_ALREADY_RECORDING);
                }
                // The mic is already on and owned by this application, so MicStateChanged is
                // raised again and nothing else changes.
                if (_mic.MicState == DgnMicStateConstants.dgnmicOn)
                {
                    OnMicStateChanged(DgnMicStateConstants.dgnmicOn);
                    return;
                }

                try
                {
                    TrySetRecognitionMode(DgnRecognitionModeConstants.dgnrmNormal);
                    SetMicState(DgnMicStateConstants.dgnmicOn);
                }
                catch (Exception ex)
                {
                    // A failed switch-on is treated as a missing or moved audio device. The mic is
                    // marked for rebuild on the next Record, and the message asks the user to
                    // replug the device.
                    _mustReinitMic = true;
                    OnMicStateChanged(DgnMicStateConstants.dgnmicOff);
                    throw new DragonDictationSourceNotValid(
                        "Your Dragon trained audio device is not connected to your PC, or plugged into an another port." +
                        " To try to record again replug your Dragon trained audio device to its original port and click OK." +
                        " To stop recording click Cancel.",
                        RecognitionErrorStrings.DRAGON_AUDIO_DEVICE_NOT_VALID, ex);
                }
            }
            catch (DragonAlreadyRecordingExternally)
            {
                throw;
            }
            catch (DragonDictationSourceNotValid)
            {
                throw;
            }
            catch (Exception e)
            {
                OnMicStateChanged(DgnMicStateConstants.dgnmicOff);
                throw new DragonCallException(e);
            }
        }

        /// <summary>
        /// Does nothing when the mic is already in the requested state. Switching On marks the
        /// recording as this application's; the mic callback clears that mark once the state leaves
        /// On.
        /// </summary>
        private void SetMicState(DgnMicStateConstants newState)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            if (_mic.MicState == newState)
            {
                return;
            }

            _mic.MicState = newState;

            if (newState == DgnMicStateConstants.dgnmicOn)
            {
                IsRecordingInitiatedBySE = true;
            }
        }

        /// <summary>
        /// During an utterance with the mic on, the mic is not switched off at once. The wave input
        /// is muted and RecordingSignsChange(false) is raised, and the actual stop comes later
        /// through UtteranceEnd, the buffer timer and InnerStop. In every other case InnerStop runs
        /// now.
        /// </summary>
        public virtual void Stop()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            try
            {
                if (_isMicInitialized && _mic.MicState == DgnMicStateConstants.dgnmicOn && _isUtteranceInProgress)
                {
                    IsMuted = true;
                    OnRecordingSignsChange(false);
                    //the microphone will be turned off from an engine event OR from a timer or...maybe some other ways 
                }
                else
                {
                    InnerStop();
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw new DragonCallException(e);
            }
        }

        /// <summary>
        /// Waits 200 ms if an utterance is still running. It sets _isWaitingForStop before
        /// switching the mic off, so the mic callback can defer the Off notification to
        /// UtteranceEnd. Then it stops any playback and fast rewind and re-enables mic state
        /// forwarding.
        /// </summary>
        private void InnerStop()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            try
            {
                _allowStateChangeFromOutside = false;

                CheckInitializedState();
                CheckCustomInitializedState();

                if (_isMicInitialized && _mic.MicState != DgnMicStateConstants.dgnmicOff)
                {
                    if (_isUtteranceInProgress)
                    {
                        // A short pause lets the engine take in more of the current utterance
                        // before the mic is switched off.
                        Thread.Sleep(200);
                    }
                    _isWaitingForStop = true;
                    SetMicState(DgnMicStateConstants.dgnmicOff);
                }
                if (_isPlayBack)
                {
                    _dictCustom.PlaybackStop();
                }

                FastRewindHelper.I.StopFastRewind();

                _isMicstateChangeEnabled = true;
                return; // <== The method ends here successfully.
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                OnMicStateChanged(DgnMicStateConstants.dgnmicOff);
                throw new DragonCallException(e);
            }
            finally
            {
                if (IsMuted)
                {
                    IsMuted = false;
                }
                else
                {
                    OnRecordingSignsChange(false);
                }
            }
        }

        /// <summary>
        /// Plays the range at normal speed: PlaybackSlowDown(0) resets the speed and _winding is
        /// false. It stops mic state forwarding during playback and pushes the host's current text
        /// and selection into the custom object before PlaybackEx, so offsets refer to the host's
        /// text.
        /// </summary>
        public virtual void Play(int start, int length, GetChangesInformation getChangesInfo)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}, {1}", start, length);

            try
            {
                _allowStateChangeFromOutside = false;
                CheckInitializedState();
                CheckCustomInitializedState();
                _dictCustom.PlaybackSlowDown(0);
                _winding = false;
                _isMicstateChangeEnabled = false;
                ApplyGetChangesInformation(getChangesInfo);
                _dictCustom.PlaybackEx(start, length, (int)DgnPlaybackExOptionConstants.dgnpbeoSetFocus);
            }
            catch (Exception e)
            {
                OnMicStateChanged(DgnMicStateConstants.dgnmicOff);
                throw new DragonCallException(e);
            }
        }

        /// <summary>
        /// Same sequence as Play, but PlaybackSpeedUp(0) and _winding true, so PlayBackStarted
        /// reports fast playback.
        /// </summary>
        public virtual void FastForward(int start, int length, GetChangesInformation getChangesInfo)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}, {1}", start, length);

            try
            {
                _allowStateChangeFromOutside = false;
                CheckInitializedState();
                CheckCustomInitializedState();

                _dictCustom.PlaybackSpeedUp(0);

                _winding = true;

                _isMicstateChangeEnabled = false;
                ApplyGetChangesInformation(getChangesInfo);
                _dictCustom.PlaybackEx(start, length, (int)DgnPlaybackExOptionConstants.dgnpbeoSetFocus);
            }
            catch (Exception e)
            {
                OnMicStateChanged(DgnMicStateConstants.dgnmicOff);
                throw new DragonCallException(e);
            }
        }

        /// <summary>
        /// Copies the host's text, visible range and selection into the custom object, in that
        /// order. Any failure, for example a null getChangesInfo, is ignored by
        /// ShowCorrectionDialog, ShowSpellDialog and SaveDictation but wrapped by Play and
        /// FastForward.
        /// </summary>
        private void ApplyGetChangesInformation(GetChangesInformation getChangesInfo)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            _dictCustom.TextSet(getChangesInfo.Text, getChangesInfo.Start, getChangesInfo.NumChars);
            _dictCustom.VisibleTextSet(getChangesInfo.VisibleStart, getChangesInfo.VisibleNumChars);
            _dictCustom.TextSelSet(getChangesInfo.SelStart, getChangesInfo.SelNumChars);
        }

        /// <summary>
        /// Apart from the initialized check, errors are logged and not thrown. UsedDragonProfile is
        /// cleared whether or not closing worked, so CheckDragonProfileChanged throws until a new
        /// profile is selected.
        /// </summary>
        public virtual void CloseUser(bool save)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name,
                           "{0}", save);
            CheckInitializedState();

            try
            {
                CheckDragonEngineRunning();

                if (save)
                {
                    SaveUser();
                }

                new DragonProfileCloser(_engine).Close();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            UsedDragonProfile = null;
        }

        /// <summary>
        /// Saves only when a speaker is open. A COMException is rethrown unchanged, with an extra
        /// log line for this error code when its message names SpeakerMustBeOpen; every other error
        /// is wrapped in DragonCallException.
        /// </summary>
        public virtual void SaveUser()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            CheckInitializedState();

            try
            {
                CheckDragonEngineRunning();
                if (_engine.Speaker != "")
                {
                    _engine.SpeakerSave();
                }
            }
            catch (COMException e)
            {
                if (e.ErrorCode == -2147467259 && e.Message.ToLowerInvariant().Contains("SpeakerMustBeOpen".ToLowerInvariant()))
                {
                    Trace.LogError("Dragon COMException: Possibly due to DictCustom not beeing deinitialized!",null);
                }
                throw;
            }
            catch (Exception e)
            {
                throw new DragonCallException(e);
            }
        }

        /// <summary>
        /// Marshals the save onto the form's UI thread with a blocking Invoke when called from
        /// another thread.
        /// </summary>
        public virtual void SaveUser(Form invokeForm)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            if (invokeForm.InvokeRequired)
                invokeForm.Invoke(new TemplatedVoidDelegate<Form>(SaveUser), invokeForm);
            else
                SaveUser();
        }

        /// <summary>
        /// Runs on the form's thread. It stores the given profile as the singleton's
        /// UsedDragonProfile and then reports whether the engine's open profile differs from it, so
        /// calling it also changes the selected profile.
        /// </summary>
        public virtual bool IsOpenDragonProfileNeeded(DragonProfile profile, Form invokeForm)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            if (invokeForm.InvokeRequired)
                return (bool)invokeForm.Invoke(new TemplatedTwoParamsDelegate<bool, DragonProfile, Form>(IsOpenDragonProfileNeeded), profile, invokeForm);
            else
            {
                SingletonManager.DragonWrapper.UsedDragonProfile = profile;
                return SingletonManager.DragonWrapper.IsUsedDragonProfileChanged;
            }
        }

        /// <summary>
        /// Lists the dictation sources of userPath\name, reading from the local roaming cache when
        /// the path is a missing network path. The custom source counter is reset before the list
        /// is built. A crash code gives DragonCallException; anything else gives
        /// DragonUserOpenException.
        /// </summary>
        public virtual List<DictationSource> GetSourcesByUser(string userPath, string name)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}, {1}", userPath, name);

            if (string.IsNullOrEmpty(userPath))
                userPath = DefaultSpeakerDirectory;

            CheckInitializedState();
            try
            {
                CheckDragonEngineRunning();

                DragonHelper.ResetCustomSourceCounter();

                var speakerPath = Path.Combine(IsRoamingPathInaccessible(userPath) ? GetLocalRoamingCachePath(userPath) : userPath, name);
                IDgnDictationSourceConstantsCollection collection = _engine.get_DictationSources(speakerPath);
                var list = new List<DictationSource>();

                foreach (DgnDictationSourceConstants source in collection)
                    list.Add(new DictationSource((int)source, name));

                return list;
            }
            catch (Exception e)
            {
                var exception = e as COMException;
                if (exception != null && exception.ErrorCode == -2147023174)   // dragon crashed
                    throw new DragonCallException(e);

                throw new DragonUserOpenException(e.Message, RecognitionErrorStrings.DRAGON_CAN_NOT_OPEN_USER, e);
            }
        }

        /// <summary>
        /// Lists topics for userPath\name with the same cache fallback and error mapping as
        /// GetSourcesByUser.
        /// </summary>
        public virtual List<string> GetTopicsByUser(string userPath, string name)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}, {1}", userPath, name);

            if (string.IsNullOrEmpty(userPath))
                userPath = DefaultSpeakerDirectory;

            CheckInitializedState();
            try
            {
                CheckDragonEngineRunning();

                DgnStrings topics = _engine.get_Topics(Path.Combine(IsRoamingPathInaccessible(userPath) ? GetLocalRoamingCachePath(userPath) : userPath, name));
                var list = new List<string>();
                foreach (string s in topics)
                {   // iterate through the collection
                    list.Add(s);
                }
                return list;
            }
            catch (Exception e)
            {
                var exception = e as COMException;
                if (exception != null && exception.ErrorCode == -2147023174)   // dragon crashed
                    throw new DragonCallException(e);

                throw new DragonUserOpenException(e.Message, RecognitionErrorStrings.DRAGON_CAN_NOT_OPEN_USER, e);
            }
        }

        /// <summary>
        /// The default directory is never redirected to the cache. An initialization failure
        /// propagates, while ArgumentException and DragonCallException inside the engine call give
        /// an empty list; other exception types propagate.
        /// </summary>
        public virtual List<string> GetUsers(string userPath)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", userPath);

            if (string.IsNullOrEmpty(userPath))
                userPath = DefaultSpeakerDirectory;
            if (!DirectoryHelper.dirCompareByPath(userPath, DefaultSpeakerDirectory) && IsRoamingPathInaccessible(userPath))
            {
                userPath = GetLocalRoamingCachePath(userPath);
            }
            CheckInitializedState();
            try
            {
                CheckDragonEngineRunning();
                return AsList(_engine.get_SpeakersInDirectory(userPath));
            }
            catch (ArgumentException e)
            {
                Trace.LogError(e);
                return new List<string>();
            }
            catch (DragonCallException e)
            {
                Trace.LogError(e);
                return new List<string>();
            }
        }

        /// <summary>
        /// Thin call with no path default, state check, cache redirect or error handling; returns
        /// null when the engine returns null.
        /// </summary>
        public List<string> EngineGetUsers(string path) => AsList(_engine.get_SpeakersInDirectory(path));

        /// <summary>
        /// True only when the path is not on a local drive and the directory cannot be found; a
        /// missing local path gives false.
        /// </summary>
        public bool IsRoamingPathInaccessible(string userPath)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", userPath);
            var ioOperation = ObjectFactory.GetInstance<IOOperation>(true);
            return !ioOperation.IsOnLocalDrive(userPath) && !ioOperation.DirectoryExists(userPath);

        }

        /// <summary>
        /// Finds the registered network directory matching the path (a trailing backslash is added
        /// first) and returns cacheRoot\displayName. Returns an empty string when none matches.
        /// </summary>
        public virtual string GetLocalRoamingCachePath(string roamingPath)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", roamingPath);

            roamingPath = DirectoryHelper.addMissingBackslash(roamingPath);
            string localRoamingCacheRootPath = GetLocalRoamingCacheRootPath();
            foreach (DgnNetworkDirectory networkDirectory in _engine.RoamingUserNetworkDirectories)
            {
                if (DirectoryHelper.dirCompareByPath(networkDirectory.Location, roamingPath))
                    return Path.Combine(localRoamingCacheRootPath, networkDirectory.DisplayName);
            }

            return "";
        }
        /// <summary>
        /// Uses the engine's cache path option with forward slashes turned into backslashes, or
        /// SeDragonLocalCacheDirectory when the option is empty.
        /// </summary>
        public virtual string GetLocalRoamingCacheRootPath()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            string path = _engine.get_RoamingUserOption(DgnRoamingUserOptionConstants.dgnrouLocalCachePath) as string;

            return string.IsNullOrEmpty(path) ? SeDragonLocalCacheDirectory : path.Replace('/', '\\');
        }

        /// <summary>
        /// Updates the roaming settings of the current Dragon NaturallySpeaking user, i.e. if roaming is 
        /// turned on or off and the path of the roaming user (network) directory.
        /// </summary>
        /// <returns>Error code</returns>
        public virtual int UpdateRoamingSettings()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            // Nothing staged: the enabled flag matches the engine and no roaming path is pending,
            // so it only raises RoamingSettingsChanged and reports 0.
            if ((IsRoamingUsed == _isRoamingEnabled) &&
                !(!string.IsNullOrEmpty(_roamingDirPath)))
            {
                OnRoamingSettingsChanged();
                return 0;
            }

            int ret = 0;
            try
            {
                // The open profile is saved and closed before Dragon is shut down for the settings
                // change.
                CloseUser(true);

                // Staged settings go into a one-row DataSet and are sent as base64-encoded ASCII
                // XML, the format UpdateRoamingSettings(string) decodes.
                DSRoamingOptions ds = new DSRoamingOptions();
                ds.RoamingOptions.AddRoamingOptionsRow(_isRoamingEnabled, _roamingDirDisplayName, _roamingDirPath, _roamingLocalCachePath);
                string xmlString = ds.GetXml();
                xmlString = Convert.ToBase64String(Encoding.ASCII.GetBytes(xmlString));

                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    string path = Assembly.GetEntryAssembly().Location;

                    // Everything is torn down but the singleton is kept, and the Dragon process
                    // must die; KillDragon throws if it cannot, which skips the dialog.
                    DeinitializeAll(keepDragonWrapper: true);
                    KillDragon(-1, true);

                    try
                    {
                        FrmElevatedSEConfigTool elevatedSEConfigToolForm = new FrmElevatedSEConfigTool();
                        elevatedSEConfigToolForm.AssemblyPath = path;
                        elevatedSEConfigToolForm.XmlData = xmlString;
                        // The update starts from the form's SecondPaint event, so it runs after
                        // the modal dialog has been shown; the dialog's Ret becomes the result
                        // code.
                        elevatedSEConfigToolForm.SecondPaint += delegate (object s, EventArgs e)
                        { elevatedSEConfigToolForm.UpdateSettings(); };
                        elevatedSEConfigToolForm.ShowDialog();
                        ret = elevatedSEConfigToolForm.Ret;
                    }
                    finally
                    {
                        //restore Dragon in case of non-elevated push-down error
                        CreateEngine();
                        try
                        {
                            CheckDragonEngineRunning();
                            // A reported success is downgraded to Failure unless the engine
                            // confirms it: the roaming flag must match, and when roaming is on,
                            // the staged path's display name and the cache path must match the
                            // staged values. Any error during this check also gives Failure.
                            if (_engine != null && ret == (int)ConfigUtilityReturnValue.Success)
                            {
                                if ((IsRoamingUsed != _isRoamingEnabled) ||
                                    (IsRoamingUsed && ((!StringHelper.compare(GetDisplayName(_roamingDirPath), _roamingDirDisplayName == null ? "" : _roamingDirDisplayName, true)) ||
                                    !(DirectoryHelper.dirCompareByPath((_engine.get_RoamingUserOption(DgnRoamingUserOptionConstants.dgnrouLocalCachePath)) as string, _roamingLocalCachePath == null ? "" : _roamingLocalCachePath)))))
                                {
                                    ret = (int)ConfigUtilityReturnValue.Failure;
                                }
                            }
                        }
                        catch
                        {
                            ret = (int)ConfigUtilityReturnValue.Failure;
                        }
                    }
                    // Throws RoamingSettingsChangeException for the three error codes; success and
                    // user-cancel pass through.
                    ConvertRoamingErrorCodeToException(ret);
                }
                catch (Win32Exception e)
                {
                    // This native error code is mapped to UserCanceled. Any other Win32Exception
                    // leaves ret as it was.
                    if (e.NativeErrorCode == 1223)
                        ret = (int)ConfigUtilityReturnValue.UserCanceled;
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }

                OnRoamingSettingsChanged();
            }
            finally
            {
                // Staged values are cleared on every path, so a later call starts with nothing
                // pending.
                _roamingDirDisplayName = null;
                _roamingDirPath = null;
                _roamingLocalCachePath = null;
            }
            return ret;
        }

        /// <summary>
        /// Converts the error code of the Dragon helper elevated process to corresponding exception
        /// </summary>
        /// <param name="errorCode"></param>
        private void ConvertRoamingErrorCodeToException(int errorCode)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", errorCode);
            // Codes not listed here, such as Success and UserCanceled, return without throwing.
            switch (errorCode)
            {
                case (int)ConfigUtilityReturnValue.ErrorRoamingSettingsChange:
                    {
                        // Builds the localized message as a header, a blank line and three
                        // bulleted causes, one per line; the English text goes in as the
                        // exception's first argument.
                        StringBuilder sb = new StringBuilder();
                        sb.Append(RecognitionErrorStrings.ERROR_OCCURED_DURING_CHANGING_ROAMING_MULTIPLE_REASONS);
                        sb.Append(Environment.NewLine);
                        sb.Append(Environment.NewLine);
                        sb.Append(" -" + RecognitionErrorStrings.ERROR_NEED_ROAMING_WRITE_PERMISSIONS);
                        sb.Append(Environment.NewLine);
                        sb.Append(" -" + RecognitionErrorStrings.ERROR_ROAMING_FOLDER_CANNOT_BE_SUBFOLDER_OR_PARENT_DIRECTORY_OF_EXISTING);
                        sb.Append(Environment.NewLine);
                        sb.Append(" -" + RecognitionErrorStrings.ERROR_ROAMING_FOLDER_UNAVAILABLE);
                        throw new RoamingSettingsChangeException("An error occured during changing roaming settings. This may have happened due to one of the following reasons:\r\n- Write permissions are required for the specified roaming path.\r\n- The new roaming folder is a subdirectory or a parent directory of an existing roaming folder.\r\n- The roaming folder you have chosen is unavailable.",
                                                                 sb.ToString());
                    }
                case (int)ConfigUtilityReturnValue.Failure:
                    throw new RoamingSettingsChangeException();
                case (int)ConfigUtilityReturnValue.ErrorNoPermisionToChangeDragon:
                    throw new RoamingSettingsChangeException("You need administrator permission to change Dragon settings.",
                                                             RecognitionErrorStrings.ERROR_NO_PERMISSION_TO_CHANGE_DRAGON_SETTINGS);
            }
        }

        /// <summary>
        /// Update roaming settings using XML data
        /// </summary>
        /// <param name="xmlData">Xml string</param>
        /// <returns>Error code</returns>
        public virtual int UpdateRoamingSettings(string xmlData)
        {
            // Decodes base64, then ASCII, into the roaming DataSet and reads only its first row.
            // Any exit, including the early return for no rows, runs the finally block, which
            // deinitializes Dragon and kills its process.
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", xmlData);

            try
            {
                byte[] bytes = Convert.FromBase64String(xmlData);
                xmlData = Encoding.ASCII.GetString(bytes);

                DSRoamingOptions ds = new DSRoamingOptions();
                StringReader sr = new StringReader(xmlData);
                ds.ReadXml(sr);
                sr.Close();
                if (ds.RoamingOptions.Rows.Count == 0)
                    return 0;

                _isRoamingEnabled = (bool)ds.RoamingOptions.Rows[0][ds.RoamingOptions.IsRoamingEnabledColumn];
                _roamingDirDisplayName = ds.RoamingOptions.Rows[0][ds.RoamingOptions.RoamingDirDisplayNameColumn].ToString();
                _roamingDirPath = ds.RoamingOptions.Rows[0][ds.RoamingOptions.RoamingDirPathColumn].ToString();
                _roamingLocalCachePath = ds.RoamingOptions.Rows[0][ds.RoamingOptions.RoamingLocalCachePathColumn].ToString();

                Trace.Log(string.Format("_isRoamingEnabled: {0}", _isRoamingEnabled.ToString()));
                Trace.Log(string.Format("_roamingDirDisplayName: {0}", _roamingDirDisplayName));
                Trace.Log(string.Format("_roamingDirPath: {0}", _roamingDirPath));
                Trace.Log(string.Format("_roamingLocalCachePath: {0}", _roamingLocalCachePath));

                CheckDragonEngineRunning();

                // A network directory entry is added only when roaming is enabled, both name and
                // path are given, and the path is not registered yet, so a second call with the
                // same path adds no duplicate.
                if (_isRoamingEnabled &&
                    !string.IsNullOrEmpty(_roamingDirDisplayName) &&
                    !string.IsNullOrEmpty(_roamingDirPath))
                {
                    _roamingDirPath = _roamingDirPath.Replace('/', '\\');
                    _roamingLocalCachePath = _roamingLocalCachePath.Replace('/', '\\');

                    if (string.IsNullOrEmpty(GetRoamingDisplayName(_roamingDirPath)))
                    {
                        DgnNetworkDirectoryClass tmpVar = new DgnNetworkDirectoryClass();
                        tmpVar.DisplayName = _roamingDirDisplayName;
                        tmpVar.Location = _roamingDirPath;
                        Trace.Log(string.Format("Creating roaming network directory entry: {0}, {1}", _roamingDirDisplayName, _roamingDirPath));
                        _engine.RoamingUserNetworkDirectories.Add(tmpVar);
                    }
                }

                Trace.Log("Changing roaming on/off setting");
                // The on/off option is written in every case, including when roaming is being
                // turned off.
                _engine.set_RoamingUserOption(DgnRoamingUserOptionConstants.dgnrouRoamingEnabled, _isRoamingEnabled);

                Trace.Log("Checking local roaming cache directory");
                CheckLocalRoamingCacheRootPath();

                if (_isRoamingEnabled &&
                    !string.IsNullOrEmpty(_roamingLocalCachePath))
                {
                    Trace.Log("Setting local roaming cache directory");
                    _engine.set_RoamingUserOption(DgnRoamingUserOptionConstants.dgnrouLocalCachePath, _roamingLocalCachePath);
                }
            }
            catch (COMException e)
            {
                Trace.LogError(e);
                // This COMException code gives ErrorRoamingSettingsChange; any other COMException
                // is logged and the method goes on to return 0.
                if (e.ErrorCode == -2147418113)
                    return (int)ConfigUtilityReturnValue.ErrorRoamingSettingsChange;

            }
            catch (Exception e)
            {
                Trace.LogError(e);
                return (int)ConfigUtilityReturnValue.Failure;
            }
            finally
            {
                try
                {
                    DeInitialize();
                }
                catch { }
                try
                {
                    KillDragon(-1, true);
                }
                catch { }
            }
            return 0;
        }

        /// <summary>
        /// Returns whether the mic is On; throws when the engine is not initialized.
        /// </summary>
        internal bool CheckRecordingState()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            CheckInitializedState();
            return (_mic.MicState == DgnMicStateConstants.dgnmicOn);
        }
        /// <summary>
        /// Loads a saved session keeping vocabulary, using its own settings and in training mode;
        /// any failure is reported as an unsupported dra file.
        /// </summary>
        public virtual void LoadSession(string sessionPath)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", sessionPath);

            DgnDictationSessionLoadConstants loadConstants = 0;
            loadConstants |= DgnDictationSessionLoadConstants.dgndslKeepVocabulary;
            loadConstants |= DgnDictationSessionLoadConstants.dgndslUseOwnSettings;
            loadConstants |= DgnDictationSessionLoadConstants.dgndslInTrainingMode;

            try
            {
                _dictCustom.SessionLoad(sessionPath, loadConstants);
            }
            catch (Exception e)
            {
                throw new DragonDraFileNotSupported("The specified dra file is not supported by your installed Dragon application.", RecognitionErrorStrings.DRAGON_DRA_FILE_NOT_SUPPORTED, e);
            }
        }

        public enum SourceType { USB, Digital, Other }
        /// <summary>
        /// Maps both USB sources to USB and the wave-file source to Digital; every other value,
        /// including unknown ones, is Other.
        /// </summary>
        public static SourceType GetSourceType(int sourceID)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", sourceID);

            switch ((DgnDictationSourceConstants)sourceID)
            {
                case DgnDictationSourceConstants.dgndsrcUsb:
                case DgnDictationSourceConstants.dgndsrcUsb2:
                    return SourceType.USB;
                case DgnDictationSourceConstants.dgndsrcWaveFile:
                    return SourceType.Digital;
                default:
                    return SourceType.Other;
            }
        }

        /// <summary>
        /// Adds a wave-file dictation source for the given user path; errors are logged and
        /// rethrown.
        /// </summary>
        public virtual void CreateWaveFilesDictationSource(string userPath)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", userPath);

            try
            {
                _engine.DictationSourceCreate(DgnDictationSourceConstants.dgndsrcWaveFile, userPath);
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw e;
            }
        }

        /// <summary>
        /// Pushes the host's text state (failures ignored) and asks for correction choices. It
        /// shows the quick-correct list at the mouse position only when there is at least one
        /// choice; with none, nothing appears.
        /// </summary>
        public virtual void ShowCorrectionDialog(int parent, GetChangesInformation getChangesInfo)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", parent);

            try
            {
                ApplyGetChangesInformation(getChangesInfo);
            }
            catch { }
            try
            {
                DgnStrings choices = _dictCustom.get_Choices((int)DgnQCLWindowConstants.srclQCWin_Correction);
                if (choices.Count > 0)
                {
                    Point location = Control.MousePosition;
                    _dictCustom.QuickCorrectList(
                        (int)DgnQCLWindowConstants.srclQCWin_Correction,
                        choices,
                        parent,
                        (int)DgnQuickCorrectTrainOptionConstants.dgnqctoDefault,
                        location.X, location.Y,
                        location.X, location.Y);
                }
            }
            catch (Exception e)
            {
                OnMicStateChanged(DgnMicStateConstants.dgnmicOff);
                throw new DragonCallException(e);
            }
        }
        /// <summary>
        /// Pushes the host's text state (failures ignored) and opens the engine's correction dialog
        /// with argument 0.
        /// </summary>
        public virtual void ShowSpellDialog(GetChangesInformation getChangesInfo)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            try
            {
                ApplyGetChangesInformation(getChangesInfo);
            }
            catch { }

            try
            {
                _dictCustom.CorrectionDialog(0);
            }
            catch (Exception e)
            {
                OnMicStateChanged(DgnMicStateConstants.dgnmicOff);
                throw new DragonCallException(e);
            }

        }

        /// <summary>
        /// Clears every module and MyCommands for instance 0 and unloads; errors are only logged,
        /// so shutdown can go on.
        /// </summary>
        public void UnloadAllCompatibilityModules()
        {
            Trace.LogEnter("DragonWrapper", "UnloadAllCompatibilityModule");

            try
            {
                _engine.set_CompatibilityModule(DgnCompatibilityModuleConstants.dgncmod_All, 0, false);
                _engine.set_CompatibilityModule(DgnCompatibilityModuleConstants.dgncmodMyCommands, 0, false);
                _engine.UnloadCompatibilityModules();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// Enables MyCommands for instance 0. A reload happens when the dialog status is nonzero or
        /// the major version is below 14; before 14, every module is unloaded first. With
        /// waitForCompletion it polls the dialog status until Open or ten seconds pass, then throws
        /// if it is still not Open.
        /// </summary>
        public virtual void LoadMyCommandsCompatibilityModule(bool waitForCompletion, DgnDialogConstants dialogType = DgnDialogConstants.dgndlgMyCommands)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            bool isDragon120 = SingletonManager.DragonEnvironment.DragonMajorVersion < 14;

            try
            {
                _engine.set_CompatibilityModule(DgnCompatibilityModuleConstants.dgncmodMyCommands, 0, true);
                if (((int)_engine.DlgStatusGet(dialogType)) != 0 || isDragon120)
                {
                    if (isDragon120) // for 12.0 MyCommands is in the same module as Correction (AutoText), if it is unloaded at once all modules will be unloaded.
                    {
                        UnloadAllCompatibilityModules();
                    }
                    _engine.set_CompatibilityModule(DgnCompatibilityModuleConstants.dgncmodMyCommands, 0, true);
                    _engine.LoadCompatibilityModules();

                    if (waitForCompletion)
                    {
                        DgnDlgStatusConstants result = DgnDlgStatusConstants.dgndlgsDisabledNowButReEnabledLater;

                        DateTime start = DateTime.Now;

                        // Polls continuously without pausing, for at most DRAGON_KILL_WAIT_PERIOD
                        // milliseconds.
                        while ((result != DgnDlgStatusConstants.dgndlgsOpen) && ((DateTime.Now - start).TotalMilliseconds < DRAGON_KILL_WAIT_PERIOD))
                        {
                            result = _engine.DlgStatusGet(dialogType);
                        }

                        if (_engine.DlgStatusGet(dialogType) != DgnDlgStatusConstants.dgndlgsOpen)
                        {
                            throw new DragonCallException("Failed to load 'MyCommands' compatibility module under " + (DRAGON_KILL_WAIT_PERIOD / 1000).ToString() + " seconds", string.Format(RecognitionErrorStrings.ERROR_DRAGON_CANNOT_LOAD_MYCOMMANDS_COMP_MODULE, DRAGON_KILL_WAIT_PERIOD / 1000));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves the dictation as DAT file.
        /// </summary>
        /// <param name="draFilePath">The Dictation path.</param>
        internal void SaveDictation(string draFilePath, GetChangesInformation getChangesInfo)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", draFilePath);
            try
            {
                ApplyGetChangesInformation(getChangesInfo);
            }
            catch { }

            try
            {
                string freshFilePath = draFilePath + ".fresh";
                try
                {
                    _dictCustom.SessionSave(freshFilePath);
                }
                catch (Exception e)
                {
                    Trace.LogError("DragonWrapper.SaveDictation - freshFilePath: " + freshFilePath, null);
                    Trace.LogError("DragonWrapper.SaveDictation - _dictCustom == null: " + (_dictCustom == null).ToString(), null);
                    Trace.LogError(e);
                    File.Delete(freshFilePath);
                    throw e;
                }

                File.Delete(draFilePath);
                File.Move(freshFilePath, draFilePath);
            }
            catch (Exception e)
            {
                throw new DragonSaveException("Dragon SessionSave error", RecognitionErrorStrings.COULD_NOT_SAVE_THE_DRAGON_DICTATION, e);
            }
        }

        /// <summary>
        /// Defaults to online mode, so the document is only written when it does not exist yet.
        /// </summary>
        public virtual void ExtractDictation(string waveSoundFilePath, string idxFilePath, string documentFilePath)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}, {1}, {2}", waveSoundFilePath, idxFilePath, documentFilePath);
            ExtractDictation(waveSoundFilePath, idxFilePath, documentFilePath, true);
        }

        /// <summary>
        /// Writes the recognized text to documentFilePath only when that path is given and either
        /// the work is offline or the file does not exist. The snapshot, an index file plus wave
        /// audio, is saved in every case. For example, online with an existing document only the
        /// snapshot is written.
        /// </summary>
        public virtual void ExtractDictation(string waveSoundFilePath, string idxFilePath, string documentFilePath, bool isOnlineRecognition)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}, {1}, {2}, {3}", waveSoundFilePath, idxFilePath, documentFilePath, isOnlineRecognition);

            try
            {
                // run text get only if not pre-recorded file or documentFilePath doesn't exist
                bool runTextGetNeeded = !String.IsNullOrEmpty(documentFilePath) && (!isOnlineRecognition || !File.Exists(documentFilePath));
                Trace.Log("  ExtractDictation: _runTextGetNeeded is:" + runTextGetNeeded.ToString());
                if (runTextGetNeeded)
                {
                    Trace.Log("  ExtractDictation: _runTextGetNeeded starting");
                    // Missing.Value is passed for the two optional COM arguments, so the engine
                    // uses their defaults.
                    Object empty = System.Reflection.Missing.Value;
                    string recognizedText = null;
                    try
                    {
                        Trace.Log("  ExtractDictation: _dictCustom.TextGet starting ");
                        _dictCustom.TextGet(ref recognizedText, empty, empty);
                    }
                    finally
                    {
                        Trace.Log("  ExtractDictation: _dictCustom.TextGet ending");
                    }

                    try
                    {
                        Trace.Log("  ExtractDictation: File.WriteAllText starting");
                        File.WriteAllText(documentFilePath, recognizedText);
                    }
                    finally
                    {
                        Trace.Log("  ExtractDictation: File.WriteAllText ending");
                    }
                }
                try
                {
                    Trace.Log("   _dictCustom.SnapshotSave  starting");
                    _dictCustom.SnapshotSave(idxFilePath, waveSoundFilePath);
                }
                finally
                {
                    Trace.Log("   _dictCustom.SnapshotSave  ended");
                }
            }
            catch (Exception e)
            {
                throw new DragonSaveException("Dragon SnapshotSave error", RecognitionErrorStrings.COULD_NOT_SAVE_THE_DRAGON_DICTATION, e);
            }
        }

        /// <summary>
        /// Checks only that the Dragon process exists; if not, it marks the subsystem as crashed
        /// and throws DragonCallException asking for a restart.
        /// </summary>
        public virtual void PingDragon(bool onlyProcessCheck)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", onlyProcessCheck);
            if (CheckNatSpeakExeRunning()) { return; }

            DragonInitializeMarker.DragonSubSytemCrashed = true;
            throw new DragonCallException("Some error occured during accessing Dragon NaturallySpeaking. Please restart SpeechExec.", 
                RecognitionErrorStrings.DRAGON_CALL_RESTART_SE);
        }

        public virtual bool CheckNatSpeakExeRunning()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            
            // Looks for a running process named DRAGON_PROCESS_NAME through the factory's
            // ProcessHelper.
            return ObjectFactory.GetInstance<ProcessHelper>(true).CheckProcessExists(DRAGON_PROCESS_NAME);
        }

        public virtual void CheckEngine()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            CheckDragonEngineRunning();
        }
        /// <summary>
        /// Raises DialogClosed directly with the given state, for dialogs whose closing the engine
        /// does not report here.
        /// </summary>
        public void SimulateDialogClosedEvent(RecognitionState state)
        {
            Trace.LogEnter("DragonWrapper", "SimulateDialogClosed");

            DialogClosed?.Invoke(state);
        }


        /// <summary>
        /// Checks whether the current instance is running or not
        /// </summary>
        private void CheckDragonEngineRunning()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            // check if engine running
            if ((_engine != null) && (!_engine.EngineRunning))
            {
                DragonInitializeMarker.DragonSubSytemCrashed = true;
                throw new DragonCallException("Some error occured during accessing Dragon NaturallySpeaking. Please restart SpeechExec.",
                RecognitionErrorStrings.DRAGON_CALL_RESTART_SE);
            }
        }

        /// <summary>
        /// Maps the dialog status to a specific exception with a localized dialog name. Open
        /// passes, and so does any status not listed.
        /// </summary>
        public void CheckDialogAvailable(DgnDialogConstants dialog)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            CheckDragonEngineRunning();

            DgnDlgStatusConstants status = _engine.DlgStatusGet(dialog);
            switch (status)
            {
                case DgnDlgStatusConstants.dgndlgsDisabledForThisUser:
                    throw new DragonDlgDisableForUserException("The " + dialog.ToString() + " dialog cannot be displayed, either because no speaker is selected or because the selected speaker is not trained.", string.Format(RecognitionErrorStrings.DRAGON_DIALOG_DISABLED_FOR_USER, GetDialogName(dialog)));
                case DgnDlgStatusConstants.dgndlgsDisabledNowButReEnabledLater:
                    throw new DragonDlgNotAvailableException("The " + dialog.ToString() + " dialog cannot be displayed because another dialog is being displayed.", string.Format(RecognitionErrorStrings.DRAGON_DIALOG_NOT_AVAILABLE, GetDialogName(dialog)));
                case DgnDlgStatusConstants.dgndlgsUnsupported:
                    throw new DragonDlgNotSupportedException("The " + dialog.ToString() + " dialog does not exist in the currently running Dragon NaturallySpeaking.", string.Format(RecognitionErrorStrings.DRAGON_DIALOG_NOT_SUPPORTED, GetDialogName(dialog)));
                case DgnDlgStatusConstants.dgndlgsOpen:
                    break;
            }
        }

        /// <summary>
        /// Localized names for the dialogs the host offers; any other dialog gets an empty name in
        /// the messages.
        /// </summary>
        private string GetDialogName(DgnDialogConstants dialog)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            switch (dialog)
            {
                case DgnDialogConstants.dgndlgAddNewWordDlg:
                    return RecognitionErrorStrings.DRAGON_DIALOG_ADDNEWWORD;
                case DgnDialogConstants.dgndlgBuilding:
                    return RecognitionErrorStrings.DRAGON_DIALOG_PROFILE_TRAINING;
                case DgnDialogConstants.dgndlgBuildDialog:
                    return RecognitionErrorStrings.DRAGON_DIALOG_TRAINWORD;
                case DgnDialogConstants.dgndlgAudioSetup:
                    return RecognitionErrorStrings.DRAGON_DIALOG_AUDIO_SETUP;
                case DgnDialogConstants.dgndlgVocAddCorrect:
                    return RecognitionErrorStrings.DRAGON_DIALOG_VOCABULARY_EDITOR;
                case DgnDialogConstants.dgndlgMyCommands:
                case DgnDialogConstants.dgndlgMyCmdNewCommand:
                    return RecognitionErrorStrings.DRAGON_DIALOG_ADD_NEW_COMMAND;
                case DgnDialogConstants.dgndlgMyCmdBrowserCOC:
                case DgnDialogConstants.dgndlgMyCmdBrowserCOM:
                    return RecognitionErrorStrings.DRAGON_DIALOG_COMMAND_BROWSER;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Opens the engine's user dialog, where the user creates a new Dragon profile, over the given
        /// window; DialogClosed is raised once the dialog has closed.
        /// </summary>
        public virtual void CreateDragonProfile(SpExec.Core.UI.IWindow parent)
        {
            Trace.LogEnter("DragonWrapper", "CreateDragonProfile");
            // A null parent is passed as window handle 0.
            ShowAPIDialog(DgnDialogConstants.DGNSTR_SELECTUSER_DLG, parent == null ? 0 : parent.Handle.ToInt32(), null);
            SimulateDialogClosedEvent(global::SpeechExec.Recognition.Common.Enums.RecognitionState.None);
        }

        /// <summary>
        /// Shows an engine dialog over the given window handle after checking that the engine runs.
        /// </summary>
        public void ShowAPIDialog(DgnDialogConstants dialog, int parent, object data)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", parent);

            CheckDragonEngineRunning();

            _engine.DlgShow(dialog, parent, data, null);
        }

        /// <summary>
        /// Only engines with major version 14 or higher support this call; older ones get
        /// NotSupportedException.
        /// </summary>
        public string DictationSourceMicrophoneNameGet(string path, DgnDictationSourceConstants source)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            if (SingletonManager.DragonEnvironment.DragonMajorVersion >= 14)
            {
                return _engine.DictationSourceMicrophoneNameGet(path, source);
            }
            else
            {
                throw new NotSupportedException("DictationSourceMicrophoneNameGet is only supported in Dragon 14 or higher versions");
            }
        }

        /// <summary>
        /// Builds the profile path from the engine's current speaker directory and the given
        /// speaker name.
        /// </summary>
        public string DictationSourceMicrophoneNameGetForCurrentSpeaker(string speaker, DgnDictationSourceConstants source)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            return DictationSourceMicrophoneNameGet(Path.Combine(_engine.SpeakerDirectory, speaker), source);
        }

        /// <summary>
        /// Finds the play-list entry covering the elapsed milliseconds by adding up durations. For
        /// example, with durations 400, 600 and 500 and 700 ms elapsed, the sum passes 700 at the
        /// second entry (1000), so Playing reports that entry's span, and only if its start differs
        /// from the last one reported. Past the end of the list nothing fires.
        /// </summary>
        private void _playbackTimer_Tick(object target, ElapsedEventArgs e)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            int playbackElapsedTime = Environment.TickCount - _playbackStartTime;
            int totalPosition = 0;
            if (_playList != null)
            {
                foreach (IDgnNowPlayingInfo nowPlaying in _playList)
                {
                    totalPosition += nowPlaying.Duration;
                    if (totalPosition >= playbackElapsedTime)
                    {
                        if (_playbackStartPosition != nowPlaying.Start)
                        {
                            if (Playing != null)
                            {
                                Playing(nowPlaying.Start, nowPlaying.NumChars);
                            }
                            _playbackStartPosition = nowPlaying.Start;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Casts the command ID to the VoiceCommand enum and passes only that on; the other
        /// arguments are only logged.
        /// </summary>
        private void OnVoiceCommandRecognized(ref string Command, ref int ID, ref string Action, ref DgnStrings ListResults)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}, {1}, {2}", Command, ID, Action);
            VoiceCommandRecognizedHandler handler = VoiceCommandRecognized;
            if (handler != null) handler((Recognition.Enums.VoiceCommand)ID);
        }

        /// <summary>
        /// Runs a voice command as if the engine had recognized it, filling the unused arguments
        /// with empty values.
        /// </summary>
        public void ExecuteVoiceCommand(int voiceCommandID)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", voiceCommandID);
            string unusedString1 = "";
            string unusedString2 = "";
            DgnStrings unusedStringCollection = new DgnStringsClass();
            OnVoiceCommandRecognized(ref unusedString1, ref voiceCommandID, ref unusedString2, ref unusedStringCollection);
        }

        /// <summary>
        /// Raised with a null EventArgs; the handler is copied to a local first, so an unsubscribe
        /// between check and call cannot cause a null call.
        /// </summary>
        private void OnUserChanged()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            EventHandler handler = UserChanged;
            if (handler != null)
            {
                handler(this, null);
            }
        }

        private void OnUserClosed()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            EventHandler handler = UserClosed;
            if (handler != null)
            {
                handler(this, null);
            }
        }

        private void OnRecordingSignsChange(bool isRecording)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", isRecording);
            Action<bool> handler = RecordingSignsChange;
            if (handler != null)
            {
                handler(isRecording);
            }
        }

        private void OnRoamingSettingsChanged()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            EventHandler handler = RoamingSettingsChanged;
            if (handler != null)
            {
                handler(this, null);
            }
        }

        private void OnPreviewUserChanged()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            EventHandler handler = PreviewUserChanged;
            if (handler != null)
            {
                handler(this, null);
            }
        }
        /// <summary>
        /// Activates the voice menu only while the mic is On and the recording was started here;
        /// menu errors are ignored so listeners are always notified.
        /// </summary>
        private void OnMicStateChanged(DgnMicStateConstants newState)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            try
            {
                _iVoiceMenu.Active = (IsRecordingInitiatedBySE) && (newState == DgnMicStateConstants.dgnmicOn);
            }
            catch { }
            MicStateChangedHandler handler = MicStateChanged;
            if (handler != null)
            {
                handler(newState);
            }
        }


        /// <summary>
        /// Checks whether the current object is initialized or not
        /// </summary>
        private void CheckCustomInitializedState()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            if (!_isCustomInitialized)
                throw new DragonNotInitializedException("Dragon custom components are not initialized.", RecognitionErrorStrings.DRAGON_CUSTOM_NOT_INITIALIZED);
        }

        /// <summary>
        /// Checks whether the current object is initialized or not
        /// </summary>
        private void CheckMicInitializedState()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            if (!_isMicInitialized)
                throw new DragonNotInitializedException("Dragon custom components are not initialized.", RecognitionErrorStrings.DRAGON_CUSTOM_NOT_INITIALIZED);
        }

        /// <summary>
        /// Checks whether the current object is initialized or not
        /// </summary>
        private static void CheckInitializedState()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            SingletonManager.DragonEnvironment.CheckDragon(true);

            if (!DragonWrapper._isInitialized)
                throw new DragonNotInitializedException("Dragon engine is not initialized.", RecognitionErrorStrings.DRAGON_NOT_INITIALIZED);
        }

        /// <summary>
        /// Asks whether the profile is trained for the given source. For a non-default path it
        /// retries once from the local roaming cache on ArgumentException or COMException, and
        /// rethrows anything else.
        /// </summary>
        public virtual bool IsProfileTrained(string userPath, string userName, int dictationSource)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}, {1}, {2}", userPath, userName, dictationSource);
            if (string.IsNullOrEmpty(userPath))
                userPath = DefaultSpeakerDirectory;
            CheckInitializedState();
            try
            {
                CheckDragonEngineRunning();
                return _engine.get_SpeakerDictationSourceTrained(Path.Combine(userPath, userName), dictationSource);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                if (ex is ArgumentException || ex is COMException)
                {
                    if (!DirectoryHelper.dirCompareByPath(userPath, DefaultSpeakerDirectory))
                    {
                        return _engine.get_SpeakerDictationSourceTrained(Path.Combine(GetLocalRoamingCachePath(userPath), userName), dictationSource);
                    }
                }
                throw;
            }
        }

        /// <summary>
        /// False when no speaker is open; otherwise the engine's audio setup flag. Engine errors
        /// are wrapped in DragonCallException.
        /// </summary>
        public virtual bool IsAudioSetUpForOpenedProfile()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            CheckInitializedState();

            try
            {
                CheckDragonEngineRunning();
                if (_engine.Speaker != "")
                    return _engine.AudioSetupComplete;
            }
            catch (Exception e)
            {
                throw new DragonCallException(e);
            }
            return false;
        }

        #region - Audio source checking methods -

        /// <summary>
        /// Stopping before starting restarts the countdown, so the one-second interval always
        /// counts from the latest call.
        /// </summary>
        private void StartBufferCheckTimer()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            StopBufferCheckTimer();
            _timerCheckBuffer.Start();
        }

        private void StopBufferCheckTimer()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            if (_timerCheckBuffer.Enabled)
                _timerCheckBuffer.Stop();
        }

        #endregion

        /// <summary>
        /// Passes a null sender; handler exceptions are logged so teardown goes on.
        /// </summary>
        private void OnBeforeDeinitialize()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            try
            {
                if (BeforeDeinitialize != null) { BeforeDeinitialize(null, EventArgs.Empty); }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// Off by default. When enabled, DefaultSpeakerDirectory returns the custom folder instead
        /// of the engine's.
        /// </summary>
        internal static DragonCustomProfileFolderOptions CustomProfileFolderPathOptions = new DragonCustomProfileFolderOptions
        {
            UseCustomDragonProfileFolderPath = false,
            CustomDragonProfileFolderPath = ""
        };

        /// <summary>
        /// True by default; the engine's validate-users option is set to its inverse.
        /// </summary>
        internal static bool SkipDragonProfileIntegrityCheck = true;

        /// <summary>
        /// A null argument is ignored and the current options stay.
        /// </summary>
        public static void SetCustomDragonProfilePathOptions(DragonCustomProfileFolderOptions options)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            if (options != null)
            {
                CustomProfileFolderPathOptions = options;

                Trace.LogDebug("CustomDragonProfileFolderPathOptions set to UseCustomDragonProfileFolderPath: " +
                            options.UseCustomDragonProfileFolderPath.ToString() + " CustomDragonProfileFolderPath: " +
                            options.CustomDragonProfileFolderPath);
            }
        }

        /// <summary>
        /// Always stores the flag. It is pushed to the engine right away only if Dragon is marked
        /// initialized; errors are logged and not thrown.
        /// </summary>
        public static void SetSkipDragonProfileIntegrityCheck(bool skipDragonProfileIntegrityCheck)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name,
                           MethodBase.GetCurrentMethod().Name);
            try
            {
                SkipDragonProfileIntegrityCheck = skipDragonProfileIntegrityCheck;

                if (DragonInitializeMarker.IsInitialized)
                {
                    SingletonManager.DragonWrapper.SetValidateUsersWhileEnumeratingDragonOption(!SkipDragonProfileIntegrityCheck);
                }

                Trace.LogDebug("SkipDragonProfileIntegrityCheck set to " +
                               SkipDragonProfileIntegrityCheck.ToString());
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// Sets the engine's validate-users-while-enumerating option; failures are only logged.
        /// </summary>
        public void SetValidateUsersWhileEnumeratingDragonOption(bool newValue)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            try
            {
                _engine.set_Option(DgnEngineOptionConstants.dgneoptValidateUsersWhileEnumerating, newValue);
                Trace.LogDebug("Dragon " + (DgnEngineOptionConstants.dgneoptValidateUsersWhileEnumerating).ToString() + " set to " + newValue.ToString());
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// Creates the local cache root only when roaming is enabled in the engine.
        /// </summary>
        public virtual void CheckLocalRoamingCacheRootPath()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            if (IsRoamingUsed)
            {
                string localRoamingCacheRootPath = GetLocalRoamingCacheRootPath();
                if (!DirectoryHelper.directoryExists(localRoamingCacheRootPath))
                {
                    DirectoryHelper.createDirectory(localRoamingCacheRootPath);
                }
            }
        }

        /// <summary>
        /// Normalizes slashes and adds a trailing backslash. An already registered path returns its
        /// existing name and only stages roaming as enabled. A new path gets the next free name,
        /// and the open profile is saved and closed. The path, name and cache root are staged for
        /// UpdateRoamingSettings() rather than added to the engine here.
        /// </summary>
        public virtual string AddUserNetworkDirectory(string roamingPath)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", roamingPath);

            roamingPath = roamingPath.Replace('/', '\\');
            roamingPath = DirectoryHelper.addMissingBackslash(roamingPath);
            string displayName = GetRoamingDisplayName(roamingPath);
            if (string.IsNullOrEmpty(displayName))
            {
                displayName = GetNextFreeRoamingDisplayName();
                CloseUser(true);
                _roamingDirPath = roamingPath;
                _roamingDirDisplayName = displayName;
                _roamingLocalCachePath = GetLocalRoamingCacheRootPath();
            }
            _isRoamingEnabled = true;
            return displayName;
        }

        /// <summary>
        /// Unlike GetDisplayName, the location is compared as given, without lowercasing or adding
        /// a backslash; returns an empty string when nothing matches.
        /// </summary>
        public virtual string GetRoamingDisplayName(string location)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", location);

            CheckDragonEngineRunning();
            foreach (DgnNetworkDirectory networkDirectory in _engine.RoamingUserNetworkDirectories)
            {
                if (DirectoryHelper.dirCompareByPath(networkDirectory.Location, location))
                    return networkDirectory.DisplayName;
            }
            return "";
        }

        /// <summary>
        /// Returns the first registered location, or null when there is none.
        /// </summary>
        public virtual string GetFirstRoamingUserNetworkDirectory()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            string[] directories = GetRoamingUserNetworkDirectories();
            if (directories != null && directories.Length != 0)
            {
                Trace.LogDebug("First Roaming network directory: " + directories[0]);
                return directories[0];
            }
            return null;
        }

        /// <summary>
        /// Returns an empty array when the engine has stopped; otherwise the locations in the
        /// engine's order.
        /// </summary>
        public virtual string[] GetRoamingUserNetworkDirectories()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            try
            {
                CheckDragonEngineRunning();
            }
            catch
            {
                return new string[0];
            }

            var directories = new List<string>();
            foreach (DgnNetworkDirectory networkDirectory in _engine.RoamingUserNetworkDirectories)
            {
                Trace.LogDebug("_engine.RoamingUserNetworkDirectories returned: " + (networkDirectory != null ? networkDirectory.Location : null));
                directories.Add(networkDirectory.Location);
            }
            return directories.ToArray();
        }

        /// <summary>
        /// Takes the highest number found after the SE_RMNG_ prefix and adds one; suffixes that are
        /// not numbers are ignored. For example SE_RMNG_0, SE_RMNG_3 and SE_RMNG_x give SE_RMNG_4,
        /// and no matching names give SE_RMNG_0. Gaps are not reused.
        /// </summary>
        public virtual string GetNextFreeRoamingDisplayName()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            const string displayNamePrefix = "SE_RMNG_";
            int highestIndex = -1;
            int index = -1;
            string indexText = "";
            CheckDragonEngineRunning();
            foreach (DgnNetworkDirectory networkDirectory in _engine.RoamingUserNetworkDirectories)
            {
                if (networkDirectory.DisplayName.StartsWith(displayNamePrefix))
                {
                    indexText = networkDirectory.DisplayName.Remove(0, displayNamePrefix.Length);
                    index = -1;
                    try
                    {
                        index = int.Parse(indexText);
                    }
                    catch { }
                    if (index > highestIndex)
                        highestIndex = index;
                }
            }
            return displayNamePrefix + (highestIndex + 1);
        }

        /// <summary>
        /// A negative wait means DRAGON_KILL_WAIT_PERIOD (10000 ms). Returns whether the processes
        /// were killed, and throws instead when they were not and throwIfCannotKill is set.
        /// </summary>
        public static bool KillDragon(int killWaitPeriod, bool throwIfCannotKill)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}, {1}", killWaitPeriod, throwIfCannotKill);

            if (killWaitPeriod < 0)
                killWaitPeriod = DRAGON_KILL_WAIT_PERIOD;

            bool killed = ObjectFactory.GetInstance<ProcessHelper>(true).KillProcesses(DRAGON_PROCESS_NAME, killWaitPeriod, false);
            if (!killed && throwIfCannotKill)
            {
                throw new DragonNotInitializedException("Couldn't shutdown Dragon Naturally Speaking engine before initializing.",
                                                        RecognitionErrorStrings.MESSAGE_ERROR_COULD_NOT_SHUTDOWN_DRAGON);
            }
            return killed;
        }

        /// <summary>
        /// A null collection gives null, not an empty list.
        /// </summary>
        public static List<string> AsList(DgnStrings items)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            if (items == null)
                return null;

            var list = new List<string>();
            foreach (string item in items)
            {
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Needs an offline custom object, as made by PrepareOfflineRecognition. It resets the
        /// session start so offsets begin at 0 for this file, marks offline settings for reverting
        /// when the transcription stops, and resets the custom object before starting.
        /// </summary>
        public virtual void TranscribeFile(string filePath)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", filePath);

            try
            {
                sessionStartBeginningTime = -1;
                _revertOfflineSettingsOnStop = true;
                _dictCustom.Reset();
                _dictCustom.TranscribeFile(filePath);
            }
            catch (Exception ex)
            {
                Trace.LogError("DragonWrapper.TranscribeFile(" + filePath + ") failed.", null);
                Trace.LogError(ex);
                throw new DragonCallException(ex);
            }
        }

        /// <summary>
        /// The flag is stored before stopping, so the transcription-stopped callback sees it when
        /// deciding whether to restore normal settings.
        /// </summary>
        public virtual void TranscribeStop(bool revertOfflineSettings)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", revertOfflineSettings);

            _revertOfflineSettingsOnStop = revertOfflineSettings;
            try
            {
                _dictCustom.TranscribeStop();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw ex;
            }
        }

        private void OnTranscribeFinished()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            if (TranscriptionStopped != null)
            {
                TranscriptionStopped();
            }
        }

        /// <summary>
        /// Failures to switch recognition mode are only logged, so callers go on in the previous
        /// mode.
        /// </summary>
        private void TrySetRecognitionMode(DgnRecognitionModeConstants recordMode)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            try
            {
                _engine.RecognitionMode = recordMode;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        private long ConvertLongLongToLong(IDgnLongLong longLong)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            // Combines the two halves as High * 2^31 + Low; for example High 1 and Low 5 give
            // 2147483653.
            return longLong.High * 2147483648L + longLong.Low;
        }
        #endregion

        #endregion

        #region - Properties -
        /// <summary>
        /// Static window handle used as the activation window for offline recognition when no
        /// hidden window is used.
        /// </summary>
        public static int MainWindowHandle { get; set; }

        /// <summary>
        /// When true, IsRepairCompatibilityRequired returns false and DisableCompatibility does
        /// nothing.
        /// </summary>
        public static bool DenyCompatibilityModuleReparation { get; set; }

        public DragonStopper DragonStopper { get; set; }

        public bool IsWaitingForStop
        {
            get { return _isWaitingForStop; }
        }

        private bool IsRecordingInitiatedBySE
        {
            get { return _isRecordingInitiatedBySE; }
            set { _isRecordingInitiatedBySE = value; }
        }

        /// <summary>
        /// Must be set before IsMuted changes, since the setter writes GlobalWaveInMute on it.
        /// </summary>
        public SmAudioClass SmAudio { get; set; }

        /// <summary>
        /// The custom profile folder when that option is enabled, otherwise the engine's default
        /// speaker directory; every "empty path" default in this class goes through here.
        /// </summary>
        public virtual string DefaultSpeakerDirectory
        {
            get
            {
                Trace.LogDebug("DragonWrapper - DefaultSpeakerDirectory");
                if (CustomProfileFolderPathOptions != null && CustomProfileFolderPathOptions.UseCustomDragonProfileFolderPath)
                {
                    Trace.LogDebug("Using CustomProfileFolderPath.");
                    return CustomProfileFolderPathOptions.CustomDragonProfileFolderPath;
                }
                Trace.LogDebug("Using engine.DefaultSpeakerDirectory.");
                return _engine.DefaultSpeakerDirectory;
            }
        }

        public virtual string DefaultSpeakerDirectoryFromEngine
        {
            get
            {
                Trace.LogDebug("DragonWrapper - DefaultSpeakerDirectoryFromEngine");
                return _engine.DefaultSpeakerDirectory;
            }
        }

        public string UserDirectory
        {
            get { return _engine.SpeakerDirectory; }
        }

        public virtual bool IsUsedDragonProfileChanged
        {
            get
            {
                lock (_DragonProfileLock)
                {
                    if (_usedDragonProfile == null)
                        return true;

                    string profileRootPath = _usedDragonProfile.RoamingFolderPath;
                    bool isRoamingProfile = true;
                    if (string.IsNullOrEmpty(profileRootPath))
                    {
                        profileRootPath = DefaultSpeakerDirectory;
                        isRoamingProfile = false;
                    }

                    string openedProfilePath = Path.Combine(DirectoryHelper.getDirectory(_engine.SpeakerDirectory + "\\"), _engine.Speaker).ToLower();
                    string usedProfilePath = Path.Combine(profileRootPath, _usedDragonProfile.UserName).ToLower();

                    if (isRoamingProfile)
                    {
                        string cachedProfilePath = Path.Combine(GetLocalRoamingCachePath(_usedDragonProfile.RoamingFolderPath), _usedDragonProfile.UserName).ToLower();
                        return (openedProfilePath != usedProfilePath && openedProfilePath != cachedProfilePath) ||
                               _engine.Topic != _usedDragonProfile.Topic ||
                               (int)_engine.DictationSource != _usedDragonProfile.DictationSource;
                    }

                    return openedProfilePath != usedProfilePath ||
                           _engine.Topic != _usedDragonProfile.Topic ||
                           (int)_engine.DictationSource != _usedDragonProfile.DictationSource;
                }
            }
        }

        internal bool IsMicstateChangeEnabled
        {
            set { _isMicstateChangeEnabled = value; }
        }

        /// <summary>
        /// Reads and writes under the profile lock; assigning the same reference changes nothing.
        /// </summary>
        public virtual DragonProfile UsedDragonProfile
        {
            get
            {
                lock (_DragonProfileLock)
                {
                    return _usedDragonProfile;
                }
            }
            set
            {
                lock (_DragonProfileLock)
                {
                    if (_usedDragonProfile != value)
                    {
                        _usedDragonProfile = value;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a profile from what the engine has open, or returns null when no speaker is open.
        /// The dictation source is passed for two arguments, and the folder is left empty when the
        /// speaker directory equals DefaultSpeakerDirectory as an exact string.
        /// </summary>
        public virtual DragonProfile ActualDragonProfile
        {
            get
            {
                lock (_DragonProfileLock)
                {
                    string speakerDirectory = _engine.SpeakerDirectory;
                    string speaker = _engine.Speaker;
                    DragonProfile profile = null;
                    if (!string.IsNullOrEmpty(speaker))
                    {
                        profile = new DragonProfile(_engine.Speaker, _engine.Topic, (int)_engine.DictationSource, (int)_engine.DictationSource,
                                                    speakerDirectory != DefaultSpeakerDirectory ? speakerDirectory : "");
                    }
                    return profile;
                }
            }
        }

        /// <summary>
        /// The getter reads the engine option. The setter does not change the engine: it saves and
        /// closes any open profile, then stages the flag and cache root for
        /// UpdateRoamingSettings(); with no engine it does nothing.
        /// </summary>
        public virtual bool IsRoamingUsed
        {
            get
            {
                return (bool)_engine.get_RoamingUserOption(DgnRoamingUserOptionConstants.dgnrouRoamingEnabled);
            }
            set
            {
                if (_engine != null)
                {
                    CheckDragonEngineRunning();
                    if (_engine.Speaker != "")
                    {
                        try
                        {
                            CloseUser(true);
                        }
                        catch (Exception ex)
                        {
                            var exception = ex as COMException;
                            if (exception != null && exception.ErrorCode == -2147023174)   // dragon crashed
                                throw new DragonCallException(ex);
                            throw;
                        }
                    }
                    _isRoamingEnabled = value;
                    _roamingLocalCachePath = GetLocalRoamingCacheRootPath();
                }
            }
        }

        /// <summary>
        /// True when the engine has a speaker open; false with no engine, and throws if the engine
        /// has stopped.
        /// </summary>
        public bool IsProfileOpen
        {
            get
            {
                if (_engine != null)
                {
                    CheckDragonEngineRunning();
                    return !string.IsNullOrEmpty(_engine.Speaker);
                }
                return false;
            }
        }

        /// <summary>
        /// Passes the engine's disk space option for playback through, in kilobytes.
        /// </summary>
        public int DiskSpaceReservedForPlaybackKb
        {
            get { return (int)_engine.get_Option(DgnEngineOptionConstants.dgneoptDiskSpaceReservedForPlayback); }
            set { _engine.set_Option(DgnEngineOptionConstants.dgneoptDiskSpaceReservedForPlayback, value); }
        }

        /// <summary>
        /// Mutes or unmutes wave input globally through SmAudio. The field changes only when that
        /// succeeds, so a failed change is logged and IsMuted keeps its old value.
        /// </summary>
        public virtual bool IsMuted
        {
            get { return _isMuted; }
            set
            {
                if (_isMuted != value)
                {
                    try
                    {
                        SmAudio.GlobalWaveInMute = value;
                        _isMuted = value;
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);
                    }
                }
            }
        }
        #endregion

        #region - Event handlers -
        /// <summary>
        /// Notes when playback started and copies the engine's list, so the timer can map elapsed
        /// time to text spans.
        /// </summary>
        private void _dictCustom_PlaybackNowPlaying(ref DgnNowPlayingInfos PlayInfos)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            _playbackStartTime = Environment.TickCount;
            _playList = new List<IDgnNowPlayingInfo>();
            foreach (IDgnNowPlayingInfo nowPlaying in PlayInfos)
            {
                _playList.Add(nowPlaying);
            }
        }

        /// <summary>
        /// Reports the span directly and then waits 100 ms on the callback thread.
        /// </summary>
        private void _dictCustom_PlaybackNoSpeech(ref int Start, ref int NumChars)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}, {1}", Start, NumChars);

            if (Playing != null)
            {
                Playing(Start, NumChars);
            }
            Thread.Sleep(100);
        }

        /// <summary>
        /// Marks playback as running and stops mic state forwarding. When this application's
        /// recording owns the mic, it returns before PlayBackStarted and the timer.
        /// </summary>
        private void _dictCustom_PlaybackBeginning()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            _isPlayBack = true;
            _isMicstateChangeEnabled = false;
            if (IsRecordingInitiatedBySE)
                return;

            if (PlayBackStarted != null)
            {
                PlayBackStarted(_winding);
            }
            _playbackTimer.Start();
            _playbackStartPosition = -1;
        }

        /// <summary>
        /// Always stops the timer. When this application's recording owns the mic, it returns
        /// before PlaybackStopped and before resetting the playback and forwarding flags.
        /// </summary>
        private void _dictCustom_PlaybackStopped()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            _playbackTimer.Stop();
            if (IsRecordingInitiatedBySE)
                return;

            if (PlaybackStopped != null)
            {
                PlaybackStopped();
            }
            _isMicstateChangeEnabled = true;
            _isPlayBack = false;
        }

        /// <summary>
        /// Handles mic changes from the engine. An On-to-Off switch during an utterance is only
        /// recorded, and UtteranceEnd reports it later. A mic turned on by another program is
        /// forced off unless outside changes are allowed. With forwarding enabled, Off is held back
        /// while a stop waits on an utterance; other states are forwarded.
        /// </summary>
        private void _mic_MicStateChanged(ref short NewState)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            try
            {
                // Any state other than On ends this application's ownership of the recording.
                if (NewState != (short)DgnMicStateConstants.dgnmicOn)
                {
                    IsRecordingInitiatedBySE = false;
                }

                if (_actualDragonState == (short)DgnMicStateConstants.dgnmicOn && NewState == (short)DgnMicStateConstants.dgnmicOff && _isUtteranceInProgress)
                {
                    Trace.Log("_mic_MicStateChanged returned because _actualDragonState is On, NewState is Off and _isUtteranceInProgress.");
                    _actualDragonState = NewState;
                    return;
                }
                _actualDragonState = NewState;

                if (NewState == (short)DgnMicStateConstants.dgnmicOn && !IsRecordingInitiatedBySE)
                {
                    if (!_allowStateChangeFromOutside)
                    {
                        SetMicState(DgnMicStateConstants.dgnmicOff);
                    }
                    return;
                }

                if (_isMicstateChangeEnabled)
                {
                    if (NewState == (short)DgnMicStateConstants.dgnmicOff)
                    {
                        if (_isWaitingForStop && _isUtteranceInProgress)
                        {
                            Trace.Log("_mic_MicStateChanged returned because _isWaitingForStop and _isUtteranceInProgress.");
                            return;
                        }
                        OnMicStateChanged(DgnMicStateConstants.dgnmicOff);
                        return;
                    }
                    OnMicStateChanged((DgnMicStateConstants)NewState);
                }
            }
            finally
            {
                // Runs on every exit: once no utterance is running, a pending stop no longer needs
                // deferring.
                if (!_isUtteranceInProgress)
                {
                    _isWaitingForStop = false;
                }
            }
        }

        /// <summary>
        /// Integer division: a level of 12345 is reported as 24. Nothing is sent unless the last
        /// reported state is On.
        /// </summary>
        private void _mic_VUMeter(ref int Level, ref DgnMicVUConstants VUState)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", Level);

            if (RecordingVUMeter != null && _actualDragonState == (short)DgnMicStateConstants.dgnmicOn)
            {
                RecordingVUMeter(Level / 500);
            }
        }

        /// <summary>
        /// When the engine asks for the text state, this returns no changes while outside changes
        /// are allowed. Otherwise it asks the host through GetChanges with a fresh info object and
        /// copies every field back into the ref parameters; with no subscriber the parameters stay
        /// as they came.
        /// </summary>
        private void _dictCustom_GetChanges(ref bool HaveChanges, ref int Start, ref int NumChars, ref string Text, ref int SelStart, ref int SelNumChars, ref int VisibleStart, ref int VisibleNumChars)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}",
                           HaveChanges, Start, NumChars, Text, SelStart, SelNumChars, VisibleStart, VisibleNumChars);

            if (_allowStateChangeFromOutside)
            {
                HaveChanges = false;
                return;
            }

            if (GetChanges != null)
            {
                GetChangesInformation getChangesInfo = new GetChangesInformation();
                GetChanges(getChangesInfo);
                HaveChanges = getChangesInfo.HaveChanges;
                Start = getChangesInfo.Start;
                NumChars = getChangesInfo.NumChars;
                Text = getChangesInfo.Text;
                SelStart = getChangesInfo.SelStart;
                SelNumChars = getChangesInfo.SelNumChars;
                VisibleStart = getChangesInfo.VisibleStart;
                VisibleNumChars = getChangesInfo.VisibleNumChars;
            }
        }

        /// <summary>
        /// Forwards the engine's edit by reference, so any adjustment the host makes to the values
        /// goes back to the engine; ignored while outside changes are allowed.
        /// </summary>
        private void _dictCustom_MakeChanges(ref int Start, ref int NumChars, ref string Text, ref int SelStart, ref int SelNumChars)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}, {1}, {2}, {3}, {4}", Start, NumChars, Text, SelStart, SelNumChars);

            if (_allowStateChangeFromOutside)
                return;

            if (MakeChanges != null)
            {
                MakeChanges(ref Start, ref NumChars, ref Text, ref SelStart, ref SelNumChars);
            }
        }

        /// <summary>
        /// Uses the beginning time of the first word of the first phrase in the last result. The
        /// first callback of a transcription records that time and gets offset 0; later ones get
        /// the difference, so 50000 then 53250 gives 3250, cast to int.
        /// </summary>
        private void _dictCustom_MakeChangesOffline(ref int Start, ref int NumChars, ref string Text, ref int SelStart, ref int SelNumChars)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}, {1}, {2}, {3}, {4}", Start, NumChars, Text, SelStart, SelNumChars);

            if (MakeChangesOffline != null)
            {
                IDgnResWords words = _dictCustom.LastResult.Phrases[0].Words;
                long beginningTime = ConvertLongLongToLong(words[0].BeginningTime);
                int offset;
                if (sessionStartBeginningTime == -1)
                {
                    sessionStartBeginningTime = beginningTime;
                    offset = 0;
                }
                else
                {
                    offset = (int)(beginningTime - sessionStartBeginningTime);
                }
                OfflineRecognitionMakeChangesEventArgs args = new OfflineRecognitionMakeChangesEventArgs(offset);
                MakeChangesOffline(args);
            }
        }

        /// <summary>
        /// With reverting on, it restores normal recognition mode, default formatting, the
        /// compatibility modules and the result-box delay; formatting errors are only logged.
        /// TranscriptionStopped is raised in either case.
        /// </summary>
        private void _dictCustom_TranscriptionStopped()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            if (_revertOfflineSettingsOnStop)
            {
                TrySetRecognitionMode(DgnRecognitionModeConstants.dgnrmNormal);
                try
                {
                    _dictCustom.set_Option(DgnDictationOptionConstants.dgndopFormattingParmsEx, default(DgnTranscriptionCommandSetConstants));
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                }
                RepairCompatibilityModulesIfRequired();
                RestoreResultBoxSettings();
            }
            OnTranscribeFinished();
        }

        /// <summary>
        /// A new utterance stops the buffer timer, so a pending muted stop waits for this utterance
        /// to end.
        /// </summary>
        private void _engine_UtteranceBegin()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            _isUtteranceInProgress = true;
            StopBufferCheckTimer();
        }

        /// <summary>
        /// Ends the utterance and sends the Off notification InnerStop deferred. In the finally
        /// block, a still-muted input restarts the one-second timer that later finalizes the stop.
        /// </summary>
        private void _engine_UtteranceEnd()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            try
            {
                _isUtteranceInProgress = false;
                if (_isWaitingForStop)
                {
                    Trace.Log("_engine_UtteranceEnd called OnMicStateChanged(DgnMicStateConstants.dgnmicOff), because _isWaitingForStop.");
                    _isWaitingForStop = false;
                    OnMicStateChanged(DgnMicStateConstants.dgnmicOff);
                }
            }
            finally
            {
                if (IsMuted)
                {
                    StartBufferCheckTimer();
                }
            }
        }

        /// <summary>
        /// Acts once per start, since it stops its own timer. The stop is finalized only if the
        /// input is still muted and no new utterance has begun.
        /// </summary>
        private void _timerCheckBuffer_Elapsed(object sender, EventArgs e)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            StopBufferCheckTimer();
            if (IsMuted && !_isUtteranceInProgress)
            {
                InnerStop();
            }
        }

        /// <summary>
        /// Marks the speaker as closed when the engine has none open; read errors are ignored, and
        /// UserChanged is always raised.
        /// </summary>
        private void _engine_SpeakerChanged()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            try
            {
                if (string.IsNullOrEmpty(_engine.Speaker))
                {
                    _isSpeakerClosed = true;
                }
            }
            catch (Exception)
            { }
            OnUserChanged();
        }
        #endregion
    }
}
