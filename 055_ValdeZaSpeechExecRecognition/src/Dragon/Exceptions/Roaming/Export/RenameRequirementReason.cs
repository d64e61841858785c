namespace ValdeZa.SpeechExec.Recognition.Dragon.Exceptions.Roaming.Export
{
    /// <summary>
    /// Specifies the reason(s) of why the target profile name should be renamed before export (roaming).
    /// </summary>
    public enum RenameRequirementReason
    {
        /// <summary>
        /// Target Dragon profile is locked (is already being used by someone)
        /// </summary>
        TargetProfileIsLocked = 1,

        /// <summary>
        /// Another Dragon profile exists with the same target profile name
        /// </summary>
        TargetProfileWithSameNameExists = 2
    }    
}
