using ValdeZa.SpeechExec.Dictation.Licensing.EnterpriseLicensing;
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec
{
    /// <summary>
    /// Dual interface with a fixed GUID; member order is part of the binary contract with COM
    /// clients.
    /// </summary>
    [Guid("1299A5E7-9E70-4fe1-AD2A-0DF1E8C21368")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IEnterpriseLicenseInfo
    {
        /// <summary>
        /// Read-only data describing the license from the last request or check made through
        /// IEnterpriseLicensing.
        /// </summary>
        string CustomerAddress { get; }
        string CustomerName { get; }

        /// <summary>
        /// Error message obtained with the last request/check for the license feature.
        /// </summary>
        string ErrorMessage { get; }

        /// <summary>
        /// True if the license can only be checked offline for valid expiration date.
        /// </summary>
        bool IsOffline { get; }
        string LicenseName { get; }
        /// <summary>
        /// Typed with the same enum as ProductType, so both report EnterpriseLicType values.
        /// </summary>
        EnterpriseLicType LicenseType { get; }

        /// <summary>
        /// License type.
        /// </summary>
        EnterpriseLicType ProductType { get; }

        /// <summary>
        /// A checked out license expiration date, obtained with the last request/check for the license feature.
        /// </summary>
        DateTime ValidUntil { get; }
        string WarningMessage { get; }
    }
}
