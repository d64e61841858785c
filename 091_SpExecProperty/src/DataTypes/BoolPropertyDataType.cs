using SpExec.Property.Interface;

namespace SpExec.Property.DataTypes
{
    /// <summary>The property holds yes or no.</summary>
    public class BoolPropertyDataType : IPropertyDataType
    {
    }
}
