
/*
 * Declares one lookup from a roaming network directory and an author property value to a find
 * result.
 */
namespace ValdeZa.SpeechExec.Recognition.Dragon.Helpers
{
    public interface IDMPE4EURoamingProfileDirectoryFinder
    {
        DMPE4EURoamingProfileDirectoryFindResult GetProfileContainerFolderForAuthor(string roamingNetworkDirectoryPath, string authorDictationPropertyValue);
    }
}
