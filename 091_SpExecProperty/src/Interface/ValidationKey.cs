namespace SpExec.Property.Interface
{
    /// <summary>
    /// What a validation constraint limits: the length of a text or the range of a number.
    /// </summary>
    public enum ValidationKey
    {
        MAX_LENGTH,
        MIN,
        MAX
    }
}
