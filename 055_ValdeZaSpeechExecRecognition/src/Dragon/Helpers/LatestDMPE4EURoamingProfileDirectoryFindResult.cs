/*
 * Holds the container path of the latest roaming profile directory found.
 */
namespace ValdeZa.SpeechExec.Recognition.Dragon.Helpers
{
    public class LatestDMPE4EURoamingProfileDirectoryFindResult
    {
        public string ProfileContainerPath { get; set; }
    }
}
