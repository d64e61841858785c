namespace SpExec.Core.UI.Resources
{
    /// <summary>
    /// The shared texts of the user interface base, from Strings.resx.
    /// </summary>
    public class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Strings()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("SpExec.Core.UI.Resources.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>Looks up a localized string similar to Error.</summary>
        public static string ERROR_GENERIC_TITLE => ResourceManager.GetString("ERROR_GENERIC_TITLE", Culture);

        /// <summary>Looks up a localized string similar to The system is shutting down. Do you want to close the program now?.</summary>
        public static string MESSAGE_CONFIRM_SYSTEM_SHUTDOWN => ResourceManager.GetString("MESSAGE_CONFIRM_SYSTEM_SHUTDOWN", Culture);

        /// <summary>Looks up a localized string similar to Confirm system shutdown.</summary>
        public static string MESSAGE_TITLE_CONFIRM_SYSTEM_SHUTDOWN => ResourceManager.GetString("MESSAGE_TITLE_CONFIRM_SYSTEM_SHUTDOWN", Culture);
    }
}
