using System.Windows;
using System.Windows.Controls;

namespace ValdeZa.SpeechExec.DPM.Controls.Wizard
{
    /// <summary>
    /// Interaction logic for PurposePage.xaml
    /// </summary>
    public partial class PurposePage : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PurposePage()
        {
            // Loads the XAML so the three option radio buttons exist before use.
            InitializeComponent();
        }
    }
}
