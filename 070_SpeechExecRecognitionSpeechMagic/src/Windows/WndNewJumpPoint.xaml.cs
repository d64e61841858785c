using System.Windows;
using SpExec.Core.UI.Wpf.Windows;
using SpeechExec.Recognition.SpeechMagic.UI.ViewModels.AutotextProperties;

namespace SpeechExec.Recognition.SpeechMagic.UI.Windows
{
    /// <summary>
    /// Asks for a new jump point of an autotext (DataContext: a <see cref="JumpPointPropertiesVM"/>);
    /// OK closes it with true.
    /// </summary>
    public partial class WndNewJumpPoint : WndBaseWithHelp
    {
        public WndNewJumpPoint()
        {
            InitializeComponent();
        }

        private void Generate_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as JumpPointPropertiesVM)?.GeneratePhoneticTranscription();
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }
    }
}
