/*
 * Turns a text into phonetic transcriptions using the language of a ConText in the local cache.
 * The public overloads only differ in how the ConText is found, either the first one or one chosen
 * by name. Both pass its language to Generate, which calls the SDK transcription class and wraps
 * the strings and the quality it reports.
 */
using System;
using System.Linq;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Core;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.LocalCache;
using SpeechMagic.Interop.SmIa;

namespace SpeechExec.Recognition.SpeechMagic.Session.Helper
{
    /// <summary>
    /// Generates phonetic transcriptions (of autotext and jump point names) in the language of a
    /// ConText of the local cache.
    /// </summary>
    internal class PhoneticTranscriber
    {
        public virtual string[] AvailableContexts
        {
            // Queries the local cache again on every read, so the list follows cache
            // synchronization.
            get { return ObjectFactory.GetInstance<LocalCacheManager>().GetAvailableContexts().Select(x => x.Name).ToArray(); }
        }

        /// <summary>
        /// In the language of the first ConText of the cache.
        /// </summary>
        public virtual GeneratedPhoneticTranscriptions GeneratePhoneticTranscriptions(string text)
        {
            // The cache's list order decides which ConText is used; an empty cache throws instead
            // of guessing a language.
            Context context = ObjectFactory.GetInstance<LocalCacheManager>().GetAvailableContexts().FirstOrDefault();
            if (context == null)
            {
                throw new InvalidOperationException("No ConText in the local SpeechMagic cache.");
            }
            return Generate(context.Language, text);
        }

        public virtual GeneratedPhoneticTranscriptions GeneratePhoneticTranscriptions(string context, string text)
        {
            // The name must match exactly, case included, because == is used; the first match
            // wins.
            Context found = ObjectFactory.GetInstance<LocalCacheManager>().GetAvailableContexts().FirstOrDefault(x => x.Name == context);
            if (found == null)
            {
                throw new ArgumentException("ConText not in the local SpeechMagic cache: " + context);
            }
            return Generate(found.Language, text);
        }

        private GeneratedPhoneticTranscriptions Generate(LanguageId language, string text)
        {
            Trace.LogEnter(nameof(PhoneticTranscriber), "Generate", "{0}", language);
            int quality;
            // The language goes to the SDK as the enum member's name, and the quality comes back
            // as an int that is cast to PhonTransQuality.
            string[] transcriptions = ObjectFactory.GetInstance<PhoneticTranscriptionClass>().Transcribe(language.ToString(), text, out quality);
            return new GeneratedPhoneticTranscriptions(text, transcriptions, (PhonTransQuality)quality);
        }
    }
}
