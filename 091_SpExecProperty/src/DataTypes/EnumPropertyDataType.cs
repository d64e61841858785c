using SpExec.Property.Interface;

namespace SpExec.Property.DataTypes
{
    /// <summary>
    /// A choice from a fixed list; the list is the choices offered, in their order.
    /// </summary>
    public class EnumPropertyDataType : IPropertyDataType
    {
        public EnumPropertyDataType(SelectableEnumValuePair[] valueRange)
        {
            ValueRange = valueRange ?? new SelectableEnumValuePair[0];
        }

        public SelectableEnumValuePair[] ValueRange { get; }
    }
}
