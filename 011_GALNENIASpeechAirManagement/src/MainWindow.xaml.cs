/*
 * Shows the main window and trims its toolbar once the toolbar has loaded: the overflow grid is
 * hidden and the main panel margin is cleared.
 */
using System.Windows;
using System.Windows.Controls;

namespace GALNENIA.SpeechAir.Management
{
    public partial class MainWindow : GALNENIA.Common.UI.WindowBase
    {
        /// <summary>
        /// Initializes a new instance of the MainWindow class.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }

        private void ToolBar_Loaded(object sender, RoutedEventArgs e)
        {
            ToolBar toolBar = sender as ToolBar;
            // FindName returns null when the template has no part with that name, so each change
            // is guarded.
            var overflowGrid = toolBar.Template.FindName("OverflowGrid", toolBar) as FrameworkElement;
            if (overflowGrid != null)
            {
                overflowGrid.Visibility = Visibility.Collapsed;
            }

            var mainPanelBorder = toolBar.Template.FindName("MainPanelBorder", toolBar) as FrameworkElement;
            if (mainPanelBorder != null)
            {
                mainPanelBorder.Margin = new Thickness();
            }
        }
    }
}
