/*
 * Two-value enum, In (0) and Out (1), with no other members.
 */
namespace GALNENIA.SpeechAir.Common.Configuration
{
    internal enum ConfigurationDirection
    {
        In,
        Out
    }
}
