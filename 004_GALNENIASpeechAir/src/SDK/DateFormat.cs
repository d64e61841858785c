namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// The identificator of available date formats.
    /// </summary>
    public enum DateFormat
    {
        /// <summary>Date format is MMDDYYYY</summary>
        MMDDYYYY,
        /// <summary>Date format is DDMMYYYY</summary>
        DDMMYYYY,
        /// <summary>Date format is YYYYMMDD</summary>
        YYYYMMDD,
    }
}
