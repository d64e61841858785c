namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions.PropertyVariables
{
    /// <summary>
    /// The path format is invalid 
    /// </summary>
    public class PathFormatInvalidException : RouterException
    {
        /// <summary>
        /// PathFormatInvalidException
        /// </summary>
        public PathFormatInvalidException()
            : base("Path format invalid!")
        {

        }
    }
}
