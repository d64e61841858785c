/*
 * A serializable licensing exception that reports a user-based license operation being requested
 * for a license type that does not support it. The static constructor runs once for this type,
 * before its first use. It stores a default message looked up in the resources with
 * `LogCultureInfo`. `GetDefaultLocalizedErrorMessage` looks the same resource key up again in the
 * caller's culture. The serialization constructor restores an instance from `SerializationInfo`.
 */
using System;
using System.Text;
using System.Globalization;
using System.Runtime.Serialization;
using ValdeZa.SpeechExec.Core.Communication.Remoting;

namespace ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions
{
    [Serializable]
    public class EnterpriseLicenseNotSupportedForUserBasedLicenseOperationsException : EnterpriseLicenseException
    {
        static EnterpriseLicenseNotSupportedForUserBasedLicenseOperationsException()
        {
            try
            {
                // If this resource lookup throws, the catch stores a built-in English text, so the
                // default message is never left unassigned.
                m_defaultErrorMessage = LicensingGlobals.GetString("ERROR_EnterpriseLicenseNotSupportedForUserBasedLicenseOperationsException", 
                                                                   LogCultureInfo);
            }
            catch
            {
                m_defaultErrorMessage = "The provided license type is not supported for user based license operations";
            }
        }

        public EnterpriseLicenseNotSupportedForUserBasedLicenseOperationsException()
            : base()
        {
        }

        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                RemotingContextData ctx = RemotingContextData.GetSessionData();
                // The culture comes from `ctx.LangId` when remoting session data exists, otherwise
                // from the current thread's local culture.
                return LicensingGlobals.GetString("ERROR_EnterpriseLicenseNotSupportedForUserBasedLicenseOperationsException", 
                                                  ctx != null ? CultureInfo.GetCultureInfo(ctx.LangId) : GetLocalCultureOfThread());
            }
            catch
            {
                // Any lookup failure falls back to `DefaultErrorMessage`, which is set when the
                // type is first used.
                return EnterpriseLicenseNotSupportedForUserBasedLicenseOperationsException.DefaultErrorMessage;
            }
        }

        protected EnterpriseLicenseNotSupportedForUserBasedLicenseOperationsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
