using SpExec.Property.Interface;

namespace SpExec.Property.DataTypes
{
    /// <summary>The property holds a date.</summary>
    public class DatePropertyDataType : IPropertyDataType
    {
    }
}
