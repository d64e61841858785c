namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions.PropertyVariables
{
    /// <summary>
    /// Path contains invalid character
    /// </summary>
    public class PathContiainsInvalidCharacterException : RouterException
    {
        /// <summary>
        /// PathContiainsInvalidCharacterException
        /// </summary>
        public PathContiainsInvalidCharacterException() { }
    }
}
