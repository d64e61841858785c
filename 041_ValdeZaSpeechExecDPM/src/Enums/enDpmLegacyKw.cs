namespace ValdeZa.SpeechExec.DPM.Enums
{
    /// <summary>The keywords (usages) a recorder is set up with: the author first, then the worktype, then the delivery.</summary>
    public enum enDpmLegacyKw
    {
        Author = 0,
        Worktype = 1,
        BCK_Delivery = 2
    }

    /// <summary>The contents of the author keyword: the author's name comes first.</summary>
    public enum enDpmLegacyAuthKw
    {
        Names = 0
    }
}
