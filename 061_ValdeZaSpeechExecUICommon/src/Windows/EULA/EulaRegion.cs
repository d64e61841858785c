/*
 * EULA regions with explicit numbers from 0 to 8 in declared order. Each member carries a
 * LocalizableDescription naming a resource key in EULAResources, and that key supplies its display
 * text. Each key names both a region and a language.
 */
using ValdeZa.SpeechExec.Core.Attributes;
using ValdeZa.SpeechExec.UICommon.Windows.EULA.Resources;

namespace ValdeZa.SpeechExec.UICommon.Windows.EULA
{
    /// <summary>
    /// Regions which are for now supported (CommunicationPreferenceLanguage in the request body)
    /// </summary>
    public enum EulaRegion
    {
        /// <summary>
        /// UnitedStates is 0, so it is also the value of an uninitialized EulaRegion.
        /// </summary>
        [LocalizableDescription("EULA_REGION_UNITED_STATES_ENGLISH", typeof(EULAResources))]
        UnitedStates = 0,

        [LocalizableDescription("EULA_REGION_CANADA_ENGLISH", typeof(EULAResources))]
        Canada = 1,

        [LocalizableDescription("EULA_REGION_SPAIN_SPANISH", typeof(EULAResources))]
        Spain = 2,

        [LocalizableDescription("EULA_REGION_EUROPEAN_COUNTRIES_ENGLISH", typeof(EULAResources))]
        EUCountries = 3,
        
        [LocalizableDescription("EULA_REGION_AUSTRALIA_ENGLISH", typeof(EULAResources))]
        Australia = 4,
        
        /// <summary>
        /// This key follows the same region-and-language pattern as the English ones, with German
        /// as the language.
        /// </summary>
        [LocalizableDescription("EULA_REGION_EUROPAISCHE_LANDER_DEUTSCH", typeof(EULAResources))]
        EuropaischeLander = 5,
        
        [LocalizableDescription("EULA_REGION_PAYS_EUROPEENS_FRENCH", typeof(EULAResources))]
        PaysEuropeens = 6,
        
        [LocalizableDescription("EULA_REGION_NEDERLANDS_DUTCH", typeof(EULAResources))]
        Nederlands = 7,

        /// <summary>
        /// OtherRegions uses an English key, as UnitedStates, Canada, EUCountries and Australia do.
        /// </summary>
        [LocalizableDescription("EULA_REGION_OTHER_REGIONS_ENGLISH", typeof(EULAResources))]
        OtherRegions = 8,
    }
}
