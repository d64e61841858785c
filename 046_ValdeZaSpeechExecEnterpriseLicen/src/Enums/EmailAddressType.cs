/*
 * Tells a TORDALOREmail address (0) apart from a DealerEmail address (1).
 */
namespace ValdeZa.SpeechExec.Enterprise.LicenseClient.Enums;
public enum EmailAddressType
{
    TORDALOREmail = 0,
    DealerEmail = 1,
}
