using SpExec.Property.Interface;

namespace SpExec.Property.UI.ViewModels
{
    /// <summary>
    /// A property whose value is one of a fixed set of choices.
    /// </summary>
    public class EnumDictationProperty : DictationProperty
    {
        public EnumDictationProperty(string propertyId, SelectableEnumValuePair[] selectableValues)
            : base(propertyId, null)
        {
            SelectableValues = selectableValues;
        }

        public SelectableEnumValuePair[] SelectableValues { get; }
    }
}
