namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>What the status bar shows for the active grid: its rows, the selected ones, their lengths, the
    /// priority dictations; IsInfoValid is false while no grid is active.</summary>
    internal struct ActiveGridDictationsInfo
    {
        internal bool IsInfoValid;
        internal int RowCount;
        internal int SelectedRowCount;
        internal int PriorityDictationCount;
        internal string LengthOfAllDictations;
        internal string LengthOfSelectedDictations;
    }
}
