/*
 * Four configuration targets, numbered 0 to 3 in declared order.
 */
namespace GALNENIA.SpeechAir.Common.Configuration
{
    internal enum ConfigurationType
    {
        SpeechAir,
        SpeechAirPDR,
        AndroidPDR,
        iOSPVR
    }
}
