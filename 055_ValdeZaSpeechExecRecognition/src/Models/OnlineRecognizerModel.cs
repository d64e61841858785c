/*
 * Keeps one shared recognizer model. It turns caller requests into calls on
 * SingletonManager.DragonWrapper: record, stop, play, fast forward, fast rewind, dialogs and
 * dictation files. It also turns events from the wrapper and from FastRewindHelper back into
 * RecognitionState changes and into its own events. SpecialInitialize attaches those handlers, and
 * Deinitialize detaches them and drops the shared instance, so state tracking only works between
 * the two calls. Showing the spell or correction dialog, playing, fast forwarding and saving first
 * raise PreviewPlaybackOrFastForward with a new GetChangesInformation and then pass it to the
 * wrapper. The path given to OpenDictation is kept and reused by SaveDictation.
 */
using System;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Enums;
using ValdeZa.SpeechExec.Recognition.Helpers;
using SpeechExec.Recognition.Common.Enums;
using RecognitionState = SpeechExec.Recognition.Common.Enums.RecognitionState;

namespace ValdeZa.SpeechExec.Recognition.Models
{
  public class OnlineRecognizerModel : RecognizerModel
  {
    /// <summary>
    /// Raised with a start and a character count during playback and during fast rewind, because
    /// DragonWrapper_PlayingHandler and DragonWrapper_FastRewindHandler both forward to it.
    /// </summary>
    public event PlayBackHandler Playing;
    /// <summary>
    /// Raised just before the spell or correction dialog, playback, fast forward or save, with the
    /// new GetChangesInformation that the wrapper call receives right after; with no subscribers
    /// the object goes to the wrapper as constructed.
    /// </summary>
    public event GetChangesHandler PreviewPlaybackOrFastForward;
    public event VoiceCommandRecognizedHandler VoiceCommandRecognized;
    public event Action<bool> RecordingSignsChange;
    /// <summary>
    /// Carries each level from the wrapper's RecordingVUMeter event; its relay is the only handler
    /// here that skips Trace.LogEnter, which keeps the frequent level updates out of the trace.
    /// </summary>
    public virtual event Action<int> RecordingVUMeter;

    #region Construction

    /// <summary>
    /// Protected, so outside callers get the shared instance through I; attaching handlers is left
    /// to SpecialInitialize.
    /// </summary>
    protected OnlineRecognizerModel()
    {
      Trace.LogEnter("OnlineRecognizerModel", "OnlineRecognizerModel");
    }

    #endregion Construction

    #region Public methods

    /// <summary>
    /// Plain pass-through to the wrapper that, unlike Record and Stop, runs no CheckInitialized or
    /// CheckUserSettings.
    /// </summary>
    public virtual void PrepareRecognition()
    {
      Trace.LogEnter("OnlineRecognizerModel", "PrepareRecognition");

      SingletonManager.DragonWrapper.PrepareOnlineRecognition();
    }

    public virtual void UnprepareRecognition()
    {
      Trace.LogEnter("OnlineRecognizerModel", "UnprepareRecognition");

      SingletonManager.DragonWrapper.UnprepareOnlineRecognition();
    }

    /// <summary>
    /// Without this call RecognitionState never follows mic, dialog, playback or rewind changes.
    /// Each call adds one more subscription per event and Deinitialize removes one, so an unpaired
    /// second call makes each handler run twice per event.
    /// </summary>
    internal override void SpecialInitialize()
    {
      Trace.LogEnter("OnlineRecognizerModel", "SpecialInitialize");

      SingletonManager.DragonWrapper.MicStateChanged += DragonWrapper_MicStateChanged;
      SingletonManager.DragonWrapper.DialogShown += DragonWrapper_DialogShownHandler;
      SingletonManager.DragonWrapper.DialogClosed += DragonWrapper_DialogClosedHandler;
      SingletonManager.DragonWrapper.PlayBackStarted += DragonWrapper_PlayBackStartedHandler;
      SingletonManager.DragonWrapper.PlaybackStopped += DragonWrapper_PlaybackStoppedHandler;
      SingletonManager.DragonWrapper.Playing += DragonWrapper_PlayingHandler;
      SingletonManager.DragonWrapper.VoiceCommandRecognized += DragonWrapper_VoiceCommandRecognizedHandler;
      SingletonManager.DragonWrapper.RecordingSignsChange += OnRecordingSignsChange;
      SingletonManager.DragonWrapper.RecordResume += DragonWrapper_RecordResume;
      SingletonManager.DragonWrapper.RecordingVUMeter += DragonWrapper_RecordingVUMeter;
      // Fast rewind is driven by FastRewindHelper rather than the wrapper, so its start, stop and
      // progress events are taken from there.
      FastRewindHelper.I.FastRewindStart += DragonWrapper_FastRewindStartHandler;
      FastRewindHelper.I.FastRewindStop += DragonWrapper_FastRewindStopHandler;
      FastRewindHelper.I.FastRewind += DragonWrapper_FastRewindHandler;
    }

