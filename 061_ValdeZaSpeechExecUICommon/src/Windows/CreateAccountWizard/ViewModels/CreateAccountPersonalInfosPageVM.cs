/*
 * Builds the view model behind the account wizard's personal-details page, where each input is a
 * UserProperty with a label, a hint, a starting value from the supplied demographics dictionary
 * and validation constraints. The constructor links the two password fields so the retype field is
 * checked against the current password. It fills one country list and three region lists from the
 * supplied country data, then picks the starting country from the demographics code, then a
 * registry setting, then the first entry. A country callback swaps the state/province choices and
 * enables that field only for countries that have a region list. ValidateFields later passes all
 * ten properties to the base class validation.
 */
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.UICommon.ViewModel;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.Windows.CreateAccountWizard.Data;
using SpExec.Property.UI.UserProperty;
using System;
using System.Collections.Generic;
using System.Linq;
using SpExec.Property.DataTypes;
using SpExec.Property.Interface;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.Common.SystemSettings;

namespace ValdeZa.SpeechExec.UICommon.Windows.CreateAccountWizard.ViewModels
{
    /// <summary>
    /// All ten field properties are assigned in the constructor, so none is null once it returns;
    /// ValidateFields reads them in a fixed order.
    /// </summary>
    public class CreateAccountPersonalInfosPageVM : ValidationPageVMBase
    {
        public UserProperty EmailAddress { get; set; }

        public UserProperty Password { get; set; }

        public UserProperty RetypePassword { get; set; }

        public UserProperty FirstName { get; set; }

        public UserProperty LastName { get; set; }

        public UserProperty CompanyName { get; set; }

        public UserProperty ZipCode { get; set; }

        public UserProperty Telephone { get; set; }

        public UserProperty Country { get; set; }

        public UserProperty StateProvince { get; set; }

        /// <summary>
        /// Keys read from userDemographicsInfo are "Email", "FirstName", "LastName", "Company",
        /// "ZipCode", "PhoneNr", "CountryCode" and "StateProvince". The order of construction
        /// matters: the password handlers need both password properties, and the country callback
        /// closes over StateProvince, the three region lists and stateProvinceCode, so all of them
        /// must exist before its first call near the end.
        /// </summary>
        public CreateAccountPersonalInfosPageVM(SpeechLiveCountryData speechLiveCountryData, Dictionary<string, string> userDemographicsInfo)
        {
            // create UserProperties and list for further validation
            Trace.LogEnter(nameof(CreateAccountPersonalInfosPageVM), nameof(CreateAccountPersonalInfosPageVM));

            // fill properties of our CreateAccountPersonalInfosPageVM
            // first fill account specific infos due to early initialization of dependent properties (country -> state)

            // account specific
            var email = userDemographicsInfo.GetValueIfExist("Email");

            // Email is the only account field that gets a starting value; its constraints require
            // at least one character and pass an email format check.
            EmailAddress = new UserProperty()
            {
                IsValidationNeeded = true,
                Type = UserPropertyType.String,
                PropertyName = UICommonStrings.TextCreateAccountWizardEmail,
                Value = email,
                HintText = CommonStrings.TextUserDemographicsEmailHint,
                Constraints = new List<UserPropertyValidationConstraint>()
                {
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.MinimumLength, 1),
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.Email, null),
                }
            };

