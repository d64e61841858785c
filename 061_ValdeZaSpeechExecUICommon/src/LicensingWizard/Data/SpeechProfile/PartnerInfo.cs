/*
 * Holds a partner's contact record as mutable strings with no validation. SupportInfoVM reads
 * name, www, supportEmail, phone, supportPhone and country, and puts country into its Address; the
 * address lines, city, state, zip code and regionCode are not read there.
 */
namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data.SpeechProfile
{
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
    public class PartnerInfo
    {
        public string name { get; set; }
        public string addressLineOne { get; set; }
        public string addressLineTwo { get; set; }
        public string phone { get; set; }
        public string city { get; set; }
        public string provinceOrState { get; set; }
        public string zipCode { get; set; }
        public string country { get; set; }
        public string www { get; set; }
        public string email { get; set; }
        public string supportEmail { get; set; }
        public string supportPhone { get; set; }
        public string regionCode { get; set; }
    }
}
