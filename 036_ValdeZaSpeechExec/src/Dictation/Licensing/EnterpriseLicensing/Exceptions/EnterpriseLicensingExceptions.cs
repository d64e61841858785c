/*
 * Defines the exception hierarchy that the enterprise licensing code throws to its callers.
 * EnterpriseLicenseBaseException derives from ApplicationException and overrides ToString to
 * return only the message, so shown or logged text omits type name and stack trace. Each subclass
 * adds a default message for its failure and repeats the same three constructor shapes: none,
 * message, and message with inner exception. Every constructor writes a trace entry, so an
 * exception is logged as soon as it is created. Constructors are internal, so code outside this
 * assembly can catch these types but not create them.
 */
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.Dictation.Licensing.EnterpriseLicensing.Exceptions
{
    /// <summary>
    /// Catching this type also catches every subclass below, since all derive from it; the Guid
    /// attribute gives the class a fixed COM identity.
    /// </summary>
    [Guid("1315ED8F-D8A9-30A5-81AA-A67577C93ABB")]
    public class EnterpriseLicenseBaseException : ApplicationException
    {
        #region Constructors

        /// <summary>
        /// Parameterless form supplies a generic message.
        /// </summary>
        internal EnterpriseLicenseBaseException()
            : base("Some error occured during EnterpriseLicensing.")
        {
            Trace.LogEnter(nameof(EnterpriseLicenseBaseException), nameof(EnterpriseLicenseBaseException));
        }

        internal EnterpriseLicenseBaseException(string message)
            : base(message)
        {
            Trace.LogEnter(nameof(EnterpriseLicenseBaseException), nameof(EnterpriseLicenseBaseException), "{0}", message);
        }

        /// <summary>
        /// Used by EnterpriseLicense to wrap client failures while keeping the original as
        /// InnerException.
        /// </summary>
        internal EnterpriseLicenseBaseException(string message, Exception inner)
            : base(message, inner)
        {
            Trace.LogEnter(nameof(EnterpriseLicenseBaseException), nameof(EnterpriseLicenseBaseException), "{0}", message);

        }

        /// <summary>
        /// Returns Message alone, so ToString on any subclass also omits type, inner exception and
        /// stack trace.
        /// </summary>
        public override string ToString()
        {
            return this.Message;
        }

        #endregion
    }

    /// <summary>
    /// Thrown by EnterpriseLicense when the client reports a timeout during a request.
    /// </summary>
    [Guid("82204899-7283-3487-B0AD-81D4F3C7C485")]
    public class EnterpriseLicenseTimeoutException : EnterpriseLicenseBaseException
    {
        #region Constructors

        internal EnterpriseLicenseTimeoutException()
            : base("Couldn't acquire enterprise license due to timeout.")
        {
            Trace.LogEnter(nameof(EnterpriseLicenseTimeoutException), nameof(EnterpriseLicenseTimeoutException));
        }

        internal EnterpriseLicenseTimeoutException(string message)
            : base(message)
        {
            Trace.LogEnter(nameof(EnterpriseLicenseTimeoutException), nameof(EnterpriseLicenseTimeoutException), "{0}", message);

        }

        internal EnterpriseLicenseTimeoutException(string message, Exception inner)
            : base(message, inner)
        {
            Trace.LogEnter(nameof(EnterpriseLicenseTimeoutException), nameof(EnterpriseLicenseTimeoutException), "{0}", message);

        }

        #endregion

    }

    /// <summary>
    /// Thrown by EnterpriseLicense when the client reports a network failure during a request.
    /// </summary>
    [Guid("11F4DCF7-F018-30CD-909F-50D8204E6C48")]
    public class EnterpriseNetworkException : EnterpriseLicenseBaseException
    {
        #region Constructors

        internal EnterpriseNetworkException()
            : base("Couldn't connect to Enterprise License Server.")
        {
            Trace.LogEnter(nameof(EnterpriseNetworkException), nameof(EnterpriseNetworkException));
        }

        internal EnterpriseNetworkException(string message)
            : base(message)
        {
            Trace.LogEnter(nameof(EnterpriseNetworkException), nameof(EnterpriseNetworkException), "{0}", message);

        }

        internal EnterpriseNetworkException(string message, Exception inner)
            : base(message, inner)
        {
            Trace.LogEnter(nameof(EnterpriseNetworkException), nameof(EnterpriseNetworkException), "{0}", message);

        }

        #endregion

    }

    /// <summary>
    /// Thrown for unavailable license types, and also by LicenseController when the acquired
    /// license does not permit recording.
    /// </summary>
    [Guid("46D0536B-28FF-38CB-98D6-05920FB3F89D")]
    public class LicenseNotAvailableException : EnterpriseLicenseBaseException
    {
        #region Constructors

        internal LicenseNotAvailableException()
            : base("Specified license type is not available.")
        {
            Trace.LogEnter(nameof(LicenseNotAvailableException), nameof(LicenseNotAvailableException));
        }

        internal LicenseNotAvailableException(string message)
            : base(message)
        {
            Trace.LogEnter(nameof(LicenseNotAvailableException), nameof(LicenseNotAvailableException), "{0}", message);

        }

        internal LicenseNotAvailableException(string message, Exception inner)
            : base(message, inner)
        {
            Trace.LogEnter(nameof(LicenseNotAvailableException), nameof(LicenseNotAvailableException), "{0}", message);

        }

        #endregion

    }

    /// <summary>
    /// Thrown by EnterpriseLicense when the client reports a validation failure during a request.
    /// </summary>
    [Guid("AC337C3F-E8A0-3952-8FB0-20977DF99C1D")]
    public class LicenseNotMoreAvailableException : EnterpriseLicenseBaseException
    {
        #region Constructors

        internal LicenseNotMoreAvailableException()
            : base("Already requested license is not available anymore.")
        {
            Trace.LogEnter(nameof(LicenseNotMoreAvailableException), nameof(LicenseNotMoreAvailableException));
        }

        internal LicenseNotMoreAvailableException(string message)
            : base(message)
        {
            Trace.LogEnter(nameof(LicenseNotMoreAvailableException), nameof(LicenseNotMoreAvailableException), "{0}", message);

        }

        internal LicenseNotMoreAvailableException(string message, Exception inner)
            : base(message, inner)
        {
            Trace.LogEnter(nameof(LicenseNotMoreAvailableException), nameof(LicenseNotMoreAvailableException), "{0}", message);

        }

        #endregion

    }

    /// <summary>
    /// Thrown by EnterpriseLicense when a license operation runs before Initialize.
    /// </summary>
    [Guid("68FB0D54-0136-3155-B426-AC1FF4FA2BB0")]
    public class LicensingNotInitializedException : EnterpriseLicenseBaseException
    {
        #region Constructors

        internal LicensingNotInitializedException()
            : base("EnterpriseLicensing object has not been initialized yet.")
        {
            Trace.LogEnter(nameof(LicensingNotInitializedException), nameof(LicensingNotInitializedException));
        }

        internal LicensingNotInitializedException(string message)
            : base(message)
        {
            Trace.LogEnter(nameof(LicensingNotInitializedException), nameof(LicensingNotInitializedException), "{0}", message);
        }

        internal LicensingNotInitializedException(string message, Exception inner)
            : base(message, inner)
        {
            Trace.LogEnter(nameof(LicensingNotInitializedException), nameof(LicensingNotInitializedException), "{0}", message);

        }

        #endregion

    }
}
