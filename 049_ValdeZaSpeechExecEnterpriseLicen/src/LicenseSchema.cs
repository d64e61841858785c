namespace ValdeZa.SpeechExec.Enterprise.LicenseServer
{
    /// <summary>
    /// How the installed licence binds its sessions; the name is stored in the licence file. Clients read the value
    /// as their LicenseSchema: 0 no licence, 1 concurrent, 2 workstation based, 3 Windows user based.
    /// </summary>
    internal enum LicenseSchema
    {
        /// <summary>No licence installed.</summary>
        SpeechMake = 0,
        /// <summary>Every request takes a licence of its own, given back when the session ends.</summary>
        Perm = 1,
        /// <summary>A session, and the licence it keeps, is bound to its workstation.</summary>
        Conc = 2,
        /// <summary>A session, and the licence it keeps, is bound to its Windows user.</summary>
        User = 3,
        FlexLM = 4,
        SpeechKit = 5
    }
}
