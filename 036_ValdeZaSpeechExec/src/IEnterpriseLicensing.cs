using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec
{
    /// <summary>
    /// Similar to the old ISpeechExecLicensing interface but intended for enterprise licenses only.
    /// </summary>
    [Guid("E6071F90-7BB2-4f18-816D-1D6ECF8EC580")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IEnterpriseLicensing
    {
        /// <summary>
        /// Method is deprecated and it is replaced by another <see cref="Initialize(string, int, int)"/>.
        /// </summary>
        [Obsolete]
        void Initialize(string licenseServerAddress, int licenseId);

        /// <summary>
        /// Checks out/requests a license feature/ID, initially provided by a call to Initialize method.
        /// </summary>
        void RequestLicense();

        /// <summary>
        /// Checks the license in and allows other clients to use it.
        /// </summary>
        void FreeLicense();

        /// <summary>
        /// Obtains a current license information (data) as the result of the last checkout/check of a license feature.
        /// </summary>
        IEnterpriseLicenseInfo GetCurrentLicense();

        /// <summary>
        /// Set Enterprise Licensing assembly and its dependent assemblies' UI language.
        /// </summary>
        /// <param name="languageId">Language Identifier of a string resource.</param>
        void SetLanguage(string languageId);

        /// <summary>
        /// Sets the basic license info data and needs to be called first.
        /// </summary>
        /// <param name="licenseServerAddress">License Server's IP address.</param>
        /// <param name="licenseServerPort">License Server's port.</param>
        /// <param name="licenseId">ID of the license feature which is requested by LC.</param>
        void Initialize(string licenseServerAddress, int licenseServerPort, int licenseId);
    }
}
