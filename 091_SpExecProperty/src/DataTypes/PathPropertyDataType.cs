using SpExec.Property.Interface;

namespace SpExec.Property.DataTypes
{
    /// <summary>The property holds a file or folder path.</summary>
    public class PathPropertyDataType : IPropertyDataType
    {
    }
}
