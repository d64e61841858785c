namespace SpExec.Property.UI.UserProperty
{
    /// <summary>
    /// One check of a user property. The value can change after the constraint is made (the
    /// password a retyped password must match).
    /// </summary>
    public class UserPropertyValidationConstraint
    {
        public UserPropertyValidationConstraint(UserPropertyValidationKey validationKey, object validationValue)
        {
            ValidationKey = validationKey;
            ValidationValue = validationValue;
        }

        public UserPropertyValidationKey ValidationKey { get; }

        public object ValidationValue { get; set; }
    }
}
