/*
 * Two-value enum; Compressed is 0 and High is 1.
 */
namespace GALNENIA.SpeechAir.Common.Configuration
{
    internal enum AudioQuality
    {
        Compressed, 
        High
    }
}
