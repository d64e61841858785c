namespace SELive.SELiveBroker.Service
{
    /// <summary>
    /// Authentication problems a client tells apart by AuthenticationFault.AuthenticationFaultCode.
    /// </summary>
    public enum AuthenticationErrors
    {
        EMSLicenseAuthenticationFailed
    }
}