            // Password starts with no value and is masked; only the format constraint applies to
            // it directly.
            Password = new UserProperty()
            {
                IsValidationNeeded = true,
                Type = UserPropertyType.String,
                PropertyName = UICommonStrings.TextCreateAccountWizardPassword,
                Value = null,
                HintText = UICommonStrings.TextCreateAccountWizardPasswordHint,
                Constraints = new List<UserPropertyValidationConstraint>()
                {
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.CreateAccountPasswordFormat, null),
                },
                IsPassword = true
            };

            // The match constraint captures Password.Value at construction, which is null here, so
            // it only compares against a real password after passwordValidateAction copies the
            // current value into it.
            RetypePassword = new UserProperty()
            {
                IsValidationNeeded = true,
                Type = UserPropertyType.String,
                PropertyName = UICommonStrings.TextCreateAccountWizardRetypePassword,
                Value = null,
                HintText = UICommonStrings.TextCreateAccountWizardRetypePasswordHint,
                Constraints = new List<UserPropertyValidationConstraint>()
                {
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.CreateAccountMatchPassword, Password.Value),
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.CreateAccountPasswordFormat, null),
                },
                IsPassword = true
            };

            // validation action for password properties
            Action<object> passwordValidateAction = (val) =>
            {
                // SingleOrDefault finds the one match constraint; it would throw if RetypePassword
                // held two constraints with this key, and it returns null if there were none,
                // which the check below tolerates.
                var matchPasswordConstraint = RetypePassword.Constraints.SingleOrDefault(x => x.ValidationKey == UserPropertyValidationKey.CreateAccountMatchPassword);
                if (null != matchPasswordConstraint)
                {
                    // Updates the comparison target so the retype field is checked against what is
                    // now in Password, not the value captured when the constraint was created.
                    matchPasswordConstraint.ValidationValue = Password.Value;
                }
            };

            // Editing Password updates the match target first and then revalidates RetypePassword,
            // so an earlier retype entry is rechecked at once. For example, typing "abc" in both
            // fields and then changing Password to "abcd" rechecks the retype field against "abcd"
            // without touching it.
            Password.ValueChanged += (val) =>
            {
                passwordValidateAction(val);
                RetypePassword.ValidateValue();
            };

            // Editing the retype field only refreshes the match target; no extra validation call
            // is made from here.
            RetypePassword.ValueChanged += passwordValidateAction;

            // personal
            FirstName = new UserProperty()
            {
                Type = UserPropertyType.String,
                PropertyName = CommonStrings.TextUserDemographicsFirstName,
                Value = userDemographicsInfo.GetValueIfExist(nameof(FirstName)),
                HintText = CommonStrings.TextUserDemographicsFirstNameHint,
                Constraints = new List<UserPropertyValidationConstraint>()
                {
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.MinimumLength, 1),
                }
            };

            // Like FirstName, it takes its starting value from the key that matches the property
            // name and needs at least one character.
            LastName = new UserProperty()
            {
                Type = UserPropertyType.String,
                PropertyName = CommonStrings.TextUserDemographicsLastName,
                Value = userDemographicsInfo.GetValueIfExist(nameof(LastName)),
                HintText = CommonStrings.TextUserDemographicsLastNameHint,
                Constraints = new List<UserPropertyValidationConstraint>()
                {
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.MinimumLength, 1),
                }
            };

            // Reads the "Company" key rather than the property name, and reuses the label text as
            // its hint.
            CompanyName = new UserProperty()
            {
                Type = UserPropertyType.String,
                PropertyName = CommonStrings.TextUserDemographicsCompanyName,
                Value = userDemographicsInfo.GetValueIfExist("Company"),
                HintText = CommonStrings.TextUserDemographicsCompanyName,
                Constraints = new List<UserPropertyValidationConstraint>()
                {
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.MinimumLength, 1),
                }
            };

            // Reuses the label text as its hint, just as CompanyName does.
            ZipCode = new UserProperty()
            {
                Type = UserPropertyType.String,
                PropertyName = CommonStrings.TextUserDemographicsZipPostalCode,
                Value = userDemographicsInfo.GetValueIfExist(nameof(ZipCode)),
                HintText = CommonStrings.TextUserDemographicsZipPostalCode,
                Constraints = new List<UserPropertyValidationConstraint>()
                {
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.MinimumLength, 1),
                }
            };

            // Reads the "PhoneNr" key rather than the property name.
            Telephone = new UserProperty()
            {
                Type = UserPropertyType.String,
                PropertyName = CommonStrings.TextUserDemographicsTelephone,
                Value = userDemographicsInfo.GetValueIfExist("PhoneNr"),
                HintText = CommonStrings.TextUserDemographicsTelephoneHint,
                Constraints = new List<UserPropertyValidationConstraint>()
                {
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.MinimumLength, 1),
                }
            };

            var userDemographicsCountryCode = userDemographicsInfo.GetValueIfExist("CountryCode");

            // Translates the two-letter code into the numeric string that the country entries and
            // the region switch use, for example "US" to "38"; a missing or unknown code becomes
            // "39".
            var countryCode = GetSpeechLiveCountryCodeFromUserDemographicsCountryCode(userDemographicsCountryCode);

            var userDemographicsStateProvinceCode = userDemographicsInfo.GetValueIfExist("StateProvince");

            // Translated relative to the translated country. For example, "ON_x" under "36"
            // becomes "8". Empty input or an unknown pair yields null, which later means there is
            // no stored region to restore.
            var stateProvinceCode = GetSpeechLiveRegionCodeFromUserDemographicsRegionCode(countryCode, userDemographicsStateProvinceCode);


            // Starts with the placeholder list and its first element selected, so EmptyState must
            // hold at least one entry; the callback below replaces the list and sets IsEnabled.
            StateProvince = new UserProperty()
            {
                Type = UserPropertyType.Enum,
                PropertyName = CommonStrings.TextUserDemographicsStateProvince,
                PropertyDataType = new EnumPropertyDataType(UserDemographicsConstants.EmptyState),
                EnumValue = UserDemographicsConstants.EmptyState[0]
            };
            
            // complete list of countries and regions as we need to create a new EnumPropertyDataType each time we register for country.EnumValueChanged
            var supportedSpeechLiveCountries = speechLiveCountryData.countries;

            // Entries are added in a fixed order, twenty in total, because Canada, Belgium and
            // Luxembourg each add two entries (indexes 0 and 1). If any lookup throws, for example
            // on a missing entry, the error is logged and the entries added before it stay, so the
            // list can be shorter.
            List<SelectableEnumValuePair> countries = new List<SelectableEnumValuePair>();
            try
            {
                countries.Add(new SelectableEnumValuePair(supportedSpeechLiveCountries.AU[0].countryName, supportedSpeechLiveCountries.AU[0].countryId));
                countries.Add(new SelectableEnumValuePair(supportedSpeechLiveCountries.AT[0].countryName, supportedSpeechLiveCountries.AT[0].countryId));
                countries.Add(new SelectableEnumValuePair(supportedSpeechLiveCountries.DK[0].countryName, supportedSpeechLiveCountries.DK[0].countryId));
                countries.Add(new SelectableEnumValuePair(supportedSpeechLiveCountries.FI[0].countryName, supportedSpeechLiveCountries.FI[0].countryId));
                countries.Add(new SelectableEnumValuePair(supportedSpeechLiveCountries.ZA[0].countryName, supportedSpeechLiveCountries.ZA[0].countryId));
                countries.Add(new SelectableEnumValuePair(supportedSpeechLiveCountries.SE[0].countryName, supportedSpeechLiveCountries.SE[0].countryId));
                countries.Add(new SelectableEnumValuePair(supportedSpeechLiveCountries.DE[0].countryName, supportedSpeechLiveCountries.DE[0].countryId));
                countries.Add(new SelectableEnumValuePair(supportedSpeechLiveCountries.CA[0].countryName, supportedSpeechLiveCountries.CA[0].countryId));
                countries.Add(new SelectableEnumValuePair(supportedSpeechLiveCountries.CA[1].countryName, supportedSpeechLiveCountries.CA[1].countryId));
                countries.Add(new SelectableEnumValuePair(supportedSpeechLiveCountries.US[0].countryName, supportedSpeechLiveCountries.US[0].countryId));
                countries.Add(new SelectableEnumValuePair(supportedSpeechLiveCountries.GB[0].countryName, supportedSpeechLiveCountries.GB[0].countryId));
                countries.Add(new SelectableEnumValuePair(supportedSpeechLiveCountries.IE[0].countryName, supportedSpeechLiveCountries.IE[0].countryId));
                countries.Add(new SelectableEnumValuePair(supportedSpeechLiveCountries.BE[0].countryName, supportedSpeechLiveCountries.BE[0].countryId));
                countries.Add(new SelectableEnumValuePair(supportedSpeechLiveCountries.BE[1].countryName, supportedSpeechLiveCountries.BE[1].countryId));
                countries.Add(new SelectableEnumValuePair(supportedSpeechLiveCountries.FR[0].countryName, supportedSpeechLiveCountries.FR[0].countryId));
                countries.Add(new SelectableEnumValuePair(supportedSpeechLiveCountries.IT[0].countryName, supportedSpeechLiveCountries.IT[0].countryId));
                countries.Add(new SelectableEnumValuePair(supportedSpeechLiveCountries.NL[0].countryName, supportedSpeechLiveCountries.NL[0].countryId));
                countries.Add(new SelectableEnumValuePair(supportedSpeechLiveCountries.ES[0].countryName, supportedSpeechLiveCountries.ES[0].countryId));
                countries.Add(new SelectableEnumValuePair(supportedSpeechLiveCountries.LU[0].countryName, supportedSpeechLiveCountries.LU[0].countryId));
                countries.Add(new SelectableEnumValuePair(supportedSpeechLiveCountries.LU[1].countryName, supportedSpeechLiveCountries.LU[1].countryId));
            }
            catch (Exception ex)
            {
                // The logged failure does not stop construction; Country is still built from
                // whatever entries were added.
                Trace.LogError("An error occured when filling countries for SpeechLive account creation.");
                Trace.LogError(ex);
            }

            // No value is selected yet, and the change handler is attached only at the end of the
            // constructor, so setting EnumValue below cannot invoke it.
            Country = new UserProperty()
            {
                Type = UserPropertyType.Enum,
                PropertyName = CommonStrings.TextUserDemographicsCountry,
                PropertyDataType = new EnumPropertyDataType(countries.ToArray())
            };

            // Only the first Australian entry supplies regions. Each region list has its own try
            // block, so a failure leaves that list partial or empty while the others are still
            // filled.
            List<SelectableEnumValuePair> australiaRegions = new List<SelectableEnumValuePair>();
            try
            {
                foreach (var region in supportedSpeechLiveCountries.AU[0].regions)
                {
                    australiaRegions.Add(new SelectableEnumValuePair(region.regionName, region.regionId));
                }
            }
            catch (Exception ex)
            {
                Trace.LogError("An error occured when filling Australia regions for SpeechLive account creation.");
                Trace.LogError(ex);
            }

            // Only CA[0] supplies regions; the callback uses this one list for both Canada values
            // "36" and "37".
            List<SelectableEnumValuePair> canadaRegions = new List<SelectableEnumValuePair>();
            try
            {
                foreach (var region in supportedSpeechLiveCountries.CA[0].regions)
                {
                    canadaRegions.Add(new SelectableEnumValuePair(region.regionName, region.regionId));
                }
            }
            catch (Exception ex)
            {
                Trace.LogError("An error occured when filling Canada regions for SpeechLive account creation.");
                Trace.LogError(ex);
            }

            // Filled from US[0] in the same way; the callback picks this list for the value "38".
            List<SelectableEnumValuePair> usaRegions = new List<SelectableEnumValuePair>();
            try
            {
                foreach (var region in supportedSpeechLiveCountries.US[0].regions)
                {
                    usaRegions.Add(new SelectableEnumValuePair(region.regionName, region.regionId));
                }
            }
            catch (Exception ex)
            {
                Trace.LogError("An error occured when filling USA regions for SpeechLive account creation.");
                Trace.LogError(ex);
            }




            // callback used for initialization and change
            Action<object, bool> changeStateProvinceEnumPropertyDataTypesAccordingToCountryCode = (countryValue, initFromXml) =>
            {
                // Chosen by casting the country value to string, so entry values must be strings
                // or the cast throws.
                SelectableEnumValuePair[] enumValuePair;
                // special case: country code values match enum value pair in html/xml -> ugly
                switch ((string)countryValue)
                {
                    // USA, both Canada values and Australia get their region list and an enabled
                    // field; any other country gets the placeholder list and a disabled field.
                    case "38": // USA
                        enumValuePair = usaRegions.ToArray();
                        StateProvince.IsEnabled = true;
                        break;
                    case "36": // CANADA
                    case "37": // CANADA (French)
                        enumValuePair = canadaRegions.ToArray();
                        StateProvince.IsEnabled = true;
                        break;
                    case "1": // AUSTRALIA
                        enumValuePair = australiaRegions.ToArray();
                        StateProvince.IsEnabled = true;
                        break;
                    default:
                        enumValuePair = UserDemographicsConstants.EmptyState;
                        StateProvince.IsEnabled = false;
                        break;
                }

                // A new EnumPropertyDataType is built on each call, from an array copied out of
                // the list by ToArray.
                StateProvince.PropertyDataType = new EnumPropertyDataType(enumValuePair);

                // Uses the region code translated at construction, whichever country is now
                // selected. Text from the first '_' onward is dropped, so "8_x" gives "8", while a
                // code without '_' is kept as it is.
                var storedStateProvince = stateProvinceCode;
                if (!string.IsNullOrEmpty(storedStateProvince))
                {
                    // we only need the US state but may have more parts delimited by '_'
                    try
                    {
                        var indexOfUnderscore = storedStateProvince.IndexOf('_');
                        if (indexOfUnderscore >= 0)
                        {
                            storedStateProvince = storedStateProvince.Remove(indexOfUnderscore);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);
                    }
                }

                // Returns null when no entry has the stored value, and would throw if two entries
                // shared it.
                var enumPair = enumValuePair.SingleOrDefault(x => (string)x.Value == storedStateProvince);
                // The stored region is applied only when the caller passes true and the code
                // exists in the current list; otherwise the first entry is selected, so the list
                // must not be empty. For example, on the first call with country "36" and stored
                // "8", the entry valued "8" is chosen if present; a country whose list lacks "8"
                // falls back to its first entry.
                if (initFromXml && enumPair != null)
                {
                    StateProvince.EnumValue = enumPair;
                }
                else
                {
                    StateProvince.EnumValue = enumValuePair[0];
                }
            };

            

            // Unknown or missing demographics codes translate to "39", so this first match
            // succeeds whenever the list holds an entry valued "39". The registry fallback is
            // reached only when the translated value is absent, for example after a partial fill.
            var enumValue = countries.SingleOrDefault(x => (string)x.Value == countryCode);
            if (enumValue != null)
            {
                Country.EnumValue = enumValue;
            }
            else
            {
                // use selected as default
                string currentCountry = CommonRegistrySettings.CommonInstance.TwoLetterCountryCode;
                // check matching
                enumValue = countries.SingleOrDefault(x => (string)x.Value == currentCountry);
                if (null != enumValue)
                {
                    Country.EnumValue = enumValue;
                }
                else
                {
                    // Last resort; it relies on at least one country having been added.
                    Country.EnumValue = countries[0];
                }
            }

            // "execute" first time
            changeStateProvinceEnumPropertyDataTypesAccordingToCountryCode(Country.EnumValue.Value, true);

            // Subscribed only after the explicit first call with true, which restores the stored
            // region; later country changes reach the callback through the event with whatever
            // flag it supplies.
            Country.EnumValueChanged += changeStateProvinceEnumPropertyDataTypesAccordingToCountryCode;
        }

        /// <summary>
        /// Collects the properties in field order and returns the base overload's result;
        /// setStringValues is passed through unchanged and defaults to true.
        /// </summary>
        public bool ValidateFields(bool setStringValues = true)
        {
            Trace.LogEnter(nameof(CreateAccountPersonalInfosPageVM), nameof(ValidateFields));
            var propertyList = new List<UserProperty>()
            {
                EmailAddress,
                Password,
                RetypePassword,
                FirstName,
                LastName,
                CompanyName,
                ZipCode,
                Telephone,
                Country,
                StateProvince,
            };

            return ValidateFields(propertyList, setStringValues);
        }


        /// <summary>
        /// "GB" shares the default branch, so null, empty or any unlisted code such as "NO" returns
        /// "39". Matching is case-sensitive, so "us" also returns "39".
        /// </summary>
        private string GetSpeechLiveCountryCodeFromUserDemographicsCountryCode(string userDemographicsCountryCode)
        {
            switch (userDemographicsCountryCode)
            {
                case "AU":
                    return "1";
                case "AT":
                    return "15";
                case "DK":
                    return "19";
                case "FI":
                    return "20";
                case "ZA":
                    return "31";
                case "SE":
                    return "32";
                case "DE":
                    return "35";
                case "CA":
                    return "36";
                case "US":
                    return "38";
                case "IE":
                    return "40";
                case "BE":
                    return "42";
                case "FR":
                    return "48";
                case "IT":
                    return "50";
                case "NL":
                    return "52";
                case "ES":
                    return "55";
                case "LU":
                    return "57";
                case "GB":
                default:
                    return "39";
            }
        }

        /// <summary>
        /// Returns null for null or empty input, and also when the country has no region table or
        /// the code is not in it; only "1", "36" and "38" have tables, so country "37" always gives
        /// null.
        /// </summary>
        private string GetSpeechLiveRegionCodeFromUserDemographicsRegionCode(string countryCode, string userDemographicsRegionCode)
        {
            if (string.IsNullOrEmpty(userDemographicsRegionCode))
            {
                return null;
            }

            // Keeps only the part before the first '_', so "NSW_2" becomes "NSW"; a code that
            // starts with '_' becomes empty and matches nothing.
            userDemographicsRegionCode = userDemographicsRegionCode.Split('_')[0];

            switch (countryCode)
            {
                // The same short code can map differently per country: "WA" gives "69" here but
                // "61" under "38", and "NT" gives "67" here but "7" under "36".
                case "1": // AUSTRALIA
                    switch (userDemographicsRegionCode)
                    {
                        case "ACT":
                            return "65";
                        case "NSW":
                            return "66";
                        case "NT":
                            return "67";
                        case "QLD":
                            return "68";
                        case "SA":
                            return "71";
                        case "TAS":
                            return "70";
                        case "VIC":
                            return "72";
                        case "WA":
                            return "69";
                    }
                    break;
                case "36": // CANADA
                    switch (userDemographicsRegionCode)
                    {
                        case "AB":
                            return "1";
                        case "MB":
                            return "3";
                        case "NT":
                            return "7";
                        case "PE":
                            return "9";
                        case "QC":
                            return "10";
                        case "SK":
                            return "11";
                        case "YT":
                            return "12";
                        case "NU":
                            return "13";
                        case "BC":
                            return "2";
                        case "NB":
                            return "4";
                        case "NL":
                            return "5";
                        case "ON":
                            return "8";
                        case "NS":
                            return "6";
                    }
                    break;
                case "38": // USA
                    switch (userDemographicsRegionCode)
                    {
                        case "AL":
                            return "14";
                        case "AK":
                            return "15";
                        case "AZ":
                            return "16";
                        case "AR":
                            return "17";
                        case "CA":
                            return "18";
                        case "CO":
                            return "19";
                        case "CT":
                            return "20";
                        case "DE":
                            return "21";
                        case "FL":
                            return "23";
                        case "GA":
                            return "24";
                        case "HI":
                            return "25";
                        case "ID":
                            return "26";
                        case "IL":
                            return "27";
                        case "IN":
                            return "28";
                        case "IA":
                            return "29";
                        case "KS":
                            return "30";
                        case "KY":
                            return "31";
                        case "LA":
                            return "32";
                        case "ME":
                            return "33";
                        case "MD":
                            return "34";
                        case "MA":
                            return "35";
                        case "MI":
                            return "36";
                        case "MN":
                            return "37";
                        case "MS":
                            return "38";
                        case "MO":
                            return "39";
                        case "MT":
                            return "40";
                        case "NE":
                            return "41";
                        case "NV":
                            return "42";
                        case "NH":
                            return "43";
                        case "NJ":
                            return "44";
                        case "NM":
                            return "45";
                        case "NY":
                            return "46";
                        case "NC":
                            return "47";
                        case "ND":
                            return "48";
                        case "OH":
                            return "49";
                        case "OK":
                            return "50";
                        case "OR":
                            return "51";
                        case "PA":
                            return "52";
                        case "RI":
                            return "53";
                        case "SC":
                            return "54";
                        case "SD":
                            return "55";
                        case "TN":
                            return "56";
                        case "TX":
                            return "57";
                        case "UT":
                            return "58";
                        case "VT":
                            return "59";
                        case "VA":
                            return "60";
                        case "WA":
                            return "61";
                        case "WV":
                            return "62";
                        case "WI":
                            return "63";
                        case "WY":
                            return "64";
                    }
                    break;
            }

            return null;
        }

    }
}
