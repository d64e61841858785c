namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// The interface for reading complex settings.
    /// </summary>
    /// <typeparam name="TYPE">
    /// Type of the setting.
    /// </typeparam>
    public interface ICompositeSetting<out TYPE> : ISettingBase<TYPE>
    {
        /// <summary>
        /// Gets the value for the setting.
        /// </summary>
        TYPE Value { get; }
    }
}
