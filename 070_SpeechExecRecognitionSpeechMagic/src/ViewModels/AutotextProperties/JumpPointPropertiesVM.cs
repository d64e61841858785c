using System.ComponentModel;
using System.Linq;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;

namespace SpeechExec.Recognition.SpeechMagic.UI.ViewModels.AutotextProperties
{
    /// <summary>
    /// A new jump point of an autotext (WndNewJumpPoint): its name and the phonetic transcription it
    /// is reached by; without a name it is an unnamed field. The transcription can be generated from
    /// the name by the session.
    /// </summary>
    public class JumpPointPropertiesVM : INotifyPropertyChanged
    {
        private readonly IAutotextEditorSession _session;
        private string _name;
        private string _phoneticTranscription;

        public JumpPointPropertiesVM(IAutotextEditorSession session)
        {
            _session = session;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name
        {
            get => _name;
            set { _name = value; Changed(nameof(Name)); }
        }

        public string PhoneticTranscription
        {
            get => _phoneticTranscription;
            set { _phoneticTranscription = value; Changed(nameof(PhoneticTranscription)); }
        }

        /// <summary>Whether the window says that the autotext has no named jump point yet.</summary>
        public bool IsDisplayingWarningAboutNamedJumppoint { get; set; }

        /// <summary>Fills the transcription with the session's first one for the name (nothing without a name).</summary>
        public void GeneratePhoneticTranscription()
        {
            if (_session == null || string.IsNullOrWhiteSpace(_name)) return;
            var generated = _session.GeneratePhoneticTranscriptions(_name.Trim());
            string first = generated?.Transcriptions?.FirstOrDefault();
            if (first != null)
            {
                PhoneticTranscription = first;
            }
        }

        private void Changed(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
