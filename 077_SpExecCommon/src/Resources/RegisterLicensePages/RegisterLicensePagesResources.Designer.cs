namespace SpExec.Common.Resources.Resources.RegisterLicensePages
{
    /// <summary>
    /// The texts of the licence registration pages (RegisterLicensePagesResources.resx beside this file):
    /// the privacy and consent text, one per UI language as PrivacyAndConsent_XX (EN the fallback).
    /// </summary>
    public class RegisterLicensePagesResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("SpExec.Common.Resources.Resources.RegisterLicensePages.RegisterLicensePagesResources", typeof(RegisterLicensePagesResources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string PrivacyAndConsent_EN => ResourceManager.GetString("PrivacyAndConsent_EN", Culture);
    }
}
