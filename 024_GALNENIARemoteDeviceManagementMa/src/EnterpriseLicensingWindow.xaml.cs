using GALNENIA.Common.UI;
using GALNENIA.RemoteDeviceManagement.Common;
using System;
using System.Windows;
using System.Windows.Controls;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Interaction logic for EnterpriseLicensingWindow
    /// </summary>
    public partial class EnterpriseLicensingWindow : GALNENIA.Common.UI.WindowBase
    {
        public EnterpriseLicensingWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The close button is disabled here because the window handle exists only from this point
        /// on.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            // Call the base class's handler (which actually causes the window to be drawn)...
            base.OnSourceInitialized(e);

            // Disable the close button (this can only be done once *after* the window has
            // been drawn, i.e. here)...
            this.DisableCloseButton();
        }
    }
}
