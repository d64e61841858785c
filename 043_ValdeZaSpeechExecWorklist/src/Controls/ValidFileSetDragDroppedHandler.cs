/*
 * Handler signature for dropped file names, plus flags for deleting the source files and for an
 * outside origin.
 */
namespace ValdeZa.SpeechExec.Worklist.Controls
{
    internal delegate void ValidFileSetDragDroppedHandler(string[] fileNames, bool deleteSourceFiles, bool bFromOutside);
}
