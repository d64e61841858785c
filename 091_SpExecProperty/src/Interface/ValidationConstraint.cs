namespace SpExec.Property.Interface
{
    /// <summary>
    /// One limit on a property's value, such as its maximum length.
    /// </summary>
    public class ValidationConstraint
    {
        public ValidationConstraint(ValidationKey validationKey, object validationValue)
        {
            ValidationKey = validationKey;
            ValidationValue = validationValue;
        }

        public ValidationKey ValidationKey { get; }

        public object ValidationValue { get; }
    }
}
