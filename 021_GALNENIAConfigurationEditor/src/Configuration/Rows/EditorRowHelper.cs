namespace GALNENIA.ConfigurationEditor.Configuration.Rows
{
    using GALNENIA.Common.UI;

    /// <summary>
    /// Base class for rows allowing displaying one setting entry in LVCP.
    /// </summary>
    internal abstract class EditorRowHelper : NotifyPropertyChangedObjectBase
    {
    }
}
