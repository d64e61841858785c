using Infragistics.Win.UltraWinGrid;

namespace ValdeZa.SpeechExec.Worklist.Controls
{
    /// <summary>
    /// This delegate is called by the DictationGridRow when one or more properties of that row get changed.
    /// This delegate is responsible for notifying interested listeners via events when properties of the 
    /// particular grid row change.
    /// </summary>
    /// <param name="gridRow">The grid row whose properties changed resulting in this notification.</param>
    internal delegate void DictationGridRowUpdatedEventHandler(UltraGridRow gridRow);
}
