/*
 * Extends the statistics contract with a list of dictation-method statistics.
 */
namespace ValdeZa.SpeechExec.Enterprise.StatisticsInterface
{
    public interface IStatistics2 : IStatistics
    {
        Statistics[] DictationMethodStatistics { get; }
    }
}
