/*
 * Another sealed DongleBaseException subclass, distinguished only by its type and its own fixed
 * COM Guid.
 */
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions
{
    [Guid("79EE451B-8ECB-40e2-9E00-164D095E45D5")]
    sealed class DownloadedLicenseNotFoundException : DongleBaseException
    {
        /// <summary>
        /// Only code in this assembly can create it; the plain and localized messages go directly
        /// to the base.
        /// </summary>
        internal DownloadedLicenseNotFoundException(String message, String localizedMessage) : base(message, localizedMessage) { }
    }
}
