namespace SpExec.Enterprise.ConfigurationRoot.Storage
{
    using ValdeZa.SpeechExec.Shared;

    /// <summary>
    /// Extension class for <see cref="GroupRole"/>.
    /// </summary>
    public static class GroupRoleExtension
    {
        /// <summary>
        /// Converts the role to an enWorklistUserRoleEnum.
        /// </summary>
        /// <param name="role">
        /// The role to convert.
        /// </param>
        /// <returns>
        /// A <see cref="enWorklistUserRoleEnum"/>.
        /// </returns>
        public static enWorklistUserRoleEnum ToenWorklistUserRoleEnum(this GroupRole role)
        {
            switch (role)
            {
                case GroupRole.Author:
                    return enWorklistUserRoleEnum.Author;
                case GroupRole.Transcriptionist:
                    return enWorklistUserRoleEnum.Transcriptionist;
                case GroupRole.None:
                default:
                    // None and unmapped roles give -1, which is not a named member; callers must
                    // check for it.
                    return (enWorklistUserRoleEnum)(-1);
            }
        }

        /// <summary>
        /// Converts the given <see cref="enWorklistUserRoleEnum"/> to a <see cref="GroupRole"/>.
        /// </summary>
        /// <param name="role">
        /// The role to convert.
        /// </param>
        /// <returns>
        /// A <see cref="enWorklistUserRoleEnum"/> with the correct matching enumeration member if a matching was found, otherwise <see cref="GroupRole.None"/>.
        /// </returns>
        public static GroupRole ToGroupRole(this enWorklistUserRoleEnum role)
        {
            switch (role)
            {
                case enWorklistUserRoleEnum.Author:
                    return GroupRole.Author;
                case enWorklistUserRoleEnum.Transcriptionist:
                    return GroupRole.Transcriptionist;
                // Every member other than Author and Transcriptionist maps to None.
                default:
                    return GroupRole.None;
            }
        }
    }
}
