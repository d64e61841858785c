/*
 * Holds the group-name override settings. OverrideGroupNames applies them only when
 * groupNameOverrideEnabled is true and mandatoryOverrideGroupNames is present. It then takes all
 * four mandatory names as given, and each optional name only when it is non-empty.
 */
namespace SpExec.Enterprise.ADSync.Common
{
    /// <summary>
    /// The contents of SEESystemOverrides.json: other names for the domain groups of the enterprise root.
    /// </summary>
    public class ADGroupOverride
    {
        public ADGroupOverrideSettings ADGroupOverrideSettings { get; set; }
    }

    public class ADGroupOverrideSettings
    {
        public bool groupNameOverrideEnabled { get; set; }

        public MandatoryOverrideGroupNames mandatoryOverrideGroupNames { get; set; }

        /// <summary>
        /// May be null or leave names empty; those names then keep their default or earlier value.
        /// </summary>
        public OptionalOverrideGroupNames optionalOverrideGroupNames { get; set; }
    }

    public class MandatoryOverrideGroupNames
    {
        public string Root { get; set; }

        public string AdminRoot { get; set; }

        public string AuthorsRoot { get; set; }

        public string TranscriptionistsRoot { get; set; }
    }

    public class OptionalOverrideGroupNames
    {
        public string StatisticsUsersRoot { get; set; }

        public string AuthorsAllowedToUseMobile { get; set; }
    }
}
