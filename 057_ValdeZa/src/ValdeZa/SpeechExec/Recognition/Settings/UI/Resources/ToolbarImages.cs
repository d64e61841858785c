namespace ValdeZa.SpeechExec.Recognition.Settings.UI.Resources
{
    /// <summary>
    /// The toolbar images (resources ToolbarImages, keyed by tool and size: "Stop_s", "Stop_l"). The images themselves
    /// are not here: ToolbarHelper finds none and shows the tools with their captions.
    /// </summary>
    internal static class ToolbarImages
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("ValdeZa.SpeechExec.Recognition.Settings.UI.Resources.ToolbarImages", typeof(ToolbarImages).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
