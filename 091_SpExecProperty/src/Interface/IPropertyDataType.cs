namespace SpExec.Property.Interface
{
    /// <summary>
    /// The kind of value a dictation property holds (string, number, date, path...); the panels tell
    /// the kinds apart by their type.
    /// </summary>
    public interface IPropertyDataType
    {
    }
}
