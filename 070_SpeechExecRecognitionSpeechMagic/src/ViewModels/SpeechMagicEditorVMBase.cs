using System;
using System.ComponentModel;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.UI.Interfaces;
using SpeechExec.Recognition.UI.Common.Enums;

namespace SpeechExec.Recognition.SpeechMagic.UI.ViewModels
{
    /// <summary>
    /// The model of a SpeechMagic editor window: the session it edits, the window's title and zoom,
    /// and the commands of the window. Close and Cancel close the window (the session is disposed with
    /// it); a derived model may keep it open first (unsaved changes).
    /// </summary>
    public abstract class SpeechMagicEditorVMBase : INotifyPropertyChanged
    {
        private string _title;
        private double _rtfZoomFactor = 1d;
        private bool _isDictationPropertyPanelVisible;

        protected SpeechMagicEditorVMBase(ISpeechMagicSession session, ISpeechMagicRecorderWindow window)
        {
            Session = session ?? throw new ArgumentNullException(nameof(session));
            Window = window ?? throw new ArgumentNullException(nameof(window));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ISpeechMagicSession Session { get; }

        protected ISpeechMagicRecorderWindow Window { get; }

        public string Title
        {
            get => _title;
            set { _title = value; OnPropertyChanged(nameof(Title)); }
        }

        /// <summary>The zoom of the text (1 = 100 %).</summary>
        public double RtfZoomFactor
        {
            get => _rtfZoomFactor;
            set { _rtfZoomFactor = value; OnPropertyChanged(nameof(RtfZoomFactor)); }
        }

        /// <summary>Whether the panel of the document's properties (an autotext's name, context...) is shown.</summary>
        public bool IsDictationPropertyPanelVisible
        {
            get => _isDictationPropertyPanelVisible;
            set { _isDictationPropertyPanelVisible = value; OnPropertyChanged(nameof(IsDictationPropertyPanelVisible)); }
        }

        /// <summary>
        /// Runs a command of the window (a button, a key, the window's close box); fromDevice tells a
        /// command given on the microphone. False when the command did not run (the window stays open).
        /// </summary>
        public virtual bool ExecuteCommand(Command command, bool fromDevice)
        {
            switch (command)
            {
                case Command.Close:
                case Command.CloseWindow:
                case Command.Cancel:
                    return CanClose(command) && Window.RequestClose(command);
                default:
                    return false;
            }
        }

        /// <summary>Whether the window may close for the command (a derived model asks about unsaved changes).</summary>
        protected virtual bool CanClose(Command command)
        {
            return true;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
