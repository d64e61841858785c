using System;

namespace ValdeZa.SpeechExec.DictController.FileMan.WMF
{
    /// <summary>
    /// Contains the Name constants of all the attributes that are of interest to the DSSFile Class.
    /// DSSFile is an in-memory representation of a metadata-bearing DSS(dictation) file at the Dictcontroller level.
    /// The attribute values of this class are stored internally in the ValueType object model
    /// </summary>
    internal class WMFAttribNameConstants
    {
        #region Constants
        /// <summary>
        /// Attribute name looked up in the WMF metadata; the value is read as a 64-bit word.
        /// </summary>
        internal const string WMF_DURATION = "Duration";	// durtion in milliseconds of the WMA file.
        #endregion
    }
}
