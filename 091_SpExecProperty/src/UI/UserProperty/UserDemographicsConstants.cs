using SpExec.Property.Interface;

namespace SpExec.Property.UI.UserProperty
{
    /// <summary>
    /// The lists the registration forms offer when the services give none: countries (value the
    /// two-letter code, shown text the English name), the states of Australia, Canada and the USA
    /// (value the postal code), industries and job titles (value the text stored in the user's
    /// demographics). Each property gives a new array, so callers may change theirs.
    /// </summary>
    public static class UserDemographicsConstants
    {
        /// <summary>The single item offered for a country without states: no state.</summary>
        public static SelectableEnumValuePair[] EmptyState => new[] { new SelectableEnumValuePair("", "") };

        /// <summary>Countries, by English name.</summary>
        public static SelectableEnumValuePair[] Countries => new[]
        {
            new SelectableEnumValuePair("Australia", "AU"),
            new SelectableEnumValuePair("Austria", "AT"),
            new SelectableEnumValuePair("Belgium", "BE"),
            new SelectableEnumValuePair("Brazil", "BR"),
            new SelectableEnumValuePair("Canada", "CA"),
            new SelectableEnumValuePair("China", "CN"),
            new SelectableEnumValuePair("Czech Republic", "CZ"),
            new SelectableEnumValuePair("Denmark", "DK"),
            new SelectableEnumValuePair("Finland", "FI"),
            new SelectableEnumValuePair("France", "FR"),
            new SelectableEnumValuePair("Germany", "DE"),
            new SelectableEnumValuePair("Greece", "GR"),
            new SelectableEnumValuePair("Hong Kong", "HK"),
            new SelectableEnumValuePair("Hungary", "HU"),
            new SelectableEnumValuePair("India", "IN"),
            new SelectableEnumValuePair("Ireland", "IE"),
            new SelectableEnumValuePair("Israel", "IL"),
            new SelectableEnumValuePair("Italy", "IT"),
            new SelectableEnumValuePair("Japan", "JP"),
            new SelectableEnumValuePair("Luxembourg", "LU"),
            new SelectableEnumValuePair("Mexico", "MX"),
            new SelectableEnumValuePair("Netherlands", "NL"),
            new SelectableEnumValuePair("New Zealand", "NZ"),
            new SelectableEnumValuePair("Norway", "NO"),
            new SelectableEnumValuePair("Poland", "PL"),
            new SelectableEnumValuePair("Portugal", "PT"),
            new SelectableEnumValuePair("Singapore", "SG"),
            new SelectableEnumValuePair("Slovakia", "SK"),
            new SelectableEnumValuePair("Slovenia", "SI"),
            new SelectableEnumValuePair("South Africa", "ZA"),
            new SelectableEnumValuePair("Spain", "ES"),
            new SelectableEnumValuePair("Sweden", "SE"),
            new SelectableEnumValuePair("Switzerland", "CH"),
            new SelectableEnumValuePair("Turkey", "TR"),
            new SelectableEnumValuePair("United Arab Emirates", "AE"),
            new SelectableEnumValuePair("United Kingdom", "GB"),
            new SelectableEnumValuePair("United States", "US"),
        };

        /// <summary>The states and territories of Australia.</summary>
        public static SelectableEnumValuePair[] AustraliaStates => new[]
        {
            new SelectableEnumValuePair("Australian Capital Territory", "ACT"),
            new SelectableEnumValuePair("New South Wales", "NSW"),
            new SelectableEnumValuePair("Northern Territory", "NT"),
            new SelectableEnumValuePair("Queensland", "QLD"),
            new SelectableEnumValuePair("South Australia", "SA"),
            new SelectableEnumValuePair("Tasmania", "TAS"),
            new SelectableEnumValuePair("Victoria", "VIC"),
            new SelectableEnumValuePair("Western Australia", "WA"),
        };

        /// <summary>The provinces and territories of Canada.</summary>
        public static SelectableEnumValuePair[] CanadaStates => new[]
        {
            new SelectableEnumValuePair("Alberta", "AB"),
            new SelectableEnumValuePair("British Columbia", "BC"),
            new SelectableEnumValuePair("Manitoba", "MB"),
            new SelectableEnumValuePair("New Brunswick", "NB"),
            new SelectableEnumValuePair("Newfoundland and Labrador", "NL"),
            new SelectableEnumValuePair("Northwest Territories", "NT"),
            new SelectableEnumValuePair("Nova Scotia", "NS"),
            new SelectableEnumValuePair("Nunavut", "NU"),
            new SelectableEnumValuePair("Ontario", "ON"),
            new SelectableEnumValuePair("Prince Edward Island", "PE"),
            new SelectableEnumValuePair("Quebec", "QC"),
            new SelectableEnumValuePair("Saskatchewan", "SK"),
            new SelectableEnumValuePair("Yukon", "YT"),
        };

