namespace GALNENIA.ConfigurationEditor.Configuration.Rows
{
    using NLog;
    using GALNENIA.SpeechAir.Common;

    /// <summary>
    /// Container for a composite setting that is displayed as a collapsible section/sub-dialog.
    /// </summary>
    internal class CollapsibleSection : CompositeSectionBase, ISetting
    {
        /// <summary>
        /// One logger per class, shared by all instances.
        /// </summary>
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        /// <summary>
        /// initial expander state
        /// </summary>
        public static bool DefaultIsExpanded { get; set; } = false;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="prefixText">e.g. "CONNECT_NODE"</param>
        /// <param name="captionResourceId">e.g. "AudioCaption"</param>
        /// <param name="settings">Content, i.e. the nested settings of this composite setting.</param>
        public CollapsibleSection(string prefixText, string captionResourceId, params ISetting[] settings)
            : base(settings)
        {
            SDKLog.Enter(logger, "CollapsibleSection", null, captionResourceId);

            // The caption is looked up under the "Settings" resource group from the prefix and
            // caption id, the same way as for headers and editor rows.
            Caption = Res.GetString("Settings", prefixText, captionResourceId);
        }

        /// <summary>
        /// Caption shown in LVCP to the left of the value editor.
        /// </summary>
        public string Caption { get; set; }

        // ISetting, not used for composite sections!
        public bool Locked
        {
            // Composite sections have no lock of their own, so reading or writing Locked always
            // throws; callers that walk settings must not touch Locked on this type.
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }
    }
}
