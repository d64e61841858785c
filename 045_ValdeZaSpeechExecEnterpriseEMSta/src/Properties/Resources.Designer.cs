// Strongly typed access to the Resources resources (Resources.resx beside this file): the names the code reads.
namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Properties
{
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ValdeZa.SpeechExec.Enterprise.EMStatistics.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap AboutBoxImage
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AboutBoxImage", resourceCulture); }
        }

        internal static System.Drawing.Bitmap chart_bars
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("chart_bars", resourceCulture); }
        }

        internal static System.Drawing.Bitmap chart_pie
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("chart_pie", resourceCulture); }
        }

        internal static System.Drawing.Bitmap export
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("export", resourceCulture); }
        }

        internal static System.Drawing.Bitmap filter_button
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("filter_button", resourceCulture); }
        }

        internal static System.Drawing.Bitmap filter_combo
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("filter_combo", resourceCulture); }
        }

        internal static System.Drawing.Bitmap filter_date
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("filter_date", resourceCulture); }
        }

        internal static System.Drawing.Bitmap print
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("print", resourceCulture); }
        }

        internal static System.Drawing.Bitmap visible_property
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("visible_property", resourceCulture); }
        }

        internal static System.Drawing.Bitmap zoom
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("zoom", resourceCulture); }
        }

        internal static System.Drawing.Bitmap execute
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("execute", resourceCulture); }
        }

        internal static System.Drawing.Bitmap view_details
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("view_details", resourceCulture); }
        }
    }
}
