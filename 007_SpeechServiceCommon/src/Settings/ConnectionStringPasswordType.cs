/*
 * Tells whether a connection string carries a real password or a placeholder.
 */
namespace SpeechService.Common.Settings
{
    public enum ConnectionStringPasswordType
    {
        RealPassword,
        Placeholder
    }
}
