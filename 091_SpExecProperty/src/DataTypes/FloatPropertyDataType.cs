using SpExec.Property.Interface;

namespace SpExec.Property.DataTypes
{
    /// <summary>The property holds a decimal number.</summary>
    public class FloatPropertyDataType : IPropertyDataType
    {
    }
}
