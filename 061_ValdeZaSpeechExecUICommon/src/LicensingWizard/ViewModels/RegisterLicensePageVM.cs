/*
 * Backs a registration page of the licensing wizard. It builds validated input properties for
 * account and contact data and fills them from a dictionary of stored demographics and from
 * country data. It then turns the user's entries back into a string dictionary (RegInfo) or a
 * typed UserDemographicInfo. FillItems must run before the other members, including the commands,
 * because it creates every input property and they read those properties. IsUpdateRegistrationUI
 * should be set before FillItems and ValidateFields, since it changes the email label and removes
 * email and both passwords from validation. The selected country drives the state/province list
 * through a handler that FillItems attaches at its end.
 */
namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.ViewModels
{
    using SpExec.Core.UI.Wpf.Mvvm.Foundation;
    using SpExec.Core.UI.Wpf.Mvvm.Validation;
    using SpExec.Property.UI.UserProperty;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows;
    using Path = System.IO.Path;
    using ValdeZa.SpeechExec.UICommon.LicensingWizard.Helpers;
    using SpExec.Property.Interface;
    using ValdeZa.SpeechExec.UICommon.LicensingWizard.Data;
    using Newtonsoft.Json;
    using ValdeZa.SpeechExec.UICommon.Resources;
    using ValdeZa.SpeechExec.UICommon.ViewModel;
    using ValdeZa.SpeechExec.UICommon.Windows.Teaser;
    using ValdeZa.SpeechExec.Core.Extensions;
    using ValdeZa.SpeechExec.Common.Resources;
    using SpExec.Property.DataTypes;


    /// <summary>
    /// Each enum field keeps a placeholder item at index 0 of its range. ClearPersonalInfos and the
    /// fallbacks in FillItems rely on that index to return a field to its unselected state.
    /// </summary>
    public class RegisterLicensePageVM : ValidationPageVMBase
    {
        /// <summary>
        /// Used as the MaximumStringLength constraint of the email field.
        /// </summary>
        public const int EmailAddressPropertyMaxLength = 200;
        /// <summary>
        /// Used for first name, last name and company, both as a validation limit and as the
        /// Truncate length in UserDemographicInfo.
        /// </summary>
        private const int GenericStringPropertyMaxLength = 255;
        /// <summary>
        /// Used to validate zip code and telephone. UserDemographicInfo truncates only the zip code
        /// with it and passes the phone number unchanged.
        /// </summary>
        private const int NumberPropertyMaxLength = 30;

        /// <summary>
        /// Values of the placeholder items that head the country, state/province, industry and job
        /// title lists. ValidateFields hands each one to the constraint of its own field. If the
        /// user never picks a real item, RegInfo sends the placeholder's Value for country,
        /// industry and job title.
        /// </summary>
        private static readonly string SelectCountryPseudoItemID = "DDA22856-30BA-4A46-88B9-55976D2CBA6F";
        private static readonly string SelectStateProvincePseudoItemID = "2E9E3719-9699-4AF2-8C19-0DF6CABD4D94";
        private static readonly string SelectIndustryPseudoItemID = "967E002E-07F0-499C-8E07-08BB7F89E34C";
        private static readonly string SelectJobTitlePseudoItemID = "BB2543BB-2039-483D-A96E-C025DB6D5030";
        

        /// <summary>
        /// Invoked by WhyRegisterCommand through WhyRegister; while it is null the command does
        /// nothing.
        /// </summary>
        public Action WhyRegisterClicked;
        /// <summary>
        /// Callback set from outside that turns a dealer request into selectable dealer items
        /// asynchronously.
        /// </summary>
        public Func<SpeechProfileDealerRequestData, Task<SelectableEnumValuePair[]>> DealerQueryRequired;

        /// <summary>
        /// Constructor.
        /// </summary>
        public RegisterLicensePageVM()
        {
            // The input properties are not created here; they stay null until FillItems runs.
            Trace.LogEnter("RegisterLicensePageVM", "RegisterLicensePageVM");
            
            // All three previous-button states get the same brush, so the button looks the same at
            // rest, on hover and when pressed.
            PreviousButtonBrush = ZentevikBrushes.LicensingWizardButton;
            PreviousButtonHoverBrush = ZentevikBrushes.LicensingWizardButton;
            PreviousButtonPressedBrush = ZentevikBrushes.LicensingWizardButton;
            WarningTextBrush = ZentevikBrushes.FailedTitleTextBrush;

            // Both commands run parameterless helpers defined at the end of the class.
            WhyRegisterCommand = new RelayCommand(WhyRegister);
            AddTestDataCommand = new RelayCommand(AddTestData);
        }
        
#region Public properties

        public Brush PreviousButtonBrush { get; set; }
        public Brush PreviousButtonHoverBrush { get; set; }
        public Brush PreviousButtonPressedBrush { get; set; }
        public Brush WarningTextBrush { get; set; }
        public EmailUserProperty EmailAddress { get; set; }
        public MandatoryUserProperty Password { get; set; }
        public MandatoryUserProperty RetypePassword { get; set; }
        public MandatoryUserProperty FirstName { get; set; }
        public MandatoryUserProperty LastName { get; set; }
        public MandatoryUserProperty CompanyName { get; set; }
        public MandatoryUserProperty ZipCode { get; set; }
        public MandatoryUserProperty Telephone { get; set; }
        public MandatoryUserProperty Country { get; set; }
        public UserProperty StateProvince { get; set; }
        public UserProperty DealerName { get; set; }
        public MandatoryUserProperty Industry { get; set; }
        public MandatoryUserProperty JobTitle { get; set; }


        public bool IsDebug
        {
            get {
                return false;
            }
        }
        

        /// <summary>
        /// Shows one password message at a time. An error on Password takes priority over one on
        /// RetypePassword, and an empty string means neither field has an error. FillItems links
        /// both HasError values to this property.
        /// </summary>
        public string PasswordErrorText
        {
            get
            {
                if (Password.HasError["Value"]) {
                    return (Password.Errors["Value"]);
                }
                if (RetypePassword.HasError["Value"]) {
                    return (RetypePassword.Errors["Value"]);
                }

                return "";
            }
        }


        /// <summary>
        /// Reads the flag on each get and returns the update title or the first-time registration
        /// title.
        /// </summary>
        public string Title {
            get {
                if (IsUpdateRegistrationUI) {
                    return UICommonStrings.TEXT_UPDATE_REGISTRATION_INFORMATION;
                }
                else {
                    return UICommonStrings.TitleLicensingWizardRegisterLicensePage;
                }
            }
        }


        public bool IsUpdateRegistrationUI { get; set; }


        /// <summary>
        /// Builds a new dictionary on each read from the current field values. Null or empty values
        /// become "", so every key is always present. State/province is sent as value and display
        /// text joined by an underscore; for example, Value "TX" and DisplayValue "Texas" give
        /// "TX_Texas". An empty region value sends "". Enum values are cast to string, so a Value
        /// that is not a string would throw.
        /// </summary>
        public Dictionary<string, string> RegInfo
        {
            get
            {
                Dictionary<string, string> regInfo = new Dictionary<string, string>();

                SelectableEnumValuePair StateProvinceEnumValue = StateProvince.EnumValue;
                string state = !string.IsNullOrEmpty((string)StateProvinceEnumValue.Value) ? (string)StateProvinceEnumValue.Value + "_" + StateProvinceEnumValue.DisplayValue : "";


                // Dictionary.Add throws on a repeated key; each key below is added only once.
                Action<string, string> addToDict = new Action<string, string>((regInfoFieldName, val) =>
                {
                    regInfo.Add(regInfoFieldName, string.IsNullOrEmpty(val) ? "" : val);
                });

                addToDict("Email", EmailAddress.Value);
                addToDict("FirstName", (string)FirstName.Value);
                addToDict("LastName", (string)LastName.Value);
                addToDict("Company", (string)CompanyName.Value);
                addToDict("Industry", (string)Industry.EnumValue.Value);
                addToDict("JobTitle", (string)JobTitle.EnumValue.Value);
                addToDict("ZipCode", (string)ZipCode.Value);
                addToDict("PhoneNr", (string)Telephone.Value);
                addToDict("CountryCode", (string)Country.EnumValue.Value);
                addToDict("StateProvince", state);
                // The dealer field is not read here; the text form of Guid.Empty is sent in its
                // place.
                addToDict("DealerName", Guid.Empty.ToString());

                return regInfo;
            }
        }


        /// <summary>
        /// Returns the same data as RegInfo in typed form, as a new object on each get. The email
        /// is left out, and the region is the bare code rather than the value_display form. The
        /// dealer is Guid.Empty. Names and company go through Truncate with 255, and the zip code
        /// with 30.
        /// </summary>
        public UserDemographicInfo UserDemographicInfo
        {
            get
            {
                return new UserDemographicInfo
                {
                    FirstName = ((string)FirstName.Value).Truncate(GenericStringPropertyMaxLength),
                    LastName = ((string)LastName.Value).Truncate(GenericStringPropertyMaxLength),
                    CountryCode = (string)Country.EnumValue.Value,
                    StateProvinceCode = (string)StateProvince.EnumValue.Value,
                    ZipCode = ((string)ZipCode.Value).Truncate(NumberPropertyMaxLength),
                    PhoneNumber = (string)Telephone.Value,
                    Company = ((string)CompanyName.Value).Truncate(GenericStringPropertyMaxLength),
                    DealerID = Guid.Empty,
                    Industry = (string)Industry.EnumValue.Value,
                    JobPosition = (string)JobTitle.EnumValue.Value
                };
            }
        }
#endregion

#region Commands
        /// <summary>
        /// Runs WhyRegister, which forwards the click to WhyRegisterClicked.
        /// </summary>
        public ICommand WhyRegisterCommand
        {
            get; private set;
        }

        /// <summary>
        /// Runs AddTestData.
        /// </summary>
        public ICommand AddTestDataCommand
        {
            get; private set;
        }
#endregion

#region Public methods

        /// <summary>
        /// Fills all available items.
        /// </summary>
        /// <param name="speechProfileCountryData">The country specific data received from SpeechLive Service.</param>
        /// <param name="userDemographicsInfo">User demographic info</param>
        public void FillItems(
            SpeechProfileCountryData speechProfileCountryData,
            Dictionary<string, string> userDemographicsInfo
            )
        {
            // Stored values are read by key. An empty string is treated like a missing value and
            // leaves the field null below.
            string email = userDemographicsInfo.GetValueIfExist("Email");
            string firstName = userDemographicsInfo.GetValueIfExist("FirstName");
            string lastName = userDemographicsInfo.GetValueIfExist("LastName");
            string company = userDemographicsInfo.GetValueIfExist("Company");
            string zipCode = userDemographicsInfo.GetValueIfExist("ZipCode");
            string phoneNr = userDemographicsInfo.GetValueIfExist("PhoneNr");

            // In create mode the label gets " *" to mark the email as required; in update mode the
            // label is left plain. The value must be one to 200 characters long and pass the Email
            // check.
            EmailAddress = new EmailUserProperty {
                IsValidationNeeded = true,
                Type = UserPropertyType.String,
                PropertyName = (IsUpdateRegistrationUI ? UICommonStrings.TextCreateAccountWizardEmail : UICommonStrings.TextCreateAccountWizardEmail + " *"),
                Value = (!string.IsNullOrEmpty(email)) ? email : null,
                HintText = CommonStrings.TextUserDemographicsEmailHint,
                Constraints = new List<UserPropertyValidationConstraint> {
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.MinimumLength, 1),
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.MaximumStringLength, EmailAddressPropertyMaxLength),
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.Email, null)
                }
            };

            // The password always starts empty and is never prefilled from stored data; only a
            // Mandatory constraint applies.
            Password = new MandatoryUserProperty {
                IsValidationNeeded = true,
                Type = UserPropertyType.String,
                PropertyName = UICommonStrings.TextCreateAccountWizardPassword,
                Value = null,
                HintText = UICommonStrings.TextCreateAccountWizardPasswordHint,
                Constraints = new List<UserPropertyValidationConstraint> {
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.Mandatory, null)
                },
                IsPassword = true
            };

            // The match constraint captures Password.Value at this point, which is still null. The
            // handlers below keep that captured value in step with later edits.
            RetypePassword = new MandatoryUserProperty {
                IsValidationNeeded = true,
                Type = UserPropertyType.String,
                PropertyName = UICommonStrings.TextCreateAccountWizardRetypePassword,
                Value = null,
                HintText = UICommonStrings.TextCreateAccountWizardRetypePasswordHint,
                Constraints = new List<UserPropertyValidationConstraint> {
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.CreateAccountMatchPassword, Password.Value),
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.Mandatory, null)
                },
                IsPassword = true
            };

            // Finds the match constraint and copies the current Password value into it; the
            // handler argument is ignored. SingleOrDefault yields null if the constraint is absent
            // and throws if there are two.
            Action<object> passwordValidateAction = val => {
                var constraint = RetypePassword.Constraints.SingleOrDefault(x => x.ValidationKey == UserPropertyValidationKey.CreateAccountMatchPassword);
                if (constraint != null) {
                    constraint.ValidationValue = Password.Value;
                }
            };

            // The constraint is updated before RetypePassword is revalidated. This way a retyped
            // value is checked against the new password, not the old one.
            Password.ValueChanged += val => {
                passwordValidateAction(val);
                RetypePassword.ValidateValue();
            };
            // Editing the retype field refreshes the compared value as well, so it is taken from
            // Password at that moment.
            RetypePassword.ValueChanged += passwordValidateAction;

            // Ties each password field's HasError to PasswordErrorText, the single message shown
            // for both fields.
            this.AddPropertyDependecy(Password, x => x.HasError, x => x.PasswordErrorText);
            this.AddPropertyDependecy(RetypePassword, x => x.HasError, x => x.PasswordErrorText);

            // Name, company, zip and phone follow one pattern: they are prefilled from stored
            // data, need at least one character, and are capped at 255 or 30 characters.
            FirstName = new MandatoryUserProperty
            {
                Type = UserPropertyType.String,
                PropertyName = CommonStrings.TextUserDemographicsFirstName,
                Value = (!string.IsNullOrEmpty(firstName)) ? firstName : null,
                HintText = CommonStrings.TextUserDemographicsFirstNameHint,
                Constraints = new List<UserPropertyValidationConstraint> {
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.MinimumLength, 1),
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.MaximumStringLength, GenericStringPropertyMaxLength),
                }
            };

            LastName = new MandatoryUserProperty
            {
                Type = UserPropertyType.String,
                PropertyName = CommonStrings.TextUserDemographicsLastName,
                Value = (!string.IsNullOrEmpty(lastName)) ? lastName : null,
                HintText = CommonStrings.TextUserDemographicsLastNameHint,
                Constraints = new List<UserPropertyValidationConstraint> {
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.MinimumLength, 1),
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.MaximumStringLength, GenericStringPropertyMaxLength),
                }
            };

            CompanyName = new MandatoryUserProperty
            {
                Type = UserPropertyType.String,
                PropertyName = CommonStrings.TextUserDemographicsCompanyName,
                Value = (!string.IsNullOrEmpty(company)) ? company : null,
                HintText = CommonStrings.TextUserDemographicsCompanyName,
                Constraints = new List<UserPropertyValidationConstraint> {
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.MinimumLength, 1),
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.MaximumStringLength, GenericStringPropertyMaxLength),
                }
            };

            ZipCode = new MandatoryUserProperty
            {
                Type = UserPropertyType.String,
                PropertyName = CommonStrings.TextUserDemographicsZipPostalCode,
                Value = (!string.IsNullOrEmpty(zipCode)) ? zipCode : null,
                HintText = CommonStrings.TextUserDemographicsZipPostalCode,
                Constraints = new List<UserPropertyValidationConstraint> {
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.MinimumLength, 1),
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.MaximumStringLength, NumberPropertyMaxLength),
                }
            };

            Telephone = new MandatoryUserProperty
            {
                Type = UserPropertyType.String,
                PropertyName = CommonStrings.TextUserDemographicsTelephone,
                Value = (!string.IsNullOrEmpty(phoneNr)) ? phoneNr : null,
                HintText = CommonStrings.TextUserDemographicsTelephoneHint,
                Constraints = new List<UserPropertyValidationConstraint> {
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.MinimumLength, 1),
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.MaximumStringLength, NumberPropertyMaxLength),
                }
            };

            // Starts with the EmptyState range and its first item. The country handler below
            // replaces the range once a country is known.
            StateProvince = new UserProperty
            {
                Type = UserPropertyType.Enum,
                PropertyName = CommonStrings.TextUserDemographicsStateProvince,
                PropertyDataType = new EnumPropertyDataType(UserDemographicsConstants.EmptyState),
                EnumValue = UserDemographicsConstants.EmptyState[0]
            };

            var countries = speechProfileCountryData.Countries;
                    
            // The country list holds the placeholder first, then each country with its code
            // upper-cased. The stored CountryCode and the US/CA/AU cases below are compared
            // against these upper-case codes.
            List<SelectableEnumValuePair> items = new List<SelectableEnumValuePair>();
            items.Add(new SelectableEnumValuePair(UICommonStrings.TextLicensingWizardRegistrationSelectCountryPseudoItem, SelectCountryPseudoItemID));
            foreach (var c in countries)
            {
                items.Add(new SelectableEnumValuePair(c.name, c.code.ToUpper()));
            }

            // Gets no value range here; PerformDealerQuery supplies one.
            DealerName = new UserProperty {
                Type = UserPropertyType.Enum,
                PropertyName = UICommonStrings.TextLicensingWizardRegisterLicensePageSelectYourDealer
            };

            // Its EnumValue is set only further down, after the state/province handler has been
            // defined.
            Country = new MandatoryUserProperty
            {
                Type = UserPropertyType.Enum,
                PropertyName = CommonStrings.TextUserDemographicsCountry,
                PropertyDataType = new EnumPropertyDataType(items.ToArray())
            };

            // Puts the placeholder at index 0, followed by the fixed industry list.
            List<SelectableEnumValuePair> industryItems = new List<SelectableEnumValuePair>();
            industryItems.Add(new SelectableEnumValuePair(UICommonStrings.TextLicensingWizardRegistrationSelectIndustryPseudoItem, SelectIndustryPseudoItemID));
            industryItems.AddRange(UserDemographicsConstants.IndustriesForSpeechProfileRegistration);

            Industry = new MandatoryUserProperty
            {
                Type = UserPropertyType.Enum,
                PropertyName = CommonStrings.TextUserDemographicsIndustry,
                PropertyDataType = new EnumPropertyDataType(industryItems.ToArray())
            };
            // Restores the stored industry by exact value match and falls back to the placeholder
            // when there is no match or no stored value. SingleOrDefault throws if two items share
            // that value.
            var industryEnumValue = industryItems.SingleOrDefault(x => (string)x.Value == userDemographicsInfo.GetValueIfExist("Industry"));
            Industry.EnumValue = industryEnumValue ?? industryItems[0];

            List<SelectableEnumValuePair> jobTitleItems = new List<SelectableEnumValuePair>();
            jobTitleItems.Add(new SelectableEnumValuePair(UICommonStrings.TextLicensingWizardRegistrationSelectJobTitlePseudoItem, SelectJobTitlePseudoItemID));
            jobTitleItems.AddRange(UserDemographicsConstants.JobTitles);

            JobTitle = new MandatoryUserProperty
            {
                Type = UserPropertyType.Enum,
                PropertyName = UICommonStrings.TextLicensingWizardRegisterLicensePageJobTitle,
                PropertyDataType = new EnumPropertyDataType(jobTitleItems.ToArray())
            };
            // Same restore-or-placeholder rule as for industry.
            var jobTitleEnumValue = jobTitleItems.SingleOrDefault(x => (string)x.Value == userDemographicsInfo.GetValueIfExist("JobTitle"));
            JobTitle.EnumValue = jobTitleEnumValue ?? jobTitleItems[0];
            

            // Australia
            List<SelectableEnumValuePair> australiaRegions = new List<SelectableEnumValuePair>();
            // Single throws when the country data has no "AU" entry or more than one. The error is
            // logged and the list stays empty, so choosing that country later shows only the
            // placeholder. A failure partway through the loop keeps the regions added so far.
            try {
                var australia = countries.Single(c => c.code.ToUpper() == "AU");
                foreach (var region in australia.Regions) {
                    australiaRegions.Add(new SelectableEnumValuePair(region.name, region.id));
                }
            }
            catch (Exception e) {
                Trace.LogError("An error occured when filling Australia regions for SpeechLive account creation.");
                Trace.LogError(e);
            }

            // Canada
            List<SelectableEnumValuePair> canadaRegions = new List<SelectableEnumValuePair>();
            // Same handling as for Australia, for the "CA" entry.
            try {
                var canada = countries.Single(c => c.code.ToUpper() == "CA");
                foreach (var region in canada.Regions) {
                    canadaRegions.Add(new SelectableEnumValuePair(region.name, region.id));
                }
            }
            catch (Exception e) {
                Trace.LogError("An error occured when filling Canada regions for SpeechLive account creation.");
                Trace.LogError(e);
            }

            // United States
            List<SelectableEnumValuePair> usRegions = new List<SelectableEnumValuePair>();
            // Same handling as for Australia, for the "US" entry.
            try {
                var us = countries.Single(c => c.code.ToUpper() == "US");
                foreach (var region in us.Regions) {
                    usRegions.Add(new SelectableEnumValuePair(region.name, region.id));
                }
            }
            catch (Exception e) {
                Trace.LogError("An error occured when filling USA regions for SpeechLive account creation.");
                Trace.LogError(e);
            }

            // Rebuilds the state/province range for the given country code. US, CA and AU get a
            // placeholder plus their regions and enable the field. Any other code, including the
            // country placeholder's ID, gets EmptyState and disables the field. The boolean says
            // whether the stored region may be restored.
            Action<object, bool> changeStateProvinceShowStatus = async (object newValue, bool initFromXml) => {
                List<SelectableEnumValuePair> newRegions = new List<SelectableEnumValuePair>();

                var selectStateProvincePseudoItem = new SelectableEnumValuePair(UICommonStrings.TextLicensingWizardRegistrationSelectStateProvincePseudoItem, SelectStateProvincePseudoItemID);

                switch ((string)newValue) {
                    case "US":
                        newRegions.Add(selectStateProvincePseudoItem);
                        newRegions.AddRange(usRegions);
                        StateProvince.IsEnabled = true;
                        
                        break;
                    case "CA":
                        newRegions.Add(selectStateProvincePseudoItem);
                        newRegions.AddRange(canadaRegions);
                        StateProvince.IsEnabled = true;
                        break;
                    case "AU":
                        newRegions.Add(selectStateProvincePseudoItem);
                        newRegions.AddRange(australiaRegions);
                        StateProvince.IsEnabled = true;
                        break;
                    default:
                        newRegions.AddRange(UserDemographicsConstants.EmptyState);
                        StateProvince.IsEnabled = false;
                        break;
                }

                StateProvince.PropertyDataType = new EnumPropertyDataType(newRegions.ToArray());
                
                // Stored regions use the value_display form that RegInfo writes, and cutting at
                // the first underscore leaves the code: "TX_Texas" becomes "TX". If there is no
                // underscore, IndexOf returns -1 and Remove throws. The error is then logged and
                // the full string is kept for matching.
                string storedStateProvince = userDemographicsInfo.GetValueIfExist("StateProvince");
                if (!string.IsNullOrEmpty(storedStateProvince)) {
                    try {
                        storedStateProvince = storedStateProvince.Remove(storedStateProvince.IndexOf('_'));
                    }
                    catch (Exception e) {
                        Trace.LogError(e);
                    }
                }

                // The stored region is chosen only when restoring is allowed and its code is in
                // the new list. Otherwise item 0 is selected, which is the placeholder or the
                // first EmptyState item.
                var regionFromXml = newRegions.SingleOrDefault(x => (string)x.Value == storedStateProvince);
                if (initFromXml && regionFromXml != null) {
                    StateProvince.EnumValue = regionFromXml;
                }
                else {
                    StateProvince.EnumValue = newRegions[0];
                }
            };

            // A stored country code that is missing, or that is not in the list, selects the
            // placeholder.
            var countrySpVal = items.SingleOrDefault(x => (string)x.Value == userDemographicsInfo.GetValueIfExist("CountryCode"));
            if (countrySpVal != null) { 
                Country.EnumValue = countrySpVal;
            }
            else {
                Country.EnumValue = items[0];
            }

            // This first run has the restore flag set, so the stored region is selected for the
            // stored country. The handler is attached only after this call, so the initial
            // selection above does not reach it through the event.
            changeStateProvinceShowStatus(Country.EnumValue.Value, true);
            
            // Property value changing event triggering does not happen the first time, so we do it manually
            Country.EnumValueChanged += changeStateProvinceShowStatus;
        }


        /// <summary>
        /// Clears the personal information fields.
        /// </summary>
        public void ClearPersonalInfos()
        {
            // Returns the contact fields to empty or to their placeholder; email and password keep
            // their values. FillItems must have run first, because each enum field's range is read
            // here.
            Trace.LogEnter("RegisterLicensePageVM", "ClearPersonalInfos");

            FirstName.Value = null;
            LastName.Value = null;
            CompanyName.Value = null;

            Industry.EnumValue = ((EnumPropertyDataType)Industry.PropertyDataType).ValueRange[0];
            JobTitle.EnumValue = ((EnumPropertyDataType)JobTitle.PropertyDataType).ValueRange[0];

            ZipCode.Value = null;
            Telephone.Value = null;

            // Country is reset before StateProvince, so the last step takes index 0 of whatever
            // range StateProvince holds at that point.
            Country.EnumValue = ((EnumPropertyDataType)Country.PropertyDataType).ValueRange[0];

            StateProvince.EnumValue = ((EnumPropertyDataType)StateProvince.PropertyDataType).ValueRange[0];
        }

        /// <summary>
        /// Validates the mandatory input fields.
        /// </summary>
        /// <returns>
        /// False - Validation error occured;
        /// True - Otherwise
        /// </returns>
        public bool ValidateFields()
        {
            // Contact fields are always checked. Email and both passwords are added only when
            // creating a new registration.
            Trace.LogEnter("RegisterLicensePageVM", "ValidateFields");

            var properties = new List<UserProperty>{
                FirstName,
                LastName,
                CompanyName,
                Industry,
                JobTitle,
                ZipCode,
                Telephone,
                Country,
                StateProvince,
            };

            if (!IsUpdateRegistrationUI) {
                properties.AddRange(new List<UserProperty>
                {
                    EmailAddress,
                    Password,
                    RetypePassword
                });
            }

            // The constraints of the four enum fields are set on every call and replace any
            // earlier list. Each one receives the ID of its own placeholder item.
            Country.Constraints = new List<UserPropertyValidationConstraint>
            {
                new UserPropertyValidationConstraint(UserPropertyValidationKey.CountryValidator, SelectCountryPseudoItemID)
            };

            StateProvince.Constraints = new List<UserPropertyValidationConstraint>
            {
                new UserPropertyValidationConstraint(UserPropertyValidationKey.CountryValidator, SelectStateProvincePseudoItemID)
            };

            Industry.Constraints = new List<UserPropertyValidationConstraint>
            {
                new UserPropertyValidationConstraint(UserPropertyValidationKey.CountryValidator, SelectIndustryPseudoItemID)
            };
            JobTitle.Constraints = new List<UserPropertyValidationConstraint>
            {
                new UserPropertyValidationConstraint(UserPropertyValidationKey.CountryValidator, SelectJobTitlePseudoItemID)
            };
            
            // Delegates to the base overload with the collected list and returns its result as is.
            return this.ValidateFields(properties, true);
        }
