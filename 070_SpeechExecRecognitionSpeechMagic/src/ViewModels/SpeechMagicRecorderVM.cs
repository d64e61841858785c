using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.UI.Interfaces;

namespace SpeechExec.Recognition.SpeechMagic.UI.ViewModels
{
    /// <summary>
    /// The model of the SpeechMagic recorder window: the recorder session writes the dictated text into
    /// the window's editor, and the commands spoken into the microphone run here, unless their
    /// processing is paused (while a dialog of the window is open).
    /// </summary>
    public class SpeechMagicRecorderVM : SpeechMagicEditorVMBase
    {
        private int _pauseCount;

        public SpeechMagicRecorderVM(IRecorderSession session, ISpeechMagicRecorderWindow window)
            : base(session, window)
        {
            RecorderSession = session;
            session.CommandRecognized += OnCommandRecognized;
            window.FirstPaint += () => RecorderSession.CreateTextDocumentInUIThread(Window.RtfEditor);
        }

        public IRecorderSession RecorderSession { get; }

        /// <summary>Spoken commands are ignored until <see cref="ResumeAudioCommandProcessing"/> (calls nest).</summary>
        public void StopAudioCommandProcessing()
        {
            _pauseCount++;
        }

        public void ResumeAudioCommandProcessing()
        {
            if (_pauseCount > 0) _pauseCount--;
        }

        public bool IsAudioCommandProcessingPaused => _pauseCount > 0;

        private void OnCommandRecognized(VocalCommandId command)
        {
            if (IsAudioCommandProcessingPaused) return;
            switch (command)
            {
                case VocalCommandId.ScratchThat:
                    RecorderSession.ScratchThat();
                    break;
                case VocalCommandId.UndoScratchThat:
                    RecorderSession.UndoScratchThat();
                    break;
                case VocalCommandId.MicrophoneOff:
                    RecorderSession.Stop();
                    break;
                // formatting, fields and autotexts are carried out in the document by the session
            }
        }
    }
}
