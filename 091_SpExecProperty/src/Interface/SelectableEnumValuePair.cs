namespace SpExec.Property.Interface
{
    /// <summary>
    /// One choice of an enumerated property: the text shown and its number.
    /// </summary>
    public class SelectableEnumValuePair
    {
        public SelectableEnumValuePair(string displayValue, int value)
        {
            DisplayValue = displayValue;
            Value = value;
        }

        public string DisplayValue { get; }

        public int Value { get; }
    }
}
