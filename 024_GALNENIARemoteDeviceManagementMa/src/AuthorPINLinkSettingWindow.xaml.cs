/*
 * Lets the user pick the author PIN linking mode kept in the first SystemInfo row of the
 * PRDM2Config the caller passes in. On load the combo is preselected from the stored integer. On
 * OK the chosen mode goes to telemetry as a short label, is written back into that same row, and
 * the dialog closes with true. The window changes only the caller's data object and sends nothing
 * anywhere itself.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.Common.UI;
using Telemetry = GALNENIA.RemoteDeviceManager.ClientCommon.Telemetry.PRDMTelemetry;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    #region mode comboparser

    public class DPM4LinkModeComboItem
    {
        public DPM4LinkMode Mode { get; set; }

        public string Title { get; set; }

        public TextBlock Description { get; set; }
    }
    #endregion

    /// <summary>
    /// Interaction logic for AuthorPINLinkSettingWindow.xaml
    /// </summary>
    public partial class AuthorPINLinkSettingWindow : GALNENIA.Common.UI.WindowBase
    {
        private PRDM2Config _Data;

        public AuthorPINLinkSettingWindow( PRDM2Config data)
        {
            InitializeComponent();
            _Data = data;
        }
        private void WindowBase_Loaded(object sender, RoutedEventArgs e)
        {
            // First() throws if SystemInfo has no rows, so the caller must supply a config with at
            // least one.
            PRDM2Config.SystemInfoRow sysInfo = _Data.SystemInfo.First();
            ModeCombo.SelectedValue = (DPM4LinkMode)sysInfo.AuthorPINLinkingMode;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            DPM4LinkMode newMode = (DPM4LinkMode)ModeCombo.SelectedValue;
            // Telemetry label for the chosen mode; a value outside the three known cases is
            // reported as "unknown mode: " plus its value.
            string FormatMode()
            {
                switch (newMode)
                {
                    case DPM4LinkMode.AlwaysBeDeviceManager:
                        return "Set";

                    case DPM4LinkMode.NeverBeDeviceManager:
                        return "Clear";

                    case DPM4LinkMode.DoNotChange:
                        return "Do not change";

                    default:
                        return $"unknown mode: {newMode}";
                }
            }
            Telemetry.TrackEvent("AuthorPIN link saved", ("mode", FormatMode()));

            // Cast back to int because the row stores the mode as an integer.
            _Data.SystemInfo.First().AuthorPINLinkingMode = (int)newMode;
            DialogResult = true;
        }
    }
}
