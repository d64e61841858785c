namespace EMS.Impl.Exceptions
{
    /// <summary>
    /// Why a mobile user was refused.
    /// </summary>
    public enum ValidationErrorReason
    {
        AuthenticationOrAuthorizationError,
        EmsLicenseInvalid
    }
}
