namespace SpExec.Enterprise.ConfigurationRoot.Storage
{
    using ValdeZa.SpeechExec.Shared;

    /// <summary>
    /// <see cref="UserRole"/> extension methods.
    /// </summary>
    public static class UserRoleExtension
    {
        /// <summary>
        /// Converts the user role into an <see cref="enWorklistUserRoleEnum"/> collection.
        /// </summary>
        /// <param name="role">
        /// The role to convert.
        /// </param>
        /// <returns>
        /// The set of <see cref="enWorklistUserRoleEnum"/>.
        /// </returns>
        public static enWorklistUserRoleEnum[] ToenWorklistUserRoleEnumArray(this UserRole role)
        {
            switch (role)
            {
                case UserRole.Author:
                    return new enWorklistUserRoleEnum[] { enWorklistUserRoleEnum.Author };
                case UserRole.Transcriptionist:
                    return new enWorklistUserRoleEnum[] { enWorklistUserRoleEnum.Transcriptionist };
                case UserRole.Both:
                    return new enWorklistUserRoleEnum[] { enWorklistUserRoleEnum.Author, enWorklistUserRoleEnum.Transcriptionist };

                case UserRole.None:
                default:
                    // None and any unknown value give an empty array rather than null.
                    return new enWorklistUserRoleEnum[0];
            }
        }

        /// <summary>
        /// Returns true, when the user is in the 'author' (of the both roles is set) role false otherwise.
        /// </summary>
        /// <param name="role">
        /// The <see cref="UserRole"/> enum value..
        /// </param>
        /// <returns>
        /// True when the user has the author role, false otherwise.
        /// </returns>
        public static bool HasAuthorRole(this UserRole role)
        {
            // Both counts as having the author role, so use this instead of comparing with Author
            // directly.
            return role == UserRole.Author || role == UserRole.Both;
        }

        /// <summary>
        /// Returns true, when the user is in the 'transcriptionist' (or both) role, false otherwise.
        /// </summary>
        /// <param name="role">
        /// The <see cref="UserRole"/> enum value.
        /// </param>
        /// <returns>
        /// True when the user has the transcriptionist role, false otherwise.
        /// </returns>
        public static bool HasTranscriptionistRole(this UserRole role)
        {
            return role == UserRole.Transcriptionist || role == UserRole.Both;
        }
    }
}
