namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// The Network Share saving types
    /// </summary>
    public enum NetworkShareSubfolderType
    {
        /// <summary>
        /// Uses the Author field
        /// </summary>
        Author,

        /// <summary>
        /// Uses the device Serial Number
        /// </summary>
        Serialnumber
    }
}
