/*
 * Drives the recorder's view model through its commands against real WAV dictations in a temporary
 * folder. The constructor writes a default property configuration and initializes a
 * DictationPropertyControl that plays the worklist. NewDictation records one second with its own
 * engine and marks it in progress. StartRecorder builds the engine, its settings, the AudioManager
 * and the AudioManagerVM in that order, each from the one before. Tests then open a dictation,
 * move the position, record or play, and check lengths, states and the errors ErrorDisplayer
 * collected. Dispose tears down the recorder before the manager and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using SpExec.Recorder.Types.UI;
using SpExec.Recorder.UI;
using SpExec.Recorder.UI.Wpf.Mvvm;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.AudioManager;
using ValdeZa.SpeechExec.AudioManager.Interfaces;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechMagic.SmXAudioLib;
using Xunit;

namespace GALNENIA.SpeechExec.Dictation.Tests
{
    /// <summary>
    /// The recorder as the dictation object builds it (SpeechExecDictation.InitializeAudioManager and
    /// InitializeViewModels: the audio engine, its ExecAudioSettings, the AudioManager and the window's
    /// AudioManagerVM), driven through the window's commands; the dictation files and their states are
    /// the worklist's (039). The dictation object itself and its window need WPF, which Mono lacks.
    /// </summary>
    public class RecorderTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own folder and
        /// dictations never share a path.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "recorder_" + Guid.NewGuid().ToString("N"));
        private readonly ErrorDisplayer _errors = new ErrorDisplayer();
        private readonly DictationPropertyControl _dictations = new DictationPropertyControl();
        private SmAudioClass _audioControl;
        private AudioManager _manager;
        private AudioManagerVM _recorder;

        public RecorderTests()
        {
            Directory.CreateDirectory(_folder);
            string config = Path.Combine(_folder, "DictationPropConfiguration.xml");
            new DictationPropertyConfigUpdater().CreateDefaultPropConfigFile("en", config);
            _dictations.Initialize(config);
        }

        public void Dispose()
        {
            // Null-conditional, because a test can fail before StartRecorder has built these.
            _recorder?.Deinitialize();
            _manager?.Deinitialize();
            Directory.Delete(_folder, true);
        }

        /// <summary>The error displayer the application registers for the recorder.</summary>
        private sealed class ErrorDisplayer : IErrorDisplayer
        {
            /// <summary>
            /// Everything the recorder shows or raises as an error lands here, so a test can assert
            /// that none occurred or which ones did.
            /// </summary>
            public readonly List<string> Shown = new List<string>();

            public void ShowErrorMessage(string errorMessage) => Shown.Add(errorMessage);
            public string ConvertExecBaseExceptionMessage(ExecBaseException ex) => ex.Message;
            public void SendUIErrorEvent(ExecBaseException execBaseEx) => Shown.Add("event: " + execBaseEx.Message);
            public ExecBaseException ConvertComExceptionToExecBaseException(System.Runtime.InteropServices.COMException ex) => new ExecBaseException(ex.Message);
            public ExecBaseException HandleDeviceOpenErrorDuringPlayback(System.Runtime.InteropServices.COMException ex) => null;
            public ExecBaseException HandleDeviceOpenErrorDuringRecording(System.Runtime.InteropServices.COMException ex) => null;
        }

        private void StartRecorder()
        {
            _audioControl = (SmAudioClass)ObjectFactory.GetInstance<SmAudio, SmAudioClass>(false);
            var settings = ObjectFactory.GetInstance<ExecAudioSettings>(false, _audioControl);
            _manager = new AudioManager(new AudioManagerParameter { SmAudio = _audioControl, IsRecorder = true, AudioSettings = settings });
            // Registered before the view model is created, so code that resolves
            // ISmAudioFunctionality from ObjectFactory gets this manager.
            ObjectFactory.RegisterInstance<ISmAudioFunctionality>(_manager);
            _manager.InitializeUIDefaultHandling(new Dictionary<UIControlEvent, bool>
            {
                { UIControlEvent.FinishClicked, true }, { UIControlEvent.SuspendClicked, true },
                { UIControlEvent.DeleteSelectionClicked, true }, { UIControlEvent.ExitClicked, true }
            });
            _manager.InitializeAudioControl();
            _recorder = new AudioManagerVM(_manager, _errors);
        }

        /// <summary>A one-second dictation the worklist made: its sound and its property file.</summary>
        private string NewDictation(string name)
        {
            string wav = Path.Combine(_folder, name);
            // A separate engine records the sound and is deinitialized after saving, so it is done
            // with the file before the recorder under test opens it.
            var engine = new SmAudioClass();
            engine.Initialize();
            engine.NewFile();
            engine.Record();
            Thread.Sleep(1000);
            engine.Stop();
            engine.SaveFileAs(wav);
            engine.Deinitialize();
            IDictationProperty properties = _dictations.GetDictationProperty(wav);
            // The property file starts out as DICTATION_INPROGRESS; the finish and suspend tests
            // expect their handlers to change it.
            properties.State = enDictationState.DICTATION_INPROGRESS;
            properties.SaveDictationProperties();
            return wav;
        }

        /// <summary>
        /// Records through the window's commands for the given time; in insert mode the sound grows
        /// by about that much.
        /// </summary>
        private static void Record(AudioManagerVM recorder, int milliseconds)
        {
            recorder.RecordCommand.Execute(null);
            Thread.Sleep(milliseconds);
            recorder.StopCommand.Execute(null);
        }

        private static void WaitFor(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow.AddSeconds(5);
            // Polls every 20 ms for at most 5 seconds, then asserts the condition once more so
            // that a timeout fails the test.
            while (!condition() && DateTime.UtcNow < deadline)
            {
                Thread.Sleep(20);
            }
            Assert.True(condition(), "condition not met in time");
        }

        [Fact]
        public void InsertingTwoSecondsAndOverwritingOneGivesAThreeSecondDictationThatFinishes()
        {
            string wav = NewDictation("letter.wav");
            StartRecorder();
            bool closed = false;
            _manager.DictationClosed += () => closed = true;
            // The worklist marks the dictation finished when the recorder reports its finish button.
            _recorder.CommandExecuting += e =>
            {
                if (e == UIControlEvent.FinishClicked)
                {
                    IDictationProperty properties = _dictations.GetDictationProperty(wav);
                    properties.State = enDictationState.TRANSCRIPTION_PENDING;
                    properties.SaveDictationProperties();
                }
            };
            _manager.Open(wav);

            _recorder.Position = 0;
            Record(_recorder, 2000);
            // Inserting 2 seconds at the start of the 1-second dictation gives about 3 seconds,
            // hence the range 2900 to 3300 ms.
            Assert.InRange(_recorder.Length, 2900, 3300);
            _recorder.InsertOverwriteCommand.Execute(null);
            Assert.False(_recorder.IsInsertMode);
            _recorder.Position = 0;
            // In overwrite mode this second replaces the first second instead of adding to it, so
            // the file is still about 3 seconds long after finishing.
            Record(_recorder, 1000);
            // Finish runs the CommandExecuting handler, which saves TRANSCRIPTION_PENDING, and
            // closes the dictation, which DictationClosed reports.
            _recorder.FinishCommand.Execute(null);

            Assert.True(closed);
            Assert.False(_recorder.IsFileOpen);
            Assert.Empty(_errors.Shown);
            Assert.InRange(NativeDictation.DetermineSpecialInsFileLengthInMs(wav), 2900, 3300);
            Assert.Equal(enDictationState.TRANSCRIPTION_PENDING, _dictations.GetDictationProperty(wav).State);
        }

        [Fact]
        public void SuspendSavesTheDictationAndKeepsItOpenForRecording()
        {
            string wav = NewDictation("memo.wav");
            StartRecorder();
            bool hidden = false;
            _manager.HideNeeded += () => hidden = true;
            _recorder.CommandExecuting += e =>
            {
                if (e == UIControlEvent.SuspendClicked)
                {
                    IDictationProperty properties = _dictations.GetDictationProperty(wav);
                    properties.State = enDictationState.DICTATION_SUSPENDED;
                    properties.SaveDictationProperties();
                }
            };
            _manager.Open(wav);
            // Recording from the end of the 1-second dictation for 500 ms gives about 1.5 seconds,
            // checked as 1400 to 1800 ms once suspend has saved it.
            _recorder.Position = _recorder.Length;
            Record(_recorder, 500);

            _recorder.SuspendCommand.Execute(null);

            // Suspend asks to hide the window, yet the dictation stays editable, and a further
            // recording marks it modified again.
            Assert.True(hidden);
            Assert.True(_recorder.CanEdit);
            Assert.InRange(NativeDictation.DetermineSpecialInsFileLengthInMs(wav), 1400, 1800);
            Assert.Equal(enDictationState.DICTATION_SUSPENDED, _dictations.GetDictationProperty(wav).State);
            Record(_recorder, 300);
            Assert.True(_manager.FileModified);
        }

        [Fact]
        public void PlaybackFromAPositionMovesToTheEndAndStops()
        {
            string wav = NewDictation("note.wav");
            StartRecorder();
            _manager.Open(wav);
            var positions = new List<int>();
            // Positions are collected to prove the position moved through the sound during
            // playback rather than jumping to the end. The list is locked because the handler and
            // the assertion may run on different threads.
            _recorder.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(AudioManagerVM.Position))
                {
                    lock (positions) positions.Add(_recorder.Position);
                }
            };
            // Volume and speed set on the view model must reach the engine's global wave volume
            // and playback speed.
            _recorder.Volume = 70;
            _recorder.Speed = 60;

            _recorder.Position = 400;
            _recorder.PlayCommand.Execute(null);
            WaitFor(() => _recorder.State == SpExec.Recorder.Types.Audio.AudioState.Stop);

            // Playback that runs out stops with the position at the end of the dictation.
            Assert.Equal(_recorder.Length, _recorder.Position);
            lock (positions) Assert.Contains(positions, p => p > 400 && p < _recorder.Length);
            Assert.Equal(70, _audioControl.GlobalWaveVolume);
            Assert.Equal(60, _audioControl.GlobalPlaybackSpeed);
            Assert.Empty(_errors.Shown);
        }

        [Fact]
        public void AFailingCommandIsShownOrHandedToTheApplicationWithoutLeavingTheWindow()
        {
            StartRecorder();
            _manager.Open(NewDictation("short.wav"));

            // 5000 ms lies beyond the end of the 1-second dictation. The test expects two entries:
            // an E_OUT_OF_RANGE message shown directly, and then, with error messages turned off,
            // the failing undo handed on as an event. The position ends at 0.
            _recorder.Position = 5000;
            _recorder.IsDisplayingErrorMessages = false;
            _recorder.UndoDeleteSelectionCommand.Execute(null);

            Assert.Equal(2, _errors.Shown.Count);
            Assert.Contains("E_OUT_OF_RANGE", _errors.Shown[0]);
            Assert.StartsWith("event: ", _errors.Shown[1]);
            Assert.Equal(0, _recorder.Position);
        }
    }
}
