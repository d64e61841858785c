using System;
using System.Text;
using System.Runtime.Serialization;
using System.Collections.Specialized;
using System.Threading;
using System.Globalization;

namespace ValdeZa.SpeechExec.Core.Exceptions
{
    /// <summary>
    /// Base exception for all non critical exceptions
    /// </summary>
    [Serializable]
    public abstract class SpeechExecLocalizedException : SpeechExecBaseException
    {

        #region Public methods

        /// <summary>
        /// Culture used for log text so that log output does not depend on the user's locale.
        /// </summary>
        private static CultureInfo m_logCultureInfo = CultureInfo.GetCultureInfo("en");

        /// <summary>
        /// returns the Log Culture info.
        /// </summary>
        public static System.Globalization.CultureInfo LogCultureInfo
        {
            get { return m_logCultureInfo; }
        }

        /// <summary>
        /// Current culture getting function for build server var
        /// </summary>
        /// <returns></returns>
        public static System.Globalization.CultureInfo GetLocalCultureOfThread()
        {
            Trace.LogEnter("SpeechExecLocalizedException", "GetLocalCultureOfThread");

            return System.Threading.Thread.CurrentThread.CurrentCulture;
        }

        #endregion Public methods


        #region Fields/Properties
        /// <summary>
        /// The localized message that describes the exception
        /// </summary>
        private string m_localizedMessage;

        /// <summary>
        /// Used to get the localized message
        /// </summary>
        public string LocalizedMessage
        {
            get
            {
                return m_localizedMessage;
            }
            protected set
            {
                m_localizedMessage = value;
            }
        }

        /// <summary>
        /// Holds additional information on the exception
        /// </summary>
        NameValueCollection additionalInformation = new NameValueCollection();

        /// <summary>
        /// Used to acces the exception's additional information
        /// </summary>
        public NameValueCollection AdditionalInformation
        {
            get
            {
                return additionalInformation;
            }
        }

        #endregion

        /// <summary>
        /// Private, so a derived class must pass a message to one of the public constructors.
        /// </summary>
        private SpeechExecLocalizedException()
        {
            Trace.LogEnter("SpeechExecLocalizedException", "SpeechExecLocalizedException");
        }

        /// <summary>
        /// Create a formatted message, using the variables in the CultureInfo.
        /// </summary>
        /// <param name="message">The system message to be formatted</param>
        public SpeechExecLocalizedException(string message)
            : base(message)
        {
            Trace.LogEnter("SpeechExecLocalizedException", "SpeechExecLocalizedException", "{0}", message);
            // Without an explicit localized text, the generic resource message is shown.
            m_localizedMessage = GetDefaultLocalizedErrorMessage();
        }

        /// <summary>
        /// Create a formatted message, using the variables in the CultureInfo.
        /// </summary>
        /// <param name="message">The system message to be formatted</param>
        /// <param name="innerException">The exception that caused this exception</param>
        public SpeechExecLocalizedException(string message, Exception innerException)
            : base(message, innerException)
        {
            Trace.LogEnter("SpeechExecLocalizedException", "SpeechExecLocalizedException", "\n- Message: {0}\n- Inner exception: {1}", message, innerException);
            m_localizedMessage = GetDefaultLocalizedErrorMessage();
        }

        /// <summary>
        /// Create a formatted message, using the variables in the CultureInfo.
        /// </summary>
        /// <param name="message">The system message to be formatted</param>
        /// <param name="localizedMessage">The localized message to be displayed</param>
        public SpeechExecLocalizedException(string message, string localizedMessage)
            : base(message)
        {
            Trace.LogEnter("SpeechExecLocalizedException", "SpeechExecLocalizedException", "\n- Message: {0}\n- Localized message: {1}", message, localizedMessage);
            m_localizedMessage = localizedMessage;
        }

        /// <summary>
        /// Create a formatted message, using the variables in the CultureInfo.
        /// </summary>
        /// <param name="message">The system message to be formatted</param>
        /// <param name="localizedMessage">The localized message to be displayed</param>
        /// <param name="innerException">The exception that caused this exception</param>
        public SpeechExecLocalizedException(string message, string localizedMessage, Exception innerException)
            : base(message, innerException)
        {
            Trace.LogEnter("SpeechExecLocalizedException", "SpeechExecLocalizedException", "\n- Message: {0}\n- Localized message: {1}\n- Inner exception: {2}", message, localizedMessage, innerException);
            m_localizedMessage = localizedMessage;
        }

        /// <summary>
        /// Method returning the default localized message for an error
        /// </summary>
        /// <returns>System.String</returns>
        protected virtual string GetDefaultLocalizedErrorMessage()
        {
            Trace.LogEnter("SpeechExecLocalizedException", "GetDefaultLocalizedErrorMessage");

            // When the resource lookup fails, a fixed English fallback text is used instead.
            try
            {
                return ValdeZa.SpeechExec.Core.Properties.Resources.SPEECHEXEC_ERROR;
            }
            catch
            {
                return "SpeechExec error";
            }
        }

        /// <summary>
        /// Used to serialize exception
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>

        protected SpeechExecLocalizedException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            Trace.LogEnter("SpeechExecLocalizedException", "SpeechExecLocalizedException");

            // The key must match the name written in GetObjectData, or deserialization fails.
            this.m_localizedMessage = info.GetString("m_localizedMessage");
        }

        /// <summary>
        /// Used to serialize exception
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            Trace.LogEnter("SpeechExecLocalizedException", "GetObjectData");

            base.GetObjectData(info, context);
            // AdditionalInformation is not written, so it is empty after a round trip.
            info.AddValue("m_localizedMessage", this.m_localizedMessage);
        }
    }

}
