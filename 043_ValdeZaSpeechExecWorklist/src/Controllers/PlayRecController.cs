/*
 * Wraps one SpeechExecDictation player/recorder component behind a process-wide singleton and
 * drives it for the worklist: opening, playing, recording, saving and closing dictations, and
 * turning device buttons and player UI events into the application's own events. Call
 * initializeLicensing or initialize before using I, and deinitialize to tear it down. Each open
 * path stops and closes the current file, sets the application mode, resolves a decryption
 * password, copies user audio settings into the component and then shows the player modally.
 * Closing a file snapshots its position and length into the shared m_recResult, and the modal call
 * returns that object. Settings changed inside the player are written back to user settings when
 * the modal dialog ends.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;

using SpExec.Recorder.Types.UI;

using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Audio;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Worklist.Workflow;


using ValdeZa.SpeechExec.Common.Logging;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
  #region Public

  public sealed class PlayRecController
  {
    #region Fields

    /// <summary>
    /// Step used by prVolumeUp and prVolumeDown, so a volume of 50 becomes 55 or 45.
    /// </summary>
    private const int WORK_VOLUME_STEP_AMOUNT = 5;

    /// <summary>
    /// The singleton returned by I. It is null before initializeLicensing or initialize has run and
    /// again after deinitialize.
    /// </summary>
    private static PlayRecController m_Inst;
    /// <summary>
    /// The one dictation component that every command, property and event handler in this class
    /// acts on. Only createDictationInstance assigns it.
    /// </summary>
    private SpeechExecDictation m_dict;
    /// <summary>
    /// Set at the end of a successful initInstance and cleared by deinitInstance. While it is
    /// false, deinitInstance returns at once, so a component that never finished initialising is
    /// not deinitialised.
    /// </summary>
    private bool m_bRecorderInitialized;
    /// <summary>
    /// Snapshot that close() fills whenever it closes an open file: the position when stopped and
    /// the file length. showModal returns this object, and the password-cancel paths return it with
    /// PasswordCanceled set.
    /// </summary>
    private PlayRecResult m_recResult;
    /// <summary>
    /// Read only when a SpeechMike record button is released while the create-dictation
    /// functionality is disabled. If it is true and a property list dialog is the top form, that
    /// dialog is closed with OK.
    /// </summary>
    private bool m_bNextSpeechMikeRecordClickAcceptsDictPropDlg;
    private string m_selectedOutputFolderPath;
    private bool m_bRecordModeIsAppend;
    /// <summary>
    /// Re-entrancy guard for ShowDictationPropertyDialog. It is true only while the
    /// DictPropertyClicked handlers are running.
    /// </summary>
    private bool bIgnoreCallToShowDictationPropertyDialog;
    /// <summary>
    /// Online time taken from the component by close() just before the file is closed. It is
    /// exposed through LastOnlineTime.
    /// </summary>
    private long m_lastOnlineTime;
    /// <summary>
    /// Starting state requested for the next new dictation. The SpeechMike record buttons set it
    /// while the player is hidden, and resetNewDictRecordingState puts it back to STOP.
    /// </summary>
    private enNewDictRecordingState m_NewDictRecordingState = enNewDictRecordingState.STOP;
    /// <summary>
    /// UI control event that OnEOLClicked raises on the player when the EOL button is released
    /// while the player is the top form.
    /// </summary>
    private enUIControlEvent m_EventRaisedOnEOLPressed = enUIControlEvent.FinishClicked;
    /// <summary>
    /// Audio state that came before the current one, kept by storePrevStateEvent.
    /// prRecStopSpokenInstrToggle reads it to decide whether to resume recording after a spoken
    /// instruction.
    /// </summary>
    private enAudioState m_PrevAudioState = enAudioState.Stop;
    /// <summary>
    /// Most recent state reported by the component. When the next state arrives it moves into
    /// m_PrevAudioState.
    /// </summary>
    private enAudioState m_TmpPrevAudioState = enAudioState.Stop;

    internal event Common.Interfaces.BarcodeScanEventHandler BarcodeScanned;
    /// <summary>
    /// Cancelable events raised before the player closes on close, finish and suspend. A handler
    /// that sets Cancel keeps the window open, and for finish and suspend it also skips saving.
    /// </summary>
    internal event PlayRecCancelEventHandler CloseClicked;
    internal event PlayRecCancelEventHandler FinishClicked;
    internal event PlayRecCancelEventHandler SuspendClicked;
    /// <summary>
    /// Raised on the main form's thread through BeginInvoke, not on the thread on which the
    /// component reports states.
    /// </summary>
    internal event StateDelegate StateEvent;
    internal event EventHandler DictPropertyClicked;
    internal event EventHandler PriorityClicked;
    internal event EventHandler DPMDLClicked;
    /// <summary>
    /// Device buttons are forwarded unchanged. HotkeyableDeviceButtonReleased carries buttons that
    /// can be mapped to hotkeys. DPMButtonDeviceEvent carries the smart, programmable, trigger and
    /// DEL buttons. Some releases are raised on both.
    /// </summary>
    internal event CommonDeviceButtonEventHandler HotkeyableDeviceButtonReleased;
    internal event CommonDeviceButtonEventHandler DPMButtonDeviceEvent;

    /// <summary>
    /// Extra candidate passwords that requestDescryptionPassword tries after the given password and
    /// the settings password. StartPlaying replaces the list, and the list then stays in force for
    /// later opens until it is replaced again.
    /// </summary>
    public List<string> PossiblePasswords
    {
      get;
      set;
    }

    #endregion

    #region General

    /// <summary>creates an instance of <c>PlayRecController</c> and creates an instance of <c>SpeechExec_Dictation</c></summary>
    public static void initializeLicensing()
    {
      // Replaces any existing instance. The old one is deinitialised first so its component is
      // stopped and its handlers removed. A new controller and component are then created, but
      // Initialize is not called on the component here.
      Trace.LogEnter("PlayRecController", "initializeLicensing");
      if (m_Inst != null)
      {
        deinitialize();
      }
      m_Inst = createInstance();
      m_Inst.createDictationInstance();
    }

    /// <summary>initializes the instance of <c>SpeechExec_Dictation</c></summary>
    public static void initialize()
    {
      // Creates the instance on first use, then initialises its component. Calling this again runs
      // initInstance once more on the same instance.
      Trace.LogEnter("PlayRecController", "initialize");
      if (m_Inst == null)
      {
        initializeLicensing();
      }
      m_Inst.initInstance();
      
    }

    /// <summary>deInitializes and destroys the instance of <c>PlayRecController</c></summary>
    internal static void deinitialize()
    {
      Trace.LogEnter("PlayRecController", "deinitialize");
      if (m_Inst != null)
      {
        m_Inst.deinitInstance();
        m_Inst = null;
      }
    }

    private PlayRecController()
    {
      Trace.LogEnter("PlayRecController", "PlayRecController");
    }


    /// <summary>
    /// Returns null until initializeLicensing or initialize has run, and again after deinitialize.
    /// </summary>
    public static PlayRecController I
    {
      get
      {
        return m_Inst;
      }
    }

    public SpeechExecDictation Dictation
    {
      get
      {
        return m_dict;
      }
    }


    #endregion


    #region Properties

    internal bool NextSpeechMikeRecordClickAcceptsDictPropDlg
    {
      get
      {
        return m_bNextSpeechMikeRecordClickAcceptsDictPropDlg;
      }
      set
      {
        m_bNextSpeechMikeRecordClickAcceptsDictPropDlg = value;
      }
    }


    /// <summary>Indicates, whether the player is visible</summary>
    internal bool IsPlayerVisible
    {
      get
      {
        return m_dict.Visible;
      }
    }

    /// <summary>Indicates, whether the player is visible and a file is currently opened</summary>
    internal bool IsFileOpenAndVisible
    {
      get
      {
        return (IsPlayerVisible && IsFileOpen);
      }
    }

    /// <summary>Indicates, whether the player is visible, a file is currently opened, and the player is in "Recording mode"</summary>
    internal bool IsFileOpenAndVisibleInRecorder
    {
      get
      {
        return (IsPlayerVisible && IsFileOpen && m_dict.AppMode == enAppMode.Recorder);
      }
    }


    /// <summary>Indicates, whether the player is the top level form</summary>
    internal bool IsPlayerTopForm
    {
      get
      {
        // Matches the top form's full type name by substring, so any form type whose name contains
        // "WndRecorder" counts as the player window.
        return (IsPlayerVisible && FormManager.I.TopMostForm != null && (FormManager.I.TopMostForm.GetType().ToString().IndexOf("WndRecorder") != -1));
      }
    }


    /// <summary>Indicates, whether a file is currently opened in the player even if the player is not visible</summary>
    internal bool IsFileOpen
    {
      get
      {
        // Any state other than NoSoundFile counts as an open file, including Stop and the paused
        // states.
        return m_dict.State != enAudioState.NoSoundFile;
      }
    }


    internal string OpenedFileName
    {
      get
      {
        return m_dict.FileName;
      }
    }


    internal enUIMode UIMode
    {
      get
      {
        return m_dict.UIMode;
      }
      set
      {
        m_dict.UIMode = value;
      }
    }

    internal enNewDictRecordingState NewDictRecordingState
    {
      get { return m_NewDictRecordingState; }
      set 
      { 
        m_NewDictRecordingState = value; 
      }
    }

    internal string SelectedOutputFolderPath
    {
      get
      {
        // With no selected folder, the author finish folder from user settings is returned, read
        // afresh on every call.
        if (m_selectedOutputFolderPath == null)
        {
          return UserSettController.I.getFolderItem(Common.IDs.FolderType.AUTH_FINISH_FOLDER).Path;
        }
        return m_selectedOutputFolderPath;
      }
    } 
    #endregion

    #endregion

    #region Internal

    #region Methods


    public bool DictationHasReachedEnd()
    {
      Trace.LogEnter("PlayRecController", "DictationHasReachedEnd");
      // A position equal to the length counts as the end, so position 30000 of length 30000
      // returns true.
      return (m_dict.FilePosition >= m_dict.FileLength);
    }


    internal void UpdateHotkeys(HotkeyItem[] hotkeys)
    {
      Trace.LogEnter("PlayRecController", "UpdateHotkeys");
      m_dict.UpdateHotkeys(hotkeys);
    }

    internal void ShowDictationPropertyDialog()
    {
      // While the guard is set, a nested call made from inside a handler returns at once. The
      // finally block clears the guard even if a handler throws, so later calls still reach the
      // handlers.
      if (bIgnoreCallToShowDictationPropertyDialog)
      {
        return;
      }
      try
      {
        bIgnoreCallToShowDictationPropertyDialog = true;
        OnDictPropertyClicked();
      }
      finally
      {
        bIgnoreCallToShowDictationPropertyDialog = false;
      }
    }


    internal bool isFileCurrentlyOpened(string sDictFileName)
    {
      Trace.LogEnter("PlayRecController", "isFileCurrentlyOpened", "{0}", sDictFileName);
      // A null component gives false instead of throwing. The names are compared by
      // StringHelper.compare with its third argument set to true.
      return (m_dict != null && (StringHelper.compare(m_dict.FileName, sDictFileName, true)));
    }

    internal void closeFileIfOpened(string sDictFileName)
    {
      Trace.LogEnter("PlayRecController", "closeFileIfOpened", "{0}", sDictFileName);
      // Closing goes through close(), so the position and length are saved into m_recResult before
      // the file is released.
      if (isFileCurrentlyOpened(sDictFileName))
      {
        close();
      }
    }

    internal void resetNewDictRecordingState()
    {
      Trace.LogEnter("PlayRecController", "resetNewDictRecordingState");
      NewDictRecordingState = enNewDictRecordingState.STOP;
    }

    internal void activateDeviceControl()
    {
      Trace.LogEnter("PlayRecController", "activateDeviceControl");
      // The null check lets this be called before the component exists.
      if (m_dict != null)
      {
        m_dict.ActivateDeviceControl();
      }
    }

    internal void showAsCompactWindow()
    {
      Trace.LogEnter("PlayRecController", "showAsCompactWindow");
      m_dict.UIMode = enUIMode.Compact;
    }

    internal void showAsStandardWindow()
    {
      Trace.LogEnter("PlayRecController", "showAsStandardWindow");
      m_dict.UIMode = enUIMode.Standard;
    }
    #endregion





    internal void createNewDictationFile(string sDictFileName, WAVEFORMATEX wfx, string sPassword)
    {
      // Creates an empty dictation in a custom format. Any current file is stopped and closed.
      // Recorder mode is set, and changeAppMode keeps the recording format across its
      // re-initialisation. The custom format is then applied. The file is created with the
      // password decrypted through FrmPwdDlg.EncryptionObject and closed again, so nothing stays
      // open in the player.
      Trace.LogEnter("PlayRecController", "createNewDictationFile", "{0}", sDictFileName);
      stop();
      close();
      changeAppMode(enAppMode.Recorder);
      m_dict.AudioSettings.RecordingFormat = enAudioFormat.CustomAudioFormat;
      m_dict.AudioSettings.CustomRecordingFormat = wfx;
      m_dict.New(sDictFileName, FrmPwdDlg.EncryptionObject.DecryptString(sPassword));
      close();
    }

    internal void doAdaptivePB(int iAdaPBSeconds)
    {
      Trace.LogEnter("PlayRecController", "doAdaptivePB", "{0}", iAdaPBSeconds);
      // Plays a window that starts at the current position. The seconds are multiplied by 1000, so
      // position 12000 and 5 seconds plays from 12000 to 17000.
      int iStartPos = m_dict.FilePosition;
      m_dict.PlayFromTo(iStartPos, iStartPos + (iAdaPBSeconds * 1000));
    }

    internal void adjustSpeed(int iChangeBy)
    {
      Trace.LogEnter("PlayRecController", "adjustSpeed", "{0}", iChangeBy);
      // Adds the signed delta to the component's value, so a negative argument lowers it. No range
      // check is made here; limiting is left to AudioSettings. The tone, volume and
      // recording-volume methods below work the same way.
      m_dict.AudioSettings.Speed += iChangeBy;
    }

    internal void adjustTone(int iChangeBy)
    {
      Trace.LogEnter("PlayRecController", "adjustTone", "{0}", iChangeBy);
      m_dict.AudioSettings.Tone += iChangeBy;
    }

    internal void adjustVolume(int iChangeBy)
    {
      Trace.LogEnter("PlayRecController", "adjustVolume", "{0}", iChangeBy);
      m_dict.AudioSettings.Volume += iChangeBy;
    }

    internal void adjustRecordingVolume(int iChangeBy)
    {
      Trace.LogEnter("PlayRecController", "adjustRecordingVolume", "{0}", iChangeBy);
      m_dict.AudioSettings.RecordingVolume += iChangeBy;
    }

    internal void prRecStopDictToggle()
    {
      Trace.LogEnter("PlayRecController", "prRecStopDictToggle");
      // Acts only in recorder mode with an open, visible file. Any state other than Record starts
      // recording, and Record stops it.
      if (m_dict.AppMode == enAppMode.Recorder && IsFileOpenAndVisible)
      {
        if (m_dict.State != enAudioState.Record)
        {
          m_dict.Record();
        }
        else
        {
          m_dict.Stop();
        }
      }
    }

    internal void prRecStopSpecInstrToggle()
    {
      Trace.LogEnter("PlayRecController", "prRecStopSpecInstrToggle");
      // Needs recorder mode, the special-instructions setting, an open visible file, a special
      // instruction object and a non-sequenced recording. Otherwise it does nothing.
      if (m_dict.AppMode != enAppMode.Recorder)
      {
        return;
      }
      if (!(UserSettController.I.getBoolItem(SettingIDs.PR_SpecialInstructionsEnabled).BoolValue))
      {
        return;
      }
      if (IsFileOpenAndVisible && m_dict.SpecialInstruction != null && !m_dict.SequencedRecording)
      {
        // If the special instruction is not paused in record and the dictation is not recording,
        // the dictation is stopped and special instruction recording starts. In every other case,
        // including while the dictation itself records, the special instruction is stopped.
        if (m_dict.SpecialInstruction.State != enAudioState.RecordPause && m_dict.State != enAudioState.Record)
        {
          m_dict.Stop();
          m_dict.SpecialInstruction.Record();
        }
        else
        {
          m_dict.SpecialInstruction.Stop();
        }
      }
    }

    internal void prRecStopSpokenInstrToggle()
    {
      Trace.LogEnter("PlayRecController", "prRecStopSpokenInstrToggle");
      if (m_dict.AppMode != enAppMode.Recorder)
      {
        return;
      }
      if (!(UserSettController.I.getBoolItem(SettingIDs.PR_SpokenInstructionsEnabled).BoolValue))
      {
        return; 
      }
      // Any state other than RecordSpokenInstruction starts a spoken instruction. Pressing again
      // while one is running returns to Record if recording came just before it, and otherwise
      // stops.
      if (IsFileOpenAndVisible && !m_dict.SequencedRecording)
      {
        if (m_dict.State != enAudioState.RecordSpokenInstruction)
        {
          m_dict.RecordSpokenInstruction();
        }
        else
        {
          // Example: the states Record and then RecordSpokenInstruction leave m_PrevAudioState set
          // to Record, so the second press resumes recording instead of stopping.
          if (m_PrevAudioState == enAudioState.Record)
          {
            m_dict.Record();
          }
          else
          {
            m_dict.Stop();
          }
        }
      }
    }

    internal void prGoToPrevSpokenInstr()
    {
      Trace.LogEnter("PlayRecController", "prGoToPrevSpokenInstr");
      // Moving between spoken instructions is blocked while the spoken-instructions setting is
      // off, even when a file is open.
      if (!(UserSettController.I.getBoolItem(SettingIDs.PR_SpokenInstructionsEnabled).BoolValue))
      {
        return;
      }
      if (IsFileOpenAndVisible)
      {
        m_dict.PreviousInstruction();
      }
    }

    internal void prGoToNextSpokenInstr()
    {
      Trace.LogEnter("PlayRecController", "prGoToNextSpokenInstr");
      if (!(UserSettController.I.getBoolItem(SettingIDs.PR_SpokenInstructionsEnabled).BoolValue))
      {
        return;
      }
      if (IsFileOpenAndVisible)
      {
        m_dict.NextInstruction();
      }
    }

    internal void prStop()
    {
      Trace.LogEnter("PlayRecController", "prStop");
      // Transport commands without "IfHidden" in their name need a visible player. The IfHidden
      // variants need only an open file, so they also work during hidden playback.
      if (IsFileOpenAndVisible)
      {
        m_dict.Stop();
      }
    }

    internal void prPlay()
    {
      Trace.LogEnter("PlayRecController", "prPlay");
      if (IsFileOpenAndVisible)
      {
        m_dict.Play();
      }
    }

    internal void prStopIfHidden()
    {
      Trace.LogEnter("PlayRecController", "prStopIfHidden");
      if (IsFileOpen)
      {
        m_dict.Stop();
      }
    }
    internal void prPlayIfHidden()
    {
      Trace.LogEnter("PlayRecController", "prPlayIfHidden");
      if (IsFileOpen)
      {
        m_dict.Play();
      }
    }

    internal void prFFWD()
    {
      Trace.LogEnter("PlayRecController", "prFFWD");
      if (IsFileOpenAndVisible)
      {
        m_dict.FastForward();
      }
    }

    internal void prRew()
    {
      Trace.LogEnter("PlayRecController", "prRew");
      if (IsFileOpenAndVisible)
      {
        m_dict.FastRewind();
      }
    }

    internal void prInsOverwriteToggle()
    {
      Trace.LogEnter("PlayRecController", "prInsOverwriteToggle");
      // The parameterless form toggles the record mode in any audio state.
      prInsOverwriteToggle(false);
    }
    internal void prInsOverwriteToggle(bool bOnlyInRecStdbyAndStop)
    {
      Trace.LogEnter("PlayRecController", "prInsOverwriteToggle", "{0}", bOnlyInRecStdbyAndStop);
      // This reads as (flag set and state RecordPause or Stop) or flag cleared. With the flag set,
      // Play does nothing and Stop switches Insert to Overwrite. With the flag cleared, every
      // state toggles. A visible open file is always required.
      if (bOnlyInRecStdbyAndStop && (m_dict.State == enAudioState.RecordPause || m_dict.State == enAudioState.Stop) || (!bOnlyInRecStdbyAndStop))
      {
        if (IsFileOpenAndVisible)
        {
          m_dict.RecordMode = (m_dict.RecordMode == enRecordMode.Insert) ? enRecordMode.Overwrite : enRecordMode.Insert;
        }
      }
    }

    internal void prCreateNewIndexMarker()
    {
      Trace.LogEnter("PlayRecController", "prCreateNewIndexMarker");
      if (IsFileOpenAndVisible)
      {
        m_dict.RecordIndexMarker();
      }
    }

    internal void prFinish()
    {
      Trace.LogEnter("PlayRecController", "prFinish");
      if (IsFileOpenAndVisible)
      {
        // Finish, suspend and cancel are raised as UI control events, so they follow the same
        // route as the player's own buttons: onUIControlEvent, then the cancelable event, then
        // saving where it applies and closing.
        m_dict.RaiseUIControlEvent(enUIControlEvent.FinishClicked);
      }
    }

    internal void prSuspend()
    {
      Trace.LogEnter("PlayRecController", "prSuspend");
      if (IsFileOpenAndVisible)
      {
        m_dict.RaiseUIControlEvent(enUIControlEvent.SuspendClicked);
      }
    }

    internal void prCancel()
    {
      Trace.LogEnter("PlayRecController", "prCancel");
      if (IsFileOpenAndVisible)
      {
        m_dict.RaiseUIControlEvent(enUIControlEvent.CloseClicked);
      }
    }

    internal void prGoToBeginningOfDict()
    {
      Trace.LogEnter("PlayRecController", "prGoToBeginningOfDict");
      if (IsFileOpenAndVisible)
      {
        // setFilePosition clamps the value, so seeking to 0 also works on an empty file.
        setFilePosition(0);
      }
    }

    internal void prGoToBeginningOfDictIfHidden()
    {
      Trace.LogEnter("PlayRecController", "prGoToBeginningOfDictIfHidden");
      if (IsFileOpen)
      {
        setFilePosition(0);
      }
    }

    internal void prGoToEndOfDict()
    {
      Trace.LogEnter("PlayRecController", "prGoToEndOfDict");
      if (IsFileOpenAndVisible)
      {
        // Seeks to the reported length, which setFilePosition keeps as the upper bound.
        setFilePosition(m_dict.FileLength);
      }
    }

    internal void prMarkBeginningOfSelection()
    {
      Trace.LogEnter("PlayRecController", "prMarkBeginningOfSelection");
      // Selection editing needs recorder mode as well as an open, visible file.
      if (IsFileOpenAndVisibleInRecorder)
      {
        m_dict.RaiseUIControlEvent(enUIControlEvent.MarkBeginningOfSelectionClicked);
      }
    }

    internal void prMarkEndOfSelection()
    {
      Trace.LogEnter("PlayRecController", "prMarkEndOfSelection");
      if (IsFileOpenAndVisibleInRecorder)
      {
        m_dict.RaiseUIControlEvent(enUIControlEvent.MarkEndOfSelectionClicked);
      }
    }

    internal void prMarkUndoMark()
    {
      Trace.LogEnter("PlayRecController", "prMarkUndoSelection");
      if (IsFileOpenAndVisibleInRecorder)
      {
        // Clears both selection bounds directly on the component by setting them to -1, instead of
        // raising a UI control event as the other selection commands do.
        m_dict.SelectionStart = -1;
        m_dict.SelectionEnd = -1;
      }
    }

    internal void prDeleteMarkedSelection()
    {
      Trace.LogEnter("PlayRecController", "prDeleteMarkedSelection");
      if (IsFileOpenAndVisibleInRecorder)
      {
        m_dict.RaiseUIControlEvent(enUIControlEvent.DeleteSelectionClicked);
      }
    }

    internal void prUndoDeleteSelection()
    {
      Trace.LogEnter("PlayRecController", "prUndoDeleteSelection");
      if (IsFileOpenAndVisibleInRecorder)
      {
        m_dict.RaiseUIControlEvent(enUIControlEvent.UndoDeleteClicked);
      }
    }

    internal void prVolumeUp()
    {
      Trace.LogEnter("PlayRecController", "prVolumeUp");
      if (IsFileOpenAndVisibleInRecorder)
      {
        m_dict.AudioSettings.Volume += WORK_VOLUME_STEP_AMOUNT;
      }
    }

    internal void prVolumeDown()
    {
      Trace.LogEnter("PlayRecController", "prVolumeDown");
      if (IsFileOpenAndVisibleInRecorder)
      {
        m_dict.AudioSettings.Volume -= WORK_VOLUME_STEP_AMOUNT;
      }
    }


    internal void prStartNewSequence()
    {
      Trace.LogEnter("PlayRecController", "prStartNewSequence");
        
    }


    public void ChangeCustomDictationProperties(string propertyId, string propertyValue)
    {
      Trace.LogEnter("PlayRecController", "ChangeCustomDictationProperties", "{0}, {1}", propertyId, propertyValue);
    }

    internal void CheckLicense()
    {
      Trace.LogEnter("PlayRecController", "CheckLicense");
      // Requests a license through the component's enterprise licensing. It reads the component
      // through Dictation, so the instance must have been created first.
      this.Dictation.EnterpriseLicensing.RequestLicense();
    }

    internal PlayRecResult recordFile(String sDictFileName, String sSpecInstrFileName)
    {
      Trace.LogEnter("PlayRecController", "recordFile", "{0}, {1}", sDictFileName, sSpecInstrFileName);
      PlayRecStartingInfo startInfo = new PlayRecStartingInfo();
      startInfo.DictationFileSpec = sDictFileName;
      startInfo.SpecialInstructionFileSpec = sSpecInstrFileName;
      // The worklist counts as visible before recording unless its main form is minimised.
      // showModal later uses this to decide whether to show the worklist again.
      startInfo.WLWindowVisibleBeforeRecStart = !(WorklistMainClass.I.NormalMainForm.Minimized);
      return recordFile(startInfo);
    }

    internal PlayRecResult recordFile(PlayRecStartingInfo playRecStartInfo)
    {
      Trace.LogEnter("PlayRecController", "recordFile");
      // Stop, close and the switch to recorder mode come first, so the previous file's result
      // snapshot is taken and the component is re-initialised before the new file is set up.
      stop();
      close();
      changeAppMode(enAppMode.Recorder);

      // Only .dss, .ds2 and .wav special instructions are attached. Otherwise the name is cleared,
      // so the previous dictation's instruction file is not carried over.
      if (isRecordableSpecialInstruction(playRecStartInfo.SpecialInstructionFileSpec))
      {
        m_dict.SpecialInstruction.FileName = playRecStartInfo.SpecialInstructionFileSpec;
      }
      else
      {
        m_dict.SpecialInstruction.FileName = "";
      }
      setUserLabels(playRecStartInfo.DictationFileSpec);
      m_dict.ShowAppendModeOnToolbar = true;

      // ForceAppendMode will be hardly ever used, because the ActionProcessor does not
      // support AppendMode due to implicitly created index marker
      m_dict.ForceAppendMode = false;

      // The user setting decides whether append mode is forced. When it is on, the record mode is
      // set to Append before the file is opened.
      m_dict.ForceAppendMode = UserSettController.QuickAccess.PR_ForceAppendMode;

	  if(m_dict.ForceAppendMode)
	  {
		m_dict.RecordMode = enRecordMode.Append;
	  }

      Trace.Log("m_dict.Open START");
      m_dict.Open(playRecStartInfo.DictationFileSpec);
      Trace.Log("m_dict.Open END");

      // Starts from the password in the starting info. requestDescryptionPassword may replace it
      // with whichever candidate works, and the result carries the final value.
      string password = playRecStartInfo.DSSPassword;
      // If the user cancels the password dialog, the file is closed and m_recResult, which that
      // close just refreshed, is returned with PasswordCanceled set.
      if (!requestDescryptionPassword(m_dict.FileName, ref password))
      {
        close();
        m_recResult.PasswordCanceled = true;
        return m_recResult;
      }
      if (playRecStartInfo.UseStartingFilePosition)
      {
        setFilePosition(playRecStartInfo.StartingFilePosition);
      }

      // Settings are copied here, before any automatic Record, so recording starts with the user's
      // devices and options. showModal is therefore called with its transfer flag false.
      transferAudioSettingsToPlayer();

      // Recording starts automatically only when push-to-talk is off and the first SpeechMike is
      // not reported out of range. RECORD records, RECORD_PAUSE enters record pause, and STOP
      // leaves the player stopped.
      if ((!(UserSettController.QuickAccess.Audio_PushToTalkEnabled))
        && (!(m_dict.CheckFirstSpeechMikeIsOutOfRange())))
      {
        switch (playRecStartInfo.NewDictationRecordingState)
        {
          case enNewDictRecordingState.RECORD: 
            Trace.Log("m_dict.Record START");
            m_dict.Record();
            Trace.Log("m_dict.Record END");
            break;
          case enNewDictRecordingState.RECORD_PAUSE: 
            m_dict.RecordPause();
            break;
        }
      }
      if (playRecStartInfo.CreateDataExchangeFileAtStart)
      {
        WorkflowManager.CreateDataExchangeFileIfNeeded(playRecStartInfo.WorkflowStep, playRecStartInfo.OriginalDictationFileSpec, playRecStartInfo.DictationFileSpec, playRecStartInfo.DictationProperty);
      }
      // Blocks until the player closes. A null result is passed back as it is, without the extra
      // fields.
      PlayRecResult result = showModal(playRecStartInfo.DictationFileSpec, playRecStartInfo.WLWindowVisibleBeforeRecStart, false, playRecStartInfo.BarcodeScanArgs, playRecStartInfo.DictationProperty);
      if (result != null)
      {
        result.DSSPassword = password;
        result.DataExchangeFileCreated = playRecStartInfo.CreateDataExchangeFileAtStart;
        // Marks the result as coming from the recording path, unlike playFileVisible.
        result.Recording = true;
      }
      return result;
    }

    private bool isRecordableSpecialInstruction(string sSpecInstrFileSpec)
    {
      Trace.LogEnter("PlayRecController", "isRecordableSpecialInstruction", "{0}", sSpecInstrFileSpec);
      // The comparison ignores case, so "Note.DS2" matches. An empty string gives false. A null
      // path would throw at ToLower, which is why callers pass "" when there is no instruction.
      sSpecInstrFileSpec = sSpecInstrFileSpec.ToLower();
      return ((sSpecInstrFileSpec.EndsWith(".dss")) || (sSpecInstrFileSpec.EndsWith(".ds2")) || (sSpecInstrFileSpec.EndsWith(".wav")));
    }

    private void setFilePosition(int iFilePos)
    {
      Trace.LogEnter("PlayRecController", "setFilePosition", "{0}", iFilePos);
      try
      {
        // Clamps into the range 0 to FileLength. With a length of 60000, -500 becomes 0 and 75000
        // becomes 60000. Any exception from the component is swallowed, so a failed seek never
        // aborts the open or navigation that called it.
        m_dict.FilePosition = Math.Min(Math.Max(0, iFilePos), m_dict.FileLength);
      }
      catch
      {
      }
    }

    internal PlayRecResult recordFile(String sDictFileName)
    {
      Trace.LogEnter("PlayRecController", "recordFile", "{0}", sDictFileName);
      // Passing "" makes recordFile clear the special instruction name.
      return recordFile(sDictFileName, "");
    }


    // Play file from transcriptionists worklist in player, visible with ok and cancel button
    // when cancel is pressed the position is the position at the beginning
    // --> all changes of cursor position are thrown away
    // To get the position use RecResult
    internal PlayRecResult playFileVisible(PlayRecStartingInfo playRecStartInfo)
    {
      Trace.LogEnter("PlayRecController", "playFileVisible");

      //SequencedRecording property prevents speech commands before dictation start or after dictation end to be predefined
      //and also disables the inserting of predefined delimiters between dictations of a sequence.
      m_dict.SequencedRecording = false;

      // Transcriptionists get the sound-position check from the finish-only-at-the-end setting.
      // Every other role has the check switched off.
      if (RoleInfo.IsTranscriptionist)
      {
        m_dict.ShouldCheckSoundPosition = UserSettController.QuickAccess.Dict_FinishTransOnlyAtTheEnd;
      }
      else
      {
        m_dict.ShouldCheckSoundPosition = false;
      }
      m_dict.TitleBarText = enTitleBarText.Default;
      m_dict.TitleBarTextString = string.Empty;

      string password = playRecStartInfo.DSSPassword;
      // The password flows in and out by ref. If the user cancels, the file is closed and
      // m_recResult is returned with PasswordCanceled set.
      if (!openFileHidden(playRecStartInfo.DictationFileSpec, true, ref password))
      {
        close();
        m_recResult.PasswordCanceled = true;
        return m_recResult;
      }
      // The special instruction name is taken as given, with no extension check, unlike
      // recordFile.
      m_dict.SpecialInstruction.FileName = playRecStartInfo.SpecialInstructionFileSpec;
      if (playRecStartInfo.UseStartingFilePosition)
      {
        setFilePosition(playRecStartInfo.StartingFilePosition);
      }
      setUserLabels(playRecStartInfo.DictationFileSpec);

      if (playRecStartInfo.CreateDataExchangeFileAtStart)
      {
        WorkflowManager.CreateDataExchangeFileIfNeeded(playRecStartInfo.WorkflowStep, playRecStartInfo.OriginalDictationFileSpec, playRecStartInfo.DictationFileSpec, playRecStartInfo.DictationProperty);
      }

      PlayRecResult result;
      // The transfer flag is true here, so user audio settings are copied into the component just
      // before the dialog is shown.
      result = showModal(playRecStartInfo.DictationFileSpec, playRecStartInfo.WLWindowVisibleBeforeRecStart, true, null, playRecStartInfo.DictationProperty);
      if (result != null)
      {
        result.DSSPassword = password;
        result.DataExchangeFileCreated = playRecStartInfo.CreateDataExchangeFileAtStart;
      }
      return result;
    }

    internal PlayRecResult openSimplePlayer(PlayRecStartingInfo playRecStartInfo)
    {
      Trace.LogEnter("PlayRecController", "openSimplePlayer");

      //SequencedRecording property prevents speech commands before dictation start or after dictation end to be predefined
      //and also disables the inserting of predefined delimiters between dictations of a sequence.
      m_dict.SequencedRecording = false;
      m_dict.TitleBarText = enTitleBarText.Default;
      m_dict.TitleBarTextString = string.Empty;

      // Uses the overload without a password, so decryption can only come from the settings
      // password, PossiblePasswords or the user dialog.
      if (!openFileHidden(playRecStartInfo.DictationFileSpec, true))
      {
        close();
        m_recResult.PasswordCanceled = true;
        return m_recResult;
      }
      m_dict.SpecialInstruction.FileName = playRecStartInfo.SpecialInstructionFileSpec;
      if (playRecStartInfo.UseStartingFilePosition)
      {
        setFilePosition(playRecStartInfo.StartingFilePosition);
      }
      setUserLabels(playRecStartInfo.DictationFileSpec);
      // Shows a reduced player: volume, speed and the settings menus are disabled and Finish is
      // relabelled Close. Data exchange files are written for player started and player closed
      // around the modal call.
      m_dict.SetUIElement(enUIElement.Volume, false);
      m_dict.SetUIElement(enUIElement.Speed, false);
      m_dict.SetMenuCommand(enMenuCommand.Settings_Audio_Settings, false);
      m_dict.SetMenuCommand(enMenuCommand.Settings, false);
      try
      {
        m_dict.SetUIElementsText(enUIElement.Finish, ValdeZa.SpeechExec.Common.Resources.CommonStrings.CLOSE);
        WorkflowManager.CreateDataExchangeFileIfNeeded(WorkflowManager.UIWorkflowStep.DigitalPlayerStarted, 
          playRecStartInfo.DictationFileSpec, null, playRecStartInfo.DictationProperty);
        PlayRecResult result = showModal(playRecStartInfo.DictationFileSpec, playRecStartInfo.WLWindowVisibleBeforeRecStart, true, null, playRecStartInfo.DictationProperty);
        WorkflowManager.CreateDataExchangeFileIfNeeded(WorkflowManager.UIWorkflowStep.DigitalPlayerClosed, 
          playRecStartInfo.DictationFileSpec, null, playRecStartInfo.DictationProperty);
        // The Finish caption is set back only when showModal returns normally. The finally block
        // below restores the controls even when it throws, so the shared component looks normal
        // for the next dialog.
        m_dict.SetUIElementsText(enUIElement.Finish, ValdeZa.SpeechExec.Common.Resources.CommonStrings.CANCEL);
        return result;
      }
      finally
      {
        m_dict.SetUIElement(enUIElement.Volume, true);
        m_dict.SetUIElement(enUIElement.Speed, true);
        m_dict.SetToolbarButton(enToolbarButton.Send, true);
        m_dict.SetMenuCommand(enMenuCommand.Dictation_Record, true);
        m_dict.SetMenuCommand(enMenuCommand.Settings_Audio_Settings, true);
        m_dict.SetMenuCommand(enMenuCommand.Settings, true);
      }
    }


    internal bool ValidateDictationPropertyChanges()
    {
      Trace.LogEnter("PlayRecController", "ValidateDictationPropertyChanges");

      bool acceptChanges = false;
      return acceptChanges;
    }

    internal void playFileHidden(string sDictFileName)
    {
      Trace.LogEnter("PlayRecController", "playFileHidden", "{0}", sDictFileName);
      // The public overload always switches to player mode before opening.
      playFileHidden(sDictFileName, true);
    }

    private void playFileHidden(string sDictFileName, bool bChangeToPlayerAppMode)
    {
      Trace.LogEnter("PlayRecController", "playFileHidden", "{0}, {1}", sDictFileName, bChangeToPlayerAppMode);
      // Opens without showing the window. If the password is cancelled, the file is closed and
      // nothing plays.
      if (!openFileHidden(sDictFileName, bChangeToPlayerAppMode))
      {
        close();
        return;
      }

      try
      {
        if (Path.GetExtension(sDictFileName).ToLower() == ".mp3")
        {
          // Workaround for the problem that the MP3 file does not play on the first attempt
          // by shifting the play position, resulting in a reinitialization of the playback circular buffer.
          m_dict.FilePosition = 100;
          m_dict.FilePosition = 0;
        }
      }
      catch (System.Exception ex)
      {
        // A failure of the MP3 position shift is only logged, and playback still goes ahead.
        Trace.LogError("Hidden MP3 file playback hack failed: " + ex.Message);
      }

      try
      {
        // The preferred playback device is looked up from settings on every call. A failure is
        // logged and playback continues with the component's current device.
        AudioSettings_PlaybackDeviceId = findPreferredAudioDeviceID(true);
      }
      catch (Exception ex)
      {
        Trace.LogError(ex);
      }

      // Tone and speed are set to the fixed value 50 because transferAudioSettingsToPlayer is not
      // run on this hidden path.
      m_dict.AudioSettings.Tone = 50;
      m_dict.AudioSettings.Speed = 50;
      m_dict.Play();
    }

    private bool openFileHidden(String sDictFileName, bool bChangeToPlayerAppMode)
    {
      // Starts from a null password, so the given-password step in requestDescryptionPassword
      // fails and the later candidates are tried.
      string password = null;
      return openFileHidden(sDictFileName, bChangeToPlayerAppMode, ref password);
    }
    /// <returns>true if no password is required or denyUserToChoosePassword is false and the correct user-password is available, 
    ///          false if password for decryption could not be provided and user canceled password dialog</returns>
    private bool openFileHidden(String sDictFileName, bool bChangeToPlayerAppMode, ref string password)
    {
      Trace.LogEnter("PlayRecController", "openFileHidden", "{0}, {1}", sDictFileName, bChangeToPlayerAppMode);
      // Opens first so that IsDSSEncrypted reflects this file when the password is checked. On
      // false the file is still open, and callers close it.
      openFileHiddenWithoutPassword(sDictFileName, bChangeToPlayerAppMode);
      if (!requestDescryptionPassword(sDictFileName, ref password))
      {
        return false;
      }

      return true;
    }

    private void openFileHiddenWithoutPassword(String sDictFileName, bool bChangeToPlayerAppMode)
    {
      Trace.LogEnter("PlayRecController", "openFileHiddenWithoutPassword", "{0}, {1}", sDictFileName, bChangeToPlayerAppMode);
      // Any previous dictation is stopped, closed and hidden before the new file is opened. The
      // mode change is optional, so CheckPassword and GetPasswordFromUser can reuse this.
      this.stop();
      this.close();
      this.hide();
      if (bChangeToPlayerAppMode)
      {
        changeAppMode(enAppMode.Player);
      }
      m_dict.Open(sDictFileName);
    }


    internal void stop()
    {
      Trace.LogEnter("PlayRecController", "stop");
      if (m_dict == null)
      {
        return;
      }
      // Stopping a file while the player is hidden also closes it, so hidden playback ends with no
      // file open and m_recResult refreshed. A file in a visible player stays open.
      if (IsFileOpen)
      {
        m_dict.Stop();
        if (!IsPlayerVisible)
        {
          close();
        }
      }
    }

    internal void closeWindow()
    {
      Trace.LogEnter("PlayRecController", "closeWindow");
      closeInner();
    }

    internal long LastOnlineTime
    {
      get { return m_lastOnlineTime; }
    }

    internal void StopCloseHide()
    {
      Trace.LogEnter("PlayRecController", "StopCloseHide");
      // Stop runs before close so the snapshot holds the stopped position, and hide runs last.
      stop();
      close();
      hide();
    }

    internal void close()
    {
      Trace.LogEnter("PlayRecController", "close");
      if (m_dict == null)
      {
        return;
      }
      if (IsFileOpen)
      {
        // The snapshot is taken before Close so the result describes the file as it was. Close
        // errors are logged and shown, then swallowed, so callers still get the snapshot.
        m_recResult = new PlayRecResult();
        m_recResult.FilePositionWhenStopped = m_dict.FilePosition;
        m_recResult.FileLength = m_dict.FileLength;
        m_lastOnlineTime = m_dict.GetOnlineTimeMiliSeconds();
        try
        {
          m_dict.Close();
        }
        catch (System.Exception ex)
        {
          Trace.LogError("close: " + ex.Message);
          FormManager.MsgBoxError(String.Format(WLStrings.MESSAGE_ERROR_WHILE_CLOSING_DICTATION, ex.Message));
        }
      }
    }

    internal void recoverFile(string sFile)
    {
      Trace.LogEnter("PlayRecController", "recoverFile", "{0}", sFile);
      if (m_dict == null)
      {
        return;
      }
      // Re-saves a dictation through the component in recorder mode. Any open file is closed
      // first, and files with excluded extensions are skipped.
      if (IsFileOpen)
      {
        m_dict.Close();
      }
      enAppMode orgAppMode = m_dict.AppMode;
      changeAppMode(enAppMode.Recorder);
      bool bSaveStarted = false;
      try
      {
        if (IsRecoverableDictation(sFile))
        {
          m_dict.Open(sFile);
          // The flag is true only while Save runs. If Save throws, the catch logs the error and
          // finally closes the file. If Open throws, the flag is still false and nothing is
          // closed.
          bSaveStarted = true;
          m_dict.Save();
          bSaveStarted = false;
          m_dict.Close();
        }
      }
      catch (Exception e)
      {
        Trace.LogError("recoverFile: " + e.Message);
      }
      finally
      {
        if (bSaveStarted)
        {
          m_dict.Close();
        }
      }
    }

    private bool IsRecoverableDictation(string filePath)
    {
      // "x.MP3" gives ".mp3" and so false, ".dss" gives true, and a name without an extension
      // gives "" and so also true.
      string fileExtension = System.IO.Path.GetExtension(filePath).ToLower();
      return (fileExtension != ".dra") && (fileExtension != ".mp3") && (fileExtension != ".wma");
    }

    internal void setStatusLabel(string label)
    {
      Trace.LogEnter("PlayRecController", "setStatusLabel", "{0}", label);
      // Null-safe, so the label can be set before the component exists. clearStatusLabel below
      // works the same way.
      if (m_dict != null)
      {
        m_dict.StatusbarLabel = label;
      }
    }

    internal void clearStatusLabel()
    {
      Trace.LogEnter("PlayRecController", "clearStatusLabel");
      if (m_dict != null)
      {
        m_dict.StatusbarLabel = "";
      }
    }
    #endregion

    #region Private
    #region Constructor





    private static PlayRecController createInstance()
    {
      Trace.LogEnter("PlayRecController", "createInstance");
      PlayRecController theInstance = new PlayRecController();

      return theInstance;
    }

    private void createDictationInstance()
    {
      Trace.LogEnter("PlayRecController", "createDictationInstance");
      // Retries up to 10 times after the first failure, so at most 11 constructions are tried
      // before the last exception is rethrown. m_dict is nulled before each attempt so a failed
      // construction leaves no partial component.
      const int maxRetryCount = 10;
      int retryCount = 0;
      while (true)
      {
        try
        {
          m_dict = null;
          m_dict = new SpeechExecDictation();
          // Authors start in recorder mode and every other role in player mode. initInstance
          // applies the same rule again.
          m_dict.AppMode = RoleInfo.IsAuthor ? enAppMode.Recorder : enAppMode.Player;
          break;
        }
        catch // System.EntryPointNotFoundException and remoting connection (COM+ crash) is lost or releases were built from different sources or...
        {
          retryCount++;
          if (retryCount > maxRetryCount)
          {
            throw;
          }
          Trace.Log("PlayRecController.initInstance: " + retryCount + ". retry to create SpeechExecDictation");
          // continue loop
        }
      }
    }

    #endregion

    #region Methods

    private void initInstance()
    {
      Trace.LogEnter("PlayRecController", "initInstance");

      if (m_dict == null)
      {
        createDictationInstance();
      }

      m_dict.AppMode = RoleInfo.IsAuthor ? enAppMode.Recorder : enAppMode.Player;
      // Initialize gets the current culture name. After a failure the component is deinitialised
      // and tried again, up to 5 retries and 6 attempts in all, and the last exception is
      // rethrown.
      const int maxRetryCount = 5;
      int retryCount = 0;
      while (true)
      {
        try
        {
          m_dict.Initialize(CultureInfoManager.CurrentSpeechExecCultureInfo.Name);

          if (m_dict.ExecAudioSettings != null)
          {
            m_dict.ExecAudioSettings.DisplaySettingsFromSpeechExec = true;
          }
          break;
        }
        catch (System.Exception)
        {
          retryCount++;
          if (retryCount > maxRetryCount)
          {
            throw;
          }
          try
          {
            m_dict.Deinitialize();
          }
          catch
          {
          }
          Trace.Log("PlayRecController.initInstance: " + retryCount + ". retry to do SpeechExecDictation.Initialize");
          // continue loop
        }
      }

      // Default handling is switched off for close, exit, finish, suspend and stop, so these
      // clicks are handled by this class through onUIControlEvent instead of by the component's
      // defaults.
      m_dict.SetDefaultUIControlHandling(enUIControlEvent.CloseClicked, false);
      m_dict.SetDefaultUIControlHandling(enUIControlEvent.ExitClicked, false);
      m_dict.SetDefaultUIControlHandling(enUIControlEvent.FinishClicked, false);
      m_dict.SetDefaultUIControlHandling(enUIControlEvent.SuspendClicked, false);
      m_dict.SetDefaultUIControlHandling(enUIControlEvent.StopClicked, false);

      // Automatic open and save is off. Saving happens explicitly in saveInner and recoverFile.
      m_dict.AudioSettings.AutoOpenSave = false;
      m_dict.AudioSettings.PushToTalkEnabled = UserSettController.QuickAccess.Audio_PushToTalkEnabled;

      m_bRecorderInitialized = true;
    }

    internal void registerEventHandlers()
    {
      Trace.LogEnter("PlayRecController", "registerEventHandlers");
      // Unsubscribing first means repeated calls leave exactly one subscription per event.
      unregisterEventHandlers();
      if (m_dict == null)
      {
        return;
      }
      m_dict.DeviceControlEvent += new DeviceControlDelegate(onDeviceControlEvent);
      m_dict.UIControlEvent += new UIControlDelegate(onUIControlEvent);
      m_dict.StateEvent += new StateDelegate(onStateEvent);
      m_dict.ErrorEvent += new ErrorDelegate(onErrorEvent);
      m_dict.SystemShutdownInitiated += new CancelEventHandler(onSystemShutdownInitiated);
      m_dict.BarcodeScannedEvent += new Common.Interfaces.BarcodeScanEventHandler(onNewBarcodeScannedEvent);
    }


    private void unregisterEventHandlers()
    {
      Trace.LogEnter("PlayRecController", "unregisterEventHandlers");
      if (m_dict == null)
      {
        return;
      }
      // Each removal has its own try, so one failing removal does not leave the other handlers
      // attached. A new delegate for the same method and instance compares equal to the one that
      // was added, so it removes that one.
      try
      {
        m_dict.DeviceControlEvent -= new DeviceControlDelegate(onDeviceControlEvent);
      }
      catch { }
      try
      {
        m_dict.UIControlEvent -= new UIControlDelegate(onUIControlEvent);
      }
      catch { }
      try
      {
        m_dict.StateEvent -= new StateDelegate(onStateEvent);
      }
      catch { }
      try
      {
        m_dict.ErrorEvent -= new ErrorDelegate(onErrorEvent);
      }
      catch { }
      try
      {
        m_dict.SystemShutdownInitiated -= new CancelEventHandler(onSystemShutdownInitiated);
      }
      catch { }
      try
      {
        m_dict.BarcodeScannedEvent -= new Common.Interfaces.BarcodeScanEventHandler(onNewBarcodeScannedEvent);
      }
      catch { }
    }

    private void deinitInstance()
    {
      Trace.LogEnter("PlayRecController", "deinitInstance");
      if (! m_bRecorderInitialized)
      {
        return;
      }
      // Each step is guarded separately, so a failure in stop or in unregistering still lets
      // Deinitialize run and the flag be cleared.
      try
      {
        stop();
      }
      catch { }
      try
      {
        unregisterEventHandlers();
      }
      catch { }
      try
      {
        m_dict.Deinitialize();
      }
      catch { }
      m_bRecorderInitialized = false;
    }

    private void hide()
    {
      Trace.LogEnter("PlayRecController", "hide");
      m_dict.Hide();
    }

    #endregion

    #region Properties
    #region Audio Settings
    internal bool AudioSettings_HandsFreeMode
    {
      get
      {
        return m_dict.AudioSettings.HandsFreeMode;
      }
      set
      {
        try
        {
          m_dict.AudioSettings.HandsFreeMode = value;
        }
        catch
        {
          throw;
        }
      }
    }

    internal WAVEFORMATEX AudioSettings_CustomRecordingFormat
    {
      set
      {
        m_dict.AudioSettings.CustomRecordingFormat = value;
      }
    }

    /// <summary>
    /// Maps onto the component's EOL double-click option. OnPriorityClicked forwards priority
    /// presses only while this is true.
    /// </summary>
    internal bool PriorityForEOLDoublePress
    {
      get
      {
        return m_dict.AudioSettings.EOLDoubleClick;
      }
      set
      {
        try
        {
          m_dict.AudioSettings.EOLDoubleClick = value;
        }
        catch
        {
          throw;
        }
      }
    }

    #endregion

    #endregion

    #region Methods

    internal void ReInitializeAudioControl()
    {
      Trace.LogEnter("PlayRecController", "ReInitializeAudioControl");

      // Deinitialises and reinitialises the audio control of the ExecAudioSettings. Any exception
      // is logged and not rethrown.
      try
      {
        (m_dict.AudioSettings as ExecAudioSettings).DeInitializeAudioControl();
        (m_dict.AudioSettings as ExecAudioSettings).InitializeAudioControl();
      }
      catch (Exception e)
      {
        Trace.LogError(e);
      }
    }

    public static int findPreferredAudioDeviceID(bool bForPlayback)
    {
      Trace.LogEnter("PlayRecController", "findPreferredAudioDeviceID", "{0}", bForPlayback);

      // The device name comes from the playback or recording setting and is turned into an id by
      // PreferredDeviceHelper. The method is static, so it also works without an instance.
      string preferredAudioDeviceName = (bForPlayback) ? UserSettController.QuickAccess.PR_PlaybackDevice : UserSettController.QuickAccess.PR_RecordingDevice;

      return PreferredDeviceHelper.FindPreferredAudioDeviceID(bForPlayback, preferredAudioDeviceName);

    }




    internal void transferAudioSettingsToPlayer()
    {
      Trace.LogEnter("PlayRecController", "transferAudioSettingsToPlayer");
      // Copies user settings into the component. Most items are applied twice: the value goes onto
      // AudioSettings, and the setting item is passed to ExecAudioSettings.SetSettingWithLock. A
      // single try covers everything, so an exception logs and skips every later assignment.
      try
      {
        m_dict.ExecAudioSettings.SetRecordingFormatSettingWithLock(UserSettController.I.getAudioItem(SettingIDs.NewDict_WAVAudioFormatBinary));
        bool bSequencedRecording = m_dict.SequencedRecording;
        // A sequenced recording always uses the standard UI. Otherwise the stored player UI mode
        // is used.
        m_dict.UIMode = bSequencedRecording ? enUIMode.Standard : (enUIMode)UserSettController.I.getIntItem(SettingIDs.PR_PlayerUIMode).IntValue;
        m_dict.TitleBarAdditionalInfoType = (TitleBarAdditionalInfoType)UserSettController.I.getIntItem(SettingIDs.PR_AdditionalInfoInTitleBar).IntValue;
        TitleBarInCompactModeType titleBarInCompactModeType = (TitleBarInCompactModeType)UserSettController.I.getIntItem(SettingIDs.PR_TitlebarInCompactMode).IntValue;
        // Maps the compact-mode title bar setting to visible, dynamic or collapsed. Any other
        // value leaves the visibility as it was.
        switch (titleBarInCompactModeType)
        {
          case TitleBarInCompactModeType.DISPLAY_ALWAYS:
            m_dict.TitleBarVisibility = TitleBarVisibility.Visible;
            break;
          case TitleBarInCompactModeType.DISPLAY_ON_HOVER:
            m_dict.TitleBarVisibility = TitleBarVisibility.Dynamic;
            break;
          case TitleBarInCompactModeType.HIDE_ALWAYS:
            m_dict.TitleBarVisibility = TitleBarVisibility.Collapsed;
            break;
        }

        BoolSettingItem setting = UserSettController.I.getBoolItem(SettingIDs.SpeechM_EnableCMDForSpokenInstruction);
        // Spoken instruction by command is kept off during a sequenced recording, whatever the
        // setting says.
        m_dict.AudioSettings.EnableCMDForSpokenInstruction = !bSequencedRecording && setting.BoolValue;
        m_dict.ExecAudioSettings.SetSettingWithLock(setting);
        setting = UserSettController.I.getBoolItem(SettingIDs.SpeechM_EOLDoubleClickForPriority);
        m_dict.AudioSettings.EOLDoubleClick = setting.BoolValue;
        m_dict.ExecAudioSettings.SetSettingWithLock(setting);
        m_dict.ExecAudioSettings.SpeechMikePremium_AutoStopAfterPutOnDesk = UserSettController.QuickAccess.SpeechM_PremiumAutoStopAfterPutOnDesk;

        TransferUISettingsToPlayer(bSequencedRecording);

        TransferPreferredDeviceSettings();

        setting = UserSettController.I.getBoolItem(SettingIDs.Audio_AcousticFeedbackEnabled);
        m_dict.AudioSettings.AudioFeedback = setting.BoolValue;
        m_dict.ExecAudioSettings.SetSettingWithLock(setting);

        IntSettingItem intSetting = UserSettController.I.getIntItem(SettingIDs.Audio_WindingSpeed);
        m_dict.AudioSettings.WindingSpeed = intSetting.IntValue;
        m_dict.ExecAudioSettings.SetSettingWithLock(intSetting);

        intSetting = UserSettController.I.getIntItem(SettingIDs.Audio_AutoBackspaceSeconds);
        m_dict.AudioSettings.AutoBackspaceInterval = intSetting.IntValue;
        m_dict.ExecAudioSettings.SetSettingWithLock(intSetting);

        setting = UserSettController.I.getBoolItem(SettingIDs.Audio_AutoBackspaceEnabled);
        m_dict.AudioSettings.AutoBackspace = setting.BoolValue;
        m_dict.ExecAudioSettings.SetSettingWithLock(setting);

        intSetting = UserSettController.I.getIntItem(SettingIDs.Audio_VoiceActivationLevel);
        m_dict.AudioSettings.VALevel = intSetting.IntValue;
        m_dict.ExecAudioSettings.SetSettingWithLock(intSetting);

        setting = UserSettController.I.getBoolItem(SettingIDs.Audio_EnableRecordStandby);
        m_dict.AudioSettings.EnableRecordStandby = setting.BoolValue;
        m_dict.ExecAudioSettings.SetSettingWithLock(setting);

        setting = UserSettController.I.getBoolItem(SettingIDs.Audio_AcousticRecordStandbyIndication);
        m_dict.AudioSettings.AcousticRecordStandbyIndication = setting.BoolValue;
        m_dict.ExecAudioSettings.SetSettingWithLock(setting);

        setting = UserSettController.I.getBoolItem(SettingIDs.Audio_AcousticSpokenInstructionIndication);
        m_dict.AudioSettings.AcousticSpokenInstructionIndication = setting.BoolValue;
        m_dict.ExecAudioSettings.SetSettingWithLock(setting);

        setting = UserSettController.I.getBoolItem(SettingIDs.Audio_AcousticRecordingStartedIndication);
        m_dict.AudioSettings.AcousticRecordingStartedIndication = setting.BoolValue;
        m_dict.ExecAudioSettings.SetSettingWithLock(setting);

        intSetting = UserSettController.I.getIntItem(SettingIDs.Audio_AcousticRecordingStartedIndicationLevel);
        m_dict.AudioSettings.AcousticRecordingStartedIndicationLevel = (enAcousticRecordingStartedIndicationLevel)intSetting.IntValue;
        m_dict.ExecAudioSettings.SetSettingWithLock(intSetting);

        m_dict.AudioSettings.AutoResumePlaybackAfterPosChange = UserSettController.I.getBoolItem(SettingIDs.Audio_AutoResumePlaybackAfterPosChange).BoolValue;
        m_dict.AudioSettings.PushToTalkEnabled = UserSettController.I.getBoolItem(SettingIDs.Audio_PushToTalkEnabled).BoolValue;
        m_dict.AlwaysOnTop = UserSettController.QuickAccess.PR_PlayerAlwaysOnTop;
        // The DS2 recording format is shown only to authors, and only when the DSS Pro mode
        // setting is on.
        m_dict.ShowDs2RecordingFormat = RoleInfo.IsAuthor ? UserSettController.QuickAccess.Dict_ModeDSSPro : false;
      }
      catch (Exception ex)
      {
        Trace.LogError(ex);
      }
    }


    public Int32 AudioSettings_PlaybackDeviceId
    {
      get
      {
        // Both device id properties cast AudioSettings to ExecAudioSettings and read or write its
        // preferred device.
        return (m_dict.AudioSettings as ExecAudioSettings).PreferredPlaybackDeviceId;
      }
      set
      {
        (m_dict.AudioSettings as ExecAudioSettings).PreferredPlaybackDeviceId = value;
      }
    }

    public Int32 AudioSettings_RecordingDeviceId
    {
      get
      {
        return (m_dict.AudioSettings as ExecAudioSettings).PreferredRecordingDeviceId;
      }
      set
      {
        (m_dict.AudioSettings as ExecAudioSettings).PreferredRecordingDeviceId = value;
      }
    }

    private void TransferPreferredDeviceSettings()
    {
      Trace.LogEnter("PlayRecController", "TransferPreferredDeviceSettings");
      // Playback and recording devices are resolved in separate try blocks, so a failure for one
      // still lets the other be set.
      try
      {
        AudioSettings_PlaybackDeviceId = findPreferredAudioDeviceID(true);
      }
      catch (Exception ex)
      {
        Trace.LogError(ex);
      }

      try
      {
        AudioSettings_RecordingDeviceId = findPreferredAudioDeviceID(false);
      }
      catch (Exception ex)
      {
        Trace.LogError(ex);
      }
    }

    private void TransferUISettingsToPlayer(Boolean _bSequencedRecording)
    {
      Trace.LogEnter("PlayRecController", "TransferUISettingsToPlayer", "{0}", _bSequencedRecording);

      // New dictation is always enabled. Special and spoken instructions also need a non-sequenced
      // recording and their setting. Index markers also need the author role. The five edit tools
      // need the author role and the edit-tools setting.
      m_dict.SetCommand(enCommand.NewDictation, true);

      m_dict.SetCommand(enCommand.SpecialInstr, !_bSequencedRecording && (UserSettController.I.getBoolItem(SettingIDs.PR_SpecialInstructionsEnabled).BoolValue));
      m_dict.SetCommand(enCommand.SpokenInstr, !_bSequencedRecording && (UserSettController.I.getBoolItem(SettingIDs.PR_SpokenInstructionsEnabled).BoolValue));
      m_dict.SetCommand(enCommand.RecordIndexMarker, !_bSequencedRecording && RoleInfo.IsAuthor && (UserSettController.I.getBoolItem(SettingIDs.PR_CreateIndexMarkerEnabled).BoolValue));
      bool bdisplayEdit = RoleInfo.IsAuthor && (UserSettController.I.getBoolItem(SettingIDs.PR_EditToolsDisplayed).BoolValue);
      m_dict.SetCommand(enCommand.Delete, bdisplayEdit);
      m_dict.SetCommand(enCommand.EditMarkBegin, bdisplayEdit);
      m_dict.SetCommand(enCommand.EditMarkEnd, bdisplayEdit);
      m_dict.SetCommand(enCommand.Unmark, bdisplayEdit);
      m_dict.SetCommand(enCommand.Undo, bdisplayEdit);
    }

    private void setUserLabels(string sDictFileName)
    {
      Trace.LogEnter("PlayRecController", "setUserLabels", "{0}", sDictFileName);
      // Labels are cleared first so the previous dictation's labels never show. If user labels are
      // disabled, the method returns before the label element's visibility is changed.
      String[] labels = new String[0];
      m_dict.SetUserLabels(ref labels);
      if ( ! UserSettController.QuickAccess.PR_UserLabelsEnabled)
      {
        return;
      }
      // An empty file name leaves the array empty, so the label element is hidden.
      if (sDictFileName != "")
      {
        labels = PlayRecUserLabelsHelper.I.createUserLabelsStringArray(sDictFileName);
      }
      bool bUserLabelsVisible = (labels != null) && (labels.Length > 0);
      if (bUserLabelsVisible)
      {
        m_dict.SetUserLabels(ref labels);
      }
      m_dict.SetUIElement(enUIElement.UserLabel, bUserLabelsVisible);
    }
    
    internal void transferAudioSettingsFromPlayer()
    {
      Trace.LogEnter("PlayRecController", "transferAudioSettingsFromPlayer");

      try
      {
        // Copies the component's settings back into user settings. Change events are switched off
        // while writing and switched back on in finally, even after an error.
        Boolean _bSequencedRecording = m_dict.SequencedRecording;

        UserSettController.FireUserSettingsChangedEventEnabled = false;
        // During a sequenced recording the UI mode, spoken-instruction command, instruction
        // commands and recording format are not written back, because
        // transferAudioSettingsToPlayer forced those values for the sequence.
        if (! _bSequencedRecording)
        {
          UserSettController.I.setIntItemValueIfNotLockedWOSaving(SettingIDs.PR_PlayerUIMode, (int)m_dict.UIMode);
        }
        if (! _bSequencedRecording)
        {
          UserSettController.I.setBoolItemValueIfNotLockedWOSaving(SettingIDs.SpeechM_EnableCMDForSpokenInstruction, m_dict.AudioSettings.EnableCMDForSpokenInstruction);
        }
        UserSettController.I.setBoolItemValueIfNotLockedWOSaving(SettingIDs.SpeechM_EOLDoubleClickForPriority, m_dict.AudioSettings.EOLDoubleClick);
        UserSettController.I.setBoolItemValueIfNotLockedWOSaving(SettingIDs.SpeechM_PremiumAutoStopAfterPutOnDesk, m_dict.ExecAudioSettings.SpeechMikePremium_AutoStopAfterPutOnDesk);

        if (! _bSequencedRecording)
        {
          UserSettController.I.setBoolItemValueIfNotLockedWOSaving(SettingIDs.PR_SpecialInstructionsEnabled, m_dict.GetCommand(enCommand.SpecialInstr));
        }
        if (! _bSequencedRecording)
        {
          UserSettController.I.setBoolItemValueIfNotLockedWOSaving(SettingIDs.PR_SpokenInstructionsEnabled, m_dict.GetCommand(enCommand.SpokenInstr));
        }
        // Device ids are turned back into names, so the settings store names just as
        // findPreferredAudioDeviceID expects.
        UserSettController.I.setStringItemValueIfNotLockedWOSaving(SettingIDs.PR_PlaybackDevice, PreferredDeviceHelper.FindPreferredAudioDeviceName(true, AudioSettings_PlaybackDeviceId));
        UserSettController.I.setStringItemValueIfNotLockedWOSaving(SettingIDs.PR_RecordingDevice, PreferredDeviceHelper.FindPreferredAudioDeviceName(false, AudioSettings_RecordingDeviceId));

        UserSettController.I.setBoolItemValueIfNotLockedWOSaving(SettingIDs.Audio_AcousticFeedbackEnabled, m_dict.AudioSettings.AudioFeedback);
        UserSettController.I.setIntItemValueIfNotLockedWOSaving(SettingIDs.Audio_WindingSpeed, m_dict.AudioSettings.WindingSpeed);
        UserSettController.I.setIntItemValueIfNotLockedWOSaving(SettingIDs.Audio_AutoBackspaceSeconds, m_dict.AudioSettings.AutoBackspaceInterval);
        UserSettController.I.setBoolItemValueIfNotLockedWOSaving(SettingIDs.Audio_AutoBackspaceEnabled, m_dict.AudioSettings.AutoBackspace);
        UserSettController.I.setIntItemValueIfNotLockedWOSaving(SettingIDs.Audio_VoiceActivationLevel, m_dict.AudioSettings.VALevel);
        UserSettController.I.setBoolItemValueIfNotLockedWOSaving(SettingIDs.Audio_EnableRecordStandby, m_dict.AudioSettings.EnableRecordStandby);
        UserSettController.I.setBoolItemValueIfNotLockedWOSaving(SettingIDs.Audio_AcousticRecordStandbyIndication, m_dict.AudioSettings.AcousticRecordStandbyIndication);
        UserSettController.I.setBoolItemValueIfNotLockedWOSaving(SettingIDs.Audio_AcousticSpokenInstructionIndication, m_dict.AudioSettings.AcousticSpokenInstructionIndication);
        UserSettController.I.setBoolItemValueIfNotLockedWOSaving(SettingIDs.Audio_AcousticRecordingStartedIndication, m_dict.AudioSettings.AcousticRecordingStartedIndication);
        UserSettController.I.setIntItemValueIfNotLockedWOSaving(SettingIDs.Audio_AcousticRecordingStartedIndicationLevel, (int)m_dict.AudioSettings.AcousticRecordingStartedIndicationLevel);
        UserSettController.I.setBoolItemValueIfNotLockedWOSaving(SettingIDs.Audio_AutoResumePlaybackAfterPosChange, m_dict.AudioSettings.AutoResumePlaybackAfterPosChange);
        UserSettController.I.setBoolItemValueIfNotLockedWOSaving(SettingIDs.Audio_PushToTalkEnabled, m_dict.AudioSettings.PushToTalkEnabled);
        UserSettController.I.setBoolItemValueIfNotLockedWOSaving(SettingIDs.PR_PlayerAlwaysOnTop, m_dict.AlwaysOnTop);
        if (! _bSequencedRecording)
        {
          // The recording format is stored only when the item exists and is not locked.
          AudioSettingItem _recFormat = UserSettController.QuickAccess.NewDict_WAVAudioFormatBinary;
          if (_recFormat != null && !_recFormat.Locked)
          {
            _recFormat.WaveFormatEX = m_dict.AudioSettings.CustomRecordingFormat;
            UserSettController.I.setItem(_recFormat);
          }
        }
      }
      catch (Exception ex)
      {
        Trace.PublishException(ex);
        ErrorHelper.ShowErrorMessage(ex);
      }
      finally
      {
        UserSettController.FireUserSettingsChangedEventEnabled = true;
      }

    }

    private PlayRecResult showModal(String sDictFileName, bool bWLVisiblePreviously, bool bTransferAudioSettingsToPlayer, BarcodeScanArgs barcodeScanArgs, IDictationProperty actDictProp)
    {
      Trace.LogEnter("PlayRecController", "showModal", "{0}, {1}, {2}", sDictFileName, bWLVisiblePreviously, bTransferAudioSettingsToPlayer);
      // The setting says whether the worklist may stay visible. Its negation decides whether the
      // worklist is hidden during player activity.
      bool hideWLFormDuringPlayerActivity = (!UserSettController.I.getBoolItem(SettingIDs.WL_WorklistVisibleWhenDictateTranscribeAppActive).BoolValue);
      if (bTransferAudioSettingsToPlayer)
      {
        this.transferAudioSettingsToPlayer();
      }

      // in case something goes wrong between hiding the WL form and restoring the WL Form, 
      // the WL form will automatically appear again when the player/recorder form disappears
      try
      {
        if (hideWLFormDuringPlayerActivity)
        {
          WorkflowManager.HideWL();
        }
        m_dict.ShowInTaskbar = true;
        // For transcriptionists any open tray notification is closed before the player takes over.
        if (RoleInfo.IsTranscriptionist && TypistTrayManager.I != null)
        {
          TypistTrayManager.I.CloseNotificationWindow();
        }
        // Blocks until the player closes. The handlers that run during the dialog close the file
        // through closeWindow, which fills m_recResult, and that object is then returned.
        m_dict.ShowDialog(barcodeScanArgs);

        return m_recResult;
      }
      finally
      {
        // showModal could be called during system shutdown (after processing the requestShutdown event).
        // In this case QueryEndSession triggers a string of messages (just as during regular shutdown),
        // that could reactivate the WCC after notifying the main form that the shutdown has been canceled.
        // To avoid this messages are ignored (but it is not clear, which messages in the queue would
        // cause unavoidable errors, so I decided to ignore all messages).
        if (! FormManager.I.WLMain.IsSystemShuttingDown)
        {
          // Outside shutdown, the player leaves the taskbar, its settings are written back and its
          // labels are cleared. For authors the worklist is shown if hidden and then activated.
          // For other roles it is shown again only if it was hidden for the player and was visible
          // before.
          m_dict.ShowInTaskbar = false;
          this.transferAudioSettingsFromPlayer();
          String[] labels = new String[0];
          bool bUserLabelsVisible = true;
          m_dict.SetUserLabels(ref labels);
          if (Common.SystemSettings.AppType.I.IsAuthor)
          {
            if ((! hideWLFormDuringPlayerActivity) || (hideWLFormDuringPlayerActivity && bUserLabelsVisible))
            {
              if (! WorklistMainClass.I.NormalMainForm.Visible)
              {
                WorkflowManager.ShowWL();
              }
              WorklistMainClass.I.NormalMainForm.BringToFront();
              WorklistMainClass.I.NormalMainForm.Activate();
            }
          }
          else
          {
            if ((hideWLFormDuringPlayerActivity && bWLVisiblePreviously) && (! WorklistMainClass.I.NormalMainForm.Visible) && bUserLabelsVisible)
            {
              WorkflowManager.ShowWL();
            }
          }
        }
      }
    }

    private void changeAppMode(enAppMode newMode)
    {
      Trace.LogEnter("PlayRecController", "changeAppMode");
      // The recording format and custom format are captured before Initialize and written back
      // afterwards, so they survive the re-initialisation. Initialize runs even when the mode does
      // not change.
      WAVEFORMATEX wfx = m_dict.AudioSettings.CustomRecordingFormat;
      enAudioFormat audioFormat = m_dict.AudioSettings.RecordingFormat;
      if (m_dict.AppMode != newMode)
      {
        m_dict.AppMode = newMode;
      }
      m_dict.Initialize(CultureInfoManager.CurrentSpeechExecCultureInfo.Name);
      m_dict.AudioSettings.RecordingFormat = audioFormat;
      m_dict.AudioSettings.CustomRecordingFormat = wfx;
    }

    private void closeInner()
    {
      Trace.LogEnter("PlayRecController", "closeInner");
      // Used by every close path of the visible player; it has the same order as StopCloseHide.
      this.stop();
      this.close();
      this.hide();
    }

    private void saveInner()
    {
      Trace.LogEnter("PlayRecController", "saveInner");
      try
      {
        // Don't try to save a successfully decrypted master DSS dictation.
        // Dictation Library will produce the corresponding transcription DSS file.
        if (m_dict.CanEdit && m_dict.FileModified)
        {
          m_dict.Save();
        }
        // The special instruction is saved only if it changed and is not empty, so an unused
        // instruction file is not written.
        if ((m_dict.SpecialInstruction.FileModified) && (m_dict.SpecialInstruction.FileLength > 0))
        {
          m_dict.SpecialInstruction.Save();
        }
      }
      catch (Exception ex)
      {
        ErrorHelper.ShowErrorMessage(ex);
      }
    }

    private void togglePriority()
    {
      Trace.LogEnter("PlayRecController", "togglePriority");
      m_dict.StatusbarLabel = (m_dict.StatusbarLabel == "") ? "!" : "";
    }

    private bool requestDescryptionPassword(string sDictFileName)
    {
      Trace.LogEnter("PlayRecController", "requestDescryptionPassword", "{0}", sDictFileName);
      string password = "";
      return requestDescryptionPassword(sDictFileName, ref password);
    }

    /// <returns>true if no password is required or denyUserToChoosePassword is false and the correct user-password is available, 
    ///          false if password for decryption could not be provided and user canceled password dialog</returns>
    private bool requestDescryptionPassword(string sDictFileName, ref string password)
    {
      Trace.LogEnter("PlayRecController", "requestDescryptionPassword", "{0}", sDictFileName);
      // An unencrypted file needs no password and leaves the ref value unchanged.
      if (!m_dict.IsDSSEncrypted)
      {
        return true;
      }

      // Candidates are tried in order: the given password, the active settings password for the
      // file's author, each entry of PossiblePasswords, and finally the user dialog. The first
      // that works is stored in the ref argument and PasswordAccepted is raised for it.
      if (TryPassword(sDictFileName, password))
      {
        FirePasswordAccepted(password, sDictFileName);
        return true;
      }

      string activePassword = UserSettController.I.getActivePasswordFromSettings(EncryptionHelper.getAuthorNameForDictFile(sDictFileName));
      if (TryPassword(sDictFileName, activePassword))
      {
        password = activePassword;
        FirePasswordAccepted(activePassword, sDictFileName);
        return true;
      }

      if (PossiblePasswords != null)
      {
        foreach (string possiblePassword in PossiblePasswords)
        {
          if (TryPassword(sDictFileName, possiblePassword))
          {
            password = possiblePassword;
            FirePasswordAccepted(possiblePassword, sDictFileName);
            return true;
          }
        }
      }

      // A null from the dialog means the user cancelled, and the caller then closes the file.
      String newPassword = RequestPasswordFromUser(sDictFileName);
      if (newPassword == null)
      {
        return false;
      }

      password = newPassword;
      FirePasswordAccepted(password, sDictFileName);
      return true;
    }



    private String RequestPasswordFromUser(string dictationPath)
    {
      Trace.LogEnter("PlayRecController", "RequestPasswordFromUser", "{0}", dictationPath);
      string password = null;
      bool correctPassword = false;
      // Keeps asking until a password is accepted or the dialog returns null. A wrong entry shows
      // an error message and the prompt appears again.
      while (!correctPassword)
      {
        password = EncryptionHelper.askForPassword(WLStrings.FORM_TITLE_ENTER_DECR_PASSWORD + " - " + DirectoryHelper.getFileName(dictationPath),
                   UserSettController.QuickAccess.Encr_UseAuthorProfilePwd ? WLStrings.TEXT_AUTHOR_PROFILE_PASSWORD_EXPLANATION : "", false, true);
        if (password == null)
        {
          return null;
        }

        // For DS2 files the password is decrypted through FrmPwdDlg.EncryptionObject and set on
        // the component. Standard DSS files are checked against the file by
        // EncryptionHelper.checkPwd.
        if (DirectoryHelper.HasDs2DictationExtension(dictationPath))
        {
          correctPassword = m_dict.SetEncryptionPassword(FrmPwdDlg.EncryptionObject.DecryptString(password));
        }
        else if (DirectoryHelper.HasStandardDssDictationExtension(dictationPath))
        {
          correctPassword = EncryptionHelper.checkPwd(dictationPath, password);
        }
        if (!correctPassword)
        {
          MessageBox.Show(FormManager.I.TopMostForm, WLStrings.MESSAGE_ERROR_WRONG_PASSWORD_FOR_DECRYPTION, WLStrings.PROGRESS_TITLE_DECRYPTING, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
      }
      return password;
    }


    private bool TryPassword(string dictationPath, string password)
    {
      Trace.LogEnter("PlayRecController", "TryPassword", "{0}", dictationPath);
      bool bRes = false;

      // Null or empty passwords fail at once. For DS2 a successful try leaves the password set on
      // the component. Paths with neither extension always give false.
      if (!String.IsNullOrEmpty(password))
      {
        if (DirectoryHelper.HasDs2DictationExtension(dictationPath))
        {
          bRes = m_dict.SetEncryptionPassword(FrmPwdDlg.EncryptionObject.DecryptString(password));
        }
        else if (DirectoryHelper.HasStandardDssDictationExtension(dictationPath))
        {
          return EncryptionHelper.checkPwd(dictationPath, password);
        }
      }
      return bRes;
    }
    #endregion

    #region Player/Recorder events
    private void onDPMButtonDeviceEvent(enAudioControlDeviceEvent deviceEvent)
    {
      Trace.LogEnter("PlayRecController", "onDPMButtonDeviceEvent");
      if (DPMButtonDeviceEvent != null)
      {
        DPMButtonDeviceEvent(deviceEvent);
      }
    }

    private void onHotkeyableDeviceButtonReleased(enAudioControlDeviceEvent deviceEvent)
    {
      Trace.LogEnter("PlayRecController", "onHotkeyableDeviceButtonReleased");
      if (HotkeyableDeviceButtonReleased != null)
      {
        HotkeyableDeviceButtonReleased(deviceEvent);
      }
    }


    private void OnCloseClicked()
    {
      Trace.LogEnter("PlayRecController", "OnCloseClicked");
      // Closing does not save. The file is only closed, and a handler can cancel that.
      PlayRecCancelEventArgs args = new PlayRecCancelEventArgs(m_dict, false);
      if (CloseClicked != null)
      {
        CloseClicked(args);
      }
      if (!args.Cancel)
      {
        closeWindow();
      }
    }

    private void OnDictPropertyClicked()
    {
      Trace.LogEnter("PlayRecController", "OnDictPropertyClicked");
      if (DictPropertyClicked != null)
      {
        EventArgs args = new EventArgs();
        DictPropertyClicked(this, args);
      }
    }

    private void OnPriorityClicked()
    {
      Trace.LogEnter("PlayRecController", "OnPriorityClicked");

      // Priority presses are forwarded only when a handler exists, the component exists and EOL
      // double-click is enabled.
      if (this.PriorityClicked != null && m_dict != null)
      {
        if (m_dict.AudioSettings.EOLDoubleClick)
        {
          EventArgs args = new EventArgs();
          PriorityClicked(this, args);
        }
      }
    }

    private void OnDPMDLClicked()
    {
      Trace.LogEnter("PlayRecController", "OnDPMDLClicked");

      if (DPMDLClicked != null)
      {
        // DPM DL presses are forwarded only while the player is stopped or has no file.
        if ((m_dict.State == enAudioState.Stop) ||
          (m_dict.State == enAudioState.NoSoundFile))
        {
          EventArgs args = new EventArgs();
          DPMDLClicked(this, args);
        }
      }
    }

    private void OnFinishClicked()
    {
      Trace.LogEnter("PlayRecController", "OnFinishClicked");
      PlayRecCancelEventArgs args = new PlayRecCancelEventArgs(m_dict, false);
      if (FinishClicked != null)
      {
        FinishClicked(args);
      }
      if (!args.Cancel)
      {
        // Finish saves before closing unless this is a sequenced recording.
        if (!m_dict.SequencedRecording)
        {
          saveInner();
        }
        closeWindow();
      }
    }

    /// <summary>The EOL microphone button on the speech-mike is pressed</summary>
    private void OnEOLClicked()
    {
      Trace.LogEnter("PlayRecController", "OnEOLClicked");
      // The lock on this stops two EOL presses from running at the same time. Outside the player,
      // an open property list dialog is accepted instead.
      lock (this)
      {
        if (IsPlayerTopForm)
        {
          m_dict.RaiseUIControlEvent(m_EventRaisedOnEOLPressed);
        }
        else
        { // mantis:4916 - finish properties dialog if EOL is pressed
          FrmPropertyList frmPropertyList = FormManager.I.TopMostForm as FrmPropertyList;
          if (frmPropertyList != null)
          {
            frmPropertyList.CloseWithOK();
          }
        }
      }
    }


    private void OnSuspendClicked()
    {
      Trace.LogEnter("PlayRecController", "OnSuspendClicked");
      PlayRecCancelEventArgs args = new PlayRecCancelEventArgs(m_dict, false);
      if (SuspendClicked != null)
      {
        SuspendClicked(args);
      }
      if (!args.Cancel)
      {
        // Suspend always saves before closing, even in a sequenced recording.
        saveInner();
        closeWindow();
      }
    }

    #endregion


    #region Event-/Delegate-handling
    /// <summary>
    /// Delegate types used to marshal component callbacks to the main form through BeginInvoke.
    /// </summary>
    private delegate void DelAudioStateEvent(enAudioState enState);
    private delegate void DelDeviceControlEvent(enAudioControlDeviceEvent ControlDeviceEvent, enAudioControlDevice ControlSource);

    private void onDeviceControlEvent(enAudioControlDeviceEvent ControlDeviceEvent, enAudioControlDevice ControlSource)
    {
      Trace.LogEnter("PlayRecController", "onDeviceControlEvent");

      // Releases of record, EOL, priority and DLS are handled on the main form's thread. Every
      // other case is handled directly on the calling thread.
      switch (ControlDeviceEvent)
      {
        case enAudioControlDeviceEvent.DirectRecordReleased:
        case enAudioControlDeviceEvent.EOLReleased:
        case enAudioControlDeviceEvent.PriorityReleased:
        case enAudioControlDeviceEvent.RecordReleased:
        case enAudioControlDeviceEvent.DLSReleased:
          // Firing the event on the speech-device 'listener-thread' is very bad, because a window is activated in this event
          // which has the effect that some devices do not work afterwards until the application is restarted
          WorklistMainClass.I.MainForm.BeginInvoke(new DelDeviceControlEvent(handleDeviceControlEvent), new object[] { ControlDeviceEvent, ControlSource });
          break;

        case enAudioControlDeviceEvent.FastForwardPressed:
          // With push-to-talk on, fast forward stops the component first.
          if (m_dict.AudioSettings.PushToTalkEnabled)
          {
            m_dict.Stop();
          }
          break;

        case enAudioControlDeviceEvent.EOLPressed:
        case enAudioControlDeviceEvent.CommandReleased:
        case enAudioControlDeviceEvent.PlayPressed:
        case enAudioControlDeviceEvent.FastRewindPressed:
        case enAudioControlDeviceEvent.Function1Released:
        case enAudioControlDeviceEvent.Function2Released:
        case enAudioControlDeviceEvent.Function3Released:
        case enAudioControlDeviceEvent.Function4Released:
          onHotkeyableDeviceButtonReleased(ControlDeviceEvent);
          break;

        case enAudioControlDeviceEvent.InstructionReleased:
          // When stopped, the instruction button records an index marker and is still forwarded as
          // a hotkey release.
          if (m_dict.State == enAudioState.Stop)
          {
            m_dict.RecordIndexMarker();
          }
          onHotkeyableDeviceButtonReleased(ControlDeviceEvent);
          break;

        case enAudioControlDeviceEvent.Smart2Pressed:
        case enAudioControlDeviceEvent.Smart3Pressed:
          onDPMButtonDeviceEvent(ControlDeviceEvent);
          break;

        case enAudioControlDeviceEvent.Smart2Released:
        case enAudioControlDeviceEvent.Programmable1Released:
        case enAudioControlDeviceEvent.TriggerReleased:
        case enAudioControlDeviceEvent.DELReleased:
        case enAudioControlDeviceEvent.Smart3Released:
          onDPMButtonDeviceEvent(ControlDeviceEvent);
          onHotkeyableDeviceButtonReleased(ControlDeviceEvent);
          break;

        default: break;
      }

    }

    private void handleDeviceControlEvent(enAudioControlDeviceEvent ControlDeviceEvent, enAudioControlDevice ControlSource)
    {
      Trace.LogEnter("PlayRecController", "handleDeviceControlEvent");
      switch (ControlDeviceEvent)
      {
        case enAudioControlDeviceEvent.EOLReleased:
          OnEOLClicked();
          break;
        case enAudioControlDeviceEvent.DirectRecordReleased:
        case enAudioControlDeviceEvent.RecordReleased:

          // With new-dictation creation enabled, the record buttons create a dictation only if the
          // SpeechMike REC setting allows it.
          if (FunctionalityController.isFunctionalityEnabled(FunctionalityID.MNU_FILE_CREATE_DICTATION))
          {
            if ( ! UserSettController.QuickAccess.SpeechM_RECButtonCreateNewDictation)
            {
              return;
            }
            if ( ! IsPlayerVisible)
            {
              // Only while the player is hidden: direct record asks for record pause and record
              // asks for record, e.g. DirectRecordReleased gives RECORD_PAUSE.
              NewDictRecordingState = (ControlDeviceEvent == enAudioControlDeviceEvent.DirectRecordReleased) ? enNewDictRecordingState.RECORD_PAUSE : enNewDictRecordingState.RECORD;
            }
            // Creation goes through speech recognition when that setting is on and an ASE or
            // SpeechKit recognizer was chosen at startup or Dragon is enabled and available.
            // Otherwise plain creation is used.
            if (UserSettController.QuickAccess.WL_UseSrForNewDictationCommand
              && (UserSettController.I.RecognizerTypeAtStartup == global::SpeechExec.Recognition.Common.Enums.RecognizerType.ASE 
              || UserSettController.I.RecognizerTypeAtStartup == global::SpeechExec.Recognition.Common.Enums.RecognizerType.SpeechKit 
              || (UserSettController.QuickAccess.SR_UseDragonRecognition && Recognition.Helpers.SingletonManager.DragonEnvironment.IsDragonAvailable)))
            {
              FunctionalityController.executeFunctionality(FunctionalityID.MNU_FILE_CREATE_DICTATION_WITH_SR);
            }
            else
            {
              FunctionalityController.executeFunctionality(FunctionalityID.MNU_FILE_CREATE_DICTATION);
            }
          }
          else
          {
            FrmPropertyList frmPropertyList = FormManager.I.TopMostForm as FrmPropertyList;
            if (frmPropertyList != null && NextSpeechMikeRecordClickAcceptsDictPropDlg)
            {
              frmPropertyList.CloseWithOK();
            }
          }
          break;
        case enAudioControlDeviceEvent.PriorityReleased:
          OnPriorityClicked();
          break;
        case enAudioControlDeviceEvent.DLSReleased:
          OnDPMDLClicked();
          break;
        default: break;
      }
    }

    private void onUIControlEvent(enUIControlEvent eventType)
    {
      Trace.LogEnter("PlayRecController", "onUIControlEvent");
      // Only the property, close, exit, finish and suspend clicks are handled. Other events are
      // ignored here.
      switch (eventType)
      {
        case enUIControlEvent.DictPropertyClicked:
          OnDictPropertyClicked();
          break;
        case enUIControlEvent.CloseClicked:
        case enUIControlEvent.ExitClicked:
          OnCloseClicked();
          break;
        case enUIControlEvent.FinishClicked:
          OnFinishClicked();
          break;
        case enUIControlEvent.SuspendClicked:
          OnSuspendClicked();
          break;
      }
    }

    private void storePrevStateEvent(enAudioState newState)
    {
      Trace.LogEnter("PlayRecController", "storePrevStateEvent", "{0}", newState);

      // A two-slot history. Reports Play and then Record leave Prev as Play and Tmp as Record, and
      // a third report of Stop makes Prev Record.
      m_PrevAudioState = m_TmpPrevAudioState;
      m_TmpPrevAudioState = newState;
    }

    private void onStateEvent(enAudioState enState)
    {
      Trace.LogEnter("PlayRecController", "onStateEvent", "{0}", enState);
      // The history is updated right away on the reporting thread, so it follows the order of
      // reports even though subscribers run later.
      storePrevStateEvent(enState);
      if (StateEvent != null)
      {
        WorklistMainClass.I.MainForm.BeginInvoke(new DelAudioStateEvent(handleStateEvent), new object[] { enState });
      }
    }



    private void handleStateEvent(enAudioState enState)
    {
      Trace.LogEnter("PlayRecController", "handleStateEvent", "{0}", enState);
      // Subscribers are checked again because they can change between queueing and running.
      if (StateEvent != null)
      {
        StateEvent(enState);
      }
    }

    private void onErrorEvent(enError Error)
    {
      Trace.LogEnter("PlayRecController", "onErrorEvent", "{0}", Error);
      // Component errors are shown to the user through ErrorHelper.
      ErrorHelper.ShowAudioErrorMessage(Error);
    }

    private void onSystemShutdownInitiated(object sender, System.ComponentModel.CancelEventArgs e)
    {
      Trace.LogEnter("PlayRecController", "onSystemShutdownInitiated");
      // Shutdown is cancelled whenever the worklist main form says it cannot proceed.
      e.Cancel = !FormManager.I.WLMain.canProceedShutdown(true);
    }

    private void onNewBarcodeScannedEvent(Common.Interfaces.BarcodeScanArgs arg)
    {
      Trace.LogEnter("PlayRecController", "onNewBarcodeScannedEvent");
      if (BarcodeScanned != null)
      {
        BarcodeScanned(arg);
      }
    }



    #endregion
    #endregion


    #region Playback features for dictation sharing

    /// <summary>
    /// Tries to provide the dictation file. Decrypts master DSS dictation if necessary.
    /// </summary>
    /// <param name="dictationPath">Path to dictation file.</param>
    /// <param name="possiblePasswords">List of presumable passwords.</param>
    public void StartPlaying(string dictationPath, List<string> possiblePasswords)
    {
      Trace.LogEnter("PlayRecController", "StartPlaying", "{0}", dictationPath);
      // The list stays in PossiblePasswords after this call, so later opens also try it.
      PossiblePasswords = possiblePasswords;
      playFileHidden(dictationPath);
    }

    public void StopPlaying()
    {
      Trace.LogEnter("PlayRecController", "StopPlaying");
      // Hidden playback has no visible player, so stop also closes the file.
      stop();
    }

    public bool IsPlaying
    {
      get
      {
        return m_dict.IsPlaying;
      }
    }


    public event EventHandler<Common.EventHandling.PasswordEventArgs> PasswordAccepted;
    private void FirePasswordAccepted(String password, String fileName)
    {
      // Raised once for each accepted password, with the password and the dictation path.
      Trace.LogEnter("PlayRecController", "FirePasswordAccepted", "{0}", fileName);
      if (PasswordAccepted != null)
      {
        PasswordAccepted(this, new Common.EventHandling.PasswordEventArgs(password, fileName));
      }
    }

    public string CheckPassword(string dictationPath, List<string> possiblePasswords)
    {
      Trace.LogEnter("PlayRecController", "CheckPassword", "{0}", dictationPath);
      // A DS2 file is opened first so the component knows its encryption state. Standard DSS files
      // are checked from the file without opening them.
      if (DirectoryHelper.HasDs2DictationExtension(dictationPath))
      {
        //this opens the dictation so that its encryption state is known...
        openFileHiddenWithoutPassword(dictationPath, true);
      }
      //...and this checks passwords accordingly
      foreach (string possiblePassword in possiblePasswords)
      {
        // Returns the first candidate that works, or null if none does.
        if (TryPassword(dictationPath, possiblePassword))
        {
          return possiblePassword;
        }
      }
      return null;
    }

    public string GetPasswordFromUser(string dictationPath)
    {
      Trace.LogEnter("PlayRecController", "GetPasswordFromUser", "{0}", dictationPath);
      if (DirectoryHelper.HasDs2DictationExtension(dictationPath))
      {
        //this opens the dictation so that its encryption state is known...
        openFileHiddenWithoutPassword(dictationPath, true);
      }
      // Shows the password dialog until a password is accepted or the user cancels, in which case
      // null is returned.
      return RequestPasswordFromUser(dictationPath);
    }
    #endregion
  }
}
