/*
 * A serializable licensing exception stating that the number of existing users exceeds the defined
 * maximum. The static constructor computes a default message with `LogCultureInfo`, falling back
 * to a fixed English string if the lookup throws. `GetDefaultLocalizedErrorMessage` localizes the
 * same key for the remoting session's language or the thread culture. It returns
 * `DefaultErrorMessage` on failure.
 */
using System;
using System.Text;
using System.Globalization;
using System.Runtime.Serialization;
using ValdeZa.SpeechExec.Core.Communication.Remoting;

namespace ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions
{
    [Serializable]
    public class EnterpriseLicenseTooManyUsersException : EnterpriseLicenseException
    {
        static EnterpriseLicenseTooManyUsersException()
        {
            try
            {
                // A failed lookup here is caught, so the static constructor cannot throw a
                // type-initialization error from this call.
                m_defaultErrorMessage = LicensingGlobals.GetString("ERROR_EnterpriseLicenseTooManyUsersException", 
                                                                   LogCultureInfo);
            }
            catch
            {
                m_defaultErrorMessage = "The number of existing users is higher than the defined maximum";
            }
        }

        public EnterpriseLicenseTooManyUsersException()
            : base()
        {
        }

        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                RemotingContextData ctx = RemotingContextData.GetSessionData();
                // `ctx` is null outside a remoting session, so the thread's local culture is used
                // instead.
                return LicensingGlobals.GetString("ERROR_EnterpriseLicenseTooManyUsersException", 
                                                  ctx != null ? CultureInfo.GetCultureInfo(ctx.LangId) : GetLocalCultureOfThread());
            }
            catch
            {
                return EnterpriseLicenseTooManyUsersException.DefaultErrorMessage;
            }
        }

        protected EnterpriseLicenseTooManyUsersException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
