using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.UI.Properties;

namespace SpeechExec.Recognition.SpeechMagic.UI.ViewModels.AutotextProperties
{
    /// <summary>
    /// The properties of the autotext being edited: its name, the context it belongs to and the
    /// phonetic transcription it is dictated by. They are checked against the other autotexts
    /// (<see cref="Initialize"/>) and written to the autotext when it is saved.
    /// </summary>
    public class AutotextPropertiesVM : INotifyPropertyChanged
    {
        private readonly Autotext _autotext;
        private List<Autotext> _otherAutotexts = new List<Autotext>();
        private string _name;
        private string _contextName;
        private string _phoneticTranscription;

        public AutotextPropertiesVM(Autotext autotext)
        {
            _autotext = autotext ?? throw new ArgumentNullException(nameof(autotext));
            _name = autotext.Name;
            _contextName = autotext.Context;
            _phoneticTranscription = autotext.PhoneticTranscription;
            Contexts = new string[0];
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The contexts the autotext may belong to.</summary>
        public string[] Contexts { get; private set; }

        public string Name
        {
            get => _name;
            set { _name = value; Changed(nameof(Name)); }
        }

        public string ContextName
        {
            get => _contextName;
            set { _contextName = value; Changed(nameof(ContextName)); }
        }

        public string PhoneticTranscription
        {
            get => _phoneticTranscription;
            set { _phoneticTranscription = value; Changed(nameof(PhoneticTranscription)); }
        }

        /// <summary>
        /// The contexts to choose from and the other autotexts (the one edited left out); a context
        /// that is not among them is replaced by the first.
        /// </summary>
        public void Initialize(string[] contexts, IEnumerable<Autotext> otherAutotexts)
        {
            Contexts = contexts ?? new string[0];
            _otherAutotexts = (otherAutotexts ?? Enumerable.Empty<Autotext>()).Where(x => !ReferenceEquals(x, _autotext)).ToList();
            if (Contexts.Length > 0 && !Contexts.Contains(_contextName))
            {
                _contextName = Contexts[0];
            }
            Changed(nameof(Contexts));
            Changed(nameof(ContextName));
        }

        /// <summary>
        /// Why the properties can't be saved: no name, or the name of another autotext of the same
        /// context and level; null when they can.
        /// </summary>
        public string GetError()
        {
            if (string.IsNullOrWhiteSpace(_name))
            {
                return Resources.ErrorAutotextNameEmpty;
            }
            bool taken = _otherAutotexts.Any(x => x.Level == _autotext.Level && x.Context == _contextName
                                                  && string.Equals(x.Name, _name.Trim(), StringComparison.OrdinalIgnoreCase));
            return taken ? string.Format(Resources.ErrorAutotextNameExists, _name.Trim()) : null;
        }

        /// <summary>Writes the properties to the autotext and marks its conflict with the other levels' autotexts.</summary>
        public void ApplyTo()
        {
            _autotext.Name = _name.Trim();
            _autotext.Context = _contextName;
            _autotext.PhoneticTranscription = string.IsNullOrWhiteSpace(_phoneticTranscription) ? null : _phoneticTranscription.Trim();
            _autotext.UpdateConflictedState(_otherAutotexts);
        }

        private void Changed(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
