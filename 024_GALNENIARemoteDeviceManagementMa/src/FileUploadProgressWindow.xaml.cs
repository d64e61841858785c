/*
 * Code-behind for a progress window whose constructor loads the XAML layout, and which calls
 * DisableCloseButton once WPF has created its native window handle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GALNENIA.Common.UI;      


namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Interaction logic for FileUploadProgressWindow
    /// </summary>
    public partial class FileUploadProgressWindow : GALNENIA.Common.UI.WindowBase
    {
        public FileUploadProgressWindow()
        {
            InitializeComponent();
           
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // Called after the base call, so the base class's source-initialization handling runs
            // first.
            DisableCloseButton();
        }
        
    }// End of Class

}
