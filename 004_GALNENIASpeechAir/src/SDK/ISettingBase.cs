namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    ///   The setting custom -interface, which contains the common setting information.
    /// </summary>
    /// <typeparam name="TYPE">
    ///   The value type of the setting.
    /// </typeparam>
    /// <threadsafety static="true" instance="true"/>
    public interface ISettingBase<out TYPE>
    {
        /// <summary>
        /// Gets or sets a value indicating whether the setting is locked or not. Locked settings cannot be changed.
        /// </summary>
        bool Locked { get; set; }

        /// <summary>
        ///   Gets the value the setting has the by default.
        /// </summary>
        TYPE DefaultValue { get; }
    }
}
