namespace ValdeZa.SpeechExec.DPM.Enums
{
    /// <summary>
    /// Help topics of the recorder configuration that its pages name; they follow the numbered topics of the other
    /// pages (Display 149, Download 150, Buttons 151, Security 153, Advanced 154, more keyword settings 156, more
    /// recorder settings 157).
    /// </summary>
    public enum HelpId
    {
        HelpConfigKeywords = 152,
        HelpConfigMoreBtnsKeyboardOptions = 155,
        HelpConfigMoreBtnsFootCntrlHelp = 158
    }
}
