using ValdeZa.SpeechExec.Core.Exceptions;
using System;
using System.Runtime.Serialization;
using ValdeZa.SpeechExec.Core.Communication.Remoting;
using System.Globalization;

namespace ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions
{
    #region EnterpriseLicenseException
    /// <summary>
    /// Class defines an exception which can occur in Enterprise Licensing
    /// </summary>
    [Serializable()]
    public class EnterpriseLicenseException : SpeechExecLocalizedException
    {
        /// <summary>
        /// Defalut error message. This member is intentionally not read-only, because static constructors of
        /// derived classes need access to set value of this member.
        /// </summary>
        protected static string m_defaultErrorMessage;


        /// <summary>
        /// Static constructor which initializes the static members of the class.
        /// </summary>
        static EnterpriseLicenseException()
        {
            // Every failure in the lookup is caught. An exception escaping a static constructor
            // becomes a TypeInitializationException, and the type then stays unusable for the rest
            // of the application domain.
            try
            {
                // The default message is looked up once per type, in LogCultureInfo rather than
                // the user's language. The per-user text comes from
                // GetDefaultLocalizedErrorMessage instead.
                m_defaultErrorMessage = LicensingGlobals.GetString("ERROR_Generic_EnterpriseLicenseException", LogCultureInfo);
            }
            catch
            {
                // If the resource lookup fails, this English text is used, so the exception still
                // carries a readable message.
                m_defaultErrorMessage = @"An unknown Enterprise licensing error occured";
            }
        }


        /// <summary>
        /// Returns value of the defalut error message.
        /// </summary>
        protected static string DefaultErrorMessage
        {
            // The parameterless constructor reads this when building the message. Every
            // GetDefaultLocalizedErrorMessage override also returns it when its own lookup fails.
            get
            {
                return m_defaultErrorMessage;
            }
        }



        #region Construction
        /// <summary>
        /// Constructs the exception taking the default message
        /// </summary>
        public EnterpriseLicenseException()
            : base(DefaultErrorMessage)
        {
        }

        /// <summary>
        /// Constructs the exception taking inital message and inner exception
        /// </summary>
        public EnterpriseLicenseException(Exception ex)
            : base(DefaultErrorMessage, ex)
        {
        }

        /// <summary>
        /// Constructs the exception taking inital message
        /// </summary>
        public EnterpriseLicenseException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }
        #endregion

        /// <summary>
        /// Reads the resource file to get the localized message
        /// </summary>
        protected override string GetDefaultLocalizedErrorMessage()
        {
            // The catch-all means this override never throws. An unknown LangId or a missing
            // resource yields DefaultErrorMessage instead.
            try
            {
                // If session data is present, it decides the language of the text. If it is
                // absent, the culture from GetLocalCultureOfThread is used.
                RemotingContextData sessionData = RemotingContextData.GetSessionData();
                // CultureInfo.GetCultureInfo throws for a LangId that names no culture, and that
                // case falls into the catch below. The resource key must match the one in the
                // static constructor, or the two messages describe different errors.
                return LicensingGlobals.GetString("ERROR_Generic_EnterpriseLicenseException", sessionData != null ? CultureInfo.GetCultureInfo(sessionData.LangId) : GetLocalCultureOfThread());
            }
            catch
            {
                // DefaultErrorMessage was resolved in LogCultureInfo or is the English literal, so
                // this text need not be in the session's language.
                return DefaultErrorMessage;
            }
        }

        /// <summary>
        /// Updates the Localized message
        /// </summary>
        public void UpdateLocalizedMessage()
        {
            // GetDefaultLocalizedErrorMessage is virtual, so the derived type's resource key is
            // used even through a base reference. The text is resolved again for the session data
            // current on the calling thread.
            LocalizedMessage = GetDefaultLocalizedErrorMessage();
        }


