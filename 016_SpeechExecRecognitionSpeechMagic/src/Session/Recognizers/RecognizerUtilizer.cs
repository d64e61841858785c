using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using ValdeZa.SpeechExec;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Constants;
using SpeechExec.Recognition.SpeechMagic.Enums;

namespace SpeechExec.Recognition.SpeechMagic.Session.Recognizers
{
    /// <summary>
    /// Switches the core session between the dictation and the command recognizer (one grammar
    /// each) and keeps the words of the command grammar: the vocal commands of recorder sessions and
    /// the autotext names.
    /// </summary>
    internal class RecognizerUtilizer
    {
        internal const string AutotextRule = "AutotextName";

        private readonly global::SpeechMagic.Interop.SmIaCore.Session _session;
        private SpeechMagicRecognizerTypes _activeRecognizer;

        public RecognizerUtilizer(global::SpeechMagic.Interop.SmIaCore.Session session)
        {
            Trace.LogEnter(nameof(RecognizerUtilizer), nameof(RecognizerUtilizer));
            _session = session;
            SetActiveRecognizer(SpeechMagicRecognizerTypes.Dictation);
        }

        public virtual GrammarData GetGrammar(SpeechMagicRecognizerTypes recognizer)
        {
            return new GrammarData(recognizer.ToString(), Path.Combine(SpeechMagicConstants.GrammarFolder, recognizer + SpeechMagicConstants.GrammarFileExtension));
        }

        public virtual bool IsRecognizerActive(SpeechMagicRecognizerTypes recognizer)
        {
            return _activeRecognizer == recognizer;
        }

        public virtual SpeechMagicRecognizerTypes GetActiveRecognizer()
        {
            return _activeRecognizer;
        }

        public virtual void SetActiveRecognizer(SpeechMagicRecognizerTypes recognizer)
        {
            Trace.LogEnter(nameof(RecognizerUtilizer), nameof(SetActiveRecognizer), "{0}", recognizer);
            _activeRecognizer = recognizer;
            _session.ActiveGrammar = GetGrammar(recognizer).Name;
        }

        public virtual void SetActiveRecognizerIfNeeded(SpeechMagicRecognizerTypes recognizer)
        {
            if (!IsRecognizerActive(recognizer))
            {
                SetActiveRecognizer(recognizer);
            }
        }

        /// <summary>
        /// Puts the autotext names into the command grammar, so "insert autotext NAME" is heard.
        /// </summary>
        public virtual void UpdateAutotextNamesInGrammar(AutotextWithoutContext[] autotexts)
        {
            Trace.LogEnter(nameof(RecognizerUtilizer), nameof(UpdateAutotextNamesInGrammar));
            _session.SetRuleWords(GetGrammar(SpeechMagicRecognizerTypes.Command).Name, AutotextRule,
                                  (autotexts ?? new AutotextWithoutContext[0]).Select(x => x.Name).ToArray());
        }

        /// <summary>
        /// The vocal commands of recorder sessions (those marked with SupportedSessionType Recorder),
        /// each unweighted, with its name as display name ("ScratchThat" gives "Scratch That").
        /// </summary>
        public virtual IEnumerable<VocalCommand> GetInitializedVocalCommands()
        {
            foreach (FieldInfo field in typeof(VocalCommandId).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var sessionTypes = (SupportedSessionTypeAttribute[])field.GetCustomAttributes(typeof(SupportedSessionTypeAttribute), false);
                if (sessionTypes.Any(x => x.SessionType == SessionType.Recorder))
                {
                    yield return new VocalCommand((VocalCommandId)field.GetValue(null), Regex.Replace(field.Name, "(?<=[a-z])(?=[A-Z])", " "), 0);
                }
            }
        }
    }
}
