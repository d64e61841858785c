using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions.PropertyVariables
{
    /// <summary>
    /// Thrown when the destination path can't be resolved
    /// </summary>
    public class PathCannotBeResolvedException : RouterException
    {
        public PathCannotBeResolvedException(Exception innerException) : base("The path cannot be resolved.", innerException) {}

        public PathCannotBeResolvedException(string message, Exception innerException) : base(message, innerException) {}
    }
}
