/*
 * Translates between recognition language codes such as 'deu-DEU' and the names shown to users,
 * and holds fixed code tables shared by all instances. A constructor fills KnownLanguages with a
 * name per known code, taken either from the CommonStrings properties or, given a UI language,
 * from the resource manager in a chosen culture. GetLanguageDisplayedValue turns a code into 'Name
 * (code)', building a name from the code's own parts when it is not known, and
 * GetLanguageCodeFromDisplayedValue reads the code back out of that text.
 * CreateSortedLanguageRange pairs a list of codes with names from a caller-supplied dictionary and
 * sorts them by name. The round trip from displayed text back to a code only works for
 * seven-character codes.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Common.Resources;

namespace ValdeZa.SpeechExec.Common.Utility
{
    /// <summary>
    /// Instances differ only in the language of the names held in KnownLanguages; the constants and
    /// static tables are shared, and none of the methods below change KnownLanguages after
    /// construction.
    /// </summary>
    public class SELiveVoiceRecognitionLanguageHelper
    {
        /// <summary>
        /// This code is not a key of KnownLanguages, so GetLanguageDisplayedValue formats it
        /// through the unknown path: split into 'alw' and 'ASK', it shows as 'Alw (ASK) (alw-ASK)'.
        /// </summary>
        public const string UndefinedLanguageCode = "alw-ASK";
        /// <summary>
        /// Every constant from here down is a key in both constructors' tables, paired with a
        /// resource of matching name; a new language needs a constant, a row in each constructor
        /// and a key in StringResourceKeys, or one constructor will treat it as unknown.
        /// </summary>
        public const string ArabicEGLanguageCode = "ara-EGY";
        public const string ArabicSALanguageCode = "ara-SAU";
        public const string ArabicINLanguageCode = "ara-XWW";
        public const string BahasaLanguageCode = "ind-IDN";
        public const string CantoneseLanguageCode = "yue-CHN";
        public const string CatalanLanguageCode = "cat-ESP";
        public const string CroatianLanguageCode = "hrv-HRV";
        public const string CzechLanguageCode = "ces-CZE";
        public const string DanishLanguageCode = "dan-DNK";
        public const string DutchLanguageCode = "nld-NLD";
        public const string EnglishAULanguageCode = "eng-AUS";
        public const string EnglishUKLanguageCode = "eng-GBR";
        public const string EnglishUSLanguageCode = "eng-USA";
        public const string EnglishINLanguageCode = "eng-IND";
        public const string FinnishLanguageCode = "fin-FIN";
        public const string FrenchCALanguageCode = "fra-CAN";
        public const string FrenchFRLanguageCode = "fra-FRA";
        public const string GermanLanguageCode = "deu-DEU";
        public const string GreekLanguageCode = "ell-GRC";
        public const string HebrewLanguageCode = "heb-ISR";
        public const string HindiLanguageCode = "hin-IND";
        public const string HungarianLanguageCode = "hun-HUN";
        public const string ItalianLanguageCode = "ita-ITA";
        public const string JapaneseLanguageCode = "jpn-JPN";
        public const string KoreanLanguageCode = "kor-KOR";
        public const string MalayLanguageCode = "zlm-MYS";
        public const string MandarinCHLanguageCode = "cmn-CHN";
        public const string MandarinTWLanguageCode = "cmn-TWN";
        public const string NorwegianLanguageCode = "nor-NOR";
        public const string PolishLanguageCode = "pol-POL";
        public const string PortugueseBRLanguageCode = "por-BRA";
        public const string PortuguesePTLanguageCode = "por-PRT";
        public const string RomanianLanguageCode = "ron-ROU";
        public const string RussianLanguageCode = "rus-RUS";
        public const string SlovakLanguageCode = "slk-SVK";
        public const string SpanishESLanguageCode = "spa-ESP";
        public const string SpanishLALanguageCode = "spa-XLA";
        public const string SwedishLanguageCode = "swe-SWE";
        public const string ThaiLanguageCode = "tha-THA";
        public const string TurkishLanguageCode = "tur-TUR";
        public const string UkrainianLanguageCode = "ukr-UKR";
        public const string VietnameseLanguageCode = "vie-VNM";

        // Set of supported languages (used in DPMs with hard-coded file suffix)
        public static readonly string[] SupportedLanguageCodes = {
                        "ces-CZE",
                        "dan-DNK",
                        "nld-NLD",
                        "eng-AUS",
                        "eng-GBR",
                        "eng-USA",
                        "eng-IND",
                        "fin-FIN",
                        "fra-CAN",
                        "fra-FRA",
                        "deu-DEU",
                        "hin-IND",
                        "hun-HUN",
                        "ita-ITA",
                        "cmn-CHN",
                        "nor-NOR",
                        "pol-POL",
                        "por-PRT",
                        "rus-RUS",
                        "slk-SVK",
                        "spa-ESP",
                        "spa-XLA",
                        "swe-SWE",
                        "tha-THA",
                        "tur-TUR"
                                                };

        /// <summary>
        /// Holds the same 25 codes as SupportedLanguageCodes, in the same order, each mapped to a
        /// fixed label that is not localized, so the two need to be kept in step. A repeated key in
        /// this initializer throws while the static fields are set up, which makes every later use
        /// of the class fail with a type initialization error.
        /// </summary>
        public static readonly Dictionary<string, string> DPMLanguageCodes = new Dictionary<string, string>
                        {
                                { "ces-CZE", "SpeechLive SR - CZ" },
                                { "dan-DNK", "SpeechLive SR - DK" },
                                { "nld-NLD", "SpeechLive SR - NL" },
                                { "eng-AUS", "SpeechLive SR - EN-AUS" },
                                { "eng-GBR", "SpeechLive SR - EN-GB" },
                                { "eng-USA", "SpeechLive SR - EN-US" },
                                { "eng-IND", "SpeechLive SR - EN-IND" },
                                { "fin-FIN", "SpeechLive SR - FI" },
                                { "fra-CAN", "SpeechLive SR - FR-CAN" },
                                { "fra-FRA", "SpeechLive SR - FR-FR" },
                                { "deu-DEU", "SpeechLive SR - DE" },
                                { "hin-IND", "SpeechLive SR - HIN-IND" },
                                { "hun-HUN", "SpeechLive SR - HU" },
                                { "ita-ITA", "SpeechLive SR - IT" },
                                { "cmn-CHN", "SpeechLive SR - CMN-CHN" },
                                { "nor-NOR", "SpeechLive SR - NO" },
                                { "pol-POL", "SpeechLive SR - PL" },
                                { "por-PRT", "SpeechLive SR - PT" },
                                { "rus-RUS", "SpeechLive SR - RU" },
                                { "slk-SVK", "SpeechLive SR - SK" },
                                { "spa-ESP", "SpeechLive SR - ES" },
                                { "spa-XLA", "SpeechLive SR - ES-LAM" },
                                { "swe-SWE", "SpeechLive SR - SV" },
                                { "tha-THA", "SpeechLive SR - THA" },
                                { "tur-TUR", "SpeechLive SR - TR" }
                        };

        /// <summary>
        /// Resource entry names read by the culture-specific constructor; each value is spelled
        /// exactly like the CommonStrings property the parameterless constructor reads for the same
        /// language, so both constructors resolve the same entry. A misspelled value is not caught
        /// at compile time and makes GetString return null for that language.
        /// </summary>
        private class StringResourceKeys
        {
            public const string Key_SELiveVoiceRecLanguage_ArabicEG = "SELiveVoiceRecLanguage_ArabicEG";
            public const string Key_SELiveVoiceRecLanguage_ArabicSA = "SELiveVoiceRecLanguage_ArabicSA";
            public const string Key_SELiveVoiceRecLanguage_ArabicIN = "SELiveVoiceRecLanguage_ArabicIN";
            public const string Key_SELiveVoiceRecLanguage_Bahasa = "SELiveVoiceRecLanguage_Bahasa";
            public const string Key_SELiveVoiceRecLanguage_Cantonese = "SELiveVoiceRecLanguage_Cantonese";
            public const string Key_SELiveVoiceRecLanguage_Catalan = "SELiveVoiceRecLanguage_Catalan";
            public const string Key_SELiveVoiceRecLanguage_Croatian = "SELiveVoiceRecLanguage_Croatian";
            public const string Key_SELiveVoiceRecLanguage_Czech = "SELiveVoiceRecLanguage_Czech";
            public const string Key_SELiveVoiceRecLanguage_Danish = "SELiveVoiceRecLanguage_Danish";
            public const string Key_SELiveVoiceRecLanguage_Dutch = "SELiveVoiceRecLanguage_Dutch";
            public const string Key_SELiveVoiceRecLanguage_EnglishAU = "SELiveVoiceRecLanguage_EnglishAU";
            public const string Key_SELiveVoiceRecLanguage_EnglishUK = "SELiveVoiceRecLanguage_EnglishUK";
            public const string Key_SELiveVoiceRecLanguage_EnglishUS = "SELiveVoiceRecLanguage_EnglishUS";
            public const string Key_SELiveVoiceRecLanguage_EnglishIN = "SELiveVoiceRecLanguage_EnglishIN";
            public const string Key_SELiveVoiceRecLanguage_Finnish = "SELiveVoiceRecLanguage_Finnish";
            public const string Key_SELiveVoiceRecLanguage_FrenchCA = "SELiveVoiceRecLanguage_FrenchCA";
            public const string Key_SELiveVoiceRecLanguage_FrenchFR = "SELiveVoiceRecLanguage_FrenchFR";
            public const string Key_SELiveVoiceRecLanguage_German = "SELiveVoiceRecLanguage_German";
            public const string Key_SELiveVoiceRecLanguage_Greek = "SELiveVoiceRecLanguage_Greek";
            public const string Key_SELiveVoiceRecLanguage_Hebrew = "SELiveVoiceRecLanguage_Hebrew";
            public const string Key_SELiveVoiceRecLanguage_Hindi = "SELiveVoiceRecLanguage_Hindi";
            public const string Key_SELiveVoiceRecLanguage_Hungarian = "SELiveVoiceRecLanguage_Hungarian";
            public const string Key_SELiveVoiceRecLanguage_Italian = "SELiveVoiceRecLanguage_Italian";
            public const string Key_SELiveVoiceRecLanguage_Japanese = "SELiveVoiceRecLanguage_Japanese";
            public const string Key_SELiveVoiceRecLanguage_Korean = "SELiveVoiceRecLanguage_Korean";
            public const string Key_SELiveVoiceRecLanguage_Malay = "SELiveVoiceRecLanguage_Malay";
            public const string Key_SELiveVoiceRecLanguage_MandarinCH = "SELiveVoiceRecLanguage_MandarinCH";
            public const string Key_SELiveVoiceRecLanguage_MandarinTW = "SELiveVoiceRecLanguage_MandarinTW";
            public const string Key_SELiveVoiceRecLanguage_Norwegian = "SELiveVoiceRecLanguage_Norwegian";
            public const string Key_SELiveVoiceRecLanguage_Polish = "SELiveVoiceRecLanguage_Polish";
            public const string Key_SELiveVoiceRecLanguage_PortugueseBR = "SELiveVoiceRecLanguage_PortugueseBR";
            public const string Key_SELiveVoiceRecLanguage_PortuguesePT = "SELiveVoiceRecLanguage_PortuguesePT";
            public const string Key_SELiveVoiceRecLanguage_Romanian = "SELiveVoiceRecLanguage_Romanian";
            public const string Key_SELiveVoiceRecLanguage_Russian = "SELiveVoiceRecLanguage_Russian";
            public const string Key_SELiveVoiceRecLanguage_Slovak = "SELiveVoiceRecLanguage_Slovak";
            public const string Key_SELiveVoiceRecLanguage_SpanishES = "SELiveVoiceRecLanguage_SpanishES";
            public const string Key_SELiveVoiceRecLanguage_SpanishLA = "SELiveVoiceRecLanguage_SpanishLA";
            public const string Key_SELiveVoiceRecLanguage_Swedish = "SELiveVoiceRecLanguage_Swedish";
            public const string Key_SELiveVoiceRecLanguage_Thai = "SELiveVoiceRecLanguage_Thai";
            public const string Key_SELiveVoiceRecLanguage_Turkish = "SELiveVoiceRecLanguage_Turkish";
            public const string Key_SELiveVoiceRecLanguage_Ukrainian = "SELiveVoiceRecLanguage_Ukrainian";
            public const string Key_SELiveVoiceRecLanguage_Vietnamese = "SELiveVoiceRecLanguage_Vietnamese";
        }

        /// <summary>
        /// Maps each known code to its display name in the culture fixed at construction. Only the
        /// constructors assign it, but the getter hands out the dictionary itself, so a caller
        /// adding entries changes what GetLanguageDisplayedValue treats as known. Keys compare with
        /// the default ordinal, case-sensitive comparer.
        /// </summary>
        public Dictionary<string, string> KnownLanguages { get; private set; }

        /// <summary>
        /// Names come from the CommonStrings properties, so they follow whatever culture those
        /// properties resolve with rather than one chosen by the caller.
        /// </summary>
        public SELiveVoiceRecognitionLanguageHelper()
        {
            KnownLanguages = new Dictionary<string, string>
                        {
                                { ArabicEGLanguageCode, CommonStrings.SELiveVoiceRecLanguage_ArabicEG },
                                { ArabicSALanguageCode, CommonStrings.SELiveVoiceRecLanguage_ArabicSA },
                                { ArabicINLanguageCode, CommonStrings.SELiveVoiceRecLanguage_ArabicIN },
                                { BahasaLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Bahasa },
                                { CantoneseLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Cantonese },
                                { CatalanLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Catalan },
                                { CroatianLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Croatian },
                                { CzechLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Czech },
                                { DanishLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Danish },
                                { DutchLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Dutch },
                                { EnglishAULanguageCode, CommonStrings.SELiveVoiceRecLanguage_EnglishAU },
                                { EnglishUKLanguageCode, CommonStrings.SELiveVoiceRecLanguage_EnglishUK },
                                { EnglishUSLanguageCode, CommonStrings.SELiveVoiceRecLanguage_EnglishUS },
                                { EnglishINLanguageCode, CommonStrings.SELiveVoiceRecLanguage_EnglishIN },
                                { FinnishLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Finnish },
                                { FrenchCALanguageCode, CommonStrings.SELiveVoiceRecLanguage_FrenchCA },
                                { FrenchFRLanguageCode, CommonStrings.SELiveVoiceRecLanguage_FrenchFR },
                                { GermanLanguageCode, CommonStrings.SELiveVoiceRecLanguage_German },
                                { GreekLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Greek },
                                { HebrewLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Hebrew },
                                { HindiLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Hindi },
                                { HungarianLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Hungarian },
                                { ItalianLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Italian },
                                { JapaneseLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Japanese },
                                { KoreanLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Korean },
                                { MalayLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Malay },
                                { MandarinCHLanguageCode, CommonStrings.SELiveVoiceRecLanguage_MandarinCH },
                                { MandarinTWLanguageCode, CommonStrings.SELiveVoiceRecLanguage_MandarinTW },
                                { NorwegianLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Norwegian },
                                { PolishLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Polish },
                                { PortugueseBRLanguageCode, CommonStrings.SELiveVoiceRecLanguage_PortugueseBR },
                                { PortuguesePTLanguageCode, CommonStrings.SELiveVoiceRecLanguage_PortuguesePT },
                                { RomanianLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Romanian },
                                { RussianLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Russian },
                                { SlovakLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Slovak },
                                { SpanishESLanguageCode, CommonStrings.SELiveVoiceRecLanguage_SpanishES },
                                { SpanishLALanguageCode, CommonStrings.SELiveVoiceRecLanguage_SpanishLA },
                                { SwedishLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Swedish },
                                { ThaiLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Thai },
                                { TurkishLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Turkish },
                                { UkrainianLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Ukrainian },
                                { VietnameseLanguageCode, CommonStrings.SELiveVoiceRecLanguage_Vietnamese }
                        };
        }

        /// <summary>
        /// Narrows a UI language code to one of four cultures the names are looked up in. Only the
        /// exact strings 'de', 'fr' and 'nl' pass; anything else, including null, 'DE' or 'de-DE',
        /// becomes 'en'. For example 'fr' yields the French neutral culture and 'es' yields
        /// English. Since the result is always one of four valid neutral names, the CultureInfo
        /// constructor cannot throw here.
        /// </summary>
        private CultureInfo GetCultureInfo(string languageCode)
        {
            string[] supportedLanguageCode = { "de", "fr", "nl" };

            string defaultLanguageCode = "en";
            if (!supportedLanguageCode.Contains(languageCode))
            {
                languageCode = defaultLanguageCode;
            }

            return new CultureInfo(languageCode);
        }
        /// <remarks>DISCLAIMER
        /// --------------------------------------------------------------------------
        /// Current constructor added to facilitate changing the Displayed Language
        /// Behaviour into RESX based approach.
        /// 
        /// Also a clumsy approach is employed to create a generic base application which
        /// is independent of Language Data-definitions.
        /// 
        /// Basically,the application will take display values as is, only changing the
        /// Displayed values in xaml.cs. This approach works since values in Backend are
        /// Language Information's which needs to be locale agnostic and Only Displayed
        /// values need Translation i.e. LOC-IZE. The Backend do not care about these
        /// values anyway, hence transparent to Backend.
        /// </remarks>
        public SELiveVoiceRecognitionLanguageHelper(string languageCode)
        {
            // The culture is fixed once, before the table is built, so every name in this instance
            // comes from one language. Where that culture has no entry for a key, the resource
            // manager falls back toward the neutral resources, and a key missing there too leaves
            // null as the name.
            CultureInfo cultureInfo = GetCultureInfo(languageCode);
            KnownLanguages = new Dictionary<string, string>
                        {
                                { ArabicEGLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_ArabicEG, cultureInfo) },
                                { ArabicSALanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_ArabicSA, cultureInfo) },
                                { ArabicINLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_ArabicIN, cultureInfo) },
                                { BahasaLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Bahasa, cultureInfo) },
                                { CantoneseLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Cantonese, cultureInfo) },
                                { CatalanLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Catalan, cultureInfo) },
                                { CroatianLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Croatian, cultureInfo) },
                                { CzechLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Czech, cultureInfo) },
                                { DanishLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Danish, cultureInfo) },
                                { DutchLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Dutch, cultureInfo) },
                                { EnglishAULanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_EnglishAU, cultureInfo) },
                                { EnglishUKLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_EnglishUK, cultureInfo) },
                                { EnglishUSLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_EnglishUS, cultureInfo) },
                                { EnglishINLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_EnglishIN, cultureInfo) },
                                { FinnishLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Finnish, cultureInfo) },
                                { FrenchCALanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_FrenchCA, cultureInfo) },
                                { FrenchFRLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_FrenchFR, cultureInfo) },
                                { GermanLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_German, cultureInfo) },
                                { GreekLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Greek, cultureInfo) },
                                { HebrewLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Hebrew, cultureInfo) },
                                { HindiLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Hindi, cultureInfo) },
                                { HungarianLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Hungarian, cultureInfo) },
                                { ItalianLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Italian, cultureInfo) },
                                { JapaneseLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Japanese, cultureInfo) },
                                { KoreanLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Korean, cultureInfo) },
                                { MalayLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Malay, cultureInfo) },
                                { MandarinCHLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_MandarinCH, cultureInfo) },
                                { MandarinTWLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_MandarinTW, cultureInfo) },
                                { NorwegianLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Norwegian, cultureInfo) },
                                { PolishLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Polish, cultureInfo) },
                                { PortugueseBRLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_PortugueseBR, cultureInfo) },
                                { PortuguesePTLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_PortuguesePT, cultureInfo) },
                                { RomanianLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Romanian, cultureInfo) },
                                { RussianLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Russian, cultureInfo) },
                                { SlovakLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Slovak, cultureInfo) },
                                { SpanishESLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_SpanishES, cultureInfo) },
                                { SpanishLALanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_SpanishLA, cultureInfo) },
                                { SwedishLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Swedish, cultureInfo) },
                                { ThaiLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Thai, cultureInfo) },
                                { TurkishLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Turkish, cultureInfo) },
                                { UkrainianLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Ukrainian, cultureInfo) },
                                { VietnameseLanguageCode, CommonStrings.ResourceManager.GetString(StringResourceKeys.Key_SELiveVoiceRecLanguage_Vietnamese, cultureInfo) }
                        };
        }

        /// <summary>
        /// Inverse of GetLanguageDisplayedValue: recovers the code from text shaped 'Name (code)'.
        /// It never consults KnownLanguages, so it works the same for names in any language and for
        /// unknown codes.
        /// </summary>
        public string GetLanguageCodeFromDisplayedValue(string displayedValue)
        {
            // Null or empty input yields an empty string, never null.
            if (string.IsNullOrEmpty(displayedValue))
            {
                return "";
            }

            // The last ')' is used because an unknown code's name carries its own brackets: 'Xyz
            // (ABC) (xyz-ABC)' has two pairs and only the final one holds the code.
            int indexOfClosingRoundBracket = displayedValue.LastIndexOf(')');
            if (indexOfClosingRoundBracket == -1)
            {
                // Text with no ')' is taken to be a bare code already and comes back unchanged, so
                // 'deu-DEU' maps to itself.
                return displayedValue;
            }

            try
            {
                // Takes exactly the seven characters ending just before the last ')'. For 'German
                // (deu-DEU)' the bracket sits at index 15, so Substring(8, 7) gives 'deu-DEU'.
                // Codes of any other length do not come back whole.
                return displayedValue.Substring(indexOfClosingRoundBracket - 7, 7);
            }
            catch
            {
                // When fewer than seven characters precede the ')', as in '(en)' where it sits at
                // index 3, the start index is negative, Substring throws and the result is an
                // empty string.
                return "";
            }
        }

        /// <summary>
        /// Known codes become "Name (code)". Unknown codes get a name built from the code's own
        /// parts, followed by the full code in brackets. The
        /// dictionary lookup is case-sensitive, so "DEU-deu" is treated as unknown.
        /// </summary>
        public string GetLanguageDisplayedValue(string languageCode)
        {
            if (string.IsNullOrEmpty(languageCode))
            {
                return "";
            }

            // For 'deu-DEU' this gives the German name followed by ' (deu-DEU)', which
            // GetLanguageCodeFromDisplayedValue turns back into 'deu-DEU'.
            if (KnownLanguages.ContainsKey(languageCode))
            {
                return $"{KnownLanguages[languageCode]} ({languageCode})";
            }

            // The code is appended even though the built name already contains its second part, so
            // 'xyz-ABC' shows as 'Xyz (ABC) (xyz-ABC)'; the outer brackets are the ones the
            // reverse lookup reads.
            return $"{CreateUnknownVoiceRecLanguageFormat(languageCode)} ({languageCode})";
        }

        /// <summary>
        /// Builds code and name pairs using the given dictionary, not KnownLanguages, and returns
        /// them sorted by name. Null and empty entries in the array are skipped, but a null array
        /// throws when enumerated. Unknown codes get only the built name, without the '(code)'
        /// suffix that GetLanguageDisplayedValue adds.
        /// </summary>
        public List<KeyValuePair<string, string>> CreateSortedLanguageRange(string[] languageCodes,
                Dictionary<string, string> knownVoiceRecLanguages)
        {
            // Logged under the tag 'VoiceRecognitionPageVM' rather than this class's name, so
            // trace output for this method appears under that tag.
            Trace.LogEnter("VoiceRecognitionPageVM", nameof (CreateSortedLanguageRange));
            var languages = new Dictionary<string, string>();
            foreach (string langCode in languageCodes)
            {
                if (!string.IsNullOrEmpty(langCode))
                {
                    // Each key is tested with StringHelper.compare, passing true as the third
                    // argument. SingleOrDefault throws if more than one key passes, and returns a
                    // default pair whose Key is null when none does, which the next check relies
                    // on.
                    var matchingKnownLanguage = knownVoiceRecLanguages.SingleOrDefault(x => StringHelper.compare(x.Key, langCode, true));
                    if (matchingKnownLanguage.Key != null)
                    {
                        // The dictionary's own key is stored, not the caller's spelling, so
                        // matched entries carry the known table's spelling. Add throws
                        // ArgumentException when a key arrives twice, for example a code listed
                        // twice in the input or two input codes that both match the same known
                        // key.
                        languages.Add(matchingKnownLanguage.Key, knownVoiceRecLanguages[matchingKnownLanguage.Key]);
                    } else
                    {
                        // Unknown codes keep the caller's spelling as key; for 'xyz-ABC' the value
                        // is 'Xyz (ABC)'.
                        languages.Add(langCode, CreateUnknownVoiceRecLanguageFormat(langCode));
                    }
                }
            }

            // Ordering by value sorts by display name with the default culture-sensitive comparer,
            // so the order can differ between cultures; OrderBy is stable, so equal names keep
            // their input order.
            return languages.OrderBy(x => x.Value).ToList();
        }

        /// <summary>
        /// Builds a readable name for a code with no known entry: the part before the first '-'
        /// with its first letter upper-cased, then the second part in brackets. Parts after the
        /// second are dropped, so 'abc-def-ghi' gives 'Abc (def)'. A null code throws at Split.
        /// </summary>
        private string CreateUnknownVoiceRecLanguageFormat(string languageCode)
        {
            Trace.LogEnter("VoiceRecognitionPageVM", nameof (CreateUnknownVoiceRecLanguageFormat));
            var parts = languageCode.Split('-');
            // Split always returns at least one element, so this branch is always entered; the
            // resource-based fallback at the end is reached only for an empty code.
            if (parts.Length > 0)
            {
                string languageDisplayedValue = parts[0];
                if (!string.IsNullOrEmpty(languageDisplayedValue))
                {
                    // char.ToUpper uses the current culture; 'xyz' becomes 'Xyz'. The rest keeps
                    // its case, so 'XYZ-abc' gives 'XYZ (abc)'.
                    languageDisplayedValue = char.ToUpper(languageDisplayedValue[0]) + languageDisplayedValue.Substring(1);
                }

                switch (parts.Length)
                {
                        // A code without '-' returns just the capitalized text, so 'xyz' gives
                        // 'Xyz'.
                        case 1:
                        if (!string.IsNullOrEmpty(languageDisplayedValue))
                        {
                            return languageDisplayedValue;
                        }
                        break;
                        default:
                        // With two or more parts the second is shown in brackets as is, even when
                        // empty: 'xyz-' gives 'Xyz ()' and '-ABC' gives ' (ABC)', since an empty
                        // first part is left empty.
                        return $"{languageDisplayedValue} ({parts[1]})";
                }
            }

            // Fallback for an empty code: the unknown-language resource text followed by ' ()'.
            return $"{CommonStrings.SELiveVoiceRecLanguage_Unknown} ({languageCode})";
        }
    }


    /// <summary>
    /// Pairs a key with the text to show; ToString returns DisplayedValue, so anything that renders
    /// the item through ToString shows that text, or null when it was never set.
    /// </summary>
    public class VoiceRecognitionLanguageItem : ISeparatorComboBoxItem
    {
        public string Key { get; set; }
        public string DisplayedValue { get; set; }
        public override string ToString()
        {
            return DisplayedValue;
        }
    }
}
