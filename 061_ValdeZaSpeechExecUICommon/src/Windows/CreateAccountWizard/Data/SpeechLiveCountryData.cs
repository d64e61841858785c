/*
 * Builds a fixed, in-memory catalogue of countries, each with a display name, a string ID and, for
 * the entries under three of the codes, a list of regions with their own string IDs.
 * FillWithDefaults is the only code here that fills it. It builds the region arrays from the
 * display values of the state lists in UserDemographicsConstants, pairing each position with a
 * hard-coded ID. It then replaces countries with a new SupportedSpeechLiveCountries object. Unless
 * it is assigned from outside, countries stays null until FillWithDefaults runs, so callers must
 * invoke it before reading.
 */
using SpExec.Property.UI.UserProperty;

namespace ValdeZa.SpeechExec.UICommon.Windows.CreateAccountWizard.Data
{
    /// <summary>
    /// Holds one SupportedSpeechLiveCountries instance, which construction does not fill; only
    /// FillWithDefaults or a direct assignment of countries does.
    /// </summary>
    public class SpeechLiveCountryData
    {
        /// <summary>
        /// Replaced as a whole by each FillWithDefaults call, so a reference taken after an earlier
        /// call keeps pointing at the old catalogue.
        /// </summary>
        public SupportedSpeechLiveCountries countries { get; set; }

