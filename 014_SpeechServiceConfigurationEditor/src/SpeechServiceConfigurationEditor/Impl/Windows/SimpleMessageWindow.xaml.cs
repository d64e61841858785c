/*
 * Chooses whether a message window offers only OK or positive and negative buttons.
 */
namespace SpeechServiceConfigurationEditor.Impl.Windows
{
    public enum SimpleMessageWindowButtons
    {
        OnlyOkButton,
        PositiveAndNegativeButtons
    }
}
