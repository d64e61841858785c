namespace SpExec.Property.UI.UserProperty
{
    /// <summary>
    /// What a constraint of a user property checks. The constraint's value is the limit or the
    /// value compared with.
    /// </summary>
    public enum UserPropertyValidationKey
    {
        /// <summary>The text has at least this many characters (an int).</summary>
        MinimumLength,
        /// <summary>The text has at most this many characters (an int).</summary>
        MaximumStringLength,
        /// <summary>The text is not empty.</summary>
        Mandatory,
        /// <summary>The text is an e-mail address.</summary>
        Email,
        /// <summary>The text is a password as the account services take it: at least 8
        /// characters, with an upper-case letter, a lower-case letter and a digit.</summary>
        CreateAccountPasswordFormat,
        /// <summary>The text equals the constraint's value (the password typed first).</summary>
        CreateAccountMatchPassword,
        /// <summary>The chosen item is not the "please select" item whose value is the
        /// constraint's value.</summary>
        CountryValidator
    }
}
