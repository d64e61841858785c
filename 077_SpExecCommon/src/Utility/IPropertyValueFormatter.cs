namespace SpExec.Common.Utility
{
    /// <summary>
    /// Turns the values of a multi-choice dictation property into its stored text; the property
    /// panels hand it to the properties they build.
    /// </summary>
    public interface IPropertyValueFormatter
    {
    }
}
