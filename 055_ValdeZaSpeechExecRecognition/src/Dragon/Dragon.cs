using System;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Logging;
using ValdeZa.SpeechExec.Recognition.Resources;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// Base class for the Dragon Naturally Speaking exceptions.
    /// </summary>
    /// <exception cref="Exception">May throw .Net exceptions related to the sender's functionality.</exception>
    public abstract class DragonBaseException : RecognitionBaseException
    {
        /// <summary>
        /// Initializes a new instance of the DragonBaseException class.
        /// </summary>
        /// <param name="message">The message that describes the exception.</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        public DragonBaseException( string message, string localizedMessage ) : base( message, localizedMessage )
        {
            // The base constructor runs first, so the message and localized message are already
            // stored when this trace entry is written. The same order holds for every exception
            // constructor in this file.
            Trace.LogEnter("DragonBaseException", "DragonBaseException", "{0}", new object[] { message });
        }

        /// <summary>
        /// Initializes a new instance of the DragonBaseException class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        /// <param name="innerException">The inner exception</param>
        public DragonBaseException( string message, string localizedMessage, Exception innerException )
            : base( message, localizedMessage, innerException )
        {
            // The inner exception is traced together with the message. A failure that is wrapped
            // in several layers can therefore be followed in the log from the outermost exception.
            Trace.LogEnter("DragonBaseException", "DragonBaseException", "{0}, {1}", new object[] { message, innerException });
        }
    }

    /// <summary>
    /// Exception with specific message for Dragon not supported.
    /// </summary>
    /// <exception cref="DragonNotSupportedException">Exception with specific message for Dragon not supported.</exception>
    /// <exception cref="Exception">May throw .Net exceptions related to the sender's functionality.</exception>
    /// <exception cref="Exception">May throw .Net exceptions related to the sender's functionality.</exception>
    public class DragonNotSupportedException : DragonBaseException
    {
        /// <summary>
        /// Initializes a new instance of the DragonNotSupportedException class.
        /// </summary>
        /// <param name="message">The message that describes the exception.</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        public DragonNotSupportedException( string message, string localizedMessage ) : base( message, localizedMessage )
        {
            // Thrown when the speech engine is not supported. Both strings pass through unchanged
            // to the base classes.
            Trace.LogEnter("DragonNotSupportedException", "DragonNotSupportedException", "{0}", new object[] { message });
        }

        /// <summary>
        /// Initializes a new instance of the DragonNotSupportedException class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        /// <param name="innerException">The inner exception</param>
        public DragonNotSupportedException( string message, string localizedMessage, Exception innerException) : base( message, localizedMessage, innerException )
        {
            // Same as the two-string constructor, but it keeps the original cause as the inner
            // exception.
            Trace.LogEnter("DragonNotSupportedException", "DragonNotSupportedException", "{0}, {1}", new object[] { message, innerException });
        }
    }

    /// <summary>
    /// Exception with specific message for Dragon not initialized.
    /// </summary>
    /// <exception cref="DragonNotInitializedException">Exception with specific message for Dragon not initialized.</exception>
    /// <exception cref="Exception">May throw .Net exceptions related to the sender's functionality.</exception>
    /// <exception cref="Exception">May throw .Net exceptions related to the sender's functionality.</exception>
    public class DragonNotInitializedException : DragonBaseException
    {
        /// <summary>
        /// Initializes a new instance of the DragonNotInitializedException class.
        /// </summary>
        /// <param name="message">The message that describes the exception.</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        public DragonNotInitializedException( string message, string localizedMessage ) : base( message, localizedMessage )
        {
            // Thrown when the engine is used before it has been initialized. The message is logged
            // on entry.
            Trace.LogEnter("DragonNotInitializedException", "DragonNotInitializedException", "{0}", new object[] { message });
        }
        /// <summary>
        /// Initializes a new instance of the DragonNotInitializedException class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        /// <param name="innerException">The inner exception</param>
        public DragonNotInitializedException( string message, string localizedMessage, Exception innerException ) : base( message, localizedMessage, innerException )
        {
            // Keeps the underlying failure as the inner exception, so callers can inspect the real
            // cause of the failed initialization.
            Trace.LogEnter("DragonNotInitializedException", "DragonNotInitializedException", "{0}, {1}", new object[] { message, innerException });
        }
    }

    /// <summary>
    /// Exception with specific message for already recording from external source.
    /// </summary>
    /// <exception cref="DragonAlreadyRecordingExternally">Exception with specific message for already recording from external source.</exception>
    /// <exception cref="Exception">May throw .Net exceptions related to the sender's functionality.</exception>
    /// <exception cref="Exception">May throw .Net exceptions related to the sender's functionality.</exception>
    public class DragonAlreadyRecordingExternally : DragonBaseException
    {
        /// <summary>
        /// Initializes a new instance of the DragonAlreadyRecordingExternally class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        public DragonAlreadyRecordingExternally(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
            // Thrown when recording is already running from an external source. The message is
            // traced when the exception is created, not when it is thrown.
            Trace.LogEnter("DragonAlreadyRecordingExternally", "DragonAlreadyRecordingExternally", "{0}", new object[] { message });
        }

        /// <summary>
        /// Initializes a new instance of the DragonAlreadyRecordingExternally class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        /// <param name="innerException">The inner exception</param>
        public DragonAlreadyRecordingExternally(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
            // Traces the message and the inner exception together.
            Trace.LogEnter("DragonAlreadyRecordingExternally", "DragonAlreadyRecordingExternally", "{0}, {1}", new object[] { message, innerException });
        }
    }

    /// <summary>
    /// Exception with specific message for dictation source not valid.
    /// </summary>
    /// <exception cref="DragonDictationSourceNotValid">Exception with specific message for dictation source not valid.</exception>
    /// <exception cref="Exception">May throw .Net exceptions related to the sender's functionality.</exception>
    /// <exception cref="Exception">May throw .Net exceptions related to the sender's functionality.</exception>
    public class DragonDictationSourceNotValid : DragonBaseException
    {
        /// <summary>
        /// Initializes a new instance of the DragonDictationSourceNotValid class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        public DragonDictationSourceNotValid(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
            // Thrown when the dictation source is not valid. The localized message is meant for
            // display in the GUI.
            Trace.LogEnter("DragonDictationSourceNotValid", "DragonDictationSourceNotValid", "{0}", new object[] { message });
        }

        /// <summary>
        /// Initializes a new instance of the DragonDictationSourceNotValid class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        /// <param name="innerException">The inner exception</param>
        public DragonDictationSourceNotValid(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
            // Wraps the failure that made the dictation source invalid.
            Trace.LogEnter("DragonDictationSourceNotValid", "DragonDictationSourceNotValid", "{0}, {1}", new object[] { message, innerException });
        }
    }

    /// <summary>
    /// Exception with specific message for Dictation file type not valid.
    /// </summary>
    /// <exception cref="DragonDraFileNotSupported">Exception with specific message for Dictation file type not valid.</exception>
    /// <exception cref="Exception">May throw .Net exceptions related to the sender's functionality.</exception>
    /// <exception cref="Exception">May throw .Net exceptions related to the sender's functionality.</exception>
    public class DragonDraFileNotSupported : DragonBaseException
    {
        /// <summary>
        /// Initializes a new instance of the DragonDraFileNotSupported class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        public DragonDraFileNotSupported(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
            // Thrown when the dictation file type is not supported. Only the message is traced,
            // not the localized text.
            Trace.LogEnter("DragonDraFileNotSupported", "DragonDraFileNotSupported", "{0}", new object[] { message });
        }

        /// <summary>
        /// Initializes a new instance of the DragonDraFileNotSupported class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        /// <param name="innerException">The inner exception</param>
        public DragonDraFileNotSupported(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
            // Keeps the original cause as the inner exception.
            Trace.LogEnter("DragonDraFileNotSupported", "DragonDraFileNotSupported", "{0}, {1}", new object[] { message, innerException });
        }
    }

    /// <summary>
    /// Exception with specific message for an error while accessing Dragon.
    /// </summary>
    /// <exception cref="DragonCallException">Exception with specific message for an error while accessing Dragon.</exception>
    /// <exception cref="Exception">May throw .Net exceptions related to the sender's functionality.</exception>
    /// <exception cref="Exception">May throw .Net exceptions related to the sender's functionality.</exception>
    public sealed class DragonCallException : DragonBaseException
    {
        /// <summary>
        /// Initializes a new instance of the DragonCallException class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        public DragonCallException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
            // General failure while calling the engine. The class is sealed, so it cannot be
            // subclassed.
            Trace.LogEnter("DragonCallException", "DragonCallException", "{0}", new object[] { message });
        }

        /// <summary>
        /// Initializes a new instance of the DragonCallException class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        /// <param name="innerException">The inner exception</param>
        public DragonCallException(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
            // Traces the wrapped cause together with the message.
            Trace.LogEnter("DragonCallException", "DragonCallException", "{0}, {1}", new object[] { message, innerException });
        }

        /// <summary>
        /// Initializes a new instance of the DragonCallException class.       
        /// </summary>
        /// <param name="innerException">The inner exception</param>
        public DragonCallException(Exception innerException)
            : base("Some error occured during accessing Dragon NaturallySpeaking. Please click on 'Reset' button in Speech Recognition page of General Settings.", RecognitionErrorStrings.DRAGON_CALL_RESET, innerException)
        {
        }
    }

    /// <summary>
    /// Exception with specific message for saving dictation and commands failed.
    /// </summary>
    /// <exception cref="DragonSaveException">Exception with specific message for saving dictation and commands failed.</exception>
    /// <exception cref="Exception">May throw .Net exceptions related to the sender's functionality.</exception>
    /// <exception cref="Exception">May throw .Net exceptions related to the sender's functionality.</exception>
    internal sealed class DragonSaveException : DragonBaseException
    {
        /// <summary>
        /// Initializes a new instance of the DragonSaveException class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        public DragonSaveException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
            // The class is internal, so only this assembly can throw or catch this type by name.
            Trace.LogEnter("DragonSaveException", "DragonSaveException", "{0}", new object[] { message });
        }

        /// <summary>
        /// Initializes a new instance of the DragonSaveException class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        /// <param name="innerException">The inner exception</param>
        public DragonSaveException(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
            // Keeps the cause of the failed save as the inner exception.
            Trace.LogEnter("DragonSaveException", "DragonSaveException", "{0}, {1}", new object[] { message, innerException });
        }
    }

    /// <summary>
    /// Base class for the exceptions related to the Dragon dialogs.
    /// </summary>
    public class DragonDlgBaseException : DragonBaseException
    {
        /// <summary>
        /// Initializes a new instance of the DragonDlgBaseException class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        public DragonDlgBaseException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
            // Base for the exceptions about the engine's dialogs. Callers can catch this type to
            // handle every dialog failure at once.
            Trace.LogEnter("DragonDlgBaseException", "DragonDlgBaseException", "{0}", new object[] { message });
        }

        /// <summary>
        /// Initializes a new instance of the DragonDlgBaseException class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        /// <param name="innerException">The inner exception</param>
        public DragonDlgBaseException(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
            // Keeps the underlying dialog failure as the inner exception.
            Trace.LogEnter("DragonDlgBaseException", "DragonDlgBaseException", "{0}, {1}", new object[] { message, innerException });
        }
    }

    /// <summary>
    /// Exception with specific message for a Dragon dialog disabled for the user.
    /// </summary>
    public class DragonDlgDisableForUserException : DragonDlgBaseException
    {
        /// <summary>
        /// Initializes a new instance of the DragonDlgDisableForUserException class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        public DragonDlgDisableForUserException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
            // Thrown when a dialog is disabled for the current user.
            Trace.LogEnter("DragonDlgDisableForUserException", "DragonDlgDisableForUserException", "{0}", new object[] { message });
        }

        /// <summary>
        /// Initializes a new instance of the DragonDlgDisableForUserException class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        /// <param name="innerException">The inner exception</param>
        public DragonDlgDisableForUserException(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
            // Traces the message and the inner exception.
            Trace.LogEnter("DragonDlgDisableForUserException", "DragonDlgDisableForUserException", "{0}, {1}", new object[] { message, innerException });
        }
    }

    /// <summary>
    /// Exception with specific message for a Dragon dialog not supported.
    /// </summary>
    public class DragonDlgNotSupportedException : DragonDlgBaseException
    {
        /// <summary>
        /// Initializes a new instance of the DragonDlgNotSupportedException class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        public DragonDlgNotSupportedException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
            // Thrown when a dialog is not supported.
            Trace.LogEnter("DragonDlgNotSupportedException", "DragonDlgNotSupportedException", "{0}", new object[] { message });
        }

        /// <summary>
        /// Initializes a new instance of the DragonDlgNotSupportedException class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        /// <param name="innerException">The inner exception</param>
        public DragonDlgNotSupportedException(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
            // Wraps the cause of the unsupported dialog.
            Trace.LogEnter("DragonDlgNotSupportedException", "DragonDlgNotSupportedException", "{0}, {1}", new object[] { message, innerException });
        }
    }

    /// <summary>
    /// Exception with specific message for a Dragon dialog not available.
    /// </summary>
    public class DragonDlgNotAvailableException : DragonDlgBaseException
    {
        /// <summary>
        /// Initializes a new instance of the DragonDlgNotAvailableException class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        public DragonDlgNotAvailableException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
            // Thrown when a dialog is not available.
            Trace.LogEnter("DragonDlgNotAvailableException", "DragonDlgNotAvailableException", "{0}", new object[] { message });
        }

        /// <summary>
        /// Initializes a new instance of the DragonDlgNotAvailableException class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        /// <param name="innerException">The inner exception</param>
        public DragonDlgNotAvailableException(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
            // Traces the message and the inner exception together.
            Trace.LogEnter("DragonDlgNotAvailableException", "DragonDlgNotAvailableException", "{0}, {1}", new object[] { message, innerException });
        }
    }

    /// <summary>
    /// Exception with specific message for a Dragon user profile that could not be opened.
    /// </summary>
    public class DragonUserOpenException : DragonBaseException
    {
        /// <summary>
        /// Initializes a new instance of the DragonUserOpenException class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        public DragonUserOpenException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
            // Thrown when a user profile could not be opened. It derives directly from
            // DragonBaseException, not from the dialog base.
            Trace.LogEnter("DragonUserOpenException", "DragonUserOpenException", "{0}", new object[] { message });
        }

        /// <summary>
        /// Initializes a new instance of the DragonUserOpenException class.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="localizedMessage">The localized message that will be shown on GUI</param>
        /// <param name="innerException">The inner exception</param>
        public DragonUserOpenException(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
            // Keeps the original open failure as the inner exception.
            Trace.LogEnter("DragonUserOpenException", "DragonUserOpenException", "{0}, {1}", new object[] { message, innerException });
        }
    }
}
