namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions.PropertyVariables
{
    /// <summary>
    /// Thrown when the destination path is too short
    /// </summary>
    public class PathTooShortException : RouterException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PathTooShortException() : base("Path is too short!") { }
    }
}
