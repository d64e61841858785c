namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions.PropertyVariables
{
    /// <summary>
    /// Thrown when the destination path is too long
    /// </summary>
    public class PathTooLongException : RouterException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PathTooLongException() : base("Path is too long!") {}
    }
}
