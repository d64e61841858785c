/*
 * Code-behind for another configuration page; its constructor does nothing beyond
 * InitializeComponent, which builds the XAML-defined content.
 */
#region Usings
using System.Windows.Controls;
using ValdeZa.SpeechExec.DPM.ViewModels.Dpm4;
#endregion

namespace ValdeZa.SpeechExec.DPM.Controls.Configuration
{
    public partial class DownloadPage
    {
        #region Constructor
        public DownloadPage()
        {
            this.InitializeComponent();
        }
        #endregion
    }
}
