using System;
using System.IO;

namespace ValdeZa.SpeechExec.Recognition.Dragon.Helpers
{
    /// <summary>
    /// Dragon Medical Practice Edition 4 (EU) keeps each user's roaming profiles in a container folder named by a
    /// unique id below the roaming folder; the roaming network directory may point at such a container.
    /// </summary>
    public static class DMPE4DragonProfileContainerPathHelper
    {
        /// <summary>
        /// The roaming folder itself, lower case with a trailing backslash: the parent of a container path.
        /// </summary>
        public static string GetActualRoamingFolderRootPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return string.Empty;
            }
            string trimmed = path.Trim().Replace('/', '\\').TrimEnd('\\');
            int separator = trimmed.LastIndexOf('\\');
            Guid containerId;
            if (separator > 0 && Guid.TryParse(trimmed.Substring(separator + 1), out containerId))
            {
                trimmed = trimmed.Substring(0, separator);
            }
            return (trimmed + "\\").ToLower();
        }
    }
}
