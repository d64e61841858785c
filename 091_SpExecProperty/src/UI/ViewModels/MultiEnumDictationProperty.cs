using SpExec.Common.Utility;
using SpExec.Property.Interface;

namespace SpExec.Property.UI.ViewModels
{
    /// <summary>
    /// A property whose value is a set of choices; the formatter turns the set into the stored text.
    /// </summary>
    public class MultiEnumDictationProperty : EnumDictationProperty
    {
        public MultiEnumDictationProperty(string propertyId, SelectableEnumValuePair[] selectableValues, IPropertyValueFormatter formatter)
            : base(propertyId, selectableValues)
        {
            Formatter = formatter;
        }

        public IPropertyValueFormatter Formatter { get; }
    }
}