        #region Serialization
        /// <summary>
        /// Deserializes the exception calling base constructor
        /// </summary>
        protected EnterpriseLicenseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }

    #endregion

    #region EnterpriseLicenseEncryptionException
    /// <summary>
    /// Class defines an exception which can occur in Enterprise Licensing due to license encryption
    /// </summary>
    [Serializable()]
    public class EnterpriseLicenseEncryptionException : EnterpriseLicenseException
    {
        /// <summary>
        /// Static constructor which initializes the static members of the class.
        /// </summary>
        static EnterpriseLicenseEncryptionException()
        {
            try
            {
                // The key must stay the same as the one read in GetDefaultLocalizedErrorMessage
                // below.
                m_defaultErrorMessage = LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException", LogCultureInfo);
            }
            catch
            {
                m_defaultErrorMessage = @"Encryption error";
            }
        }

        #region Construction

        /// <summary>
        /// Constructs the exception taking inital message
        /// </summary>
        public EnterpriseLicenseEncryptionException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }
        #endregion

        /// <summary>
        /// Reads the resource file to get the localized message
        /// </summary>
        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                RemotingContextData sessionData = RemotingContextData.GetSessionData();
                // Only the key differs from the base class's lookup. The session-culture rule and
                // the fallback are the same.
                return LicensingGlobals.GetString("ERROR_EnterpriseLicenseEncryptionException", sessionData != null ? CultureInfo.GetCultureInfo(sessionData.LangId) : GetLocalCultureOfThread());
            }
            catch
            {
                return DefaultErrorMessage;
            }
        }

        #region Serialization
        /// <summary>
        /// Deserializes the exception calling base constructor
        /// </summary>
        protected EnterpriseLicenseEncryptionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
    #endregion

    #region EnterpriseLicenseExpiredException
    /// <summary>
    /// Class defines an exception which can occur in Enterprise Licensing due to license expiration
    /// </summary>
    [Serializable()]
    public class EnterpriseLicenseExpiredException : EnterpriseLicenseException
    {
        /// <summary>
        /// Static constructor which initializes the static members of the class.
        /// </summary>
        static EnterpriseLicenseExpiredException()
        {
            try
            {
                // The key must match the lookup in GetDefaultLocalizedErrorMessage so that the
                // logged text and the shown text name the same error.
                m_defaultErrorMessage = LicensingGlobals.GetString("ERROR_EnterpriseLicenseExpiredException", LogCultureInfo);
            }
            catch
            {
                m_defaultErrorMessage = @"License expired";
            }
        }

        #region Construction

        /// <summary>
        /// Constructs the exception initializing members to default values
        /// </summary>
        public EnterpriseLicenseExpiredException()
        {
        }

        #endregion

        /// <summary>
        /// Reads the resource file to get the localized message
        /// </summary>
        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                RemotingContextData sessionData = RemotingContextData.GetSessionData();
                // If the LangId is unknown, the catch returns the text resolved in LogCultureInfo.
                return LicensingGlobals.GetString("ERROR_EnterpriseLicenseExpiredException", sessionData != null ? CultureInfo.GetCultureInfo(sessionData.LangId) : GetLocalCultureOfThread());
            }
            catch
            {
                return DefaultErrorMessage;
            }
        }

        #region Serialization
        /// <summary>
        /// Deserializes the exception calling base constructor
        /// </summary>
        protected EnterpriseLicenseExpiredException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
    #endregion

    #region EnterpriseLicenseNetworkException

    /// <summary>
    /// Class defines an exception which can occur in Enterprise Licensing due to network issues
    /// </summary>
    [Serializable()]
    public class EnterpriseLicenseNetworkException : EnterpriseLicenseException
    {
        /// <summary>
        /// Static constructor which initializes the static members of the class.
        /// </summary>
        static EnterpriseLicenseNetworkException()
        {
            try
            {
                // The inner-exception constructor reaches the base constructor that takes
                // DefaultErrorMessage. So a wrapped cause gets this text, not its own message.
                m_defaultErrorMessage = LicensingGlobals.GetString("ERROR_EnterpriseLicenseNetworkException", LogCultureInfo);
            }
            catch
            {
                // This English text is used when no resource can be read.
                m_defaultErrorMessage = @"Couldn't connect to the Enterprise License server";
            }
        }

        #region Construction

        /// <summary>
        /// Constructs the exception taking inital message to default
        /// </summary>
        public EnterpriseLicenseNetworkException()
        {
        }


        /// <summary>
        /// Constructs the exception taking inner exception
        /// </summary>
        public EnterpriseLicenseNetworkException(Exception ex)
            : base(ex)
        {
        }

        #endregion


        /// <summary>
        /// Reads the resource file to get the localized message
        /// </summary>
        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                RemotingContextData sessionData = RemotingContextData.GetSessionData();
                // The key must match the static constructor's lookup.
                return LicensingGlobals.GetString("ERROR_EnterpriseLicenseNetworkException", sessionData != null ? CultureInfo.GetCultureInfo(sessionData.LangId) : GetLocalCultureOfThread());
            }
            catch
            {
                return DefaultErrorMessage;
            }
        }


        #region Serialization
        /// <summary>
        /// Deserializes the exception calling base constructor
        /// </summary>
        protected EnterpriseLicenseNetworkException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
    #endregion

    #region EnterpriseLicenseNotAvailableException
    /// <summary>
    /// Class defines an exception which can occur in Enterprise Licensing when no more license is avaiable based on the
    /// request
    /// </summary>
    [Serializable()]
    public class EnterpriseLicenseNotAvailableException : EnterpriseLicenseException
    {
        /// <summary>
        /// Static constructor which initializes the static members of the class.
        /// </summary>
        static EnterpriseLicenseNotAvailableException()
        {
            try
            {
                // The key must match the lookup in GetDefaultLocalizedErrorMessage.
                m_defaultErrorMessage = LicensingGlobals.GetString("ERROR_EnterpriseLicenseNotAvailableException", LogCultureInfo);
            }
            catch
            {
                m_defaultErrorMessage = @"No more free license available from the requested license type";
            }
        }


        /// <summary>
        /// Default constructor
        /// </summary>
        public EnterpriseLicenseNotAvailableException()
        {
        }


        /// <summary>
        /// Reads the resource file to get the localized message
        /// </summary>
        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                RemotingContextData sessionData = RemotingContextData.GetSessionData();
                // Only the key is specific to this type. The language choice follows the same
                // session-then-thread rule as the base class.
                return LicensingGlobals.GetString("ERROR_EnterpriseLicenseNotAvailableException", sessionData != null ? CultureInfo.GetCultureInfo(sessionData.LangId) : GetLocalCultureOfThread());
            }
            catch
            {
                return DefaultErrorMessage;
            }
        }


        #region Serialization
        /// <summary>
        /// Deserializes the exception calling base constructor
        /// </summary>
        protected EnterpriseLicenseNotAvailableException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
    #endregion

    #region EnterpriseLicenseServerNotEnabledException

    /// <summary>
    /// Class defines an exception which can occur in Enterprise Licensing when license server is not in enabled state
    /// </summary>
    [Serializable()]
    public class EnterpriseLicenseServerNotEnabledException : EnterpriseLicenseException
    {
        /// <summary>
        /// Static constructor which initializes the static members of the class.
        /// </summary>
        static EnterpriseLicenseServerNotEnabledException()
        {
            try
            {
                // The key must stay identical in the static constructor and in the override below.
                m_defaultErrorMessage = LicensingGlobals.GetString("ERROR_EnterpriseLicenseServerNotEnabledException", LogCultureInfo);
            }
            catch
            {
                m_defaultErrorMessage = @"License server is not in enabled state";
            }
        }

        #region Construction

        /// <summary>
        /// Constructs the exception taking inital message to default
        /// </summary>
        public EnterpriseLicenseServerNotEnabledException()
        {
        }
        #endregion


        /// <summary>
        /// Reads the resource file to get the localized message
        /// </summary>
        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                RemotingContextData sessionData = RemotingContextData.GetSessionData();
                // The key must match the static constructor's lookup.
                return LicensingGlobals.GetString("ERROR_EnterpriseLicenseServerNotEnabledException", sessionData != null ? CultureInfo.GetCultureInfo(sessionData.LangId) : GetLocalCultureOfThread());
            }
            catch
            {
                return DefaultErrorMessage;
            }
        }


        #region Serialization
        /// <summary>
        /// Deserializes the exception calling base constructor
        /// </summary>
        protected EnterpriseLicenseServerNotEnabledException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
    #endregion

    #region EnterpriseLicenseValidationException

    /// <summary>
    /// Class defines an exception which can occur in Enterprise Licensing due to failed license validation
    /// </summary>
    [Serializable()]
    public class EnterpriseLicenseValidationException : EnterpriseLicenseException
    {
        /// <summary>
        /// Default error message for license validation failure on server side (license deleted from db)
        /// </summary>
        public static string DEFAULT_VALIDATION_ERROR_LICENSE_DELETED_ON_SERVER = "License validation failed on server side (license deleted on the server)";

        /// <summary>
        /// Static constructor which initializes the static members of the class.
        /// </summary>
        static EnterpriseLicenseValidationException()
        {
            try
            {
                m_defaultErrorMessage = LicensingGlobals.GetString("ERROR_EnterpriseLicenseValidationException", LogCultureInfo);
            }
            catch
            {
                // Static field initializers run before the static constructor body, so
                // DEFAULT_VALIDATION_ERROR_LICENSE_DELETED_ON_SERVER already holds its text here.
                // The field is public and writable, so the fallback is whatever it holds when this
                // line runs.
                m_defaultErrorMessage = DEFAULT_VALIDATION_ERROR_LICENSE_DELETED_ON_SERVER;
            }
        }

        #region Construction

        /// <summary>
        /// Constructs the exception initializing members to default values
        /// </summary>
        public EnterpriseLicenseValidationException()
        {
        }
        #endregion

        /// <summary>
        /// Reads the resource file to get the localized message
        /// </summary>
        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                RemotingContextData sessionData = RemotingContextData.GetSessionData();
                // The key must match the static constructor's lookup. On failure, the catch
                // returns the text chosen there.
                return LicensingGlobals.GetString("ERROR_EnterpriseLicenseValidationException", sessionData != null ? CultureInfo.GetCultureInfo(sessionData.LangId) : GetLocalCultureOfThread());
            }
            catch
            {
                return DefaultErrorMessage;
            }
        }

        #region Serialization

        /// <summary>
        /// Deserializes the exception calling base constructor
        /// </summary>
        protected EnterpriseLicenseValidationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
    #endregion

    #region EnterpriseLicenseInvalidSessionException

    /// <summary>
    /// Class defines an exception which can occur if the Enterprise license server session becomes invalid
    /// </summary>
    [Serializable()]
    public class EnterpriseLicenseInvalidSessionException : EnterpriseLicenseException
    {
        /// <summary>
        /// Static constructor which initializes the static members of the class.
        /// </summary>
        static EnterpriseLicenseInvalidSessionException()
        {
            try
            {
                // The key must match the one read in GetDefaultLocalizedErrorMessage.
                m_defaultErrorMessage = LicensingGlobals.GetString("ERROR_EnterpriseLicenseInvalidSessionException", LogCultureInfo);
            }
            catch
            {
                m_defaultErrorMessage = @"Your session has been deleted or became invalid";
            }
        }

        #region Construction

        /// <summary>
        /// Constructs the exception initializing members to default values
        /// </summary>
        public EnterpriseLicenseInvalidSessionException()
        {
        }
        #endregion

        /// <summary>
        /// Reads the resource file to get the localized message
        /// </summary>
        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                RemotingContextData sessionData = RemotingContextData.GetSessionData();
                // The language comes from the session's LangId if there is one, otherwise from
                // GetLocalCultureOfThread.
                return LicensingGlobals.GetString("ERROR_EnterpriseLicenseInvalidSessionException", sessionData != null ? CultureInfo.GetCultureInfo(sessionData.LangId) : GetLocalCultureOfThread());
            }
            catch
            {
                return DefaultErrorMessage;
            }
        }

        #region Serialization

        /// <summary>
        /// Deserializes the exception calling base constructor
        /// </summary>
        protected EnterpriseLicenseInvalidSessionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
    #endregion

    #region EnterpriseLicenseInvalidStateException
    /// <summary>
    /// Class defines an exception which can occur in Enterprise Licensing when EnterpriseLicense client is in an illegal state
    /// </summary>
    [Serializable()]
    public class EnterpriseLicenseInvalidStateException : EnterpriseLicenseException
    {
        /// <summary>
        /// Static constructor which initializes the static members of the class.
        /// </summary>
        static EnterpriseLicenseInvalidStateException()
        {
            try
            {
                // The key must match the lookup in GetDefaultLocalizedErrorMessage.
                m_defaultErrorMessage = LicensingGlobals.GetString("ERROR_EnterpriseLicenseInvalidStateException", LogCultureInfo);
            }
            catch
            {
                m_defaultErrorMessage = @"Enterprise License client is in an invalid state";
            }
        }


        /// <summary>
        /// Default constructor
        /// </summary>
        public EnterpriseLicenseInvalidStateException()
        {
        }


        /// <summary>
        /// Reads the resource file to get the localized message
        /// </summary>
        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                RemotingContextData sessionData = RemotingContextData.GetSessionData();
                // The key must match the static constructor's lookup.
                return LicensingGlobals.GetString("ERROR_EnterpriseLicenseInvalidStateException", sessionData != null ? CultureInfo.GetCultureInfo(sessionData.LangId) : GetLocalCultureOfThread());
            }
            catch
            {
                return DefaultErrorMessage;
            }
        }


        #region Serialization
        /// <summary>
        /// Deserializes the exception calling base constructor
        /// </summary>
        protected EnterpriseLicenseInvalidStateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
    #endregion

    #region EnterpriseLicenseInvalidLicenseFileException

    /// <summary>
    /// Class defines an exception which can occur in Enterprise Licensing when the license file is invalid
    /// </summary>
    [Serializable()]
    public class EnterpriseLicenseInvalidLicenseFileException : EnterpriseLicenseException
    {
        /// <summary>
        /// Static constructor which initializes the static members of the class.
        /// </summary>
        static EnterpriseLicenseInvalidLicenseFileException()
        {
            try
            {
                // The key must stay the same in the static constructor and in the override below.
                m_defaultErrorMessage = LicensingGlobals.GetString("ERROR_EnterpriseLicenseInvalidLicenseFileException", LogCultureInfo);
            }
            catch
            {
                m_defaultErrorMessage = @"Invalid license file";
            }
        }

        #region Construction

        /// <summary>
        /// Constructs the exception taking inital message to default
        /// </summary>
        public EnterpriseLicenseInvalidLicenseFileException()
        {
        }
        #endregion

        /// <summary>
        /// Reads the resource file to get the localized message
        /// </summary>
        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                RemotingContextData sessionData = RemotingContextData.GetSessionData();
                // The key must match the static constructor's lookup.
                return LicensingGlobals.GetString("ERROR_EnterpriseLicenseInvalidLicenseFileException", sessionData != null ? CultureInfo.GetCultureInfo(sessionData.LangId) : GetLocalCultureOfThread());
            }
            catch
            {
                return DefaultErrorMessage;
            }
        }


        #region Serialization
        /// <summary>
        /// Deserializes the exception calling base constructor
        /// </summary>
        protected EnterpriseLicenseInvalidLicenseFileException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
    #endregion

    #region EnterpriseLicenseInvalidPasswordException

    /// <summary>
    /// Class defines an exception which can occur in Enterprise Licensing when the password is invalid
    /// </summary>
    [Serializable()]
    public class EnterpriseLicenseInvalidPasswordException : EnterpriseLicenseException
    {
        /// <summary>
        /// Static constructor which initializes the static members of the class.
        /// </summary>
        static EnterpriseLicenseInvalidPasswordException()
        {
            try
            {
                // The key must match the one read in GetDefaultLocalizedErrorMessage.
                m_defaultErrorMessage = LicensingGlobals.GetString("ERROR_EnterpriseLicenseInvalidPasswordException", LogCultureInfo);
            }
            catch
            {
                m_defaultErrorMessage = @"Invalid password specified.";
            }
        }

        #region Construction

        /// <summary>
        /// Constructs the exception taking initial message to default
        /// </summary>
        public EnterpriseLicenseInvalidPasswordException()
        {
        }
        #endregion

        /// <summary>
        /// Reads the resource file to get the localized message
        /// </summary>
        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                RemotingContextData sessionData = RemotingContextData.GetSessionData();
                // The key must match the static constructor's lookup.
                return LicensingGlobals.GetString("ERROR_EnterpriseLicenseInvalidPasswordException", sessionData != null ? CultureInfo.GetCultureInfo(sessionData.LangId) : GetLocalCultureOfThread());
            }
            catch
            {
                return DefaultErrorMessage;
            }
        }


        #region Serialization
        /// <summary>
        /// Deserializes the exception calling base constructor
        /// </summary>
        protected EnterpriseLicenseInvalidPasswordException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
    #endregion

    #region EnterpriseLicenseTypeNotAvailableException

    /// <summary>
    /// Class defines an exception which can occur in Enterprise Licensing when the requested license type is not available
    /// </summary>
    [Serializable()]
    public class EnterpriseLicenseTypeNotAvailableException : EnterpriseLicenseException
    {
        /// <summary>
        /// Static constructor which initializes the static members of the class.
        /// </summary>
        static EnterpriseLicenseTypeNotAvailableException()
        {
            try
            {
                // The key must match the lookup in GetDefaultLocalizedErrorMessage.
                m_defaultErrorMessage = LicensingGlobals.GetString("ERROR_EnterpriseLicenseTypeNotAvailableException", LogCultureInfo);
            }
            catch
            {
                m_defaultErrorMessage = @"Requested license type not available";
            }
        }

        #region Construction

        /// <summary>
        /// Constructs the exception taking initial message to default
        /// </summary>
        public EnterpriseLicenseTypeNotAvailableException()
        {
        }
        #endregion

        /// <summary>
        /// Reads the resource file to get the localized message
        /// </summary>
        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                RemotingContextData sessionData = RemotingContextData.GetSessionData();
                // The key must match the static constructor's lookup.
                return LicensingGlobals.GetString("ERROR_EnterpriseLicenseTypeNotAvailableException", sessionData != null ? CultureInfo.GetCultureInfo(sessionData.LangId) : GetLocalCultureOfThread());
            }
            catch
            {
                return DefaultErrorMessage;
            }
        }

        #region Serialization

        /// <summary>
        /// Deserializes the exception calling base constructor
        /// </summary>
        protected EnterpriseLicenseTypeNotAvailableException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
    #endregion

    #region EnterpriseLicenseLicenseInfoVersionMismatchException

    /// <summary>
    /// Class defines an exception which can occur in Enterprise Licensing when user based licenses are requested with an invalid LicenseInfoVersion
    /// </summary>
    [Serializable()]
    public class EnterpriseLicenseLicenseInfoVersionMismatchException : EnterpriseLicenseException
    {
        /// <summary>
        /// Static constructor which initializes the static members of the class.
        /// </summary>
        static EnterpriseLicenseLicenseInfoVersionMismatchException()
        {
            try
            {
                // This type's key differs from the MobileService variant's key by the EMS part
                // only, so check which one is meant before renaming either.
                m_defaultErrorMessage = LicensingGlobals.GetString("ERROR_EnterpriseLicenseLicenseInfoVersionMismatchException", LogCultureInfo);
            }
            catch
            {
                m_defaultErrorMessage = @"You tried to request a UserBased license with an invalid LicenseInfoVersion";
            }
        }

        #region Construction

        /// <summary>
        /// Constructs the exception taking initial message to default
        /// </summary>
        public EnterpriseLicenseLicenseInfoVersionMismatchException()
        {
        }
        #endregion

        /// <summary>
        /// Reads the resource file to get the localized message
        /// </summary>
        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                RemotingContextData sessionData = RemotingContextData.GetSessionData();
                // The key must match the static constructor's lookup.
                return LicensingGlobals.GetString("ERROR_EnterpriseLicenseLicenseInfoVersionMismatchException", sessionData != null ? CultureInfo.GetCultureInfo(sessionData.LangId) : GetLocalCultureOfThread());
            }
            catch
            {
                return DefaultErrorMessage;
            }
        }

        #region Serialization

        /// <summary>
        /// Deserializes the exception calling base constructor
        /// </summary>
        protected EnterpriseLicenseLicenseInfoVersionMismatchException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
    #endregion

    #region EnterpriseLicenseEMSLicenseInfoVersionMismatchException

    /// <summary>
    /// Class defines an exception which can occur in Enterprise Licensing when mobile service licenses are requested with an invalid LicenseInfoVersion
    /// </summary>
    [Serializable()]
    public class EnterpriseLicenseEMSLicenseInfoVersionMismatchException : EnterpriseLicenseException
    {
        /// <summary>
        /// Static constructor which initializes the static members of the class.
        /// </summary>
        static EnterpriseLicenseEMSLicenseInfoVersionMismatchException()
        {
            try
            {
                // The key must match the lookup in GetDefaultLocalizedErrorMessage.
                m_defaultErrorMessage = LicensingGlobals.GetString("ERROR_EnterpriseLicenseEMSLicenseInfoVersionMismatchException", LogCultureInfo);
            }
            catch
            {
                m_defaultErrorMessage = @"You tried to request a MobileServiceCAL license with an invalid LicenseInfoVersion";
            }
        }

        #region Construction

        /// <summary>
        /// Constructs the exception taking initial message to default
        /// </summary>
        public EnterpriseLicenseEMSLicenseInfoVersionMismatchException()
        {
        }
        #endregion

        /// <summary>
        /// Reads the resource file to get the localized message
        /// </summary>
        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                RemotingContextData sessionData = RemotingContextData.GetSessionData();
                // The key must match the static constructor's lookup.
                return LicensingGlobals.GetString("ERROR_EnterpriseLicenseEMSLicenseInfoVersionMismatchException", sessionData != null ? CultureInfo.GetCultureInfo(sessionData.LangId) : GetLocalCultureOfThread());
            }
            catch
            {
                return DefaultErrorMessage;
            }
        }

        #region Serialization

        /// <summary>
        /// Deserializes the exception calling base constructor
        /// </summary>
        protected EnterpriseLicenseEMSLicenseInfoVersionMismatchException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
    #endregion

    #region EnterpriseLicenseTimeoutException

    /// <summary>
    /// Class defines an exception which can occur in Enterprise Licensing when the connect to the Enterprise License Server 
    /// results in a timeout
    /// </summary>
    [Serializable()]
    public class EnterpriseLicenseTimeoutException : EnterpriseLicenseException
    {
        /// <summary>
        /// Static constructor which initializes the static members of the class.
        /// </summary>
        static EnterpriseLicenseTimeoutException()
        {
            try
            {
                m_defaultErrorMessage = LicensingGlobals.GetString("ERROR_EnterpriseLicenseTimeoutException", LogCultureInfo);
            }
            catch
            {
                // This is not a verbatim string, so each \n is a real line break. The text shows
                // as six lines: a lead sentence, an intro line and four reasons.
                m_defaultErrorMessage = "You were trying to connect to an Enterprise License server which resulted in a timeout.\n" +
                    "This may have happened due to one of the following reasons:\n" +
                    "- The target computer is unavailable.\n" +
                    "- The address of the Enterprise License server computer you entered is invalid.\n" +
                    "- There is no Enterprise License server running on the specified address.\n" +
                    "- The Enterprise License server cannot be reached due to a firewall.";
            }
        }

        #region Construction

        /// <summary>
        /// Constructs the exception taking inital message to default
        /// </summary>
        public EnterpriseLicenseTimeoutException()
        {
        }
        #endregion

        /// <summary>
        /// Reads the resource file to get the localized message
        /// </summary>
        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                RemotingContextData sessionData = RemotingContextData.GetSessionData();
                // The key must match the static constructor's lookup. Any failure returns the
                // six-line text or its LogCultureInfo form.
                return LicensingGlobals.GetString("ERROR_EnterpriseLicenseTimeoutException", sessionData != null ? CultureInfo.GetCultureInfo(sessionData.LangId) : GetLocalCultureOfThread());
            }
            catch
            {
                return DefaultErrorMessage;
            }
        }

        #region Serialization

        /// <summary>
        /// Deserializes the exception calling base constructor
        /// </summary>
        protected EnterpriseLicenseTimeoutException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
    #endregion

    #region EnterpriseLicenseUserBasedLicensesMaxCountExceededException

    /// <summary>
    /// Class defines an exception which can occur in Enterprise Licensing when user based license request exceeds a max value
    /// </summary>
    [Serializable()]
    public class EnterpriseLicenseUserBasedLicensesMaxCountExceededException : EnterpriseLicenseException
    {
        /// <summary>
        /// Static constructor which initializes the static members of the class.
        /// </summary>
        static EnterpriseLicenseUserBasedLicensesMaxCountExceededException()
        {
            try
            {
                // The resource text is expected to hold a {0} placeholder that receives the limit,
                // as in "The number of selected users cannot be larger than 10000". A placeholder
                // such as {1} makes String.Format throw a FormatException, and that case lands in
                // the catch below.
                m_defaultErrorMessage = String.Format(LicensingGlobals.GetString("ERROR_EnterpriseLicenseUserBasedLicensesMaxCountExceededException", LogCultureInfo), 10000);
            }
            catch
            {
                // The limit 10000 is written out three times in this class, and all three must
                // change together.
                m_defaultErrorMessage = String.Format(@"The number of selected users cannot be larger than {0}", 10000);
            }
        }


        /// <summary>
        /// Default constructor
        /// </summary>
        public EnterpriseLicenseUserBasedLicensesMaxCountExceededException()
        {
        }


        /// <summary>
        /// Reads the resource file to get the localized message
        /// </summary>
        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                RemotingContextData sessionData = RemotingContextData.GetSessionData();
                // This is the same formatting step as in the static constructor, but in the
                // session's culture. The limit passed here must equal the one used there.
                return String.Format(LicensingGlobals.GetString("ERROR_EnterpriseLicenseUserBasedLicensesMaxCountExceededException", sessionData != null ? CultureInfo.GetCultureInfo(sessionData.LangId) : GetLocalCultureOfThread()), 10000);
            }
            catch
            {
                // DefaultErrorMessage already has the limit filled in, so it is returned without
                // further formatting.
                return DefaultErrorMessage;
            }
        }


        #region Serialization
        /// <summary>
        /// Deserializes the exception calling base constructor
        /// </summary>
        protected EnterpriseLicenseUserBasedLicensesMaxCountExceededException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
    #endregion

    #region EnterpriseLicenseEMSTooManyUsersException
    /// <summary>
    /// Class defines an exception which can occur in Enterprise Licensing when some mobile service clients
    /// get logged into the license server and the stored usernames become more than the defined Max for that license
    /// </summary>
    [Serializable()]
    public class EnterpriseLicenseEMSTooManyUsersException : EnterpriseLicenseException
    {
        /// <summary>
        /// Static constructor which initializes the static members of the class.
        /// </summary>
        static EnterpriseLicenseEMSTooManyUsersException()
        {
            try
            {
                // The key must match the lookup in GetDefaultLocalizedErrorMessage.
                m_defaultErrorMessage = LicensingGlobals.GetString("ERROR_EnterpriseLicenseEMSTooManyUsersException", LogCultureInfo);
            }
            catch
            {
                m_defaultErrorMessage = @"The number of existing MobileService users is higher than the defined maximum";
            }
        }


        /// <summary>
        /// Default constructor
        /// </summary>
        public EnterpriseLicenseEMSTooManyUsersException()
        {
        }


        /// <summary>
        /// Reads the resource file to get the localized message
        /// </summary>
        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                RemotingContextData sessionData = RemotingContextData.GetSessionData();
                // The key must match the static constructor's lookup.
                return LicensingGlobals.GetString("ERROR_EnterpriseLicenseEMSTooManyUsersException", sessionData != null ? CultureInfo.GetCultureInfo(sessionData.LangId) : GetLocalCultureOfThread());
            }
            catch
            {
                return DefaultErrorMessage;
            }
        }


        #region Serialization
        /// <summary>
        /// Deserializes the exception calling base constructor
        /// </summary>
        protected EnterpriseLicenseEMSTooManyUsersException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
    #endregion
}
