namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// The interface for reading and modifying simple settings.
    /// </summary>
    /// <typeparam name="TYPE">
    /// Type of the setting.
    /// </typeparam>
    public interface ISimpleSetting<TYPE> : ISettingBase<TYPE>
    {
        /// <summary> Gets or sets the value of the setting. </summary>
        TYPE Value { get; set; }
    }
}
