namespace ValdeZa.SpeechExec.Recognition.Adaptation
{
    using System;
    using ValdeZa.SpeechExec.Core.Exceptions;

    /// <summary>
    /// Exception that indicates the adaptation process was terminated through user request.
    /// </summary>
    public sealed class AdaptationCanceledException : SpeechExecBaseException
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="args">The event arguments of the operation that was canceled.</param>
        public AdaptationCanceledException(AdaptationProgressEventArgs args)
        {
            // Does not pass a message to the base exception; the details are carried only in
            // OperationArguments.
            this.OperationArguments = args;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the event arguments of the operation.
        /// </summary>
        public AdaptationProgressEventArgs OperationArguments
        {
            get;
            private set;
        }

        #endregion
    }

    /// <summary>
    /// Exception that indicates the adaptation process of language model has failed.
    /// </summary>
    public sealed class LanguageModelAdaptationException : AdaptationBaseException
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        ///
        /// <param name="message">The text of the exception.</param>
        /// <param name="localizedMessage">The localized text suitable for displaying in a UI.</param>
        /// <param name="innerException"> The exception that is the cause of the current exception. </param>
        /// 
        /// <exception cref="System.ArgumentNullException">
        /// <pre>message is null.</pre>
        /// <pre>localizedMessage is null.</pre>        
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// <pre>message is empty or contains only whitespace.</pre>
        /// <pre>localizedMessage is empty or contains only whitespace.</pre>        
        /// </exception>        
        public LanguageModelAdaptationException(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {            
        }

        #endregion
    }

    /// <summary>
    /// Exception that describes an error associated with a particular event argument instance.
    /// </summary>
    /// <remarks>
    /// This exception is established to wrap a system level exception with the event arguments of the 
    /// operation context that the event was raised.
    /// </remarks>
    public sealed class AdaptationOperationException : AdaptationBaseException
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="args">The event arguments where the operation got terminated.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        /// <remarks>
        /// Note: The event argument description is used as the Adaptation Exception
        /// Message and Localized Message arguments.  The event argument description is
        /// assumed to have already been formatted (localized) for display.
        /// </remarks>
        public AdaptationOperationException(AdaptationProgressEventArgs args, Exception innerException)
            : base(args.Description, args.Description, innerException)
        {
            // The base constructor has already read args.Description, so a null args throws
            // NullReferenceException before this line.
            this.OperationArguments = args;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the event arguments where the operation got terminated.
        /// </summary>
        public AdaptationProgressEventArgs OperationArguments
        {
            get;
            private set;
        }

        #endregion
    }
}