        /// <summary>The states of the USA and the District of Columbia.</summary>
        public static SelectableEnumValuePair[] UsaStates => new[]
        {
            new SelectableEnumValuePair("Alabama", "AL"),
            new SelectableEnumValuePair("Alaska", "AK"),
            new SelectableEnumValuePair("Arizona", "AZ"),
            new SelectableEnumValuePair("Arkansas", "AR"),
            new SelectableEnumValuePair("California", "CA"),
            new SelectableEnumValuePair("Colorado", "CO"),
            new SelectableEnumValuePair("Connecticut", "CT"),
            new SelectableEnumValuePair("Delaware", "DE"),
            new SelectableEnumValuePair("District of Columbia", "DC"),
            new SelectableEnumValuePair("Florida", "FL"),
            new SelectableEnumValuePair("Georgia", "GA"),
            new SelectableEnumValuePair("Hawaii", "HI"),
            new SelectableEnumValuePair("Idaho", "ID"),
            new SelectableEnumValuePair("Illinois", "IL"),
            new SelectableEnumValuePair("Indiana", "IN"),
            new SelectableEnumValuePair("Iowa", "IA"),
            new SelectableEnumValuePair("Kansas", "KS"),
            new SelectableEnumValuePair("Kentucky", "KY"),
            new SelectableEnumValuePair("Louisiana", "LA"),
            new SelectableEnumValuePair("Maine", "ME"),
            new SelectableEnumValuePair("Maryland", "MD"),
            new SelectableEnumValuePair("Massachusetts", "MA"),
            new SelectableEnumValuePair("Michigan", "MI"),
            new SelectableEnumValuePair("Minnesota", "MN"),
            new SelectableEnumValuePair("Mississippi", "MS"),
            new SelectableEnumValuePair("Missouri", "MO"),
            new SelectableEnumValuePair("Montana", "MT"),
            new SelectableEnumValuePair("Nebraska", "NE"),
            new SelectableEnumValuePair("Nevada", "NV"),
            new SelectableEnumValuePair("New Hampshire", "NH"),
            new SelectableEnumValuePair("New Jersey", "NJ"),
            new SelectableEnumValuePair("New Mexico", "NM"),
            new SelectableEnumValuePair("New York", "NY"),
            new SelectableEnumValuePair("North Carolina", "NC"),
            new SelectableEnumValuePair("North Dakota", "ND"),
            new SelectableEnumValuePair("Ohio", "OH"),
            new SelectableEnumValuePair("Oklahoma", "OK"),
            new SelectableEnumValuePair("Oregon", "OR"),
            new SelectableEnumValuePair("Pennsylvania", "PA"),
            new SelectableEnumValuePair("Rhode Island", "RI"),
            new SelectableEnumValuePair("South Carolina", "SC"),
            new SelectableEnumValuePair("South Dakota", "SD"),
            new SelectableEnumValuePair("Tennessee", "TN"),
            new SelectableEnumValuePair("Texas", "TX"),
            new SelectableEnumValuePair("Utah", "UT"),
            new SelectableEnumValuePair("Vermont", "VT"),
            new SelectableEnumValuePair("Virginia", "VA"),
            new SelectableEnumValuePair("Washington", "WA"),
            new SelectableEnumValuePair("West Virginia", "WV"),
            new SelectableEnumValuePair("Wisconsin", "WI"),
            new SelectableEnumValuePair("Wyoming", "WY"),
        };

        /// <summary>The industries a licence registration asks for.</summary>
        public static SelectableEnumValuePair[] IndustriesForSpeechProfileRegistration => new[]
        {
            new SelectableEnumValuePair("Legal", "Legal"),
            new SelectableEnumValuePair("Healthcare", "Healthcare"),
            new SelectableEnumValuePair("Insurance", "Insurance"),
            new SelectableEnumValuePair("Government / Public sector", "Government"),
            new SelectableEnumValuePair("Police / Law enforcement", "Police"),
            new SelectableEnumValuePair("Education", "Education"),
            new SelectableEnumValuePair("Finance", "Finance"),
            new SelectableEnumValuePair("Real estate", "RealEstate"),
            new SelectableEnumValuePair("Other", "Other"),
        };

        /// <summary>The job titles a licence registration asks for.</summary>
        public static SelectableEnumValuePair[] JobTitles => new[]
        {
            new SelectableEnumValuePair("Lawyer", "Lawyer"),
            new SelectableEnumValuePair("Physician", "Physician"),
            new SelectableEnumValuePair("Assistant / Secretary", "Assistant"),
            new SelectableEnumValuePair("Transcriptionist", "Transcriptionist"),
            new SelectableEnumValuePair("Manager", "Manager"),
            new SelectableEnumValuePair("IT administrator", "ITAdministrator"),
            new SelectableEnumValuePair("Other", "Other"),
        };
    }
}
