/*
 * Reports that a Dragon profile export needs a new target name. It keeps the profile name and the
 * reason so callers can ask for another name. The constructor picks its messages from the reason
 * inside the base call, and the properties return the stored values unchanged.
 */
using System;
using ValdeZa.SpeechExec.Recognition.Resources;

namespace ValdeZa.SpeechExec.Recognition.Dragon.Exceptions.Roaming.Export
{
    public sealed class RenameRequiredException : ExportBaseException
    {
        private string _profileName;
        private RenameRequirementReason _renameRequirementReason;

        /// <summary>
        /// TargetProfileIsLocked selects the wording about another export in progress, and any
        /// other reason gets the already-exists wording. Each localized string is formatted with
        /// the profile name and an empty string as arguments.
        /// </summary>
        public RenameRequiredException(string profileName, RenameRequirementReason reason) : base(reason == RenameRequirementReason.TargetProfileIsLocked?
            "The {0} profile can only be exported with a different name, because right now other profile is being exported with the same name." :
            "The {0} profile can only be exported with a different name, because a profile or a directory already exists with the same name.",
            reason == RenameRequirementReason.TargetProfileIsLocked ? string.Format(RecognitionErrorStrings.WARNING_THE_PROFILE_HAS_TO_BE_A_NEW_NAME_BECAUSE_COPYING, profileName, string.Empty) : string.Format(RecognitionErrorStrings.WARNING_THE_PROFILE_HAS_TO_BE_A_NEW_NAME_BECAUSE_EXISTS, profileName, string.Empty))
        {
            _profileName = profileName;
            _renameRequirementReason = reason;
        }

        public String ProfileName
        {
            get { return _profileName; }
        }

        public RenameRequirementReason RenameRequirementReason
        {
            get { return _renameRequirementReason; }
        }
    }
}
