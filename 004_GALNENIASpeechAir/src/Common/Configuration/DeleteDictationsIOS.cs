/*
 * Seven deletion options; the member order differs from SDK DeleteDictations, so numeric values
 * don't match.
 */
namespace GALNENIA.SpeechAir.Common.Configuration
{
    internal enum DeleteDictationsIOS
    {
        Delete_after_sending,
        _1_day,
        _3_days,
        _10_days,
        _15_days,
        _30_days,
        Never
    }
}
