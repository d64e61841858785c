namespace ValdeZa.SpeechExec.Enterprise.LicenseServer
{
    /// <summary>
    /// How the installed licence binds its sessions; the name is stored in the licence file. Clients read the value
    /// as their LicenseSchema, where 0 means no licence, 1 concurrent, 2 workstation and 3 Windows user.
    /// </summary>
    internal enum LicenseSchema
    {
        /// <summary>No licence installed.</summary>
        SpeechMake = 0,
        /// <summary>A session is bound to its workstation.</summary>
        Conc = 1,
        /// <summary>A session is bound to its workstation and Windows user.</summary>
        Perm = 2,
        /// <summary>A session is bound to its Windows user.</summary>
        User = 3,
        FlexLM = 4,
        SpeechKit = 5
    }
}