    private void DragonWrapper_RecordingVUMeter(int level)
    {
      // Raising a field-like event that has no subscribers would throw NullReferenceException,
      // hence the null check used by every relay here.
      if (RecordingVUMeter != null)
      {
        RecordingVUMeter(level);
      }
    }

    private void DragonWrapper_VoiceCommandRecognizedHandler(VoiceCommand commandID)
    {
      Trace.LogEnter("OnlineRecognizerModel", "DragonWrapper_VoiceCommandRecognizedHandler");

      if (VoiceCommandRecognized != null)
      {
        VoiceCommandRecognized(commandID);
      }
    }

    /// <summary>
    /// RecognitionState is not set here; it becomes Recording only when the wrapper reports the mic
    /// as on or raises RecordResume.
    /// </summary>
    public virtual void Record()
    {
      Trace.LogEnter("OnlineRecognizerModel", "Record");

      CheckInitialized();
      CheckUserSettings();

      SingletonManager.DragonWrapper.Record();
    }

    /// <summary>
    /// As with Record, the state moves to Stopped only when the wrapper reports the mic off or
    /// playback stopped, not in this method.
    /// </summary>
    public virtual void Stop()
    {
      Trace.LogEnter("OnlineRecognizerModel", "Stop");

      CheckInitialized();
      CheckUserSettings();

      SingletonManager.DragonWrapper.Stop();
    }

    /// <summary>
    /// The path is stored even when no file exists there, and only an existing file is loaded into
    /// the session. For example, opening a new path leaves the session as it was but makes that
    /// path the target of a later SaveDictation.
    /// </summary>
    public virtual void OpenDictation(string draFilePath)
    {
      Trace.LogEnter("OnlineRecognizerModel", "OpenDictation", "{0}", draFilePath);

      _draFilePath = draFilePath;
      if (System.IO.File.Exists(draFilePath))
      {
        SingletonManager.DragonWrapper.LoadSession(draFilePath);
      }
    }

    /// <summary>
    /// Dialog entry points like this one skip CheckInitialized and CheckUserSettings; any state
    /// change comes back through the DialogShown and DialogClosed handlers.
    /// </summary>
    public virtual void ShowVocabularyEditor(int parent)
    {
      Trace.LogEnter("OnlineRecognizerModel", "ShowVocabularyEditor", "{0}", parent);

      SingletonManager.DragonWrapper.ShowVocabularyEditor(parent);
    }

    public virtual void AddNewWord(int parent)
    {
      Trace.LogEnter("OnlineRecognizerModel", "AddNewWord", "{0}", parent);

      SingletonManager.DragonWrapper.AddNewWord(parent);
    }

    public virtual void TrainWord(int parent, string[] words)
    {
      Trace.LogEnter("OnlineRecognizerModel", "TrainWord", "{0}", parent);

      SingletonManager.DragonWrapper.TrainWord(parent, words);
    }

    /// <summary>
    /// Of the dialogs, only spell and correction first raise PreviewPlaybackOrFastForward and hand
    /// the resulting GetChangesInformation to the wrapper.
    /// </summary>
    public virtual void ShowSpellDialog()
    {
      Trace.LogEnter("OnlineRecognizerModel", "ShowSpellDialog");

      var getChangesInformation = new GetChangesInformation();
      OnPreviewPlaybackOrFastForward(getChangesInformation);

      SingletonManager.DragonWrapper.ShowSpellDialog(getChangesInformation);
    }

    public virtual void ShowCorrectionDialog(int parent)
    {
      Trace.LogEnter("OnlineRecognizerModel", "ShowCorrectionDialog", "{0}", parent);

      var getChangesInformation = new GetChangesInformation();
      OnPreviewPlaybackOrFastForward(getChangesInformation);

      SingletonManager.DragonWrapper.ShowCorrectionDialog(parent, getChangesInformation);
    }

