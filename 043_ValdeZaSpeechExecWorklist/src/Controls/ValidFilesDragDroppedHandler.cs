namespace ValdeZa.SpeechExec.Worklist.Controls
{
    /// <summary>
    /// Delegate.
    /// </summary>
    /// <param name="tree">Worklist tree.</param>
    /// <param name="folder">Folder.</param>
    /// <param name="fileName">File name.</param>
    /// <param name="fromOutside">From outside?</param>
    internal delegate void ValidFilesDragDroppedHandler(WorklistTree tree,
                                                        Treenodes.FolderNodeBase folder,
                                                        string[] fileName,
                                                        bool deleteSourceFiles,
                                                        bool fromOutside);
}
