namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    using System.Collections.Specialized;

    using ValdeZa.SpeechExec.Common.Property;

    /// <summary>
    /// Object model that stores the return value of ConfigurationController.ShowFolderProperties which is displayed in the Folder Properties
    /// </summary>
    internal class ShowFolderPropertiesResult
    {
        /// <summary>
        /// Was the dialog cancelled or submitted
        /// </summary>
        internal bool Cancel;

        /// <summary>
        /// Properties that have been changed
        /// </summary>
        internal StringCollection                ChangedPropertyIDs;

        /// <summary>
        /// Returns all property internal id, value and limits
        /// </summary>
        internal PropertyColl Properties;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowFolderPropertiesResult"/> class. 
        /// </summary>
        internal ShowFolderPropertiesResult()
        {
            // Only the trace runs here, so Cancel starts false and ChangedPropertyIDs and
            // Properties start null until the caller fills them after the dialog closes.
            Trace.LogEnter("ShowFolderPropertiesResult", "ShowFolderPropertiesResult");
        }
    }
}
