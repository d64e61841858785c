namespace SpeechExec.Recognition.SpeechMagic.UI.Properties
{
    /// <summary>The texts of the SpeechMagic windows (Resources.resx beside this file).</summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("SpeechExec.Recognition.SpeechMagic.UI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        private static string Get(string name) => ResourceManager.GetString(name, Culture);

        public static string ButtonCancel => Get(nameof(ButtonCancel));
        public static string ButtonGenerate => Get(nameof(ButtonGenerate));
        public static string ConflictedAutotextName => Get(nameof(ConflictedAutotextName));
        public static string ErrorAutotextNameEmpty => Get(nameof(ErrorAutotextNameEmpty));
        public static string ErrorAutotextNameExists => Get(nameof(ErrorAutotextNameExists));
        public static string ErrorNoAudioDevice => Get(nameof(ErrorNoAudioDevice));
        public static string ErrorServerIsUndefined => Get(nameof(ErrorServerIsUndefined));
        public static string ErrorServerIsUndefinedAdminMode => Get(nameof(ErrorServerIsUndefinedAdminMode));
        public static string LabelAutotextContext => Get(nameof(LabelAutotextContext));
        public static string LabelAutotextName => Get(nameof(LabelAutotextName));
        public static string LabelJumpPointName => Get(nameof(LabelJumpPointName));
        public static string LabelPhoneticTranscription => Get(nameof(LabelPhoneticTranscription));
        public static string TitleAutotext => Get(nameof(TitleAutotext));
        public static string TitleNewAutotext => Get(nameof(TitleNewAutotext));
        public static string TitleNewJumpPoint => Get(nameof(TitleNewJumpPoint));
        public static string ToolClose => Get(nameof(ToolClose));
        public static string ToolInsertJumpPoint => Get(nameof(ToolInsertJumpPoint));
        public static string ToolSave => Get(nameof(ToolSave));
        public static string ToolTipZoom => Get(nameof(ToolTipZoom));
        public static string WarningAutotextOverridesGroupAutotext => Get(nameof(WarningAutotextOverridesGroupAutotext));
        public static string WarningNoNamedJumpPoint => Get(nameof(WarningNoNamedJumpPoint));
        public static string WarningPhoneticTranscriptionOverridesGroupAutotext => Get(nameof(WarningPhoneticTranscriptionOverridesGroupAutotext));
    }
}
