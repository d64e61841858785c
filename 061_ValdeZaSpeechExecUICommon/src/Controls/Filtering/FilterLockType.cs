namespace ValdeZa.SpeechExec.UICommon.Controls.Filtering
{
    /// <summary>
    /// Lock type of a filter list.
    /// </summary>
    public enum FilterLockType
    {
        /// <summary>
        /// Values rise with the extent of the lock, from none to all operations.
        /// </summary>
        Unlocked = 0,
        LockFilterList = 1,
        LockFilterListAndDefaultFilter = 2,
        LockAllFilterOperations = 3
    }
}
