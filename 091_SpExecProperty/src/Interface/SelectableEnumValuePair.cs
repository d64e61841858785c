namespace SpExec.Property.Interface
{
    /// <summary>
    /// One choice of an enumerated property: the text shown and its value (a number for dictation
    /// properties; a code such as "US" or a dealer's id for the registration forms' lists).
    /// </summary>
    public class SelectableEnumValuePair
    {
        public SelectableEnumValuePair(string displayValue, object value)
        {
            DisplayValue = displayValue;
            Value = value;
        }

        public string DisplayValue { get; }

        public object Value { get; }
    }
}
