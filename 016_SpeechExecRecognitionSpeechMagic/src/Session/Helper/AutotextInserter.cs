using System;
using System.Linq;
using ValdeZa.SpeechExec;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Enums;
using SpeechExec.Recognition.SpeechMagic.Session.Recognizers;
using SpeechMagic.InterActive.Editor.TextInterface;
using SpeechMagic.Interop.SmIa;

namespace SpeechExec.Recognition.SpeechMagic.Session.Helper
{
    /// <summary>
    /// Inserts autotexts by name into the session's document and counts their use; the most used
    /// come first in AvailableAutotexts.
    /// </summary>
    internal class AutotextInserter
    {
        private AutotextWithoutContext[] _autotexts = new AutotextWithoutContext[0];

        public virtual AutotextWithoutContext[] AvailableAutotexts
        {
            get { return _autotexts.OrderBy(x => x).ToArray(); }
        }

        public virtual bool IsAutotextInserted { get; private set; }

        public virtual void Initialize(AutotextWithoutContext[] autotexts)
        {
            Trace.LogEnter(nameof(AutotextInserter), nameof(Initialize));
            _autotexts = autotexts ?? new AutotextWithoutContext[0];
        }

        /// <summary>
        /// Inserts the autotext of that name (case does not matter) at the cursor and goes back to
        /// dictation; an unknown name is ignored.
        /// </summary>
        public virtual void InsertAutotext(string autotextName, IStandardDocument document, ITextDocument textDocument, RecognizerUtilizer recognizers)
        {
            Trace.LogEnter(nameof(AutotextInserter), nameof(InsertAutotext), "{0}", autotextName);

            AutotextWithoutContext autotext = _autotexts.FirstOrDefault(x => string.Equals(x.Name, autotextName, StringComparison.OrdinalIgnoreCase));
            if (autotext == null)
            {
                Trace.Log("Autotext not found: " + autotextName);
                return;
            }

            document.InsertAutotext(autotext.Name, autotext.Content);
            autotext.IncrementWeight();
            IsAutotextInserted = true;
            recognizers.SetActiveRecognizerIfNeeded(SpeechMagicRecognizerTypes.Dictation);
        }
    }
}
