using System;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.UI.Interfaces;
using SpeechExec.Recognition.SpeechMagic.UI.Properties;
using SpeechExec.Recognition.SpeechMagic.UI.ViewModels.AutotextProperties;

namespace SpeechExec.Recognition.SpeechMagic.UI.ViewModels
{
    /// <summary>
    /// The model of the autotext editor: the session opens the autotext's text in the window's editor
    /// when the window is first painted; Save writes the properties and the text to the autotext
    /// (<see cref="SaveRequested"/> tells the owner); jump points are inserted where the cursor is.
    /// </summary>
    public class SpeechMagicAutotextEditorVM : SpeechMagicEditorVMBase
    {
        private readonly Autotext _autotext;
        private readonly IAutotextEditorSession _session;

        public SpeechMagicAutotextEditorVM(Autotext autotext, IAutotextEditorSession session, ISpeechMagicRecorderWindow window)
            : base(session, window)
        {
            _autotext = autotext ?? throw new ArgumentNullException(nameof(autotext));
            _session = session;
            AutotextProperties = new AutotextPropertiesVM(autotext);
            Title = string.IsNullOrEmpty(autotext.Name) ? Resources.TitleNewAutotext : string.Format(Resources.TitleAutotext, autotext.Name);
            window.FirstPaint += () => _session.OpenAutotextInUIThread(Window.RtfEditor, _autotext);
        }

        /// <summary>Raised after each save.</summary>
        public event Action SaveRequested;

        public AutotextPropertiesVM AutotextProperties { get; }

        /// <summary>The last reason a save was refused, null after a save.</summary>
        public string LastError { get; private set; }

        /// <summary>Saves the properties and the text; false (and <see cref="LastError"/>) when the properties are refused.</summary>
        public bool Save()
        {
            LastError = AutotextProperties.GetError();
            if (LastError != null)
            {
                return false;
            }
            AutotextProperties.ApplyTo();
            _session.Save();
            Title = string.Format(Resources.TitleAutotext, _autotext.Name);
            SaveRequested?.Invoke();
            return true;
        }

        /// <summary>Asks the window for a jump point and inserts it; false when the user cancelled.</summary>
        public bool InsertJumpPoint()
        {
            JumpPoint jumpPoint = Window.GetNewJumppointDetails();
            if (jumpPoint == null)
            {
                return false;
            }
            _session.InsertJumppoint(jumpPoint);
            return true;
        }
    }
}
