/*
 * Maps a speech engine language constant to a .NET CultureInfo built from a two-letter language
 * code only, so every regional variant of a language collapses onto the same culture.
 */
using System.Globalization;
using DNSTools;

namespace ValdeZa.SpeechExec.Recognition.Helpers
{
    public sealed class DragonLanguageConverter
    {
        /// <summary>
        /// Each call creates a new CultureInfo; the six English constants (DLC_ENU, DLC_ENG,
        /// DLC_ENA, DLC_USE, DLC_ENB, DLC_ENI) all give "en", and DLC_ESP, DLC_MXS and DLC_ESM all
        /// give "es".
        /// </summary>
        public CultureInfo ToCultureInfo(DgnLanguageConstants dragonLanguage)
        {
            CultureInfo result;
            switch (dragonLanguage)
            {
                case DgnLanguageConstants.DLC_ENU: result = new CultureInfo("en"); break;
                case DgnLanguageConstants.DLC_ESP: result = new CultureInfo("es"); break;
                case DgnLanguageConstants.DLC_NLD: result = new CultureInfo("nl"); break;
                case DgnLanguageConstants.DLC_ENG: result = new CultureInfo("en"); break;
                case DgnLanguageConstants.DLC_FRA: result = new CultureInfo("fr"); break;
                case DgnLanguageConstants.DLC_DEU: result = new CultureInfo("de"); break;
                case DgnLanguageConstants.DLC_ENA: result = new CultureInfo("en"); break;
                case DgnLanguageConstants.DLC_ITA: result = new CultureInfo("it"); break;
                case DgnLanguageConstants.DLC_JPN: result = new CultureInfo("ja"); break;
                case DgnLanguageConstants.DLC_MXS: result = new CultureInfo("es"); break;
                case DgnLanguageConstants.DLC_PTG: result = new CultureInfo("pt"); break;
                case DgnLanguageConstants.DLC_USE: result = new CultureInfo("en"); break;
                case DgnLanguageConstants.DLC_ESM: result = new CultureInfo("es"); break;
                case DgnLanguageConstants.DLC_ENB: result = new CultureInfo("en"); break;
                case DgnLanguageConstants.DLC_ENI: result = new CultureInfo("en"); break;
                // Any value not listed above also returns "en", so an unmatched constant never
                // throws here.
                default: result = new CultureInfo("en");  break;
            }
            return result;
        }
    }
}
