namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions.PropertyVariables
{
    /// <summary>
    /// Thrown when an illegal variable is found in destination path
    /// </summary>
    public class PropertyVariableNotRecognizedException : RouterException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PropertyVariableNotRecognizedException(string variableName) : base(string.Format("Property variable ({0}) is not recognized", variableName)) 
        { 
            // Holds the name as given, including its % signs, or an empty string when the path
            // contained "%%".
            VariableName = variableName;
        }


        /// <summary>
        /// The reason for the exception: the variable that was not identified.
        /// </summary>
        public string VariableName { get; private set; }
    }
}
