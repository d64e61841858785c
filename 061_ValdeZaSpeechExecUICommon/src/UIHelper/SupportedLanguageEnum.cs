namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    /// <summary>
    /// Represents the supported user interface languages.
    /// </summary>
    public enum SupportedLanguageEnum
    {
        /// <summary>
        /// Default language.
        /// </summary>
        Default = 0,

        /// <summary>
        /// English.
        /// </summary>
        English = 1,

        /// <summary>
        /// German.
        /// </summary>
        German = 2,

        /// <summary>
        /// French.
        /// </summary>
        French = 3,

        /// <summary>
        /// Spanish.
        /// </summary>
        Spanish = 4,

        /// <summary>
        /// Dutch.
        /// </summary>
        Dutch = 5,

        /// <summary>
        /// Czech.
        /// </summary>
        Czech = 6,

        /// <summary>
        /// Swedish.
        /// </summary>
        Swedish = 7,

        /// <summary>
        /// Finnish.
        /// </summary>
        Finnish = 8,

        /// <summary>
        /// Norwegian.
        /// </summary>
        Norwegian = 9,

        /// <summary>
        /// Danish.
        /// </summary>
        Danish = 10
    }
}
