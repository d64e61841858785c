namespace ValdeZa.SpeechExec.Recognition.UI.Templates
{
    /// <summary>
    /// The categories of the recognition templates. The worklist names the class (as TemplateCategories) and reads
    /// no member of it.
    /// </summary>
    public static class Categories
    {
    }
}
