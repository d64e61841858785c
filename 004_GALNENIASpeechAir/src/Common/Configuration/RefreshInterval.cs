/*
 * Each value is its duration in minutes, e.g. _1_day = 24 × 60 = 1440.
 */
namespace GALNENIA.SpeechAir.Common.Configuration
{
    internal enum RefreshInterval
    {
        _1_hour = 60,
        _8_hours = 480,
        _1_day = 1440,
        _3_days = 4320,
        _1_week = 10080
    }

}
