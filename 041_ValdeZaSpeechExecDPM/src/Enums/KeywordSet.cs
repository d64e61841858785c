namespace ValdeZa.SpeechExec.DPM.Enums
{
    /// <summary>The index of a keyword (usage) of a recorder, from the first (0) to the fifth.</summary>
    public enum KeywordSet
    {
        FirstKeyword = 0,
        SecondKeyword = 1,
        ThirdKeyword = 2,
        FourthKeyword = 3,
        FifthKeyword = 4
    }
}
