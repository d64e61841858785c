namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions.PropertyVariables
{
    /// <summary>
    /// Thrown when the number of property variable tags (%) in the path is odd
    /// </summary>
    public class VariableTagCountMismatchException : RouterException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public VariableTagCountMismatchException() : base("Number of property variable tags (%) must be zero or even!") { }
    }
}
