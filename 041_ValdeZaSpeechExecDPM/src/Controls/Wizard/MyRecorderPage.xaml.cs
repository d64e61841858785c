using System.Windows;
using System.Windows.Controls;

namespace ValdeZa.SpeechExec.DPM.Controls.Wizard
{
    /// <summary>
    /// Interaction logic for MyRecorderPage.xaml
    /// </summary>
    public partial class MyRecorderPage : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MyRecorderPage()
        {
            // Loads the XAML so the four option radio buttons exist before use.
            InitializeComponent();
        }
    }
}
