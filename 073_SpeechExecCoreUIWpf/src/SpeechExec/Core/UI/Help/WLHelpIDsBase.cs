namespace SpeechExec.Core.UI.Help
{
    /// <summary>
    /// Base of the help ID classes of the program's assemblies (061's WLHelpIDs derives from it).
    /// </summary>
    public abstract class WLHelpIDsBase
    {
    }
}
