/*
 * Runs AudioManager against the real SmAudioClass engine, using short wave files written into a
 * temporary folder, and checks state, length and position after each operation. Every test builds
 * its own manager through Create. The Settings stub is shared with that manager, so a setting
 * changed after creation still takes effect. Playback and recording run while the calls return, so
 * the tests poll or sleep and accept ranges for recorded lengths. Engine failures surface either
 * as COMException or as AudioCOMException, both carrying the engine's error code.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using SpExec.Recorder.Types.Audio;
using ValdeZa.SpeechExec.AudioManager.Enums;
using ValdeZa.SpeechExec.AudioManager.Exceptions;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechMagic.SmXAudioLib;
using Xunit;

namespace ValdeZa.SpeechExec.AudioManager.Tests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own folder and settings
    /// object, and Dispose removes the folder afterwards.
    /// </summary>
    public class AudioManagerTests : IDisposable
    {
        private readonly string _folder = Wave.TempFolder();
        private readonly Settings _settings = new Settings();

        public void Dispose()
        {
            // Attributes are reset first because one test marks its file read-only, which would
            // block the recursive delete.
            foreach (string file in Directory.GetFiles(_folder))
            {
                File.SetAttributes(file, FileAttributes.Normal);
            }
            Directory.Delete(_folder, true);
        }

        private AudioManager Create(bool isRecorder = true)
        {
            var manager = new AudioManager(new AudioManagerParameter
            {
                SmAudio = new SmAudioClass(),
                IsRecorder = isRecorder,
                AudioSettings = _settings
            });
            // InitializeAudioControl runs before the manager is handed out, so no test calls Open,
            // New or a transport method on a manager that has not been initialized.
            manager.InitializeAudioControl();
            return manager;
        }

        /// <summary>
        /// Polls every 20 ms until the condition holds or the time runs out, then asserts once more
        /// so a timeout fails with a message instead of carrying on in the wrong state.
        /// </summary>
        private static void WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.UtcNow < deadline)
            {
                Thread.Sleep(20);
            }
            Assert.True(condition(), "condition not met in time");
        }

        [Fact]
        public void OpensPlaysRecordsAndSavesADictation()
        {
            // Wave.Write returns the path it wrote; the manager reports 1000 back as SoundLength.
            string file = Wave.Write(Path.Combine(_folder, "d1.wav"), 1000);
            AudioManager manager = Create();
            var states = new ConcurrentQueue<AudioState>();
            var positions = new ConcurrentQueue<int>();
            int maxLevel = 0;
            manager.AudioStateChanged += s => states.Enqueue(s);
            manager.SoundPositionChanged += p => positions.Enqueue(p);
            // The handlers may run on other threads, so states and positions go into concurrent
            // queues, and maxLevel keeps only the highest volume seen.
            manager.VolumeChanged += level => maxLevel = Math.Max(maxLevel, level);

            manager.Open(file);
            Assert.Equal(1000, manager.SoundLength);
            Assert.Equal(16000, manager.CustomAudioFormat.nSamplesPerSec);
            Assert.Equal(16, manager.CustomAudioFormat.wBitsPerSample);
            Assert.Equal(enAudioFormat.SHARED_enAudioPCM, manager.AudioFormat);
            Assert.Equal(AudioState.Stop, manager.State);

            // Play from 700 ms to the end.
            manager.SoundPosition = 700;
            manager.Play();
            Assert.Equal(AudioState.Play, manager.State);
            // Play returns at once; the state turns to Stop on its own at the end of the sound,
            // and the position then equals the length.
            WaitFor(() => manager.State == AudioState.Stop);
            Assert.Equal(1000, manager.SoundPosition);
            Assert.Contains(AudioState.Play, states);
            // The last state event must be Stop, not only the current value of State.
            Assert.Equal(AudioState.Stop, states.ToArray()[states.Count - 1]);
            Assert.Contains(positions, p => p > 700 && p < 1000);
            // A level above 30 shows that the written file holds a tone rather than silence.
            Assert.True(maxLevel > 30, "level of the tone: " + maxLevel);

            // Insert 300 ms at the start, then overwrite 200 ms from the start.
            manager.SoundPosition = 0;
            manager.RecordMode = RecordMode.Insert;
            // In insert mode a second Record call ends the recording, with no Stop needed.
            manager.Record();
            Assert.Equal(AudioState.RecordInsert, manager.State);
            Thread.Sleep(300);
            manager.Record();
            // Inserting grows the length, so the inserted amount is the new length minus the 1000
            // ms file; the range allows for start and stop delays around the 300 ms sleep, and the
            // position ends where the insert ends.
            int inserted = manager.SoundLength - 1000;
            Assert.InRange(inserted, 250, 800);
            Assert.Equal(inserted, manager.SoundPosition);
            Assert.True(manager.FileModified);

            manager.SoundPosition = 0;
            manager.RecordMode = RecordMode.Overwrite;
            manager.Record();
            Assert.Equal(AudioState.Record, manager.State);
            Thread.Sleep(150);
            manager.Stop();
            // Overwriting from 0 replaces audio in place, so the length stays at 1000 plus the
            // insert.
            Assert.Equal(1000 + inserted, manager.SoundLength);

            // Save clears FileModified; CloseInSdk then returns the manager to Idle, and reopening
            // the file shows that the new length was written.
            manager.Save();
            Assert.False(manager.FileModified);
            manager.CloseInSdk();
            Assert.Equal(AudioState.Idle, manager.State);

            manager.Open(file);
            Assert.Equal(1000 + inserted, manager.SoundLength);
            manager.Deinitialize();
        }

        [Fact]
        public void PlayWithoutADictationGivesTheLocalizedEngineError()
        {
            AudioManager manager = Create();
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            // The message text is localized, so the UI culture is fixed to en-US for the call and
            // restored in finally, even when the assertion fails.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            AudioCOMException ex;
            try
            {
                ex = Assert.Throws<AudioCOMException>(() => manager.Play());
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
            // Play wraps the engine error: HResult keeps the engine code, Message adds the code's
            // name after the localized text, and the engine's COMException remains as
            // InnerException.
            Assert.Equal((int)SmXAudioError.E_INCORRECT_STATE, ex.HResult);
            Assert.Equal("Current work situation prohibits desired action.", ex.LocalizedMessage);
            Assert.Equal("Current work situation prohibits desired action. (E_INCORRECT_STATE)", ex.Message);
            Assert.IsType<COMException>(ex.InnerException);
        }

        [Fact]
        public void RecordWithoutADictationThrowsTheEngineErrorItself()
        {
            AudioManager manager = Create();
            // Record, unlike Play, lets the engine's COMException through without wrapping it.
            var ex = Assert.Throws<COMException>(() => manager.Record());
            Assert.Equal((int)SmXAudioError.E_INCORRECT_STATE, ex.ErrorCode);
        }

        [Fact]
        public void AWriteProtectedDictationIsReportedToARecorderAndCannotBeRecorded()
        {
            string file = Wave.Write(Path.Combine(_folder, "ro.wav"), 500);
            // With the file read-only, the recorder raises SmAudioErrorOccured during Open with
            // ReadOnlyFile and isShowing true, yet still opens the file read-only.
            File.SetAttributes(file, FileAttributes.ReadOnly);
            AudioManager recorder = Create();
            SmAudioErrors? reported = null;
            bool showing = false;
            recorder.SmAudioErrorOccured += (error, isShowing) => { reported = error; showing = isShowing; };

            recorder.Open(file);

            Assert.Equal(SmAudioErrors.ReadOnlyFile, reported);
            Assert.True(showing);
            Assert.True(recorder.IsDictationOpenedReadOnly);
            var ex = Assert.Throws<COMException>(() => recorder.Record());
            // Recording into that file then fails with the engine's read-only error.
            Assert.Equal((int)SmXAudioError.AERR_FILE_READ_ONLY, ex.ErrorCode);
        }

        [Fact]
        public void APlayerOpensReadOnlyWithoutReportingIt()
        {
            // This file is writable, yet a player still opens it read-only without raising
            // SmAudioErrorOccured, and Save then fails.
            string file = Wave.Write(Path.Combine(_folder, "p.wav"), 500);
            AudioManager player = Create(isRecorder: false);
            bool reported = false;
            player.SmAudioErrorOccured += (error, isShowing) => reported = true;

            player.Open(file);

            Assert.False(reported);
            Assert.True(player.IsDictationOpenedReadOnly);
            Assert.Throws<COMException>(() => player.Save());
        }

        [Fact]
        public void MovingThePositionStopsPlaybackUnlessResumeIsSet()
        {
            string file = Wave.Write(Path.Combine(_folder, "m.wav"), 5000);
            AudioManager manager = Create();
            manager.Open(file);

            manager.Play();
            // By default, setting the position during playback stops it, and the position keeps
            // the new value.
            manager.SoundPosition = 2000;
            Assert.Equal(AudioState.Stop, manager.State);
            Assert.Equal(2000, manager.SoundPosition);

            // The manager built earlier reads this shared settings object, so turning the option
            // on here changes its behavior.
            _settings.AutoResumePlaybackAfterPosChange = true;
            manager.Play();
            manager.SoundPosition = 1000;
            Assert.Equal(AudioState.Play, manager.State);
            manager.Stop();
            // Playback resumed at 1000 and ran briefly before Stop, so the position lies a little
            // past 1000.
            Assert.InRange(manager.SoundPosition, 1000, 1500);
        }

        [Fact]
        public void ForcedAppendModeRecordsAtTheEnd()
        {
            string file = Wave.Write(Path.Combine(_folder, "a.wav"), 1000);
            AudioManager manager = Create();
            manager.Open(file);
            // With ForceAppendMode set, the RecordMode setter turns Overwrite into Append, and
            // recording starts at the end whatever the position.
            manager.ForceAppendMode = true;
            manager.RecordMode = RecordMode.Overwrite;
            Assert.Equal(RecordMode.Append, manager.RecordMode);

            manager.SoundPosition = 0;
            manager.Record();
            Thread.Sleep(200);
            manager.Record();

            // The roughly 200 ms recording went to the end, so the length passes 1100 and the
            // position sits at the new end.
            Assert.True(manager.SoundLength > 1100);
            Assert.Equal(manager.SoundLength, manager.SoundPosition);
        }

        [Fact]
        public void DeletedSelectionCanBeUndoneOnce()
        {
            string file = Wave.Write(Path.Combine(_folder, "s.wav"), 2000);
            AudioManager manager = Create();
            manager.Open(file);
            manager.SelectionStart = 500;
            manager.SelectionEnd = 1500;

            // Deleting 500 to 1500 of 2000 ms leaves 1000 ms, moves the position to the old start
            // and collapses the selection.
            manager.DeleteSelection();
            Assert.Equal(1000, manager.SoundLength);
            Assert.Equal(500, manager.SoundPosition);
            Assert.Equal(manager.SelectionStart, manager.SelectionEnd);

            manager.UndoDeleteSelection();
            Assert.Equal(2000, manager.SoundLength);
            // Only one deletion can be undone; a second undo gets AERR_NOTHING_TO_UNDO.
            var ex = Assert.Throws<COMException>(() => manager.UndoDeleteSelection());
            Assert.Equal((int)SmXAudioError.AERR_NOTHING_TO_UNDO, ex.ErrorCode);
        }

        [Fact]
        public void NewDictationHasTheRecordingFormatOfTheSettings()
        {
            string file = Path.Combine(_folder, "new.wav");
            // The format is set before Create and New, and New takes it from the settings: 11025
            // samples per second here, with a length of 0.
            _settings.RecordingFormat = enAudioFormat.SHARED_enAudioPCM_11kHz;
            AudioManager manager = Create();

            manager.New(file, null);

            Assert.True(File.Exists(file));
            Assert.Equal(file, manager.FilePath);
            Assert.Equal(11025, manager.CustomAudioFormat.nSamplesPerSec);
            Assert.Equal(enAudioFormat.SHARED_enAudioPCM_11kHz, manager.AudioFormat);
            Assert.Equal(0, manager.SoundLength);
        }

        [Fact]
        public void RecordingStartsOnceTheNotificationSoundHasPlayed()
        {
            AudioManager manager = Create();
            manager.New(null, null);
            // The option is turned on after New and before Record, which plays the notification
            // sound before the state becomes RecordInsert.
            _settings.AcousticRecordingStartedIndication = true;
            bool seenPlaying = false;
            // The watcher spins for up to three seconds so it catches the flag while it is true;
            // after Record returns and the watcher ends, the flag must be false again.
            var watcher = new Thread(() =>
            {
                var end = DateTime.UtcNow.AddSeconds(3);
                while (!seenPlaying && DateTime.UtcNow < end)
                {
                    seenPlaying = manager.IsPlayingRecordingNotificationSound;
                }
            });
            watcher.Start();

            manager.Record();
            watcher.Join();

            Assert.True(seenPlaying);
            Assert.False(manager.IsPlayingRecordingNotificationSound);
            Assert.Equal(AudioState.RecordInsert, manager.State);
        }

        [Fact]
        public void WavDictationsHoldNoSpokenInstructions()
        {
            AudioManager manager = Create();
            manager.New(null, null);
            var ex = Assert.Throws<COMException>(() => manager.RecordSpokenInstruction());
            // unchecked lets the hex value, which is above int.MaxValue, become the negative int
            // that ErrorCode holds.
            Assert.Equal(unchecked((int)0x80040A10), ex.ErrorCode);
        }

        /// <summary>The dictation's audio settings as the audio manager reads them.</summary>
        private sealed class Settings : IAudioSettingsFeatures
        {
            public bool AutoResumePlaybackAfterPosChange { get; set; }
            public int VALevel { get; set; }
            /// <summary>
            /// Defaults to PCM; every other member starts at its type's default, so options such as
            /// AutoResumePlaybackAfterPosChange stay off until a test turns them on.
            /// </summary>
            public enAudioFormat RecordingFormat { get; set; } = enAudioFormat.SHARED_enAudioPCM;
            public WAVEFORMATEX CustomRecordingFormat { get; set; }
            public bool EnableCMDForSpokenInstruction { get; set; }
            public int Volume { get; set; }
            public int Speed { get; set; }
            public int Tone { get; set; }
            public bool AcousticSpokenInstructionIndication { get; set; }
            public bool EnableRecordStandby { get; set; }
            public bool AcousticRecordingStartedIndication { get; set; }
            public enAcousticRecordingStartedIndicationLevel AcousticRecordingStartedIndicationLevel { get; set; }
            public bool PushToTalkEnabled { get; set; }
            public int Balance { get; set; }
            public int RecordingVolume { get; set; }
            public AudioChannelMode ChannelMode { get; set; }

            /// <summary>
            /// Empty, so nothing the manager does in these tests can open a dialog.
            /// </summary>
            public void ShowPreferencesDialog(int handle, bool isRecorder)
            {
            }
        }
    }
}
