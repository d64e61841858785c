/*
 * Lists three message kinds: error, info and warning.
 */
namespace SpeechServiceConfigurationEditor.Impl.Windows.Models
{
    using SpeechServiceConfigurationEditor.Impl.Properties;

    public enum MessageWindowMode
    {
        Error,
        Info,
        Warning
    }
}
