namespace ValdeZa.SpeechExec.Recognition.UI.Resources
{
    /// <summary>
    /// The texts of SRUIStrings.resx.
    /// </summary>
    public class SRUIStrings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal SRUIStrings()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("ValdeZa.SpeechExec.Recognition.UI.Resources.SRUIStrings", typeof(SRUIStrings).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>Looks up a localized string similar to Cancel correction.</summary>
        public static string MESSAGE_TITLE_CANCEL_CORRECTION_FORM => ResourceManager.GetString("MESSAGE_TITLE_CANCEL_CORRECTION_FORM", Culture);

        /// <summary>Looks up a localized string similar to Do you want to cancel the correction? Changes made since the last save are lost..</summary>
        public static string MESSAGE_CONFIRM_CANCEL_CORRECTION_FORM => ResourceManager.GetString("MESSAGE_CONFIRM_CANCEL_CORRECTION_FORM", Culture);

        /// <summary>Looks up a localized string similar to Do you want to cancel the dictation? Changes made since the last save are lost..</summary>
        public static string MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_IN_WORKFLOW => ResourceManager.GetString("MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_IN_WORKFLOW", Culture);
    }
}
