using ValdeZa.SpeechExec.Common.Enums;

namespace ValdeZa.SpeechExec.DictController
{
    /// <summary>
    /// How files on a server share are looked for.
    /// </summary>
    internal static class GALNENIAServerInfo
    {
        /// <summary>
        /// Checks through the file attributes, which also tells a folder from a file.
        /// </summary>
        internal static FileExistsCheckMethod RemoteServerPathDirectoryCheckMethod
        {
            get { return FileExistsCheckMethod.GetAttributes; }
        }
    }
}
