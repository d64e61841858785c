using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Core.Communication.Remoting;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Common.Utility.Exceptions.ActiveDirectory
{
    /// <summary>
    /// Exception to use for reporting errors when using active directory utility features.
    /// </summary>
    [Serializable]
    public class ActiveDirectoryException : SpeechExecLocalizedException
    {
        #region constructor

        /// <summary>
        /// Constructor taking the exception which caused it.
        /// </summary>
        /// <param name="innerException">Exception which caused it.</param>
        public ActiveDirectoryException(Exception innerException)
            : base(ResManActiveDirectory.I.GetString(ExceptionTextName), innerException)
        {
            Trace.LogEnter(m_sModuleName, "ActiveDirectoryException", "\n- Inner exception: {0}", innerException);
        }

        /// <summary>
        /// Constructor taking message - for internal information purpose, and localized message to show to the user.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="localizedMessage">Localized exception message.</param>
        public ActiveDirectoryException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
            Trace.LogEnter(m_sModuleName, "ActiveDirectoryException", "{0}, {1}", message, localizedMessage);
        }

        /// <summary>
        /// Constructor taking message - for internal information purpose, and localized message to show to the user.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="localizedMessage">Localized exception message.</param>
        /// <param name="innerException">Exception which caused it.</param>
        public ActiveDirectoryException(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
            Trace.LogEnter(m_sModuleName, "ActiveDirectoryException", "\n- Message: {0}\n- Localized message: {1}\n- Inner exception: {2}",
                message, localizedMessage, innerException);
        }

        #endregion constructor

        #region public methods

        /// <summary>
        /// Throws an active directory exception with the text corresponding to the COMException type.
        /// </summary>
        /// <param name="comEx">COM exception to detect the corresponding text name.</param>
        /// <param name="bThrowKnownOnly">'True' to throw only if the COM exception has been detected by us and so that
        /// we've provided a description for it.</param>
        public static void ThrowSelf(COMException comEx, bool bThrowKnownOnly)
        {
            Trace.LogEnter(m_sModuleName, MethodBase.GetCurrentMethod().Name, "{0}", comEx);

            // An empty string is the marker for "no known error name found".
            string sErrorName = string.Empty;

            // Any HRESULT not in m_knownHResults makes the dictionary indexer throw
            // KeyNotFoundException. It is caught below and only traced, so sErrorName stays empty
            // and marks the code as unknown.
            try
            {
                // Getting the corresponding error name:
                sErrorName = m_knownHResults[Marshal.GetHRForException(comEx)];
            }
#pragma warning disable CA1031
            catch (Exception exc)
#pragma warning restore CA1031
            {
                // We have to catch especially (although no exception is expected), because we need to rethrow it in any way.
                Trace.LogError(exc);
            }

            // A known code always throws. An unknown code throws the generic text only when
            // bThrowKnownOnly is false. Otherwise the method returns normally and the caller goes
            // on with its own handling of comEx.
            if (!string.IsNullOrEmpty(sErrorName) || !bThrowKnownOnly)
            {
                if (string.IsNullOrEmpty(sErrorName))
                {
                    // Default error name:
                    sErrorName = ExceptionTextName;
                }

                // In a remoting session the user's language comes from the session's LangId.
                // Without session data, the calling thread's local culture is used instead.
                RemotingContextData contextData = RemotingContextData.GetSessionData();
                // The same key is read twice. The first lookup, using the resource manager's
                // default culture, fills the internal message. The second, using the user's
                // culture, fills the localized message.
                CultureInfo cultureInfo = (contextData == null) ?
                    GetLocalCultureOfThread() : CultureInfo.GetCultureInfo(contextData.LangId);

                // Throwing the new exception:
                throw new ActiveDirectoryException(
                   ResManActiveDirectory.I.GetString(sErrorName), ResManActiveDirectory.I.GetString(sErrorName, cultureInfo), comEx);
            }
        }

        /// <summary>
        /// Retrieve default localized error message. Default text is composed, reflecting this kind of exception.
        /// </summary>
        /// <returns>Default localized error message.</returns>
        protected override string GetDefaultLocalizedErrorMessage()
        {
            // The lookup may fail, for example when the resource is missing for the culture. That
            // is why it is guarded, so that building the default message never throws from inside
            // exception handling.
            try
            {
                return ResManActiveDirectory.I.GetString(ExceptionTextName, GetLocalCultureOfThread());
            }
#pragma warning disable CA1031
            catch
            {
                // This fixed English text is returned only when the resource lookup fails.
                return "Active directory error."; // English
            }
#pragma warning restore CA1031
        }

        /// <summary>
        /// Requests info about exception when serializing.
        /// </summary>
        /// <param name="info">Serializaition info.</param>
        /// <param name="context">Streaming context.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The class adds no serialized fields of its own, so only the base data is written.
            // The protected serialization constructor reads it back the same way.
            base.GetObjectData(info, context);
        }

        #endregion public methods

        #region additional constructors for serialization

        /// <summary>
        /// Constructor which is required when this class is used as remote exception.
        /// </summary>
        /// <param name="info">Serialization info parameter.</param>
        /// <param name="context">Streaming parameter.</param>
        protected ActiveDirectoryException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion additional constructors for serialization

        #region private fields

        /// <summary>
        /// Module name used for tracing.
        /// </summary>
        private const string m_sModuleName = "ActiveDirectoryException";

        /// <summary>
        /// Text key of the default error message.
        /// </summary>
        private const string ExceptionTextName = "ERROR_ACTIVE_DIRECTORY_ERROR";

        /// <summary>
        /// Collection of known HResult error codes in active directory component relation to the corresponding text keys.
        /// </summary>
        private static Dictionary<int, string> m_knownHResults = new Dictionary<int, string>
        {
            { unchecked((int)0x8007054B), "ERROR_DOMAIN_DOES_NOT_EXIST" },
            { unchecked((int)0x8007200F), "ERROR_DIRECTORY_SERVICE_UNAVAILABLE" },
            { unchecked((int)0x8007203A), "ERROR_SERVER_NOT_OPERATIONAL" }
        };

        #endregion private fields
    }
}
