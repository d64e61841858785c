/*
 * A serializable licensing exception that reports a license type which is not a user-based
 * license. The static constructor resolves a default message with `LogCultureInfo`, falling back
 * to a built-in English string if that fails. `GetDefaultLocalizedErrorMessage` looks the same key
 * up in the culture of the remoting session, or of the thread when there is no session. If that
 * lookup fails, it returns `DefaultErrorMessage`.
 */
using System;
using System.Text;
using System.Globalization;
using System.Runtime.Serialization;
using ValdeZa.SpeechExec.Core.Communication.Remoting;

namespace ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions
{
    [Serializable]
    public class EnterpriseLicenseNotUserBasedLicenseTypeException : EnterpriseLicenseException
    {
        static EnterpriseLicenseNotUserBasedLicenseTypeException()
        {
            try
            {
                // The static constructor runs once, before the type is first used, so a failure
                // here leaves the built-in English text in place.
                m_defaultErrorMessage = LicensingGlobals.GetString("ERROR_EnterpriseLicenseNotUserBasedLicenseTypeException", 
                                                                   LogCultureInfo);
            }
            catch
            {
                m_defaultErrorMessage = "The provided license type is not a user based license";
            }
        }

        public EnterpriseLicenseNotUserBasedLicenseTypeException()
            : base()
        {
        }

        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                RemotingContextData ctx = RemotingContextData.GetSessionData();
                // `ctx` is null when no remoting session data is present.
                return LicensingGlobals.GetString("ERROR_EnterpriseLicenseNotUserBasedLicenseTypeException", 
                                                  ctx != null ? CultureInfo.GetCultureInfo(ctx.LangId) : GetLocalCultureOfThread());
            }
            catch
            {
                return EnterpriseLicenseNotUserBasedLicenseTypeException.DefaultErrorMessage;
            }
        }

        protected EnterpriseLicenseNotUserBasedLicenseTypeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
