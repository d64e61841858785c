namespace SpExec.WebDrive.Client.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>The client's texts (Resources.resx).</summary>
    public class Resources
    {
        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager => resourceMan ??
            (resourceMan = new ResourceManager("SpExec.WebDrive.Client.Properties.Resources", typeof(Resources).Assembly));

        public static CultureInfo Culture { get; set; }

        public static string ErrorNoSuitableServiceFound => ResourceManager.GetString("ErrorNoSuitableServiceFound", Culture);
        public static string LoginErrorUserDoesNotExistOrPasswordIsInvalid => ResourceManager.GetString("LoginErrorUserDoesNotExistOrPasswordIsInvalid", Culture);
        public static string LoginErrorNoProSubscriptionUserFound => ResourceManager.GetString("LoginErrorNoProSubscriptionUserFound", Culture);
        public static string LoginErrorProSubscriptionLicenseUsedByAnotherDevice => ResourceManager.GetString("LoginErrorProSubscriptionLicenseUsedByAnotherDevice", Culture);
    }
}
