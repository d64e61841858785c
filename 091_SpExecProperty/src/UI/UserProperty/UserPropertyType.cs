namespace SpExec.Property.UI.UserProperty
{
    /// <summary>
    /// How a user property is entered: typed text, or a choice from its list
    /// (<see cref="SpExec.Property.DataTypes.EnumPropertyDataType"/>).
    /// </summary>
    public enum UserPropertyType
    {
        String,
        Enum
    }
}
