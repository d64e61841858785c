/*
 * A serializable licensing exception raised when a license session cannot perform user-based
 * operations for the given license type. Its message is localized in two stages. The static
 * constructor stores a default text resolved with `LogCultureInfo`, or a hard-coded English
 * sentence if the resource lookup throws. Each call to `GetDefaultLocalizedErrorMessage` then
 * resolves the same key for the remoting session's `LangId`, or for the thread's culture when
 * there is no session. It returns the stored default on any error.
 */
using System;
using System.Text;
using System.Globalization;
using System.Runtime.Serialization;
using ValdeZa.SpeechExec.Core.Communication.Remoting;

namespace ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions
{
    [Serializable]
    public class EnterpriseLicenseSessionDoesNotSupportUserBasedLicenseOperationsForThisLicenseTypeException : EnterpriseLicenseException
    {
        static EnterpriseLicenseSessionDoesNotSupportUserBasedLicenseOperationsForThisLicenseTypeException()
        {
            try
            {
                // The resource key is the full class name with an `ERROR_` prefix; the overridden
                // method must use the identical key.
                m_defaultErrorMessage = LicensingGlobals.GetString("ERROR_EnterpriseLicenseSessionDoesNotSupportUserBasedLicenseOperationsForThisLicenseTypeException", 
                                                                   LogCultureInfo);
            }
            catch
            {
                m_defaultErrorMessage = "The license session with the provided session id does not support user based license operations for the provided license type";
            }
        }

        public EnterpriseLicenseSessionDoesNotSupportUserBasedLicenseOperationsForThisLicenseTypeException()
            : base()
        {
        }

        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                RemotingContextData ctx = RemotingContextData.GetSessionData();
                // `CultureInfo.GetCultureInfo` throws for an unknown language id, and the catch
                // below turns that into the default message.
                return LicensingGlobals.GetString("ERROR_EnterpriseLicenseSessionDoesNotSupportUserBasedLicenseOperationsForThisLicenseTypeException", 
                                                  ctx != null ? CultureInfo.GetCultureInfo(ctx.LangId) : GetLocalCultureOfThread());
            }
            catch
            {
                return EnterpriseLicenseSessionDoesNotSupportUserBasedLicenseOperationsForThisLicenseTypeException.DefaultErrorMessage;
            }
        }

        protected EnterpriseLicenseSessionDoesNotSupportUserBasedLicenseOperationsForThisLicenseTypeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