    public virtual void ShowAddNewDragonCommand(int parentHandle)
    {
      Trace.LogEnter("OnlineRecognizerModel", "ShowAddNewDragonCommand", "{0}", parentHandle);

      SingletonManager.DragonWrapper.ShowAddNewDragonCommand(parentHandle);
    }

    public virtual void ShowDragonCommandBrowser(int parentHandle)
    {
      Trace.LogEnter("OnlineRecognizerModel", "ShowDragonCommandBrowser", "{0}", parentHandle);

      SingletonManager.DragonWrapper.ShowDragonCommandBrowser(parentHandle);
    }

    /// <summary>
    /// Playback state is not set here; DragonWrapper_PlayBackStartedHandler sets Playing or
    /// FastForwarding once the wrapper reports the start, and position updates arrive through the
    /// Playing event.
    /// </summary>
    public virtual void Play(int start, int length)
    {
      Trace.LogEnter("OnlineRecognizerModel", "Play", "{0}, {1}", start, length);

      CheckInitialized();
      CheckUserSettings();

      var getChangesInformation = new GetChangesInformation();
      OnPreviewPlaybackOrFastForward(getChangesInformation);

      SingletonManager.DragonWrapper.Play(start, length, getChangesInformation);
    }

    /// <summary>
    /// Follows the same sequence as Play; the wrapper's PlayBackStarted with winding true is what
    /// turns the state into FastForwarding.
    /// </summary>
    public virtual void FastForward(int start, int length)
    {
      Trace.LogEnter("OnlineRecognizerModel", "FastForward", "{0}, {1}", start, length);

      CheckInitialized();
      CheckUserSettings();

      var getChangesInformation = new GetChangesInformation();
      OnPreviewPlaybackOrFastForward(getChangesInformation);

      SingletonManager.DragonWrapper.FastForward(start, length, getChangesInformation);
    }

    /// <summary>
    /// Unlike Play and FastForward, this sets the state to FastRewinding itself before the helper
    /// starts and raises no PreviewPlaybackOrFastForward. The helper is prepared with the text
    /// before the cursor first; its FastRewindStart handler sets the same state again, and
    /// FastRewindStop returns it to Stopped.
    /// </summary>
    public virtual void FastRewind(string textBeforeCursor)
    {
      Trace.LogEnter("OnlineRecognizerModel", "FastRewind", "{0}", textBeforeCursor);

      CheckInitialized();
      CheckUserSettings();

      RecognitionState = RecognitionState.FastRewinding;
      FastRewindHelper.I.PrepareFastRewindingItems(textBeforeCursor);
      FastRewindHelper.I.StartFastRewind();
    }

    public virtual void SaveDictation()
    {
      Trace.LogEnter("OnlineRecognizerModel", "SaveDictation");

      // Does nothing until OpenDictation has stored a non-empty path.
      if (!string.IsNullOrEmpty(_draFilePath))
      {
        var getChangesInformation = new GetChangesInformation();
        OnPreviewPlaybackOrFastForward(getChangesInformation);

        SingletonManager.DragonWrapper.SaveDictation(_draFilePath, getChangesInformation);
      }
    }

    public virtual void ExtractDictation(string waveSoundFilePath, string idxFilePath, string documentFilePath)
    {
      Trace.LogEnter("OnlineRecognizerModel", "ExtractDictation", "{0}, {1}, {2}", waveSoundFilePath, idxFilePath, documentFilePath);

      SingletonManager.DragonWrapper.ExtractDictation(waveSoundFilePath, idxFilePath, documentFilePath);
    }

    public virtual void Mimic(string simulatedUtterance)
    {
      Trace.LogEnter("OnlineRecognizerModel", "Mimic", "{0}", simulatedUtterance);

      SingletonManager.DragonWrapper.Mimic(simulatedUtterance);
    }

    private void OnRecordingSignsChange(bool isRecording)
    {
      Trace.LogEnter("OnlineRecognizerModel", "OnRecordingSignsChange", "{0}", isRecording);

      if (RecordingSignsChange != null)
      {
        RecordingSignsChange(isRecording);
      }
    }

    #endregion

    #region Public properties

    /// <summary>
    /// Read from the wrapper on each access; nothing is cached here.
    /// </summary>
    public bool IsWaitingForStop { get { return SingletonManager.DragonWrapper.IsWaitingForStop; } }

    public virtual string DraFilePath { get { return _draFilePath; } }

    /// <summary>
    /// Set only by OpenDictation and null until then, which makes SaveDictation do nothing.
    /// </summary>
    private string _draFilePath;