        /// <summary>
        /// Each call builds new arrays and country objects, so separate calls never share
        /// instances; within one call the two CA entries share one region array. Region names are
        /// looked up by index, so the state lists must keep their order and hold at least 8
        /// Australian, 13 Canadian and 50 US entries for these indexes to exist. Because countries
        /// is assigned last, it only changes once every region array has been built.
        /// </summary>
        public void FillWithDefaults()
        {
            Trace.LogEnter(nameof(SpeechLiveCountryData), nameof(FillWithDefaults));
            // The IDs run from 65 to 72 but are not in the order of the state list:
            // AustraliaStates[4] gets "71" and AustraliaStates[7] gets "69". Each ID is tied to a
            // position, so reordering the constants list would attach IDs to the wrong names.
            var auRegions = new SpeechLiveRegion[]
            {
                new() { regionName = UserDemographicsConstants.AustraliaStates[0].DisplayValue, regionId = "65" },
                new() { regionName = UserDemographicsConstants.AustraliaStates[1].DisplayValue, regionId = "66" },
                new() { regionName = UserDemographicsConstants.AustraliaStates[2].DisplayValue, regionId = "67" },
                new() { regionName = UserDemographicsConstants.AustraliaStates[3].DisplayValue, regionId = "68" },
                new() { regionName = UserDemographicsConstants.AustraliaStates[4].DisplayValue, regionId = "71" },
                new() { regionName = UserDemographicsConstants.AustraliaStates[5].DisplayValue, regionId = "70" },
                new() { regionName = UserDemographicsConstants.AustraliaStates[6].DisplayValue, regionId = "72" },
                new() { regionName = UserDemographicsConstants.AustraliaStates[7].DisplayValue, regionId = "69" },
            };

            // IDs 1 to 13 are tied to list position rather than rising with it. Positions 0 to 7
            // take 1, 3, 7, 9, 10, 11, 12 and 13, and positions 8 to 12 fill the gaps with 2, 4,
            // 5, 8 and 6. This single array is later given to both CA entries.
            var caRegions = new SpeechLiveRegion[]
            {
                new() { regionName = UserDemographicsConstants.CanadaStates[0].DisplayValue, regionId = "1" },
                new() { regionName = UserDemographicsConstants.CanadaStates[1].DisplayValue, regionId = "3" },
                new() { regionName = UserDemographicsConstants.CanadaStates[2].DisplayValue, regionId = "7" },
                new() { regionName = UserDemographicsConstants.CanadaStates[3].DisplayValue, regionId = "9" },
                new() { regionName = UserDemographicsConstants.CanadaStates[4].DisplayValue, regionId = "10" },
                new() { regionName = UserDemographicsConstants.CanadaStates[5].DisplayValue, regionId = "11" },
                new() { regionName = UserDemographicsConstants.CanadaStates[6].DisplayValue, regionId = "12" },
                new() { regionName = UserDemographicsConstants.CanadaStates[7].DisplayValue, regionId = "13" },
                new() { regionName = UserDemographicsConstants.CanadaStates[8].DisplayValue, regionId = "2" },
                new() { regionName = UserDemographicsConstants.CanadaStates[9].DisplayValue, regionId = "4" },
                new() { regionName = UserDemographicsConstants.CanadaStates[10].DisplayValue, regionId = "5" },
                new() { regionName = UserDemographicsConstants.CanadaStates[11].DisplayValue, regionId = "8" },
                new() { regionName = UserDemographicsConstants.CanadaStates[12].DisplayValue, regionId = "6" },
            };

            // There are 51 entries from 50 list positions, because one entry with a hard-coded
            // name and ID 22 sits between UsaStates[7] and UsaStates[8]. IDs are position plus 14
            // up to UsaStates[7] ("21") and position plus 15 from UsaStates[8] on: UsaStates[8]
            // gets "23" and UsaStates[49] gets "64".
            var usRegions = new SpeechLiveRegion[]
            {
                new() { regionName = UserDemographicsConstants.UsaStates[0].DisplayValue, regionId = "14" },
                new() { regionName = UserDemographicsConstants.UsaStates[1].DisplayValue, regionId = "15" },
                new() { regionName = UserDemographicsConstants.UsaStates[2].DisplayValue, regionId = "16" },
                new() { regionName = UserDemographicsConstants.UsaStates[3].DisplayValue, regionId = "17" },
                new() { regionName = UserDemographicsConstants.UsaStates[4].DisplayValue, regionId = "18" },
                new() { regionName = UserDemographicsConstants.UsaStates[5].DisplayValue, regionId = "19" },
                new() { regionName = UserDemographicsConstants.UsaStates[6].DisplayValue, regionId = "20" },
                new() { regionName = UserDemographicsConstants.UsaStates[7].DisplayValue, regionId = "21" },
                new() { regionName = "District of Columbia", regionId = "22" },
                new() { regionName = UserDemographicsConstants.UsaStates[8].DisplayValue, regionId = "23" },
                new() { regionName = UserDemographicsConstants.UsaStates[9].DisplayValue, regionId = "24" },
                new() { regionName = UserDemographicsConstants.UsaStates[10].DisplayValue, regionId = "25" },
                new() { regionName = UserDemographicsConstants.UsaStates[11].DisplayValue, regionId = "26" },
                new() { regionName = UserDemographicsConstants.UsaStates[12].DisplayValue, regionId = "27" },
                new() { regionName = UserDemographicsConstants.UsaStates[13].DisplayValue, regionId = "28" },
                new() { regionName = UserDemographicsConstants.UsaStates[14].DisplayValue, regionId = "29" },
                new() { regionName = UserDemographicsConstants.UsaStates[15].DisplayValue, regionId = "30" },
                new() { regionName = UserDemographicsConstants.UsaStates[16].DisplayValue, regionId = "31" },
                new() { regionName = UserDemographicsConstants.UsaStates[17].DisplayValue, regionId = "32" },
                new() { regionName = UserDemographicsConstants.UsaStates[18].DisplayValue, regionId = "33" },
                new() { regionName = UserDemographicsConstants.UsaStates[19].DisplayValue, regionId = "34" },
                new() { regionName = UserDemographicsConstants.UsaStates[20].DisplayValue, regionId = "35" },
                new() { regionName = UserDemographicsConstants.UsaStates[21].DisplayValue, regionId = "36" },
                new() { regionName = UserDemographicsConstants.UsaStates[22].DisplayValue, regionId = "37" },
                new() { regionName = UserDemographicsConstants.UsaStates[23].DisplayValue, regionId = "38" },
                new() { regionName = UserDemographicsConstants.UsaStates[24].DisplayValue, regionId = "39" },
                new() { regionName = UserDemographicsConstants.UsaStates[25].DisplayValue, regionId = "40" },
                new() { regionName = UserDemographicsConstants.UsaStates[26].DisplayValue, regionId = "41" },
                new() { regionName = UserDemographicsConstants.UsaStates[27].DisplayValue, regionId = "42" },
                new() { regionName = UserDemographicsConstants.UsaStates[28].DisplayValue, regionId = "43" },
                new() { regionName = UserDemographicsConstants.UsaStates[29].DisplayValue, regionId = "44" },
                new() { regionName = UserDemographicsConstants.UsaStates[30].DisplayValue, regionId = "45" },
                new() { regionName = UserDemographicsConstants.UsaStates[31].DisplayValue, regionId = "46" },
                new() { regionName = UserDemographicsConstants.UsaStates[32].DisplayValue, regionId = "47" },
                new() { regionName = UserDemographicsConstants.UsaStates[33].DisplayValue, regionId = "48" },
                new() { regionName = UserDemographicsConstants.UsaStates[34].DisplayValue, regionId = "49" },
                new() { regionName = UserDemographicsConstants.UsaStates[35].DisplayValue, regionId = "50" },
                new() { regionName = UserDemographicsConstants.UsaStates[36].DisplayValue, regionId = "51" },
                new() { regionName = UserDemographicsConstants.UsaStates[37].DisplayValue, regionId = "52" },
                new() { regionName = UserDemographicsConstants.UsaStates[38].DisplayValue, regionId = "53" },
                new() { regionName = UserDemographicsConstants.UsaStates[39].DisplayValue, regionId = "54" },
                new() { regionName = UserDemographicsConstants.UsaStates[40].DisplayValue, regionId = "55" },
                new() { regionName = UserDemographicsConstants.UsaStates[41].DisplayValue, regionId = "56" },
                new() { regionName = UserDemographicsConstants.UsaStates[42].DisplayValue, regionId = "57" },
                new() { regionName = UserDemographicsConstants.UsaStates[43].DisplayValue, regionId = "58" },
                new() { regionName = UserDemographicsConstants.UsaStates[44].DisplayValue, regionId = "59" },
                new() { regionName = UserDemographicsConstants.UsaStates[45].DisplayValue, regionId = "60" },
                new() { regionName = UserDemographicsConstants.UsaStates[46].DisplayValue, regionId = "61" },
                new() { regionName = UserDemographicsConstants.UsaStates[47].DisplayValue, regionId = "62" },
                new() { regionName = UserDemographicsConstants.UsaStates[48].DisplayValue, regionId = "63" },
                new() { regionName = UserDemographicsConstants.UsaStates[49].DisplayValue, regionId = "64" },
            };
            // Each code gets an array. CA, BE and LU hold two entries whose names differ by the
            // language in parentheses and whose IDs differ; every other code holds one. Only the
            // AU, CA and US entries get regions, and every other entry leaves regions null, so
            // readers must check for null rather than expect an empty array. Country IDs are
            // strings and not contiguous, for example 15, 19, 20.
            countries = new SupportedSpeechLiveCountries
            {
                AU = new SpeechLiveCountry[] { new() { countryName = "Australia (English)", countryId = "1", regions = auRegions } },
                AT = new SpeechLiveCountry[] { new() { countryName = "Österreich (Deutsch)", countryId = "15" } },
                DK = new SpeechLiveCountry[] { new() { countryName = "Danmark (English)", countryId = "19" } },
                FI = new SpeechLiveCountry[] { new() { countryName = "Suomi (English)", countryId = "20" } },
                ZA = new SpeechLiveCountry[] { new() { countryName = "South Africa (English)", countryId = "31" } },
                SE = new SpeechLiveCountry[] { new() { countryName = "Sverige (English)", countryId = "32" } },
                DE = new SpeechLiveCountry[] { new() { countryName = "Deutschland (Deutsch)", countryId = "35" } },
                CA = new SpeechLiveCountry[] { new() { countryName = "Canada (Français)", countryId = "36", regions = caRegions }, new() { countryName = "Canada (English)", countryId = "37" , regions = caRegions} },
                US = new SpeechLiveCountry[] { new() { countryName = "United States (English)", countryId = "38", regions = usRegions } },
                GB = new SpeechLiveCountry[] { new() { countryName = "United Kingdom (English)", countryId = "39" } },
                IE = new SpeechLiveCountry[] { new() { countryName = "Ireland (English)", countryId = "40" } },
                BE = new SpeechLiveCountry[] { new() { countryName = "Belgique (Français)", countryId = "42" }, new() { countryName = "België (Nederlands)", countryId = "43" } },
                FR = new SpeechLiveCountry[] { new() { countryName = "France (Français)", countryId = "48" } },
                IT = new SpeechLiveCountry[] { new() { countryName = "Italy (English)", countryId = "50" } },
                NL = new SpeechLiveCountry[] { new() { countryName = "Nederland (Nederlands)", countryId = "52" } },
                ES = new SpeechLiveCountry[] { new() { countryName = "España (Español)", countryId = "55" } },
                LU = new SpeechLiveCountry[] { new() { countryName = "Luxembourg (Deutsch)", countryId = "57" }, new() { countryName = "Luxembourg (Français)", countryId = "58" } },
            };
        }
    }

