/*
 * Contract for a configuration page that exposes its device settings, title, validity flag and
 * help identifier.
 */
namespace ValdeZa.SpeechExec.DPM.Interfaces
{
    public interface IDpm4ConfigurationPage
    {
        DeviceSettings DeviceSettings { get; }

        string Title { get; }

        bool IsValid { get; }

        int HelpID { get; }
    }
}
