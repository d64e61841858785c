namespace ValdeZa.SpeechExec.UICommon.Enums
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Defines when dictation properties screen shall be shown after new dictation record.
    /// </summary>
    [ComVisible(false)]
    public enum DisplayDictationPropertiesEnum 
    {
        /// <summary>
        /// Never shown.
        /// </summary>
        NEVER,
        
        /// <summary>
        /// Shown after new dictation record start.
        /// </summary>
        BEGIN_OF_DICTATION,
        
        /// <summary>
        /// Shown after dictation record is stopped (and before any external command).
        /// </summary>
        END_OF_DICTATION
    };
}
