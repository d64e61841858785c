namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions.PropertyVariables
{
    /// <summary>
    /// Thrown when the destination path to resolve is empty
    /// </summary>
    public class PathToResolveIsEmptyException : RouterException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PathToResolveIsEmptyException() : base("The supplied path to resolve is empty!") { }
    }
}
