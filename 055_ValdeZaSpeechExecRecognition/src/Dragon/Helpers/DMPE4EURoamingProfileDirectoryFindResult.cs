/*
 * Pairs a found roaming profile container folder path with the search's rejection code.
 */
using SpeechExec.Recognition.Common.Enums;

namespace ValdeZa.SpeechExec.Recognition.Dragon.Helpers
{
    public class DMPE4EURoamingProfileDirectoryFindResult
    {
        public string FoundProfileContainerFolderPath { get; set; }
        public RejectionCode ResultCode { get; set; }
    }
}
