/*
 * Like SDK EditMode for values 0 to 2, plus AlwaysAsk as 3.
 */
namespace GALNENIA.SpeechAir.Common.Configuration
{
    internal enum EditModeAndroid
    {
        Insert,
        Overwrite,
        Append,
        AlwaysAsk,
    }
}