    #endregion

    #region Singleton code

    private static OnlineRecognizerModel _i;

    /// <summary>
    /// Creates the instance lazily on first read. The setter lets another instance, such as a
    /// subclass, take its place. Deinitialize clears it, so the next read builds a fresh model with
    /// no handlers attached until SpecialInitialize runs.
    /// </summary>
    public static OnlineRecognizerModel I
    {
      get
      {
        if (_i == null)
        {
          _i = new OnlineRecognizerModel();
        }
        return _i;
      }
      set { _i = value; }
    }

    #endregion

    #region Protected methods

    /// <summary>
    /// Passes the caller's object to every subscriber before the wrapper call that follows in each
    /// caller.
    /// </summary>
    private void OnPreviewPlaybackOrFastForward(GetChangesInformation getChangesInfo)
    {
      Trace.LogEnter("OnlineRecognizerModel", "OnPreviewPlaybackOrFastForward");

      if (PreviewPlaybackOrFastForward != null)
      {
        PreviewPlaybackOrFastForward(getChangesInfo);
      }
    }

    /// <summary>
    /// When the state is already Recording it is left alone and OnRecognitionStateChanged is called
    /// directly, so a resume still goes through it; otherwise the state moves to Recording.
    /// </summary>
    private void DragonWrapper_RecordResume(object sender, System.EventArgs e)
    {
      Trace.LogEnter("OnlineRecognizerModel", "DragonWrapper_RecordResume");

      if (RecognitionState == RecognitionState.Recording)
      {
        OnRecognitionStateChanged();
      }
      else
      {
        RecognitionState = RecognitionState.Recording;
      }
    }

    /// <summary>
    /// Only the on and off mic states change RecognitionState; any other value leaves it as it is.
    /// </summary>
    private void DragonWrapper_MicStateChanged(DNSTools.DgnMicStateConstants state)
    {
      Trace.LogEnter("OnlineRecognizerModel", "DragonWrapper_MicStateChanged");

      if (state == DNSTools.DgnMicStateConstants.DgnMicStateConstants_kDgnMicOn)
      {
        RecognitionState = RecognitionState.Recording;
      }
      else if (state == DNSTools.DgnMicStateConstants.DgnMicStateConstants_kDgnMicOff)
      {
        RecognitionState = RecognitionState.Stopped;
      }
    }

    /// <summary>
    /// Every listed dialog or setup state ends in Stopped when its dialog closes; any other state,
    /// such as Recording or Playing, throws NotImplementedException inside this event handler.
    /// </summary>
    private void DragonWrapper_DialogClosedHandler(RecognitionState state)
    {
      Trace.LogEnter("OnlineRecognizerModel", "DragonWrapper_DialogClosedHandler");

      switch (state)
      {
        case RecognitionState.None:
        case RecognitionState.Initializing:
        case RecognitionState.Paused:
        case RecognitionState.ShowingVocabularyEditor:
        case RecognitionState.ShowingAddNewWord:
        case RecognitionState.ShowingSpellDlg:
        case RecognitionState.ShowingCorrectionDlg:
        case RecognitionState.ShowingAddNewDragonCommand:
        case RecognitionState.ShowingDragonCommandBrowser:
        case RecognitionState.TrainingWord:
          RecognitionState = RecognitionState.Stopped;
          break;
        default:
          throw new System.NotImplementedException();
      }
    }

    /// <summary>
    /// The model takes on the state the wrapper reports for the open dialog. None is accepted on
    /// close but not here, so a DialogShown with None throws, as does any state outside the list.
    /// </summary>
    private void DragonWrapper_DialogShownHandler(RecognitionState state)
    {
      Trace.LogEnter("OnlineRecognizerModel", "DragonWrapper_DialogShownHandler");

      switch (state)
      {
        case RecognitionState.Initializing:
        case RecognitionState.Paused:
        case RecognitionState.ShowingVocabularyEditor:
        case RecognitionState.ShowingAddNewWord:
        case RecognitionState.ShowingSpellDlg:
        case RecognitionState.ShowingCorrectionDlg:
        case RecognitionState.ShowingAddNewDragonCommand:
        case RecognitionState.ShowingDragonCommandBrowser:
        case RecognitionState.TrainingWord:
          RecognitionState = state;
          break;
        default:
          throw new System.NotImplementedException();
      }
    }

