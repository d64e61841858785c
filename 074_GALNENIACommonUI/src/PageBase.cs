using System.Windows;
using System.Windows.Controls;

namespace GALNENIA.Common.UI
{
    /// <summary>Base of the pages shown in a main window; knows whether it is the page shown.</summary>
    public class PageBase : Page
    {
        public PageBase()
        {
            Loaded += (s, e) => IsActivePage = true;
            Unloaded += (s, e) => IsActivePage = false;
        }

        public bool IsActivePage { get; private set; }

        /// <summary>Called before the page is left; pages save or check their data here.</summary>
        public virtual void PageClosing()
        {
        }

        public Window GetParentWindow()
        {
            return Helpers.GetParent<Window>(this);
        }
    }
}
