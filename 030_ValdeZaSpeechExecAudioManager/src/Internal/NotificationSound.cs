/*
 * Each sound resource is copied to a temporary wave file with a new GUID in its name, so calls
 * never share a file. The file is then played on a new engine instance, and the call waits until
 * the engine reports stop or a timeout passes. In every case the engine is deinitialized and the
 * file deleted.
 */
using System;
using System.IO;
using System.Threading;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechMagic.SmXAudioLib;

namespace ValdeZa.SpeechExec.AudioManager.Internal
{
    /// <summary>
    /// Plays the short sounds that tell the user that recording starts or that a spoken instruction
    /// is to be entered, on an audio engine of their own. They are played to the end before the
    /// caller goes on.
    /// </summary>
    internal static class NotificationSound
    {
        internal static void PlayRecordingStarted(enAcousticRecordingStartedIndicationLevel level)
        {
            // Only Low and Mid pick their own sounds; any other level, including values outside
            // the enum, plays the standard recording-started sound.
            switch (level)
            {
                case enAcousticRecordingStartedIndicationLevel.Low:
                    Play(Properties.Resources.RecordingStartedNotifyLow);
                    break;
                case enAcousticRecordingStartedIndicationLevel.Mid:
                    Play(Properties.Resources.RecordingStartedNotifyMid);
                    break;
                default:
                    Play(Properties.Resources.RecordingStartedNotify);
                    break;
            }
        }

        internal static void PlayEnterSpokenInstruction()
        {
            Play(Properties.Resources.EnterSpokenInstructionNotify);
        }

        private static void Play(Stream sound)
        {
            string file = Path.Combine(Path.GetTempPath(), "SpeechExecNotification_" + Guid.NewGuid().ToString("N") + ".wav");
            try
            {
                // The using statement disposes the resource stream, so each stream passed in can
                // be played only once.
                using (sound)
                using (var copy = File.Create(file))
                {
                    sound.CopyTo(copy);
                }
                var engine = new SmAudioClass();
                using (var stopped = new ManualResetEvent(false))
                {
                    engine.StateChanged += state =>
                    {
                        if (state == SmXAudioState.smxsSTOP)
                        {
                            stopped.Set();
                        }
                    };
                    engine.Initialize();
                    try
                    {
                        engine.OpenFile(file);
                        // The event is reset just before Play, so a stop state raised while the
                        // file opens cannot end the wait early.
                        stopped.Reset();
                        engine.Play();
                        // SoundLength is in milliseconds, so an 800 ms sound waits at most 1800
                        // ms; if no stop event comes, the wait still ends.
                        stopped.WaitOne(engine.SoundLength + 1000);
                    }
                    finally
                    {
                        // Deinitialize runs even when OpenFile or Play throws, so no engine
                        // instance is left initialized.
                        engine.Deinitialize();
                    }
                }
            }
            finally
            {
                // The temporary file is deleted even when copying or playback fails.
                File.Delete(file);
            }
        }
    }
}
