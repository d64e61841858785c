/*
 * Named time spans whose integer values count minutes, so casting _1_day to int gives 1440.
 */
namespace GALNENIA.SpeechAir.SDK
{
    public enum TimeInterval : int
    { 
        _5_minutes = 5, 
        _15_minutes = 15, 
        _30_minutes = 30, 
        _1_hour = 60, 
        _3_hours = 180, 
        _6_hours = 360, 
        _12_hours = 720, 
        _1_day = 1440, 
        _3_days = 4320,
        /// <summary>
        /// 10080 is 7 days times 1440 minutes per day.
        /// </summary>
        _1_week = 10080,
    }
}
