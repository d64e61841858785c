using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions.PropertyVariables
{
    /// <summary>
    /// Thrown when a serialized destination path variable collection can't be read
    /// </summary>
    public class InvalidDestinationPathVariableCollection : RouterException
    {
        public InvalidDestinationPathVariableCollection(string message, Exception innerException) : base(message, innerException) {}
    }
}
