using SpExec.Property.Interface;

namespace SpExec.Property.DataTypes
{
    /// <summary>The property holds a date and time.</summary>
    public class DateTimePropertyDataType : IPropertyDataType
    {
    }
}
