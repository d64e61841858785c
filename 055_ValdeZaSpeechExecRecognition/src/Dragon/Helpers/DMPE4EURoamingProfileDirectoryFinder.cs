using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SpeechExec.Recognition.Common.Enums;
using ValdeZa.SpeechExec.Core;

namespace ValdeZa.SpeechExec.Recognition.Dragon.Helpers
{
    /// <summary>
    /// Dragon Medical Practice Edition 4 (EU) keeps each user's roaming profiles in a container folder named by a
    /// unique id below the roaming folder. This finds the container that holds an author's profile.
    /// </summary>
    public class DMPE4EURoamingProfileDirectoryFinder : IDMPE4EURoamingProfileDirectoryFinder
    {
        private readonly DragonWrapper _dragonWrapper;

        public DMPE4EURoamingProfileDirectoryFinder(DragonWrapper dragonWrapper)
        {
            Trace.LogEnter("DMPE4EURoamingProfileDirectoryFinder", "DMPE4EURoamingProfileDirectoryFinder");
            _dragonWrapper = dragonWrapper;
        }

        /// <summary>True for a path whose last folder name is a unique id, as the DMPE4 EU container folders are.</summary>
        public static bool IsDmpeEuContainerFolderPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return false;
            }
            string trimmed = path.Trim().TrimEnd('\\', '/');
            int separator = trimmed.LastIndexOfAny(new[] { '\\', '/' });
            Guid id;
            return Guid.TryParse(separator >= 0 ? trimmed.Substring(separator + 1) : trimmed, out id);
        }

        /// <summary>
        /// Looks through the container folders of the roaming folder (the given path, or its parent when it is itself a
        /// container) for the author's profile. Exactly one container with a matching profile is found: its path, and
        /// it is kept as the latest result (LatestDMPE4EURoamingProfileDirectoryFindResult in the object factory).
        /// None: AUTHOR_PROFILE_DOES_NOT_EXISTS_IN_DRAGON; more than one: MULTIPLE_MATCHING_PROFILES_FOUND.
        /// </summary>
        public DMPE4EURoamingProfileDirectoryFindResult GetProfileContainerFolderForAuthor(string roamingNetworkDirectoryPath, string authorDictationPropertyValue)
        {
            Trace.LogEnter("DMPE4EURoamingProfileDirectoryFinder", "GetProfileContainerFolderForAuthor", "{0}, {1}", roamingNetworkDirectoryPath, authorDictationPropertyValue);

            var result = new DMPE4EURoamingProfileDirectoryFindResult { ResultCode = RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_AUTHOR_PROFILE_DOES_NOT_EXISTS_IN_DRAGON };
            if (string.IsNullOrWhiteSpace(roamingNetworkDirectoryPath) || string.IsNullOrWhiteSpace(authorDictationPropertyValue))
            {
                return result;
            }

            string root = roamingNetworkDirectoryPath.Trim().TrimEnd('\\', '/');
            if (IsDmpeEuContainerFolderPath(root))
            {
                root = Path.GetDirectoryName(root);
            }
            if (string.IsNullOrEmpty(root) || !Directory.Exists(root))
            {
                return result;
            }

            IDragonProfileFinder profileFinder = DragonProfileFinder.Create();
            var matches = new List<string>();
            foreach (string container in Directory.GetDirectories(root).Where(IsDmpeEuContainerFolderPath).OrderBy(x => x))
            {
                List<string> profiles;
                try
                {
                    profiles = _dragonWrapper.GetUsers(container);
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    continue;
                }
                if (profileFinder.GetMatchingDragonProfileNamesForAuthor(profiles, authorDictationPropertyValue.Trim()).Count > 0)
                {
                    matches.Add(container);
                }
            }

            if (matches.Count == 1)
            {
                result.FoundProfileContainerFolderPath = matches[0];
                result.ResultCode = RejectionCode.NotRejected;
                ObjectFactory.RegisterInstance(new LatestDMPE4EURoamingProfileDirectoryFindResult { ProfileContainerPath = matches[0] });
            }
            else if (matches.Count > 1)
            {
                result.ResultCode = RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_MULTIPLE_MATCHING_PROFILES_FOUND;
            }
            return result;
        }
    }
}
