namespace ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions;
/// <summary>
/// The exception that is thrown when an attempt is made to reference the EnterpriseLicenseInfo class when
/// WebLicenseClient hasn't been initialized. 
/// </summary>
internal sealed class EnterpriseLicensingNotInitializedException : EnterpriseLicenseException
{
    /// <summary>
    /// The message is written to a static field of the base class, so it is set for every subclass
    /// once this type is first touched.
    /// </summary>
    static EnterpriseLicensingNotInitializedException() => EnterpriseLicenseException.m_defaultErrorMessage = "WebLicenseClient has not been initialized! You must call WebLicenseClient.Initialize() first!";

    internal EnterpriseLicensingNotInitializedException() : base()
    {
    }

    /// <summary>
    /// The localized message stays generic because this error only arises from a wrong call order
    /// in the calling code.
    /// </summary>
    protected override string GetDefaultLocalizedErrorMessage() => "Developer error!";
}
