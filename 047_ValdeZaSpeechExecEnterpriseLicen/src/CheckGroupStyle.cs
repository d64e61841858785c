namespace ValdeZa.SpeechExec.Enterprise.LicenseManager
{
    /// <summary>
    /// Specify the appearance of "check group"
    /// </summary>
    public enum CheckGroupStyle: int
    {
        ///<summary>Layout as "Expandable" control.</summary>
        Expandable = 0, 
        ///<summary>Layout as "ExpandableWithForm"  control.</summary>
        ExpandableWithForm = 1, 
        ///<summary>Layout as "Non-Expandable" control.</summary>
        NonExpandable = 2
    }
}