#endregion

#region Helpers
        /// <summary>
        /// Invokes WhyRegisterClicked only when a handler is set.
        /// </summary>
        private void WhyRegister()
        {
            Trace.LogEnter("RegisterLicensePageVM", "WhyRegister");

            if (WhyRegisterClicked != null)
            {
                WhyRegisterClicked();
            }
        }

        /// <summary>
        /// Makes no request: it sets a one-item range holding UnknownDealerItem on DealerName,
        /// selects that item, and returns the same array.
        /// </summary>
        private async Task<SelectableEnumValuePair[]> PerformDealerQuery()
        {
            Trace.LogEnter("RegisterLicensePageVM", "PerformDealerQuery");

            var resultArray = new[] { TORDALORDealerServiceHelper.UnknownDealerItem };

            DealerName.PropertyDataType = new EnumPropertyDataType(resultArray);
            DealerName.EnumValue = resultArray[0];

            return resultArray;
        }


        /// <summary>
        /// Fills fixed sample text into the text fields and leaves the enum fields unchanged. The
        /// same password goes into both password fields, so they match.
        /// </summary>
        private void AddTestData()
        {
            Trace.LogEnter("RegisterLicensePageVM", "AddTestData");

            EmailAddress.Value = "john.smith@speech.example";
            Password.Value = "Tester123";
            RetypePassword.Value = "Tester123";
            FirstName.Value    = "John";
            LastName.Value = "Smith";
            CompanyName.Value = "Corporation";
            ZipCode.Value = "12345";
            Telephone.Value = "9876543210";
        }

#endregion
    }
}
