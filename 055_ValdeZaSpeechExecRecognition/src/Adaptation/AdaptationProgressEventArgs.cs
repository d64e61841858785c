using System.Xml.Serialization;
using ValdeZa.SpeechExec.Recognition.Adaptation.Enums;

namespace ValdeZa.SpeechExec.Recognition.Adaptation
{    
    /// <summary>
    /// Data for all Adaptation events related to Lexicon Adaptation for a Dragon Profile.
    /// </summary>
    public class AdaptationProgressEventArgs : AdaptationProgressEventArgsBase
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">Operation ID</param>
        /// <param name="itemName">The name of the item the event is associated with - if present.</param>
        /// <param name="description">The textual description of the operation state the event is for.</param>
        /// <param name="operation">The operation the event has been raised from.</param>
        /// <param name="state">The state of the operation at the point the event was raised</param>
        /// <param name="itemCount">The number of items the event is associated with - if present.</param>        
        public AdaptationProgressEventArgs(
            int id,
            string itemName, 
            string description,
            AdaptationOperation operation,
            AdaptationOperationState state,
            int itemCount)
            : base(id, description, state)
        {
            // Traces the item name and count along with the ID and description, but not the
            // operation or state.
            Trace.LogEnter("AdaptationProgressEventArgs", "AdaptationProgressEventArgs", 
                "{0}, {1}, {2}, {3}", id, itemName, description, itemCount);

            // All values are read-only after construction, so handlers see a fixed snapshot of the
            // operation.
            this.Operation = operation;

            this.ItemName = itemName;
            // Stored as given; the value is not checked, so zero or a negative number is kept.
            this.ItemCount = itemCount;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the operation this event has been raised from.
        /// </summary>
        public AdaptationOperation Operation
        {
            get; 
            private set;
        }
        #endregion

        /// <summary>
        /// Gets the number of items the event is associated with - if present.
        /// </summary>
        public int ItemCount
        {
            get; 
            private set;
        }

        /// <summary>
        /// Gets the name of the item the event is associated with - if present.
        /// </summary>
        public string ItemName
        {
            get; 
            private set;
        }
    }
}
