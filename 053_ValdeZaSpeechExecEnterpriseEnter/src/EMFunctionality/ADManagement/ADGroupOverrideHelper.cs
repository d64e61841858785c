using Newtonsoft.Json;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using static ValdeZa.SpeechExec.Common.Utility.DirectoryHelper;
using SpExec.Enterprise.ADSync.Common;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.ADManagement
{
    /// <summary>
    /// Helper class for Active Directory group override.
    /// </summary>
    internal class ADGroupOverrideHelper
    {
        /// <summary>
        /// AD group name override file name.
        /// </summary>
        private const string ADGroupSettingsFileName = "SEESystemOverrides.json";

        /// <summary>
        /// Loads AD group setting from JSON file.
        /// </summary>
        internal ADGroupOverrideSettings LoadADGroupOverrideSettingsJson()
        {
            Trace.LogEnter(nameof(ADGroupOverrideHelper),nameof(LoadADGroupOverrideSettingsJson));

            // The file is read from the folder of the running assembly, not the working directory.
            var jsonPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), ADGroupSettingsFileName);

            if (CommonFastFileExists(jsonPath, FileExistsCheckMethod.FileExists))
            {
                var jsonString = File.ReadAllText(jsonPath);
                // An empty or "null" JSON file deserializes to null, which the mandatory check
                // turns into an ArgumentException.
                ADGroupOverrideSettings groupSettings = JsonConvert.DeserializeObject<ADGroupOverride>(jsonString)?.ADGroupOverrideSettings;
                // Mandatory validation must run first: the syntax check dereferences the mandatory
                // group names without null checks.
                ValidateMandatoryADGroups(groupSettings);
                ValidateADGroupNamesSyntax(groupSettings);
                return groupSettings;
            }
            // Without a file, overriding is switched off rather than reported as an error.
            return new ADGroupOverrideSettings() { groupNameOverrideEnabled = false };
        }

        /// <summary>
        /// Validate mandatory AD group settings.
        /// </summary>
        /// <param name="groupSettings">Group settings</param>
        /// <returns>Group settings</returns>
        /// <exception cref="ArgumentException">Mandatory AD group missing exception</exception>
        private ADGroupOverrideSettings ValidateMandatoryADGroups(ADGroupOverrideSettings groupSettings)
        {
            Trace.LogEnter(nameof(ADGroupOverrideHelper), nameof(ValidateMandatoryADGroups));

            if (groupSettings == null || groupSettings.mandatoryOverrideGroupNames == null ||
                string.IsNullOrEmpty(groupSettings.mandatoryOverrideGroupNames.Root) ||
                string.IsNullOrEmpty(groupSettings.mandatoryOverrideGroupNames.AdminRoot) ||
                string.IsNullOrEmpty(groupSettings.mandatoryOverrideGroupNames.AuthorsRoot) ||
                string.IsNullOrEmpty(groupSettings.mandatoryOverrideGroupNames.TranscriptionistsRoot))
            {
                throw new ArgumentException("One or more mandatory AD group names are missing.");
            }
            return groupSettings;
        }

        /// <summary>
        /// Validate AD group syntax for non empty AD group names
        /// </summary>
        /// <param name="groupSettings">Group settings</param>
        /// <exception cref="ArgumentException">Invalid AD group syntax exception</exception>
        private void ValidateADGroupNamesSyntax(ADGroupOverrideSettings groupSettings)
        {
            Trace.LogEnter(nameof(ADGroupOverrideHelper), nameof(ValidateADGroupNamesSyntax));

            var mandatoryGroups = groupSettings.mandatoryOverrideGroupNames;
            var optionalGroups = groupSettings.optionalOverrideGroupNames;

            if (!IsADGroupNameContainsValidCharacters(mandatoryGroups.Root) ||
                !IsADGroupNameContainsValidCharacters(mandatoryGroups.AdminRoot) ||
                !IsADGroupNameContainsValidCharacters(mandatoryGroups.AuthorsRoot) ||
                !IsADGroupNameContainsValidCharacters(mandatoryGroups.TranscriptionistsRoot) ||
                !IsADGroupNameContainsValidCharacters(optionalGroups?.StatisticsUsersRoot) ||
                !IsADGroupNameContainsValidCharacters(optionalGroups?.AuthorsAllowedToUseMobile))
                {
                    throw new ArgumentException("One or more overridden AD group names have invalid syntax.");
                }
        }


        /// <summary>
        /// Check if the AD group name contains any unsupported special characters or leading and trailing whitespace.
        /// </summary>
        /// <param name="adGroupName">Name of the ad group.</param>
        private bool IsADGroupNameContainsValidCharacters(string adGroupName)
        {
            Trace.LogEnter(nameof(ADGroupOverrideHelper), nameof(IsADGroupNameContainsValidCharacters));

            // Empty names pass here; mandatory names were already required to be non-empty, so
            // only optional groups rely on this.
            if (string.IsNullOrEmpty(adGroupName))
            {
                return true;
            }

            string trimmedAdGroupName = adGroupName.Trim();
            //Leading and trailing whitespace not allowed in group names.
            if (!StringHelper.compare(adGroupName, trimmedAdGroupName, true))
            {
                return false;
            }

            //List of special characters not allowed in AD group names.
            //# , + " \ < > ;
            return !Regex.IsMatch(adGroupName, "[#,+\"\\\\<>;]");
        }
    }
}