    /// <summary>
    /// A winding value of true gives FastForwarding, and false gives Playing.
    /// </summary>
    private void DragonWrapper_PlayBackStartedHandler(bool winding)
    {
      Trace.LogEnter("OnlineRecognizerModel", "DragonWrapper_PlayBackStartedHandler", "{0}", winding);

      RecognitionState = winding ? RecognitionState.FastForwarding : RecognitionState.Playing;
    }

    private void DragonWrapper_PlayingHandler(int Start, int NumChars)
    {
      Trace.LogEnter("OnlineRecognizerModel", "DragonWrapper_PlayingHandler", "{0}, {1}", Start, NumChars);

      if (Playing != null)
      {
        Playing(Start, NumChars);
      }
    }

    /// <summary>
    /// Any end of playback or fast forward returns the state to Stopped.
    /// </summary>
    private void DragonWrapper_PlaybackStoppedHandler()
    {
      Trace.LogEnter("OnlineRecognizerModel", "DragonWrapper_PlaybackStoppedHandler");

      RecognitionState = RecognitionState.Stopped;
    }

    private void DragonWrapper_FastRewindStartHandler(object sender, System.EventArgs e)
    {
      Trace.LogEnter("OnlineRecognizerModel", "DragonWrapper_FastRewindStartHandler");

      RecognitionState = RecognitionState.FastRewinding;
    }

    private void DragonWrapper_FastRewindStopHandler(object sender, System.EventArgs e)
    {
      Trace.LogEnter("OnlineRecognizerModel", "DragonWrapper_FastRewindStopHandler");

      RecognitionState = RecognitionState.Stopped;
    }

    /// <summary>
    /// Rewind progress goes out through the Playing event, so subscribers track the position the
    /// same way during playback and fast rewind.
    /// </summary>
    private void DragonWrapper_FastRewindHandler(int Start, int NumChars)
    {
      Trace.LogEnter("OnlineRecognizerModel", "DragonWrapper_FastRewindHandler", "{0}, {1}", Start, NumChars);

      if (Playing != null)
      {
        Playing(Start, NumChars);
      }
    }

    #endregion

    #region Dispose pattern

    /// <summary>
    /// Detaches every handler attached in SpecialInitialize, each removal in its own try/catch so a
    /// failure on one event does not skip the rest, then runs the base teardown.
    /// </summary>
    public override void Deinitialize()
    {
      Trace.LogEnter("OnlineRecognizerModel", "Deinitialize");

      try
      {
        SingletonManager.DragonWrapper.RecordingSignsChange -= OnRecordingSignsChange;
      }
      catch
      {
      }

      try
      {
        SingletonManager.DragonWrapper.DialogClosed -= DragonWrapper_DialogClosedHandler;
      }
      catch
      {
      }

      try
      {
        SingletonManager.DragonWrapper.DialogShown -= DragonWrapper_DialogShownHandler;
      }
      catch
      {
      }

      try
      {
        SingletonManager.DragonWrapper.MicStateChanged -= DragonWrapper_MicStateChanged;
      }
      catch
      {
      }

      try
      {
        SingletonManager.DragonWrapper.PlayBackStarted -= DragonWrapper_PlayBackStartedHandler;
      }
      catch
      {
      }

      try
      {
        SingletonManager.DragonWrapper.PlaybackStopped -= DragonWrapper_PlaybackStoppedHandler;
      }
      catch
      {
      }

      try
      {
        SingletonManager.DragonWrapper.Playing -= DragonWrapper_PlayingHandler;
      }
      catch
      {
      }

      try
      {
        SingletonManager.DragonWrapper.VoiceCommandRecognized -= DragonWrapper_VoiceCommandRecognizedHandler;
      }
      catch
      {
      }

      try
      {
        SingletonManager.DragonWrapper.RecordResume -= DragonWrapper_RecordResume;
      }
      catch
      {
      }

      try
      {
        SingletonManager.DragonWrapper.RecordingVUMeter -= DragonWrapper_RecordingVUMeter;
      }
      catch
      {
      }

      try
      {
        FastRewindHelper.I.FastRewindStart -= DragonWrapper_FastRewindStartHandler;
      }
      catch
      {
      }

      try
      {
        FastRewindHelper.I.FastRewindStop -= DragonWrapper_FastRewindStopHandler;
      }
      catch
      {
      }

      try
      {
        FastRewindHelper.I.FastRewind -= DragonWrapper_FastRewindHandler;
      }
      catch
      {
      }

      base.Deinitialize();
      _i = null;
    }
    #endregion
  }
}
