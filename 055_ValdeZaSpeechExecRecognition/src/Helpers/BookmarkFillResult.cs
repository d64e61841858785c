namespace ValdeZa.SpeechExec.Recognition.Helpers 
{
    /// <summary>
    /// Structure holding the result of the 'fill document with bookmarks' operation.
    /// </summary>
    public struct BookmarkFillResult
    {
        #region properties

        /// <summary>
        /// Was NOSPEECH present in IDX file?
        /// </summary>
        public bool IsNOSPEECHPresentInIDX { get; internal set; }

        #endregion
    }
}
