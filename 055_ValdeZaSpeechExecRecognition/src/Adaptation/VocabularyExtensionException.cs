using System;


namespace ValdeZa.SpeechExec.Recognition.Adaptation
{
    /// <summary>
    /// Class for VocabularyExtensionException exception.
    /// </summary>
    public class VocabularyExtensionException : AdaptationBaseException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Exception text</param>
        public VocabularyExtensionException(string message, string localizedMessage) : base(message, localizedMessage)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Exception text</param>
        public VocabularyExtensionException(string message, string localizedMessage, System.Exception innerException) 
            : base(message, localizedMessage, innerException)
        {
        }
    }
}
