namespace SpeechExec.Recognition.SpeechKit.UI.Properties
{
    /// <summary>The texts of the SpeechKit editor windows (Resources.resx beside this file).</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("SpeechExec.Recognition.SpeechKit.UI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string StatusBarProfile => ResourceManager.GetString("StatusBarProfile", Culture);

        internal static string TitleRecorder => ResourceManager.GetString("TitleRecorder", Culture);

        internal static string TitleAutotextEditor => ResourceManager.GetString("TitleAutotextEditor", Culture);

        internal static string WaitingForSpeechKit => ResourceManager.GetString("WaitingForSpeechKit", Culture);
    }
}
