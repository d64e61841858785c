using System.ComponentModel;
using ValdeZa.SpeechExec.Recognition.Adaptation.Enums;

namespace ValdeZa.SpeechExec.Recognition.Adaptation
{    
    /// <summary>
    /// Base class for all classes that will provide data for Progress events
    /// generated during adaptation.
    /// </summary>
    public class AdaptationProgressEventArgsBase : CancelEventArgs
    {
        #region Construction

        /// <summary>
        /// Protected constructor used to seed base progress event arguments.
        /// </summary>
        /// <param name="id">Operation ID</param>
        /// <param name="description">Operation Description</param>
        /// <param name="state">Operation State</param>
        protected AdaptationProgressEventArgsBase(int id, string description, AdaptationOperationState state)
        {            
            // Protected constructor, so this class is built only through subclasses such as
            // AdaptationProgressEventArgs. It derives from CancelEventArgs, so a handler can set
            // Cancel.
            Trace.LogEnter("AdaptationProgressEventArgsBase", "AdaptationProgressEventArgsBase",
                "{0}, {1}", id, description);

            // The ID, description and state are fixed here; their setters are private.
            this.ID = id;
            this.Description = description;
            this.OperationState = state;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the unique identifier of the operation process.
        /// </summary>
        /// <remarks>
        /// This ID can be correlated with a closing event ( &lt; 0) for tracing operational record keeping.
        /// </remarks>
        public int ID
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the description of the operation.
        /// </summary>
        public string Description
        {
            get; 
            private set;
        }
        
        /// <summary>
        /// Gets the state this operation is in when the event was generated.
        /// </summary>
        public AdaptationOperationState OperationState
        {
            get; 
            private set;
        }

        #endregion
    }
}
