/*
 * Exception types for remote device management errors, all derived from one base whose Message is
 * either the given text or a resource text chosen by the exception's type name. The text is
 * written into and read back from the serialization data, so a message set on one side is kept
 * after the exception is serialized and read back. The derived types only add constructors: most
 * take no message and rely on the resource lookup.
 */
using System;
using System.Runtime.Serialization;

namespace GALNENIA.RemoteDeviceManagement.Common
{
    /// <summary>
    /// Base of the errors the server sends to its clients (SOAP-serialized, see WebServiceClient). The message is the
    /// Res text "ERROR.&lt;type name&gt;" unless one is given.
    /// </summary>
    [Serializable]
    public class RemoteDeviceManagementException : Exception
    {
        /// <summary>
        /// Without a message, Message falls back to the resource lookup.
        /// </summary>
        public RemoteDeviceManagementException() { }

        public RemoteDeviceManagementException(string message) : base(message)
        {
            // The given text is also kept in its own field, which Message returns before any
            // resource lookup.
            _Text = message;
        }

        protected RemoteDeviceManagementException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Reads back the text stored under PRDMText; a null text stays null, so Message falls
            // back to the resources again.
            _Text = info.GetString("PRDMText");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The text is written next to the base data, so a given message is kept after the
            // exception is serialized and read back.
            info.AddValue("PRDMText", _Text);
        }

        /// <summary>
        /// For example, a RemoteDeviceManagementDatabaseVersionException without a message looks up
        /// ERROR.RemoteDeviceManagementDatabaseVersionException, then the generic entry, and is
        /// null if both are missing.
        /// </summary>
        public override string Message => _Text
            ?? Res.ResourceManager.GetString("ERROR." + GetType().Name)
            ?? Res.ResourceManager.GetString("ERROR.RemoteDeviceManagementException");

        /// <summary>
        /// Null when the exception was built without a message.
        /// </summary>
        private readonly string _Text;
    }

    [Serializable]
    public class RemoteDeviceManagementInternalException : RemoteDeviceManagementException
    {
        /// <summary>
        /// Always carries its own message, so its text never comes from the resources.
        /// </summary>
        public RemoteDeviceManagementInternalException(string message) : base(message) { }
        /// <summary>
        /// Each derived type passes the serialization constructor through to the base, which is how
        /// it restores the stored text.
        /// </summary>
        protected RemoteDeviceManagementInternalException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class RemoteDeviceManagementDatabaseNotConfiguredException : RemoteDeviceManagementException
    {
        /// <summary>
        /// No message here, so the text comes from the resource named after the class; renaming the
        /// class changes the key.
        /// </summary>
        public RemoteDeviceManagementDatabaseNotConfiguredException()  { }
        protected RemoteDeviceManagementDatabaseNotConfiguredException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class RemoteDeviceManagementDatabaseVersionException : RemoteDeviceManagementException
    {
        /// <summary>
        /// Like the other parameterless types, its text comes from the resource entry named after
        /// the type.
        /// </summary>
        public RemoteDeviceManagementDatabaseVersionException()  { }
        protected RemoteDeviceManagementDatabaseVersionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class RemoteDeviceManagementMSSQLVersionException : RemoteDeviceManagementException
    {
        public RemoteDeviceManagementMSSQLVersionException()  { }
        protected RemoteDeviceManagementMSSQLVersionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class RemoteDeviceManagementMissingConfigurationException : RemoteDeviceManagementException
    {
        public RemoteDeviceManagementMissingConfigurationException()  { }
        protected RemoteDeviceManagementMissingConfigurationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class RemoteDeviceManagementClientServerVersionException : RemoteDeviceManagementException
    {
        public RemoteDeviceManagementClientServerVersionException()  { }
        protected RemoteDeviceManagementClientServerVersionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class RemoteDeviceManagementConfigurationLimitReachedException : RemoteDeviceManagementException
    {
        public RemoteDeviceManagementConfigurationLimitReachedException()  { }
        protected RemoteDeviceManagementConfigurationLimitReachedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class RemoteDeviceManagementCannotEnableSecureModeException : RemoteDeviceManagementException
    {
        public RemoteDeviceManagementCannotEnableSecureModeException()  { }
        protected RemoteDeviceManagementCannotEnableSecureModeException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class RemoteDeviceManagementLicenseServerChangeConcurrencyException : RemoteDeviceManagementException
    {
        public RemoteDeviceManagementLicenseServerChangeConcurrencyException()  { }
        protected RemoteDeviceManagementLicenseServerChangeConcurrencyException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class RemoteDeviceManagementStartupLicenseRequestTimeoutException : RemoteDeviceManagementException
    {
        public RemoteDeviceManagementStartupLicenseRequestTimeoutException()  { }
        /// <summary>
        /// The last type follows the same pattern: a parameterless constructor and the pass-through
        /// serialization constructor.
        /// </summary>
        protected RemoteDeviceManagementStartupLicenseRequestTimeoutException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
