namespace GALNENIA.ConfigurationEditor.Configuration.Rows
{
    using NLog;

    using GALNENIA.SpeechAir.Common;

    /// <summary>
    /// User interface: header (group) bar that separates rows of
    /// one category/level of settings from another.
    /// </summary>
    internal class HeaderRow : ISetting
    {
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="prefixText">empty or e.g. "CONNECT_NODE", depending whether it is service, global or machine settings.</param>
        /// <param name="captionResourceId">e.g. "HeaderService_Audio_Description"</param>
        /// <param name="showUpperMargin">Whether a line gap is added on the top of the header.</param>
        public HeaderRow(string prefixText, string captionResourceId, bool showUpperMargin)
        {
            SDKLog.Enter(logger, "HeaderRow", null, captionResourceId);

            // An empty prefix is allowed, depending on whether service, global or machine settings
            // are shown.
            Caption = Res.GetString("Settings", prefixText, captionResourceId);
            ShowUpperMargin = showUpperMargin;
        }

        /// <summary>
        /// Caption shown in LVCP to the left of the value editor.
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Headers hold no value, so loading and saving do nothing, they are always valid and never
        /// report changes; this lets them sit in a SettingList next to real settings.
        /// </summary>
        public void SaveTo(IConfigurationRepository repository)
        {
            // n/a
        }

        public void LoadFrom(IConfigurationRepository repository, bool withLastKnownValues, bool asTemplateUpdate)
        {
            // n/a
        }

        public void LoadLastKnownValueFrom(IConfigurationRepository repository)
        {
            // n/a
        }
        
        public bool IsValid
        {
            get { return true; }
        }
        
        public bool HasChanges
        {
            get { return false; }
        }

        /// <summary>
        /// Not applicable to headers, required by ISetting.
        /// </summary>
        public bool Locked { get; set; }

        /// <summary>
        /// Whether a line gap is added on the top of the header.
        /// </summary>
        public bool ShowUpperMargin { get; private set; }
    }
}
