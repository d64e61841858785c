namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// This is an enumeration type defining possible element display attributes.
    /// </summary>
    public enum ElementDisplayAttributes
    {
        /// <summary>
        /// No trailing space.
        /// </summary>
        NoTrailingSpace = 0x0000,       

        /// <summary>
        /// One trailing space.
        /// </summary>
        OneTrailingSpace = 0x0002,

        /// <summary>
        /// Two trailing spaces.
        /// </summary>
        TwoTrailingSpace = 0x0004,

        /// <summary>
        /// Consume leading spaces.
        /// </summary>
        ConsumeLeadingSpaces = 0x0008,

        /// <summary>
        /// Consume leading spaces and one trailing space.
        /// </summary>
        ConsumeLeadingSpacesAndOneTrailingSpace = 0x000A,

        /// <summary>
        /// Consume leading spaces and two trailing space.
        /// </summary>
        ConsumeLeadingSpacesAndTwoTrailingSpace = 0x000C
    }   
}
