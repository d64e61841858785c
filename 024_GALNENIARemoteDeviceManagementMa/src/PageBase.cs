using System.Windows;
using System.Windows.Controls;
using GALNENIA.Common.Logger;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Use this class instead of Page for all the Pages presented in the main window
    /// This provides:
    /// * Parent window determination
    /// </summary>
    public class PageBase : Page
    {
        #region Methods

        public PageBase()
        {
            Trace.LogEnter("PageBase", "PageBase");
            // IsActivePage follows Loaded and Unloaded, so it is true only while the page sits in
            // a live visual tree.
            Loaded += PageBase_Loaded;
            Unloaded += PageBase_Unloaded;
        }

        void PageBase_Loaded(object sender, RoutedEventArgs e)
        {
            IsActivePage = true;
        }

        void PageBase_Unloaded(object sender, RoutedEventArgs e)
        {
            IsActivePage = false;
        }

        #endregion

        #region public props
        public bool IsActivePage
        {
            get;
            private set;
        }
        #endregion

        /// <summary>
        /// Notifies the page that the content will be closed soon
        /// </summary>
        public virtual void PageClosing()
        {
        }


        /// <summary>
        /// Get a parent window recursively.
        /// </summary>
        /// <returns></returns>
        public Window GetParentWindow()
        {
            Trace.LogEnter("PageBase", "GetParentWindow");

            // Returns null, and logs a warning, when the page is not hosted in a Window yet, for
            // example before Loaded.
            Window parent = Helpers.GetParent<Window>(this);

            if (parent == null)
                Trace.LogWarn("PageBase.GetParentWindow->NULL!");
            return parent;
        }

    }  // PageBase
}
