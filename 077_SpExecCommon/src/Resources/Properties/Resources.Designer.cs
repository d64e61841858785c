namespace SpExec.Common.Resources.Properties
{
    /// <summary>Shared texts of the SpeechExec windows (Resources.resx beside this file).</summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("SpExec.Common.Resources.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string EncryptionSettingsIncorrect => ResourceManager.GetString("EncryptionSettingsIncorrect", Culture);
    }
}
