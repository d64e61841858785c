/*
 * Code-behind for a configuration page whose constructor only loads its XAML-defined content
 * through InitializeComponent.
 */
#region Usings
using System.Windows.Controls;
#endregion

namespace ValdeZa.SpeechExec.DPM.Controls.Configuration
{
    public partial class DisplayPage
    {
        #region Constructor
        public DisplayPage()
        {
            this.InitializeComponent();
        }
        #endregion
    }
}
