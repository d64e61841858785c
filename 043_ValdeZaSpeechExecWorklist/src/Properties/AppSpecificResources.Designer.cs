// Strongly typed access to the AppSpecificResources resources (AppSpecificResources.resx beside this file): the
// application's icon and about-box image (blank placeholders) and the default toolbars of the two roles.
namespace ValdeZa.SpeechExec.Worklist.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    internal class AppSpecificResources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("ValdeZa.SpeechExec.Worklist.Properties.AppSpecificResources", typeof(AppSpecificResources).Assembly));

        internal static Icon AppIcon => (Icon)ResourceManager.GetObject("AppIcon", resourceCulture);

        internal static Bitmap AboutBoxImage => (Bitmap)ResourceManager.GetObject("AboutBoxImage", resourceCulture);

        /// <summary>The author's default main toolbar (SpExec.Functionality.Main.ToolbarXml form).</summary>
        internal static string DefaultToolbarXmlAuthor => ResourceManager.GetString("DefaultToolbarXmlAuthor", resourceCulture);

        internal static string DefaultToolbarXmlTranscriptionist => ResourceManager.GetString("DefaultToolbarXmlTranscriptionist", resourceCulture);
    }
}
