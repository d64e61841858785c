namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// The DeleteDictations options
    /// </summary>
    public enum DeleteDictations
    {
        /// <summary>Delete dictations after timeout</summary>
        _1_day,
        /// <summary>
        /// These values follow declaration order, so _1_day is 0 and Delete_after_sending is 6.
        /// </summary>
        _3_days,
        _10_days,
        _15_days,
        _30_days,
        /// <summary>
        /// Never comes before Delete_after_sending, so inserting a member here shifts the numeric
        /// value of every member after it.
        /// </summary>
        Never,
        /// <summary>Delete dictations only after sending</summary>
        Delete_after_sending,
    }
}
