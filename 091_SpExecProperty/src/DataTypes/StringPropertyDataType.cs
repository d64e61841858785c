using SpExec.Property.Interface;

namespace SpExec.Property.DataTypes
{
    /// <summary>The property holds a text.</summary>
    public class StringPropertyDataType : IPropertyDataType
    {
    }
}
