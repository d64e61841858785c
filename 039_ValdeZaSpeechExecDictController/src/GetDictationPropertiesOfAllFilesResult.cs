namespace ValdeZa.SpeechExec.DictController
{
    /// <summary>Container class to return the Dictation Property information for an array of dictation files</summary>
    public class GetDictationPropertiesOfAllFilesResult
    {
        /// <summary>
        /// The two arrays are filled separately, and the code here does not keep them the same
        /// length or in the same order.
        /// </summary>
        public IDictationProperty[] DictationProperties { get; set; }

        public SimpleFileInfo[] FileInfos { get; set; }
    }
}
