using System.Windows;
using System.Windows.Controls;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Interaction logic for WLANEditorWindow.xaml
    /// </summary>
    public partial class WLANEditorWindow : GALNENIA.Common.UI.WindowBase
    {
        #region Methods
        /// <summary>
        /// Constructor
        /// </summary>
        public WLANEditorWindow()
        {
            // Builds the controls named in the XAML; they stay null until this call returns.
            InitializeComponent();
        }
        #endregion
    }
}