    /// <summary>
    /// The 17 codes are separate properties rather than dictionary keys, so adding a country means
    /// adding a property here and an assignment in FillWithDefaults. A property left unassigned
    /// stays null.
    /// </summary>
    public class SupportedSpeechLiveCountries
    {
        public SpeechLiveCountry[] AU { get; set; }
        public SpeechLiveCountry[] AT { get; set; }
        public SpeechLiveCountry[] DK { get; set; }
        public SpeechLiveCountry[] FI { get; set; }
        public SpeechLiveCountry[] ZA { get; set; }
        public SpeechLiveCountry[] SE { get; set; }
        public SpeechLiveCountry[] DE { get; set; }
        public SpeechLiveCountry[] CA { get; set; }
        public SpeechLiveCountry[] US { get; set; }
        public SpeechLiveCountry[] GB { get; set; }
        public SpeechLiveCountry[] IE { get; set; }
        public SpeechLiveCountry[] BE { get; set; }
        public SpeechLiveCountry[] FR { get; set; }
        public SpeechLiveCountry[] IT { get; set; }
        public SpeechLiveCountry[] NL { get; set; }
        public SpeechLiveCountry[] ES { get; set; }
        public SpeechLiveCountry[] LU { get; set; }
    }

    /// <summary>
    /// One selectable country entry. The same place can appear more than once under a code, with
    /// distinct countryId values.
    /// </summary>
    public class SpeechLiveCountry
    {
        public string countryName { get; set; }
        /// <summary>
        /// Stored as text, so comparisons are by string, not by number.
        /// </summary>
        public string countryId { get; set; }
        /// <summary>
        /// Null for entries without regions in the defaults. The two CA entries reference the same
        /// array, so a change to an element through one shows through the other.
        /// </summary>
        public SpeechLiveRegion[] regions { get; set; }
    }

    /// <summary>
    /// One region inside a country, pairing a display name with its string ID.
    /// </summary>
    public class SpeechLiveRegion
    {
        /// <summary>
        /// Taken from the DisplayValue of the matching state list entry, except for one hard-coded
        /// US name.
        /// </summary>
        public string regionName { get; set; }
        public string regionId { get; set; }
    }
}
