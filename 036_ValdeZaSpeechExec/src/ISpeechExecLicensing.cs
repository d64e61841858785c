/*
 * Declares the dual COM interface for dongle and site licensing. It offers read-only status about
 * offline work and the dongle, plus request and free methods that take the license type either as
 * an int or as a LicenseSubType.
 */
using ValdeZa.SpeechExec.Dictation.Licensing;
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec
{
    [Guid("F1EA2202-9C21-42d7-8D30-C61C964976A2")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISpeechExecLicensing
    {
        bool WorkingOffline { get; }
        int RemainingDaysForOfflineWork { get; }
        string CustomerInformation { get; }
        string DongleType { get; }
        string DongleSerialNumber { get; }
        bool SetSiteLicenseServer(string serveraddress);
        bool RequestLicense(int type);
        bool FreeLicense(int type);
        /// <summary>
        /// Requests by LicenseSubType pair with FreeSiteLicenseEx, while FreeLicense takes the int
        /// type.
        /// </summary>
        bool RequestLicenseEx(LicenseSubType licenseSubType);
        bool FreeSiteLicenseEx(LicenseSubType licenseSubType);
    }
}
