/*
 * Defines the exceptions the group settings code raises when a system default settings, group
 * definition, user config or dictation property configuration file is missing or invalid, when
 * file access is denied, when a registry value or a user's group cannot be found, or on an
 * internal manager error. Every type derives from SpeechExecLocalizedException and only forwards
 * its arguments to the base constructor, so each one carries a plain message and a localized
 * message side by side. Types that can wrap a lower-level failure also offer a third constructor
 * that takes the causing exception.
 */
using ValdeZa.SpeechExec.Core.Exceptions;
using System;

namespace ValdeZa.SpeechExec.Common.GroupSettings.Exceptions
{
    #region system Default exceptions

    /// <summary>
    /// Takes only the two messages and has no inner-exception overload, so any underlying cause
    /// cannot be attached when this is thrown.
    /// </summary>
    public class SystemDefaultSettingsFileNotFoundException : SpeechExecLocalizedException
    {
        public SystemDefaultSettingsFileNotFoundException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }
    }

    /// <summary>
    /// The three-argument constructor below passes the exception that made the file unusable to the
    /// base constructor together with both messages.
    /// </summary>
    public class InvalidSystemDefaultSettingsFileException : SpeechExecLocalizedException
    {
        public InvalidSystemDefaultSettingsFileException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }

        public InvalidSystemDefaultSettingsFileException(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
        }
    }

    #endregion system Default exceptions

    #region Group Definition exceptions

    /// <summary>
    /// Group definition counterpart of the system default not-found type; like it, it accepts only
    /// the plain and localized messages.
    /// </summary>
    public class GroupDefinitionFileNotFoundException : SpeechExecLocalizedException
    {
        public GroupDefinitionFileNotFoundException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }
    }

    /// <summary>
    /// Has the same two constructor shapes as the invalid system default type, with the
    /// three-argument form forwarding a causing exception.
    /// </summary>
    public class InvalidGroupDefinitionFileException : SpeechExecLocalizedException
    {
        public InvalidGroupDefinitionFileException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }

        public InvalidGroupDefinitionFileException(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
        }
    }

    public class InvalidSysDefOrGroupDefFileException : SpeechExecLocalizedException
    {
        public InvalidSysDefOrGroupDefFileException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }
    }

    public class InvalidSystemConfigurationPathException : SpeechExecLocalizedException
    {
        public InvalidSystemConfigurationPathException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }
    }

    #endregion

    /// <summary>
    /// Has an inner-exception constructor, so a lookup failure raised in a lower layer can be
    /// wrapped rather than lost.
    /// </summary>
    public class CannotFindGroupForUserException : SpeechExecLocalizedException
    {
        public CannotFindGroupForUserException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }

        public CannotFindGroupForUserException(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
        }
    }

    public class InternalGroupSettingsManagerErrorException : SpeechExecLocalizedException
    {
        public InternalGroupSettingsManagerErrorException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }
    }

    public class FileAccessDeniedException : SpeechExecLocalizedException
    {
        public FileAccessDeniedException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }
    }

    public class DictationPropertyConfigurationFileNotFoundException : SpeechExecLocalizedException
    {
        public DictationPropertyConfigurationFileNotFoundException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }
    }

    public class SEERootRegistryValueNotFoundException : SpeechExecLocalizedException
    {
        public SEERootRegistryValueNotFoundException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }
    }

    /// <summary>
    /// The last type with a three-argument constructor; the message-only types above take just the
    /// plain and localized text.
    /// </summary>
    public class InvalidUserConfigFileException : SpeechExecLocalizedException
    {
        public InvalidUserConfigFileException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }

        public InvalidUserConfigFileException(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
        }
    }

}
