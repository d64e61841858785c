/*
 * Sealed adaptation exception that also carries a read-only DeleteDictation flag, fixed at
 * construction, next to the usual plain and localized messages.
 */
using System;


namespace ValdeZa.SpeechExec.Recognition.Adaptation
{
    public sealed class AdaptationDictationSkippedException : AdaptationBaseException
    {
        /// <summary>
        /// Stays false unless the bool constructor is used, so an instance built with an inner
        /// exception always reports false.
        /// </summary>
        private bool _deleteDictation;

        public AdaptationDictationSkippedException(string message, string localizedMessage) : base(message, localizedMessage)
        {
        }

        public AdaptationDictationSkippedException(string message, string localizedMessage, bool deleteDictation) 
            : base(message, localizedMessage)
        {
            _deleteDictation = deleteDictation;
        }

        public AdaptationDictationSkippedException(string message, string localizedMessage, System.Exception innerException) 
            : base(message, localizedMessage, innerException)
        {
        }

        public bool DeleteDictation
        {
            get { return _deleteDictation; }
        }
    }
}
