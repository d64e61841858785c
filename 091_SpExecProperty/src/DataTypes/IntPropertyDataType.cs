using SpExec.Property.Interface;

namespace SpExec.Property.DataTypes
{
    /// <summary>The property holds a whole number.</summary>
    public class IntPropertyDataType : IPropertyDataType
    {
    }
}
