using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// One DMPE EU roaming user container: a folder of the roaming folder named with a unique id, and the names of its
    /// language subfolders.
    /// </summary>
    public class DMPEEURoamingUserContainer
    {
        private static readonly Regex UniqueId = new Regex(@"[_\- ]*\{?[0-9A-Fa-f]{8}-[0-9A-Fa-f]{4}-[0-9A-Fa-f]{4}-[0-9A-Fa-f]{4}-[0-9A-Fa-f]{12}\}?[_\- ]*");

        public DMPEEURoamingUserContainer(string containerFolderFullPath, List<string> subfolders)
        {
            ContainerFolderFullPath = containerFolderFullPath;
            Subfolders = subfolders ?? new List<string>();
        }

        public string ContainerFolderFullPath { get; set; }

        public List<string> Subfolders { get; private set; }

        /// <summary>
        /// The container folder's name less its unique id.
        /// </summary>
        public string ContainerFolderNameWithoutGUID
        {
            get { return UniqueId.Replace(Path.GetFileName((ContainerFolderFullPath ?? "").TrimEnd('\\', '/')), ""); }
        }
    }
}
