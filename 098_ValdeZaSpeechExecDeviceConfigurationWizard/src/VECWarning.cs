using System.Windows.Controls;

namespace ValdeZa.SpeechExec.AudioManager
{
    /// <summary>
    /// Content of the warning about connected devices that are no longer supported: the warning text and the devices.
    /// </summary>
    public class VECWarning : UserControl
    {
        private readonly TextBlock _devices = new TextBlock();

        public VECWarning()
        {
            var panel = new StackPanel();
            panel.Children.Add(new TextBlock { Text = DevConfWizResources.TextVECWarning, TextWrapping = System.Windows.TextWrapping.Wrap });
            panel.Children.Add(_devices);
            Content = panel;
        }

        /// <summary>The unsupported devices, one a line.</summary>
        public string UnsupportedDevices
        {
            get { return _devices.Text; }
            set { _devices.Text = value; }
        }
    }
}
