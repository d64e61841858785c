/*
 * Contract for a wizard page that exposes a full title, a short title, a validity flag and a help
 * identifier.
 */
namespace ValdeZa.SpeechExec.DPM.Interfaces
{
    public interface IDpm4WizardPage
    {
        string Title { get; }

        string ShortTitle { get; }

        bool IsValid { get; }

        int HelpID { get; }
    }
}
